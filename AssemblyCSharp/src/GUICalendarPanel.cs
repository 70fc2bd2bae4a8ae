/*
 * Lays out a month as 42 day cells, draws them with candle-colored backgrounds and a highlighted
 * selected day, and maps mouse clicks back to dates. SetMonth fixes the first cell. SetAsset then
 * requests daily candles for an asset, and DataAvailable collects them and calls SetCandleArray,
 * which gives each cell the direction of a candle falling within its day. OnLayout must run before
 * drawing, since it builds the three label styles and the three candle backgrounds. Clicks on days
 * of the viewed month set the selection and raise DateSelected.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace AssemblyCSharp {
    /// <summary>
    /// Draws a 6-week by 7-day grid starting on a Monday and turns a click into a date. Each of the
    /// 42 cells also holds a candle direction.
    /// </summary>
    public class GUICalendarPanel : GUIComponent {

        private DateTime mDateMonth;
        private DateTime mCalendarStart;
        private GameFontInfo mDisabled;
        private GameFontInfo mNormal;
        private GUIStyle mSelectedStyle;
        private GUIStyle mNormalStyle;
        private GUIStyle mDisabledStyle;
        private DateTime?  mSelected;

        public event Action<DateTime?> DateSelected;

        /// <summary>
        /// Candles from the latest response. They are expected in ascending time order, because
        /// SetCandleArray walks them with one cursor that never moves back.
        /// </summary>
        private List<AppPlatformCandleInfo> mCandels = new List<AppPlatformCandleInfo>();
        /// <summary>
        /// Latest request; responses for any other request are dropped.
        /// </summary>
        private AppGraphDataRequest mRequest;

        public GUICalendarPanel(PrivotiaApplicationBase app, string name)
            : base(name, app) 
        {
            mNormal = app.Resources.CalendarNormalFont;
            mDisabled = app.Resources.CalendarDisabledFont;
            ClearCandleArray();
        }

        public void SetSelected(DateTime? selection)
        {
            mSelected = selection;
        }

        /// <summary>
        /// Steps back to the given weekday and removes the time of day. For a Wednesday with Monday
        /// as the start, the difference is 3 - 1 = 2, so two days back. For a Sunday it is 0 - 1 =
        /// -1, wrapped to 6, so six days back.
        /// </summary>
        public static DateTime StartOfWeek(DateTime dt, DayOfWeek startOfWeek)
        {
            int diff = dt.DayOfWeek - startOfWeek;
            if (diff < 0)
            {
                diff += 7;
            }
            return dt.AddDays(-1 * diff).Date;
        }

        private IGameDrawable mRed;
        private IGameDrawable mGreen;
        private IGameDrawable mGrey;

        /// <summary>
        /// One entry per grid cell (6×7). -1 means no candle; 0, 1 and 2 select the red, grey and
        /// green backgrounds.
        /// </summary>
        private int[] mCandleArray = new int[42];

        public void ClearCandleArray()
        {
            for (int idx = 0; idx < mCandleArray.Length; ++idx)
            {
                mCandleArray[idx] = -1;
            }
        }

        /// <summary>
        /// Fills one cell per day from mCalendarStart. Each day's window runs from noon of the
        /// previous day to noon of that day. The cursor skips candles before the window start, and
        /// the first remaining candle is used only if it lies less than a day after it. A candle at
        /// midnight of the cell's day is 0.5 days in and counts; one at noon that day is exactly 1
        /// day in and is left for the next cell.
        /// </summary>
        private void SetCandleArray()
        {
            var iter = mCalendarStart;

            int index = 0;
            int candelIndex = 0;

            for (int iWeek = 0; iWeek < 6; ++iWeek)
            {
                for (int iDays = 0; iDays < 7; ++iDays)
                {
                    var windowStart = new DateTime(iter.Year, iter.Month, iter.Day, 12, 0, 0);

                    windowStart = windowStart.AddDays(-1);

                    for (; candelIndex < mCandels.Count && mCandels[candelIndex].Time < windowStart; ++candelIndex)
                    {

                    }

                    // Once the candles run out, every remaining cell stays empty.
                    if (candelIndex >= mCandels.Count)
                    {
                        mCandleArray[index] = -1;
                        
                    }
                    else
                    {
                        var candel = mCandels[candelIndex];

                        if (candel != null)
                        {
                            var daysAfterStart = (candel.Time - windowStart).TotalDays;

                            if (daysAfterStart < 1)
                            {
                                mCandleArray[index] = mCandels[candelIndex].GetCandleDirection();
                            }
                            else
                            {
                                mCandleArray[index] = -1;
                            }
                        }
                        else
                        {
                            mCandleArray[index] = -1;
                        }
                    }

                    ++index;
                    iter = iter.AddDays(1);
                }
            }
        }

        /// <summary>
        /// Discards old candles and asks for daily candle data for the month in mDateMonth, so
        /// SetMonth must have run first.
        /// </summary>
        public void SetAsset(AppPlatformAssetData data)
        {
            mCandels.Clear();
            ClearCandleArray();

            mRequest = new AppGraphDataRequest("binary", data, null, "Candle", "d");

            var utc = new DateTime(mDateMonth.Year, mDateMonth.Month, 1);
            utc -= TimeSpan.FromHours(12);

            var now = Game.Model.Time.UtcNow;
            // RequestTime is the number of minutes from noon before the month's 1st up to now. If
            // now is midnight ten days after the 1st, that is 10 × 1440 + 720 = 15120.
            mRequest.RequestTime = (int)(now - utc).TotalMinutes;
            Game.Model.GraphDataModel.RequestGraphData(mRequest, DataAvailable);
        }

        /// <summary>
        /// Stale responses are ignored by reference comparison with mRequest. Only the first series
        /// is read, and an invalid, empty or seriesless graph leaves the cells cleared.
        /// </summary>
        private void DataAvailable(AppGraphDataRequest request)
        {
            if (mRequest != request)
            {
                return;
            }

            if (request.Error == null)
            {
                var graph = request.Result.GraphHistory as AppPlatformCandleGraphDataObject;

                if (graph != null)
                {
                    if (graph.IsValid())
                    {
                        if (!graph.IsEmpty() && graph.series != null && graph.series.Length > 0)
                        {
                            var serie = graph.series[0];
                            var count = graph.series[0].PointCount();

                            for (int i = 0; i < count; ++i)
                            {
                                mCandels.Add(serie.GetCandle(i));
                            }

                            SetCandleArray();
                        }
                    }
                }
            }
            else
            {
                GameLogger.ErrorLog("enter data error " + request.Error);
            }
        }

        /// <summary>
        /// Only moves the grid; the candle cells are left as they are until SetAsset runs again.
        /// </summary>
        public void SetMonth(DateTime date)
        {
            mDateMonth = date;
            var day = new DateTime(date.Year, date.Month, 1);

            // The grid always starts on the Monday on or before the 1st, and shows 42 days from
            // there.
            mCalendarStart = StartOfWeek(day, DayOfWeek.Monday);
        }

        /// <summary>
        /// Claims mouse down events on top of whatever the base accepts.
        /// </summary>
        public override bool ProccessEvent(EventType type) {
            if (type == EventType.MouseDown) {
                return true;
            }

            return base.ProccessEvent(type);
        }

        /// <summary>
        /// Label style for a font, colored with either the font's selected color or its normal
        /// color.
        /// </summary>
        private GUIStyle GetStyle(GameFontInfo info, bool selected)
        {
            var style = Game.ResourceManager.GetLabelFont(info.FontName, info.Size);

            if (selected) {
                style.normal.textColor = info.selectedColor;
            }
            else {
                style.normal.textColor = info.color;
            }

            return style;
            
        }

        public override void OnLayout(Rect newPosition)
        {
            base.OnLayout(newPosition);

            mSelectedStyle = GetStyle(mNormal, true);
            mNormalStyle = GetStyle(mNormal, false);
            mDisabledStyle = GetStyle(mDisabled, false);

            mGreen = Game.ResourceManager.GetDrawable(Game.Resources.SpriteSheetCommon.Unity_Calendar_Green.Name);
            mRed = Game.ResourceManager.GetDrawable(Game.Resources.SpriteSheetCommon.Unity_Calendar_Red.Name);
            mGrey = Game.ResourceManager.GetDrawable(Game.Resources.SpriteSheetCommon.Unity_Calendar_Gray.Name);
        }

        protected override void OnGUI()
        {
            if (Event.current.type == EventType.MouseDown)
            {
                if (!Position.Contains(MousePosition))
                {
                    return;
                }

                var inRect = GameCommon.GetInRectSpace(Position, MousePosition);

                // inRect is expected to be in 0..1 across the panel; taking 7 columns and 6 rows
                // turns it into a cell index.
                int x = (int)(inRect.x * 7);

                if (x < 0 || x >= 7)
                {
                    return;
                }

                int y = (int)(inRect.y * 6);

                if (y < 0 || y >= 6)
                {
                    return;
                }

                // Row-major index: a click at (0.5, 0.4) gives column 3 and row 2, so cell 17,
                // which is 17 days after the grid start.
                int index = y * 7 + x;

                var selected = mCalendarStart.AddDays(index);

                // Clicks on leading or trailing days of neighbouring months are ignored.
                if (selected.Month == mDateMonth.Month)
                {
                    mSelected = selected;

                    if (DateSelected != null)
                    {
                        DateSelected(mSelected);
                    }

                    return;
                }

                return;
            }

            // Drawing path: cells go left to right and top to bottom, each one seventh of the
            // width and one sixth of the height.
            float left = Position.x;
            float top = Position.y;
            float cellWidth = Position.width / 7;
            float cellHeight = Position.height / 6;

            var iter = mCalendarStart;

            int cellIndex = 0;

            for (int iWeek = 0; iWeek < 6; ++iWeek)
            {
                left = Position.x;

                for (int iDays = 0; iDays < 7; ++iDays)
                {
                    // Days outside the viewed month get the disabled style and no candle
                    // background.
                    if (iter.Month != mDateMonth.Month)
                    {
                        GLRenderer.Label(new Rect(left, top, cellWidth, cellHeight), iter.Day.ToString(), mDisabledStyle);
                    }
                    else
                    {
                        var rect = new Rect(left, top, cellWidth, cellHeight);

                        IGameDrawable background = null;

                        // -1, or any value other than 0 to 2, leaves the cell without a
                        // background.
                        switch (mCandleArray[cellIndex])
                        {
                            case 0:
                                background = mRed;
                                break;
                            case 1:
                                background = mGrey;
                                break;
                            case 2:
                                background = mGreen;
                                break;
                        }

                        if (background != null)
                        {
                            background.Draw(rect);
                        }

                        // Selection is matched by calendar date, ignoring the time of day.
                        if (mSelected.HasValue && iter.Date == mSelected.Value.Date)
                        {
                            GLRenderer.Label(rect, iter.Day.ToString(), mSelectedStyle);
                        }
                        else
                        {
                            GLRenderer.Label(rect, iter.Day.ToString(), mNormalStyle);
                        }
                    }

                    ++cellIndex;
                    iter = iter.AddDays(1);
                    left += cellWidth;
                }

                top += cellHeight;
            }
        }

        public override string GUIType
        {
            get { return "CalendarPanel"; }
        }
    }
}
