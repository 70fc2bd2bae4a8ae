/*
 * Builds a birthday picker from three comboboxes (year, month, day), two slash separators and an
 * error label, and turns the choices into a DateTime. The selection handlers turn combobox indexes
 * into mYear, mMonth and mDay. Year and month changes also call ValidateDay, which rebuilds the
 * day list to the month's length and drops a day that no longer fits. GetBirthDay returns a date
 * only once all three values are set, and Clear resets both the comboboxes and the stored values.
 * Tab order runs year, month, day.
 */
using UnityEngine;
using System;

namespace AssemblyCSharp
{
    public class GUIBirthdayField : GUILayoutPanel
    {
        public GUIBirthdayField(PrivotiaApplicationBase app, string name)
            : base(app, name, AppLayoutNames.Unity_Field_Birthday)
        {
            DefaultMatcher = new GameStretchMatcher();
            // Day is added here with no items yet; its list is filled by ValidateDay at the end of
            // the constructor, while Month and Year get their items before being added.
            AddChild(Day = GUICombobox.CreateOpenAccount(app, AppLayoutNames.Unity_Input_Day));
            Day.InnerItem.Selected.ToogleLabel(false);
            Month = GUICombobox.CreateOpenAccount(app, AppLayoutNames.Unity_Input_Month);
            Month.InnerItem.Selected.ToogleLabel(false);
            Year = GUICombobox.CreateOpenAccount(app, AppLayoutNames.Unity_Input_Year);
            Year.InnerItem.Selected.ToogleLabel(false);
            Day.InnerItem.Selected.Alignment = TextAnchor.MiddleLeft;
            Month.InnerItem.Selected.Alignment = TextAnchor.MiddleLeft;
            Year.InnerItem.Selected.Alignment = TextAnchor.MiddleLeft;
            Day.InnerItem.Selected.EmptyText = app.NativeTerms.downloadApp.BirthDayDay;
            Month.InnerItem.Selected.EmptyText = app.NativeTerms.downloadApp.BirthDayMonth;
            Year.InnerItem.Selected.EmptyText = app.NativeTerms.downloadApp.BirthDayYear;

            AddChild(new GUIImage(app, AppLayoutNames.Unity_Image_Sep1, app.Resources.SpriteSheetCommon.Unity_Image_Slash.Name));
            AddChild(new GUIImage(app, AppLayoutNames.Unity_Image_Sep2, app.Resources.SpriteSheetCommon.Unity_Image_Slash.Name));

            AddChild(Error = new GUILabel(app, AppLayoutNames.Unity_Label_Error, string.Empty, app.Resources.GuiAlignedComponentErrorFont));
            Error.Alignment = TextAnchor.MiddleLeft;

            // Index 0 is January, so MonthSelected maps index i to month i + 1; the names come
            // from the card-expiration terms.
            Months = new string[12] 
            {
                app.NativeTerms.downloadApp.DepositNewCardExpirationJanuary,
                app.NativeTerms.downloadApp.DepositNewCardExpirationFebruary,
                app.NativeTerms.downloadApp.DepositNewCardExpirationMarch,
                app.NativeTerms.downloadApp.DepositNewCardExpirationApril,
                app.NativeTerms.downloadApp.DepositNewCardExpirationMay,
                app.NativeTerms.downloadApp.DepositNewCardExpirationJune,
                app.NativeTerms.downloadApp.DepositNewCardExpirationJuly,
                app.NativeTerms.downloadApp.DepositNewCardExpirationAugust,
                app.NativeTerms.downloadApp.DepositNewCardExpirationSeptember,
                app.NativeTerms.downloadApp.DepositNewCardExpirationOctober,
                app.NativeTerms.downloadApp.DepositNewCardExpirationNovember,
                app.NativeTerms.downloadApp.DepositNewCardExpirationDecember
            };

            Years = new string[120];

            // Years are listed newest first: if the current year is Y, index 0 holds Y and index
            // 119 holds Y - 119. mStartYear keeps Y so YearSelected can turn an index back into a
            // year.
            var StartYear = DateTime.Now.Year;
            mStartYear = StartYear;
            for (int i = 0; i < Years.Length; i++)
            {
                Years[i] = (StartYear - i).ToString();
            }

            Month.Items.SetItems(ListItemCreator.FromStrings(app, Months, Game.Resources.CreateAccountComboFontWhite), false);
            Year.Items.SetItems(ListItemCreator.FromStrings(app, Years, Game.Resources.CreateAccountComboFontWhite), false);

            AddChild(Month);
            AddChild(Year);

            Month.Items.EnterDrag = true;

            Month.ItemSelected += MonthSelected;
            Year.ItemSelected += YearSelected;
            Day.ItemSelected += DaySelected;

            // No year or month is chosen yet, so this fills Day with 31 entries.
            ValidateDay();
            Year.TabIndex = 0;
            Month.TabIndex = 1;
            Day.TabIndex = 2;
        }

