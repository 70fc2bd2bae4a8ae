/*
 * Validates a birthday picked from three comboboxes for day, month and year. The constructor hooks
 * InputChanged to each box's ItemSelected, and Apply runs the same check on demand. Each check
 * writes an error text into the shared label, or clears it, and switches all three field
 * backgrounds between the normal and error sprites. IsValid only reads the label, so it reflects
 * the last check that changed it.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class GUIBirthdayInputValidator:IInputValidator
	{
		GUICombobox mDay;
		GUICombobox mMonth;
		GUICombobox mYear;
		PrivotiaApplicationBase mApp;
		GUILabel mError;
		int mInputType;
		IEnumerable<INameString> mValids;
		string mFieldDrawableNameNormal;
		string mFieldDrawableNameError;


		public GUIBirthdayInputValidator(PrivotiaApplicationBase app, GUICombobox day,GUICombobox month,GUICombobox year,GUILabel error, int inputType)
		{
			mDay = day;
			mDay.ItemSelected += InputChanged;
			mMonth = month;
			mMonth.ItemSelected += InputChanged;
			mYear = year;
			mYear.ItemSelected += InputChanged;
			
			mApp = app;
			mError = error;
			mInputType = inputType;
			// Both background sprite names are read once here from the common sprite sheet.
			mFieldDrawableNameNormal = app.Resources.SpriteSheetCommon.Unity_Image_OpenAccount_Field.Name;
			mFieldDrawableNameError = app.Resources.SpriteSheetCommon.Unity_Image_OpenAccount_Field_error.Name;

		}

		/// <summary>
		/// The sprite names are fixed in the constructor, and this method always throws
		/// NotSupportedException.
		/// </summary>
		public void SetDrawableNames(string normal, string error)
		{
			throw new NotSupportedException();
		}
		
		public void Apply ()
		{
			InputChanged(this, EventArgs.Empty);
		}

		public void SetValids (object valids)
		{
			mValids = (IEnumerable<INameString>)valids;
		}

		public void InputChanged (object sender, EventArgs e)
		{
			// Indices are shifted by one, so a SelectedIndex of -1 becomes 0, which the next test
			// reports as missing. For the day and month boxes the shifted value is the number
			// itself, so index 0 gives day 1 and index 11 gives month 12.
			var day = mDay.SelectedIndex + 1;
			var month = mMonth.SelectedIndex + 1;
			// The year index is used only for the missing test; the year value itself comes from
			// the selected button's text below.
			var year = mYear.SelectedIndex + 1;
			if (day == 0 || month == 0 || year == 0)
			{
				mError.SetResourceText(mApp.NativeTerms.mobileApps.missingFields);
				mDay.InnerItem.BackgroundDrawable = mFieldDrawableNameError;
				mMonth.InnerItem.BackgroundDrawable = mFieldDrawableNameError;
				mYear.InnerItem.BackgroundDrawable = mFieldDrawableNameError;
			}
			else if (mYear.SelectedItem == null && mMonth.SelectedItem == null && mDay.SelectedItem == null)
			{
				// When no box has a selected item, the label and backgrounds keep whatever the
				// last check left.
				return;
			}
			else
			{
				var yearStr = ((GUIButton)mYear.SelectedItem).Text;
				// The date is built as MM/dd/yyyy and parsed with the invariant culture, so
				// parsing does not depend on device locale. A day past the month's end does not
				// parse and is reported as an invalid birthday.
				string dateText = string.Format("{0}/{1}/{2}",month.ToString("00"),day.ToString("00"),yearStr);
                DateTime birthday;
				bool parsed = DateTime.TryParse(dateText, CultureInfo.InvariantCulture, DateTimeStyles.None, out birthday);
				// The date counts as valid only if it parsed and at least 6574 whole days lie
				// between it and the current UTC time.
				if (parsed && (DateTime.UtcNow - birthday).TotalDays >= 6574)
				{ 
					mError.Text = string.Empty;
					mDay.InnerItem.BackgroundDrawable = mFieldDrawableNameNormal;
					mMonth.InnerItem.BackgroundDrawable = mFieldDrawableNameNormal;
					mYear.InnerItem.BackgroundDrawable = mFieldDrawableNameNormal;
				}
				else
				{
					// A date that parsed but is too recent gets the age-limit message, and an
					// unparseable one gets the invalid-birthday message.
					mError.SetResourceText(parsed ? mApp.NativeTerms.downloadApp.birthdayAgeLimit : mApp.NativeTerms.downloadApp.birthdayInvalid);
					mDay.InnerItem.BackgroundDrawable = mFieldDrawableNameError;
					mMonth.InnerItem.BackgroundDrawable = mFieldDrawableNameError;
					mYear.InnerItem.BackgroundDrawable = mFieldDrawableNameError;
				}
			}
		}
		
		/// <summary>
		/// Valid exactly when the last check left the label empty.
		/// </summary>
		public bool IsValid()
		{
			return mError.Text.Length == 0;
		}
	}
}
