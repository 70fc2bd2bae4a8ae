/*
 * Drives the take-position flow through the main screen's confirmation dialog and checks three
 * things: the dialog's shown texts, the binary positions the platform holds, and the events raised
 * on taking and on final approval. Taking wires a fresh AppTakePositionConfirmation to the dialog
 * and records the event args. Each test then clicks buttons, advances frames and compares the
 * visible texts. The cases are the normal cancel countdown, cancelling within it, platform errors,
 * an unknown game, cancel abuse and a slow answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using Xunit;

namespace Tests
{
    public class TakePositionTests
    {
        /// <summary>
        /// Holds one attempt: the dialog, the data passed in, and the args of OnPositionTaken and
        /// OnPositionFinallyApproved, each null until its event fires.
        /// </summary>
        sealed class Taking
        {
            public GUIConfirmationDialog Dialog;
            public AppTakePositionData Data;
            public TakePositionEventArgs Taken;
            public TakePositionEventArgs Approved;

            public Taking(TestApp t, string game, string asset, decimal amount)
            {
                Dialog = ((AppMainScreen)t.Screen).TakePositionDialog;
                var confirmation = new AppTakePositionConfirmation(t.App.Model);
                confirmation.OnPositionTaken += (s, a) => Taken = a;
                confirmation.OnPositionFinallyApproved += (s, a) => Approved = a;
                Data = new AppTakePositionData(game, asset, amount, true);
                // The same dialog fills both of the last two arguments; the one frame after it
                // lets the dialog show the data before tests read it.
                confirmation.StartTakePosition(Data, Dialog, Dialog);
                t.Player.Frames(1);
            }
        }

        /// <summary>
        /// Lists the positions the platform holds for the customer, copied so later changes leave
        /// this list as it was.
        /// </summary>
        static List<AppPlatformPositionBase> Held(TestApp t)
        {
            return t.App.Model.Connection.CustomerData.data.binaryPositions.ToList<AppPlatformPositionBase>();
        }

        [Fact]
        public void ApproveTakesThePositionCountsTheCancelWindowDownAndApprovesItAfter3Seconds()
        {
            using (var t = new TestApp())
            {
                var taking = new Taking(t, "binary", "EURUSD", 100m);
                Assert.Equal(new[] { "Game", "binary", "Asset", "EURUSD", "Amount", "100", "Up or down", "Up", "Submit", "Cancel" }, t.Shown(taking.Dialog));

                t.Click("Submit");
                Assert.Equal(new[] { "Processing..." }, t.Shown(taking.Dialog));
                // Two frames let the platform answer and the dialog switch to the countdown, and
                // the position is held before any approval.
                t.Player.Frames(2);
                Assert.Contains(taking.Data.Position, Held(t));
                Assert.Equal(new[] { "Seconds to cancel", "3", "Cancel" }, t.Shown(taking.Dialog));
                Assert.Same(taking.Data, taking.Taken.Data);

                // With the harness's frame timing, the count reads 2 within 40 frames, approval
                // has not fired after 83 frames and has fired after 93.
                t.Player.Frames(40);
                Assert.Contains("2", t.Shown(taking.Dialog));
                t.Player.Frames(43);
                Assert.Null(taking.Approved);
                t.Player.Frames(10);
                Assert.Equal(new[] { "The operation succeeded", "Close" }, t.Shown(taking.Dialog));
                Assert.Same(taking.Data, taking.Approved.Data);
                t.Click("Close");
                // Close hides the dialog while the approved position stays held.
                Assert.False(taking.Dialog.Window.Visible);
                Assert.Contains(taking.Data.Position, Held(t));
            }
        }

        [Fact]
        public void CancelInTheWindowCancelsThePositionAtThePlatform()
        {
            using (var t = new TestApp())
            {
                var taking = new Taking(t, "binary", "EURUSD", 100m);
                t.Click("Submit");
                t.Player.Frames(2);
                var position = taking.Data.Position;
                Assert.Contains(position, Held(t));

                // Cancel during the countdown cancels at the platform; even 100 frames later the
                // position is gone, approval never fires and the dialog still shows Cancelled.
                t.Click("Cancel");
                Assert.Equal(new[] { "Cancelled", "Close" }, t.Shown(taking.Dialog));
                t.Player.Frames(100);
                Assert.DoesNotContain(position, Held(t));
                Assert.Null(taking.Approved);
                Assert.Equal(new[] { "Cancelled", "Close" }, t.Shown(taking.Dialog));
            }
        }

        [Fact]
        public void PlatformErrorsAndAnUnknownGameEndInAMessageAndCancelClosesTheDialog()
        {
            using (var t = new TestApp())
            {
                var count = Held(t).Count;
                var zero = new Taking(t, "binary", "EURUSD", 0m);
                t.Click("Submit");
                t.Player.Frames(2);
                // The platform rejects a zero amount with its own message and takes nothing.
                Assert.Equal(new[] { "The amount must be more than 0.", "Close" }, t.Shown(zero.Dialog));
                Assert.Equal(count, Held(t).Count);

                var game = new Taking(t, "nosuchgame", "EURUSD", 100m);
                // An unknown game fails already at start, before any Submit.
                Assert.Equal(new[] { "The operation failed", "Close" }, t.Shown(game.Dialog));

                var cancelled = new Taking(t, "binary", "EURUSD", 100m);
                // Cancel before Submit just closes the dialog, taking nothing.
                t.Click("Cancel");
                t.Player.Frames(2);
                Assert.False(cancelled.Dialog.Window.Visible);
                Assert.Equal(count, Held(t).Count);
            }
        }

        [Fact]
        public void CancelAbuseOrASlowAnswerApprovesAtOnce()
        {
            using (var t = new TestApp())
            {
                // With the customer's cancelAbuse flag set there is no cancel window: Taken never
                // fires and approval comes at once.
                t.App.Model.Connection.CustomerData.data.customers[0].cancelAbuse = true;
                var abuse = new Taking(t, "binary", "EURUSD", 100m);
                t.Click("Submit");
                t.Player.Frames(2);
                Assert.Equal(new[] { "The operation succeeded", "Close" }, t.Shown(abuse.Dialog));
                Assert.Same(abuse.Data, abuse.Approved.Data);
                Assert.Null(abuse.Taken);
                Assert.Contains(abuse.Data.Position, Held(t));

                t.App.Model.Connection.CustomerData.data.customers[0].cancelAbuse = false;
                var slow = new Taking(t, "binary", "EURUSD", 100m);
                t.Click("Submit");
                // The answer comes 3 s after Confirm, more than PositionNoCancelTime (2000 ms).
                slow.Data.TakeTime -= TimeSpan.FromSeconds(3);
                t.Player.Frames(2);
                // A slow answer likewise skips the countdown and approves without raising Taken.
                Assert.Equal(new[] { "The operation succeeded", "Close" }, t.Shown(slow.Dialog));
                Assert.Same(slow.Data, slow.Approved.Data);
                Assert.Null(slow.Taken);
            }
        }
    }
}
