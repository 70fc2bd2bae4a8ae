/*
 * Wraps a GUICalendar in a dropdown. An inner combobox item shows the chosen date and an icon, and
 * the calendar is a hidden popup opened from that item. The icon doubles as a clear button: with
 * no date it shows the calendar image and opens the popup; with a date it shows the clear image,
 * and clicking it removes the date and raises ItemSelected with null. Dates picked in the calendar
 * come back through its DateSelected event, update the text and icon, and are passed on through
 * ItemSelected.
 */
using System;

using UnityEngine;

namespace AssemblyCSharp {
    public class GUICalendarDropDown : GUIDropdownControlBase {

        public GUIComboboxInnerItem InnerItem {
            get;
            private set;
        }

        public GUICalendar Calendar {
            get;
            private set;
        }

        /// <summary>
        /// Date currently shown in the inner item; null when nothing is chosen.
        /// </summary>
        private DateTime? mSelected;

        public event Action<DateTime?> ItemSelected;

        public GUICalendarDropDown(PrivotiaApplicationBase app, string name)
            : this(app, name, name)
        {
        }

        public GUICalendarDropDown(PrivotiaApplicationBase app, string name, string layoutName)
            : base(app, name, layoutName)
        {
            InnerItem = new GUIComboboxInnerItem(app, AppLayoutNames.Unity_Calendar_InnerItem, AppLayoutNames.Unity_Calendar_InnerItem);
            InnerItem.DropDownDrawable = Game.Resources.SpriteSheetCommon.Unity_Image_Calendar.Name;

            Calendar = new GUICalendar(app, AppLayoutNames.Unity_Dropdown, app.Resources.SpriteSheetCommon.Unity_Field_Regular.Name);

            Calendar.Visible = false;
            Calendar.MakePopup(Game.Resources.DefultComoboPopup);

            AddChild(InnerItem);
            AddChild(Calendar);

            // Starts from the calendar's selection, which is null on a freshly built calendar.
            mSelected = Calendar.Selection;

            InnerItem.OnDropdownClick += dropDownClick;
            Calendar.DateSelected += selected;
        }

        /// <summary>
        /// Same as CreateDefault, but with the regular field sprite behind the inner item.
        /// </summary>
        public static GUICalendarDropDown CreateDefaultWhite(PrivotiaApplicationBase app, string name)
        {
            var ret = CreateDefault(app, name);

            ret.InnerItem.BackgroundDrawable = app.Resources.SpriteSheetCommon.Unity_Field_Regular.Name;

            return ret;
        }

        /// <summary>
        /// Builds with the calendar dropdown layout, stretches the inner item and popup to their
        /// areas, and shrinks the control to the inner item's original layout rectangle.
        /// </summary>
        public static GUICalendarDropDown CreateDefault(PrivotiaApplicationBase app, string name)
        {
            var ret = new GUICalendarDropDown(app, name, AppLayoutNames.Unity_Calendar_Dropdown);

            var pos = ret.GetComponentOriginalPosition(ret.InnerItem.UniqueName);

            ret.InnerItem.Selected.SetFontInfo(app.Resources.CalendarComboFontWhite);

            ret.InnerItem.OverrideMatcher = new GameStretchMatcher();
            ret.DropDownItem.OverrideMatcher = new GameStretchMatcher();

            ret.ReduceTo(pos);

            return ret;
        }

        public DateTime? Selection {
            get 
            {
                return mSelected;
            }
        }

        /// <summary>
        /// Sets the date from code: updates the calendar, the text and the clear icon, but does not
        /// raise ItemSelected.
        /// </summary>
        public void Select(DateTime t)
        {
            Calendar.Selection = t;
            mSelected = t;
            InnerItem.Selected.Text = Game.Model.Time.FormatDateTime(t, Game.Config.DateOnlyFormat);
            InnerItem.DropDownDrawable = Game.Resources.SpriteSheetCommon.Unity_Image_IconX_Calendar.Name;
        }

        /// <summary>
        /// A click while a date is present clears it instead of opening the popup.
        /// </summary>
        private void dropDownClick(object sender, EventArgs args)
        {
            if (mSelected.HasValue)
            {
                Calendar.Selection = null;
                InnerItem.Selected.Text = string.Empty;
                InnerItem.DropDownDrawable = Game.Resources.SpriteSheetCommon.Unity_Image_Calendar.Name;
                mSelected = null;
                if (ItemSelected != null)
                {
                    ItemSelected(null);
                }
            }
            else
            {
                GameLogger.DebugLog(UniqueName + " combo drop down click");
                Calendar.Visible = true;
                DropDown();
            }
        }

        /// <summary>
        /// A null date only restores the calendar icon and leaves mSelected and the text unchanged.
        /// </summary>
        private void selected(DateTime? date)
        {
            if (date.HasValue)
            {
                mSelected = date;
                // Shown in the configured date format through the model's time formatter.
                InnerItem.Selected.Text = Game.Model.Time.FormatDateTime(date.Value, Game.Config.DateOnlyFormat);
                InnerItem.DropDownDrawable = Game.Resources.SpriteSheetCommon.Unity_Image_IconX_Calendar.Name;

                if (ItemSelected != null)
                {
                    ItemSelected(date.Value);
                }
            }
            else
            {
                InnerItem.DropDownDrawable = Game.Resources.SpriteSheetCommon.Unity_Image_Calendar.Name;
            }
        }

        public override GUIComponent DropDownItem
        {
            get { return Calendar; }
        }
    }
}
