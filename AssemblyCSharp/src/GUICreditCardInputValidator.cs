/*
 * Validates a card number field and a CVV field: both must be non-empty and each must parse as an
 * unsigned 64-bit integer. Every failure writes a message into the error label and raises
 * ErrorRaised with the same term, while success clears the label and raises ErrorCleard. Checks
 * run only through InputChanged or Apply, and IsValid reads the label the last check left.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class GUICreditCardInputValidator:IInputValidator
	{
		PrivotiaApplicationBase mApp;
		GUIField mNumber;
		GUIField mCVV;
		GUILabel mError;
		int mInputType;
		IEnumerable<INameString> mValids;
		string mTextToValid;
		
		public event EventHandler ErrorRaised;
		public event EventHandler ErrorCleard;
		
		public GUICreditCardInputValidator(PrivotiaApplicationBase app,GUIField number, GUIField cvv , GUILabel error, int inputType)
		{
			mApp = app;
			mNumber = number;
			mCVV = cvv;
			mError = error;
			mError.Visible = true;
			mInputType = inputType;
		}
		
		public void SetValids (object valids)
		{
			mValids = (IEnumerable<INameString>)valids;
		}

		public void SetDrawableNames(string normal, string error)
		{
			throw new NotSupportedException();
		}

		public void InputChanged (object sender, EventArgs e)
		{
			// Here ErrorRaised fires before the label is set, while the two parse branches set the
			// label first.
			if (mNumber.Text.Length == 0 || mCVV.Text.Length == 0)
			{
				if (ErrorRaised != null)
					ErrorRaised(this,new ErrorEventArgs(mApp.NativeTerms.mobileApps.missingFields));
				mError.SetResourceText(mApp.NativeTerms.mobileApps.missingFields);
			}
			else
			{
				ulong parsed;
				// Text with inner spaces or dashes, such as 4111-1111, fails here, as does a value
				// above ulong.MaxValue. The number is checked first, so its message wins when both
				// fields are bad.
				if (!ulong.TryParse(mNumber.Text, out parsed))
				{
					mError.SetResourceText(mApp.NativeTerms.mobileApps.missingCreditCardNumber);
					if (ErrorRaised != null)
						ErrorRaised(this,new ErrorEventArgs(mApp.NativeTerms.mobileApps.missingCreditCardNumber));
					return;
				}
				// The parsed value is discarded; only whether the CVV parses matters.
				if (!ulong.TryParse(mCVV.Text, out parsed))
				{
					mError.SetResourceText(mApp.NativeTerms.mobileApps.missingCVV);
					if (ErrorRaised != null)
						ErrorRaised(this,new ErrorEventArgs(mApp.NativeTerms.mobileApps.missingCVV));
					return;
				}
				mError.Text = string.Empty;
				if (ErrorCleard != null)
					ErrorCleard(this, EventArgs.Empty);
			}
		}
		
		public void Apply ()
		{
			InputChanged(this, EventArgs.Empty);
		}
		
		public bool IsValid()
		{
			return mError.Text.Length == 0;
		}
	}
}
