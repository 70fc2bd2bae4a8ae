/*
 * Requires a selection in one combobox. Each ItemSelected event and each Apply call rerun
 * CheckValidity, which sets the selected inner item's HasError flag and sets or clears the
 * missing-fields text that IsValid reads.
 */
using UnityEngine;
using System;

namespace AssemblyCSharp
{
	public class GUIComboboxValidator : IInputValidator
	{
		GUICombobox mBox;
		GUILabel mError;
		PrivotiaApplicationBase mApp;
		
		public GUIComboboxValidator(PrivotiaApplicationBase app, GUICombobox box, GUILabel error )
		{
			mApp = app;
			mBox = box;
			mError = error;
			box.ItemSelected += (sender, e) => { CheckValidity();};
		}

		public void Apply ()
		{
			CheckValidity();
		}
		
		public void CheckValidity()
		{
			if (mBox.SelectedIndex == -1)
			{
				mBox.InnerItem.Selected.HasError = true;
				mError.SetResourceText( mApp.NativeTerms.mobileApps.missingFields);
			}
			else
			{
				mBox.InnerItem.Selected.HasError = false;
				mError.Text =string.Empty;
			}
		}

		/// <summary>
		/// The argument is ignored; this validator has no list of valid values.
		/// </summary>
		public void SetValids (object valids)
		{}

		public bool IsValid ()
		{
			return mError.Text.Length == 0;
		}

		public void SetDrawableNames (string normal, string error)
		{
			throw new NotSupportedException();
		}
	}
}
