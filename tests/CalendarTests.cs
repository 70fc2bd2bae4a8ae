/*
 * Drives the calendar drop-down and the calendar widget by clicking cells of the day panel, then
 * checks the month heading, the raised date, the clearing click and the colours of drawn days.
 * IndexOf turns a date into a grid index counted from the start of the shown month's first week,
 * and ClickCell turns that index into a point on a grid of 7 columns by 6 rows.
 */
using System;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class CalendarTests
    {
        /// <summary>
        /// The middle of the cell of that grid index in the calendar's day panel.
        /// </summary>
        static void ClickCell(TestApp t, GUICalendar calendar, int index)
        {
            var panel = calendar.Children.OfType<GUICalendarPanel>().Single().Position;
            // Column is index % 7 and row is index / 7; for index 9 that is column 2, row 1, so
            // the point is panel.x + 2.5 × width / 7 and panel.y + 1.5 × height / 6.
            t.Player.Click(panel.x + (index % 7 + 0.5f) * panel.width / 7, panel.y + (index / 7 + 0.5f) * panel.height / 6);
        }

        static int IndexOf(DateTime month, DateTime day)
        {
            // Whole days from GUICalendarPanel.StartOfWeek of the month's 1st (with Monday as the
            // week start) to the given day.
            return (day - GUICalendarPanel.StartOfWeek(new DateTime(month.Year, month.Month, 1), DayOfWeek.Monday)).Days;
        }

        [Fact]
        public void DropDownPicksADayAndTheIconClearsIt()
        {
            using (var t = new TestApp())
            {
                var from = t.Find<GUICalendarDropDown>(AppLayoutNames.Unity_Calendar_Dropdown);
                DateTime? picked = null;
                from.ItemSelected += d => picked = d;
                t.Click(from.InnerItem.mDropDownButton);
                var now = DateTime.UtcNow;
                Assert.Contains(now.ToString("MMM yyyy"), t.Labels());

                // The first GUIButton child of the calendar is used as the back button, so
                // afterwards the heading shows the previous month.
                t.Click(from.Calendar.Children.OfType<GUIButton>().First());
                var month = now.AddMonths(-1);
                Assert.Contains(month.ToString("MMM yyyy"), t.Labels());

                var day = new DateTime(month.Year, month.Month, 1);
                // One less than the index of the 1st is the cell just before the month starts;
                // clicking it raises no ItemSelected.
                ClickCell(t, from.Calendar, IndexOf(month, day) - 1);
                Assert.Null(picked);

                t.Click(from.InnerItem.mDropDownButton);
                ClickCell(t, from.Calendar, IndexOf(month, day));
                Assert.False(from.Calendar.Visible);
                Assert.Equal(day.ToString("yyyy-MM-dd"), from.InnerItem.Selected.Text);
                // The raised date plus the connection's TimeZoneOffset equals the clicked day, so
                // the event's value is shifted from the shown day by that offset.
                Assert.Equal(day, picked.Value + t.App.Model.Connection.Time.TimeZoneOffset);
                var clicked = picked.Value;

                // With a date selected, the drop-down button clears the selection and the text and
                // leaves the calendar hidden.
                t.Click(from.InnerItem.mDropDownButton);
                Assert.Null(from.Selection);
                Assert.Equal(string.Empty, from.InnerItem.Selected.Text);
                Assert.False(from.Calendar.Visible);

                // Select takes the raised (shifted) value and shows the same day as the click did.
                from.Select(clicked);
                Assert.Equal(day.ToString("yyyy-MM-dd"), from.InnerItem.Selected.Text);
                var widget = t.Find<GUICalendar>("Calendar");
                // The selection is set with the same offset shift, the 10th minus TimeZoneOffset;
                // among the labels drawn inside the widget, 10 must differ in colour from 9, while
                // 9 and 11 share a colour.
                widget.Selection = new DateTime(now.Year, now.Month, 10) - t.App.Model.Connection.Time.TimeZoneOffset;
                t.Player.Frames(1);
                var cells = t.Player.Drawn.Where(e => e.Kind == "label" && widget.Position.Contains(e.Rect.center)).ToList();
                Assert.NotEqual(cells.First(e => e.Text == "9").Color, cells.First(e => e.Text == "10").Color);
                Assert.Equal(cells.First(e => e.Text == "9").Color, cells.First(e => e.Text == "11").Color);

                // A long month that starts late in the week ends in a sixth week, which can be picked.
                t.Click(from.InnerItem.mDropDownButton);
                // The first click clears the selection left by the step above and the second opens
                // the calendar.
                t.Click(from.InnerItem.mDropDownButton);
                var first = new DateTime(month.Year, month.Month, 1);
                // A sixth row is needed when the days of the month plus the cells before its 1st
                // exceed 35 (5 rows of 7); a 31-day month whose 1st has index 5 gives 36, and its
                // last day has index 35, a cell in the sixth row. The loop steps back one month at
                // a time until such a month is shown.
                while (DateTime.DaysInMonth(first.Year, first.Month) + IndexOf(first, first) <= 35)
                {
                    t.Click(from.Calendar.Children.OfType<GUIButton>().First());
                    first = first.AddMonths(-1);
                }
                var last = first.AddMonths(1).AddDays(-1);
                ClickCell(t, from.Calendar, IndexOf(first, last));
                Assert.Equal(last.ToString("yyyy-MM-dd"), from.InnerItem.Selected.Text);
            }
        }

        [Fact]
        public void WidgetColoursDaysByTheAssetPickedInTheExpiredSelection()
        {
            using (var t = new TestApp())
            {
                var asset = t.Find<GUIExpiredPositionSelection>("ExpiredSelection").Asset;
                t.Click(asset.InnerItem.mDropDownButton);
                // Opens the asset list and picks the row whose button text is GOLD.
                t.Click(Enumerable.Range(0, asset.Items.Count).Select(i => (GUIButton)asset.Items.GetItem(i)).First(b => b.Text == "GOLD"));
                t.Player.Frames(2);
                var sprites = t.App.Resources.SpriteSheetCommon;
                // The texture sub-rects of the red, gray and green calendar sprites; a drawn
                // texture with one of them counts as a coloured day.
                var colours = new[] { sprites.Unity_Calendar_Red, sprites.Unity_Calendar_Gray, sprites.Unity_Calendar_Green }
                    .Select(s => ((GameSubsetDrawable)t.App.ResourceManager.GetDrawable(s.Name)).Subset).ToList();
                var days = t.Player.Drawn.Where(e => e.Kind == "texture" && colours.Contains(e.TexCoords)).ToList();
                // At least today's day of the month minus 2 coloured days must be drawn, all
                // inside the calendar widget.
                Assert.True(days.Count >= DateTime.UtcNow.Day - 2);
                Assert.All(days, d => Assert.True(t.Find<GUICalendar>("Calendar").Position.Contains(d.Rect.center)));

                t.Click(asset.InnerItem.Selected);
                // Four backspaces erase GOLD; Return on the empty text is expected to show All
                // assets and draw no coloured days.
                for (int i = 0; i < 4; i++)
                {
                    t.Player.Key(KeyCode.Backspace);
                }
                t.Player.Key(KeyCode.Return);
                t.Player.Frames(2);
                Assert.Contains("All assets", t.Labels());
                Assert.DoesNotContain(t.Player.Drawn, e => e.Kind == "texture" && colours.Contains(e.TexCoords));
            }
        }
    }
}
