/*
 * Builds a month calendar from two arrow buttons, a month caption, a row of weekday captions and a
 * GUICalendarPanel grid, keeping the viewed month and the selected date in step with the panel.
 * Arrow clicks move the view by a month, and SetViewDate hands the 1st of that month to both the
 * panel and the caption. Selected dates are stored shifted by the connection's time zone offset
 * and shifted back when read or reported through DateSelected. In widget mode the arrows are
 * hidden and panel clicks are ignored. Once Initialize has subscribed to the asset selection
 * model, the chosen asset fills the panel with candle colors.
 */
using System;

using UnityEngine;


namespace AssemblyCSharp {
    public class GUICalendar : GUIBackgroundLayoutPanel, IMVCItem {

        private GUIButton mLeftArrow;
        private GUIButton mRightArrow;
        private GUILabel mMonthYear;
        private GUICaptionContainer mDays;
        private GUICalendarPanel mPanel;
        
        private string[] mDayNames;
        private DateTime mToday;
        private DateTime mView;

        private DateTime? mSelected;

        private bool mIsWidget;

        private AppPlatformAssetData mAsset = null;

        /// <summary>
        /// Switching mode also resets the view to the current month; this relies on the arrows
        /// built in the constructor.
        /// </summary>
        public bool IsWidgetCalendar
        {
            get
            {
                return mIsWidget;
            }
            set
            {
                mIsWidget = value;
                mLeftArrow.Visible = !mIsWidget;
                mRightArrow.Visible = mLeftArrow.Visible;
                SetViewDate(Game.Model.Time.UtcNow);
            }
        }

        public GUICalendar(PrivotiaApplicationBase app, string name, string background)
            : base(app, name, AppLayoutNames.Unity_Inner_Calendar, background, true, true)
        {
            DefaultMatcher = new GameProportionalStrechLayoutMatcher();

            AddChild(mLeftArrow = new GUIButton(app, AppLayoutNames.Unity_Market_Arrow_left, app.Resources.SpriteSheetCommon.Unity_Market_Arrow_Left.Name));
            AddChild(mRightArrow = new GUIButton(app, AppLayoutNames.Unity_Market_Arrow_right, app.Resources.SpriteSheetCommon.Unity_Market_Arrow_Right.Name));

            AddChild(mMonthYear = new GUILabel(app, AppLayoutNames.Unity_Market_Month_Caption, string.Empty, app.Resources.CalendarMonthFont));

            mDayNames = new string[] { "Mo", "Tu", "We", "Th", "Fr", "Sa", "Su" };

            AddChild(mDays = new GUICaptionContainer(app, AppLayoutNames.Unity_Container_Days, AppLayoutNames.Unity_Container_Days, mDayNames, app.Resources.CalendarDayFont));

            AddChild(mPanel = new GUICalendarPanel(app, AppLayoutNames.Unity_Calendar_Items));

            mLeftArrow.OnClick += LeftClick;
            mRightArrow.OnClick += RightClick;

            mPanel.DateSelected += Selected;

            mSelected = null;
            mPanel.SetSelected(mToday);

            SetViewDate(Game.Model.Time.UtcNow);
        }

        /// <summary>
        /// Must be called once to hook asset selection changes. A selection without data clears the
        /// candles.
        /// </summary>
        public void Initialize()
        {
            Game.Model.AssetSelectionModel.AssetSelectionChanged += selection => 
            {
                if (IsWidgetCalendar)
                {
                    AppPlatformAssetData asset = null;

                    if (selection != null && selection.Data != null)
                    {
                        asset = selection.Data;
                    }

                    SetAsset(asset);
                }
            };
        }

        private void SetAsset(AppPlatformAssetData asset)
        {
            mAsset = asset;

            if (mAsset == null)
            {
                mPanel.ClearCandleArray();
            }
            else
            {
                mPanel.SetAsset(mAsset);
            }
        }

        /// <summary>
        /// The getter subtracts the time zone offset from the stored value and the setter adds it.
        /// A null value stays null, because lifted DateTime? arithmetic yields null.
        /// </summary>
        public DateTime? Selection {
            get
            {
                var servertime = mSelected;

                if (servertime != null)
                {
                    var utctime = servertime - Game.Model.Connection.Time.TimeZoneOffset;

                    return utctime;
                }

                return null;
            }
            set
            {
                mSelected = value + Game.Model.Connection.Time.TimeZoneOffset;
                mPanel.SetSelected(mSelected);
            }
        }

        public event Action<DateTime?> DateSelected;

        /// <summary>
        /// Any day is cut to the 1st of its month (the 17th becomes the 1st) before the panel and
        /// caption are updated.
        /// </summary>
        private void SetViewDate(DateTime date)
        {
            mView = new DateTime(date.Year, date.Month, 1);

            mPanel.SetMonth(mView);
            mMonthYear.Text = mView.ToString(Game.Config.CalendarMonthFormat);
        }

        /// <summary>
        /// Panel dates are reported with the time zone offset removed; in widget mode clicks are
        /// not reported.
        /// </summary>
        private void Selected(DateTime? date)
        {
            if (IsWidgetCalendar)
            {
                return;
            }

            if (DateSelected != null)
            {
                DateSelected(date - Game.Model.Connection.Time.TimeZoneOffset);
            }

            if (IsWidgetCalendar)
            {
                SetAsset(mAsset);
            }
        }

        /// <summary>
        /// Moves the view back a month. In widget mode the candles are requested again for the new
        /// month, or cleared when no asset is set.
        /// </summary>
        private void LeftClick()
        {
            mView = mView.AddMonths(-1);
            SetViewDate(mView);

            if (IsWidgetCalendar)
            {
                SetAsset(mAsset);
            }
        }

        /// <summary>
        /// Forward counterpart of LeftClick: one month ahead, with the same candle refresh in
        /// widget mode.
        /// </summary>
        private void RightClick()
        {
            mView = mView.AddMonths(1);
            SetViewDate(mView);

            if (IsWidgetCalendar)
            {
                SetAsset(mAsset);
            }
        }
        
    }
}