        public GUICombobox Day { get; private set; }

        public GUICombobox Month { get; private set; }

        public GUICombobox Year { get; private set; }

        public GUIBirthdayInputValidator InputValidator;

        public void SetInputValidator(IInputValidator inputValidator)
        {
            if (inputValidator is GUIBirthdayInputValidator)
                InputValidator = inputValidator as GUIBirthdayInputValidator;
        }

        public GUILabel Error;
  
        public void SetFontInfo(GameFontInfo info, GameFontInfo errorFont)
        {
            Day.InnerItem.Selected.SetFontInfo(info);
            Month.InnerItem.Selected.SetFontInfo(info);
            Year.InnerItem.Selected.SetFontInfo(info);
            Error.SetFontInfo(errorFont);
        }

        /// <summary>
        /// Rebuilds the day list for the chosen year and month and keeps the chosen day only if it
        /// still exists. Year matters for February, since DaysInMonth accounts for leap years.
        /// </summary>
        private void ValidateDay()
        {
            // Stays 31 until both year and month are known.
            int daysInMonth = 31;
            if (mYear > 0 && mMonth > 0)
                daysInMonth = DateTime.DaysInMonth(mYear, mMonth);
            
            Days = new string[daysInMonth];
            // Holds the current day as a 1-based number, or -1 when none is chosen, read before
            // the list is replaced.
            int day = -1;
            if (Day.SelectedIndex >= 0)
                day = Day.SelectedIndex + 1; 
            for (int i = 1; i <= Days.Length; i++)
            {
                Days[i - 1] = i.ToString();
            }

            Day.Items.SetItems(ListItemCreator.FromStrings(Game, Days, Game.Resources.CreateAccountComboFontWhite), true);
            // Example: day 31 is chosen and the month changes to one with 30 days, so 31 > 30 and
            // the choice and mDay are cleared. Likewise 29 is cleared when February of a non-leap
            // year is picked.
            if (day > daysInMonth)
            {
                Day.SelectedIndex = -1;
                Day.InnerItem.SelectedText = string.Empty;
                mDay = -1;
            }
                
            else if (day == -1)
            {
                Day.SelectedIndex = -1;
            }              
            else
            {
                // The kept day still fits, so it is reselected in the rebuilt list.
                Day.SelectedIndex = day - 1;
            }
                
        }

        /// <summary>
        /// Only stores the 1-based day; the day count depends on year and month alone, so no
        /// rebuild is needed.
        /// </summary>
        private void DaySelected(object sender, GameItemSelectedEventArgs e)
        {
            if (e.Index == -1)
                mDay = -1;
            else
                mDay = e.Index + 1;
        }

        /// <summary>
        /// Index 0 maps back to mStartYear and each later index is one year earlier.
        /// </summary>
        private void YearSelected(object sender, GameItemSelectedEventArgs e)
        {
            if (e.Index < 0)
                mYear = -1;
            else
                mYear = mStartYear - e.Index;
            ValidateDay();
        }

        private void MonthSelected(object sender, GameItemSelectedEventArgs e)
        {
            if (e.Index < 0)
                mMonth = -1;
            else
                mMonth = e.Index + 1;

            ValidateDay();

        }

        private string[] Months;
        private string[] Years;
        private string[] Days;

        /// <summary>
        /// Fixed when the control is built; it is the year at index 0 of the year list.
        /// </summary>
        private int mStartYear;
        /// <summary>
        /// -1 marks "not chosen" for all three parts; GetBirthDay checks for it.
        /// </summary>
        private int mYear = -1;
        private int mMonth = -1;
        private int mDay = -1;

        private GUIImage mSep1;
        private GUIImage mSep2;

        public void SetError(string term)
        {
            Error.SetResourceText(term);
        }

        public void ClearError()
        {
            Error.Text = string.Empty;
        }

        /// <summary>
        /// Resets the stored values and all three selections, but leaves the day list at whatever
        /// length the last ValidateDay produced.
        /// </summary>
        public void Clear()
        {
            mMonth = -1;
            mYear = -1;
            mDay = -1;

            
            Month.SelectedIndex = -1;
            Month.InnerItem.SelectedText = string.Empty;

            Year.SelectedIndex = -1;
            Year.InnerItem.SelectedText = string.Empty;

            Day.SelectedIndex = -1;
            Day.InnerItem.SelectedText = string.Empty;
        }

        /// <summary>
        /// Returns null until year, month and day are all chosen. The DateTime constructor relies
        /// on ValidateDay having cleared mDay when the month became shorter than it.
        /// </summary>
        public DateTime? GetBirthDay()
        {
            if (mMonth < 0 || mYear < 0 || mDay < 0)
                return null;

            return new DateTime(mYear, mMonth, mDay);
        }
    }
}
