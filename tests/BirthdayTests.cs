/*
 * Drives the birthday field through its day, month and year combo boxes and checks that the list
 * of days follows the chosen month and year, and that a birthday is only given once a day that
 * fits is picked.
 */
using System;
using AssemblyCSharp;
using Xunit;

namespace Tests
{
    public class BirthdayTests
    {
        /// <summary>
        /// Picks by typing rather than from the list: it clicks the box's selected text, types the
        /// text and sends Return.
        /// </summary>
        static void Pick(TestApp t, GUICombobox box, string text)
        {
            t.Click(box.InnerItem.Selected);
            t.Player.Type(text);
            t.Player.Execute("key Return");
        }

        [Fact]
        public void DayListFollowsMonthAndYear()
        {
            using (var t = new TestApp())
            {
                var birthday = t.Find<GUIBirthdayField>("Birthday");
                Pick(t, birthday.Day, "30");
                t.Click(birthday.Month.InnerItem.mDropDownButton);
                t.Click(birthday.Month.Items.GetItem(1));
                Assert.Equal("February", birthday.Month.InnerItem.SelectedText);
                // With no year chosen yet, switching to February keeps day 30 (index 29) selected.
                Assert.Equal(29, birthday.Day.SelectedIndex);

                // 2001 is not a leap year, so February shrinks to 28 days, the day 30 picked
                // earlier is cleared to -1, and GetBirthDay gives null until a day is picked
                // again.
                Pick(t, birthday.Year, "2001");
                Assert.Equal(28, birthday.Day.Items.Count);
                Assert.Equal(-1, birthday.Day.SelectedIndex);
                Assert.Null(birthday.GetBirthDay());

                Pick(t, birthday.Day, "14");
                Assert.Equal(new DateTime(2001, 2, 14), birthday.GetBirthDay());
            }
        }
    }
}
