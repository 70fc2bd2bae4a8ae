/*
 * Runs one start-to-quit scenario: the log written at start, a label's layout at the reference
 * size, Tab order across form fields, rescaling on resize, and Escape ending the player and
 * clearing the logger.
 */
using System.IO;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void StartsLogsTabsRelaysOutOnResizeAndQuitsOnEscape()
        {
            using (var t = new TestApp())
            {
                // Reads the first Log_*.txt in the player's data directory, which startup must
                // have written.
                var log = File.ReadAllText(Directory.GetFiles(t.Player.DataDir, "Log_*.txt")[0]);
                Assert.Contains("finish loading", log);
                Assert.Contains("Version: 1.0.0", log);
                var edit = t.Label("Edit").Rect;
                Assert.Equal(new Rect(20, 160, 100, 40), edit);

                // Typed text goes only to the focused control, so after Tab moves focus to the
                // combo, "xyz" must leave the form field's "abc" unchanged.
                var form = t.Find<GUIFormInputErrorField>("FormField").DataInput;
                var combo = t.Find<GUIFormInputErrorCombo>("FormCombo").DataInput.InnerItem.Selected;
                t.Click(form);
                t.Player.Type("abc");
                t.Player.Key(KeyCode.Tab);
                Assert.True(combo.IsFocused);
                t.Player.Type("xyz");
                Assert.Equal("abc", form.Text);
                t.Player.Key(KeyCode.Tab);
                Assert.True(t.Find<GUIExpiredPositionSelection>("ExpiredSelection").From.InnerItem.Selected.IsFocused);

                t.Player.Resize(800, 600);
                // Rects scale against a 1280×720 reference: at 800×600, x 20 becomes 20·800/1280 =
                // 12.5 and height 40 becomes 40·600/720 ≈ 33.3.
                Assert.Equal(new Rect(20 * 800 / 1280f, 160 * 600 / 720f, 100 * 800 / 1280f, 40 * 600 / 720f), t.Label("Edit").Rect);

                t.Player.Key(KeyCode.Escape);
                Assert.True(t.Player.Ended);
                // Quitting must also drop the static GameLogger instance.
                Assert.Null(GameLogger.mInstance);
            }
        }
    }
}
