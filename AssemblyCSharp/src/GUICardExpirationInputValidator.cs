/*
 * Checks that both a year and a month are chosen for a card expiry date, setting a missing-fields
 * message or clearing the error label. The comboboxes are not subscribed, so the check runs only
 * when a caller invokes InputChanged or Apply; IsValid reads the label left by that run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class GUICardExpirationInputValidator : IInputValidator
	{
		PrivotiaApplicationBase mApp;
		GUICombobox mYear;
		GUICombobox mMonth;
		GUILabel mError;
		int mInputType;
		IEnumerable<INameString> mValids;
		string mTextToValid;


		public GUICardExpirationInputValidator (PrivotiaApplicationBase app, GUICombobox year, GUICombobox month, GUILabel error, int inputType)
		{
			mApp = app;
			mYear = year;
			mMonth = month;
			mError = error;
			// The error label is made visible up front, so only its text shows or hides the error.
			mError.Visible = true;
			mInputType = inputType;
		}

		public void SetValids (object valids)
		{
			mValids = (IEnumerable<INameString>)valids;
		}

		public void SetDrawableNames (string normal, string error)
		{
			throw new NotSupportedException ();
		}

		public void InputChanged (object sender, EventArgs e)
		{
			// Either box with no selection (-1) counts as missing, and the chosen date itself is
			// not compared with anything.
			if (mYear.SelectedIndex == -1 || mMonth.SelectedIndex == -1)
			{
				mError.SetResourceText(mApp.NativeTerms.mobileApps.missingFields);
			}
			else
			{
				mError.Text = string.Empty;
			}
		}

		public void Apply ()
		{
			InputChanged (this, EventArgs.Empty);
		}

		public bool IsValid ()
		{
			return mError.Text.Length == 0;
		}
	}
}
