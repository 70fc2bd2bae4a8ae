/*
 * Drives the double-up flow through a SimpleDoubleUpModel bound to the main screen's double-up
 * dialog. Each step is checked by reading the text the dialog shows after frames run or a button
 * is clicked. The first test follows an open binary position from the question through Submit and
 * processing to success and Close. The second test shows that B2, B3 and F1 are refused without
 * the dialog opening, and that a position the platform does not hold comes back as a refusal
 * message.
 */
using System.Linq;
using AssemblyCSharp;
using Xunit;

namespace Tests
{
    public class DoubleUpTests
    {
        /// <summary>
        /// Binary and forex positions are searched together, so Single throws if an id is missing
        /// or appears in both lists.
        /// </summary>
        static AppPlatformPositionBase Position(TestApp t, string id)
        {
            var data = t.App.Model.Connection.CustomerData.data;
            return data.binaryPositions.Cast<AppPlatformPositionBase>().Concat(data.forexPositions).Single(p => p.id == id);
        }

        static GUIConfirmationDialog Dialog(TestApp t)
        {
            return ((AppMainScreen)t.Screen).DoubleUpDialog;
        }

        [Fact]
        public void ApproveDoublesTheOpenPositionAtThePlatform()
        {
            using (var t = new TestApp())
            {
                var dialog = Dialog(t);
                var model = new SimpleDoubleUpModel(t.App.Model, dialog, dialog);
                var b1 = (AppPlatformBinaryPosition)Position(t, "B1");

                model.StartDoubleUp(new DoubleUpDialogData(b1, 1.0850m));
                // One frame is run before reading, so the dialog has drawn its question and rows.
                t.Player.Frames(1);
                Assert.Equal(new[] { "Double up this position at the current rate?", "Asset", "EURUSD", "Investment", "100", "Rate", "1.0850", "Submit", "Cancel" }, t.Shown(dialog));

                t.Click("Submit");
                Assert.Equal(new[] { "Processing..." }, t.Shown(dialog));
                // The platform's answer takes two frames; until then the dialog shows only the
                // processing text.
                t.Player.Frames(2);
                Assert.Equal(new[] { "The operation succeeded", "Close" }, t.Shown(dialog));
                // Success doubles the 100 investment to 200 and sets the doubled flag on the same
                // position object.
                Assert.Equal(200m, b1.amount);
                Assert.True(b1.doubled);
                t.Click("Close");
                Assert.False(dialog.Window.Visible);
            }
        }

        [Fact]
        public void APositionThatCantBeDoubledOpensNothingAndAPlatformRefusalIsShown()
        {
            using (var t = new TestApp())
            {
                var dialog = Dialog(t);
                var model = new SimpleDoubleUpModel(t.App.Model, dialog, dialog);

                // Already doubled, ended, and a position of a game without double-up.
                foreach (var id in new[] { "B2", "B3", "F1" })
                {
                    model.StartDoubleUp(new DoubleUpDialogData(Position(t, id), 1m));
                }
                t.Player.Frames(1);
                // None of the three refused starts shows anything, even after a frame has run.
                Assert.False(dialog.Window.Visible);
                Assert.Empty(t.Shown(dialog));

                // Open by its own times, but the platform does not hold it.
                var unknown = new AppPlatformBinaryPosition { id = "X1", amount = 10m, endDateTimestamp = 4102444800000 };
                model.StartDoubleUp(new DoubleUpDialogData(unknown, 1m));
                t.Player.Frames(1);
                // The refusal arrives only after Submit, as a dialog message, and the unknown
                // position keeps its amount of 10.
                t.Click("Submit");
                t.Player.Frames(2);
                Assert.Equal(new[] { "The position is not open.", "Close" }, t.Shown(dialog));
                Assert.Equal(10m, unknown.amount);
            }
        }
    }
}
