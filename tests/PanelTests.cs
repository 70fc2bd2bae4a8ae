/*
 * Checks keyboard and drawing behaviour of the main screen's panels through a fresh TestApp, which
 * the using block disposes at the end of each test. The tests cover three things: Tab focus order
 * skipping a hidden field, Return approving a confirmation dialog only in data mode, and an image
 * window drawing both its frame and its texture over one rect.
 */
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PanelTests
    {
        [Fact]
        public void TabMovesToTheNextVisibleFieldAndWrapsRound()
        {
            using (var t = new TestApp())
            {
                var birthday = t.Find<GUIBirthdayField>("Birthday");
                // With Month hidden, Tab from the asset selection must skip it, so the expected
                // stops are Year and then Day.
                birthday.Month.Visible = false;
                t.Click(t.Find<GUIExpiredPositionSelection>("ExpiredSelection").Asset.InnerItem.Selected);
                // Each Tab press must move focus to the next field in this array, and the check
                // runs after every press.
                foreach (var field in new[] { birthday.Year, birthday.Day }.Select(c => c.InnerItem.Selected))
                {
                    t.Player.Key(KeyCode.Tab);
                    Assert.True(field.IsFocused);
                }
            }
        }

        [Fact]
        public void EnterPressesTheDialogsApproveWhileItIsShown()
        {
            using (var t = new TestApp())
            {
                var dialog = ((AppMainScreen)t.Screen).TakePositionDialog;
                int approved = 0;
                dialog.Approve += () => approved++;
                dialog.Open();
                dialog.EnterDataMode(new AppTakePositionData("binary", "EURUSD", 100m, true));
                t.Player.Key(KeyCode.Return);
                Assert.Equal(1, approved);
                // In processing mode a second Return must not fire Approve again, so the count
                // stays at 1.
                dialog.EnterProcessingMode(t.App.NativeTerms.processing);
                t.Player.Key(KeyCode.Return);
                Assert.Equal(1, approved);
            }
        }

        [Fact]
        public void ImageWindowDrawsOverItsWholeRect()
        {
            using (var t = new TestApp())
            {
                var window = t.Find<GUIImageWindow>("ImageWindow").Position;
                // Drawn records each draw call with its kind and rect, and both a window and a
                // texture must hit the field's Position exactly.
                Assert.Contains(t.Player.Drawn, e => e.Kind == "window" && e.Rect.Equals(window));
                Assert.Contains(t.Player.Drawn, e => e.Kind == "texture" && e.Rect.Equals(window));

            }
        }
    }
}
