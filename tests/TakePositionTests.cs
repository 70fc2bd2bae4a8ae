using System;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A dialog that records what the model asks of it, one line a call.
    /// </summary>
    public class RecordingView<T> : IDataView<T>
    {
        public List<string> Calls = new List<string>();

        public T Data { get; private set; }

        public string Last
        {
            get { return Calls.LastOrDefault(); }
        }

        public void Open() { Calls.Add("open"); }

        public void Close() { Calls.Add("close"); }

        public void MessageAndClose(string message) { Calls.Add("message " + message); }

        public void EnterProcessingMode(string message) { Calls.Add("processing " + message); }

        public void EnterDataMode(T data)
        {
            Data = data;
            Calls.Add("data");
        }
    }

    public class RecordingCancelView : RecordingView<AppTakePositionData>, ICancelConfirmationView
    {
        public void EnterCancelMode(AppTakePositionData data) { Calls.Add("cancel mode " + data.CancelTime); }
    }

    /// <summary>
    /// The user's answers, given by the test.
    /// </summary>
    public class TestInput : ICancelConfirmationViewInput
    {
        public event Action Approve;
        public event Action Cancel;
        public event Action CancelOperation;

        public void PressApprove() { Approve(); }

        public void PressCancel() { Cancel(); }

        public void PressCancelOperation() { CancelOperation(); }
    }

    public class TakePositionTests
    {
        sealed class Taking
        {
            public RecordingCancelView View = new RecordingCancelView();
            public TestInput Input = new TestInput();
            public AppTakePositionConfirmation Confirmation;
            public AppTakePositionData Data;
            public TakePositionEventArgs Taken;
            public TakePositionEventArgs Approved;

            public Taking(TestApp t, string game, string asset)
            {
                Confirmation = new AppTakePositionConfirmation(t.App.Model);
                Confirmation.OnPositionTaken += (s, a) => Taken = a;
                Confirmation.OnPositionFinallyApproved += (s, a) => Approved = a;
                Data = new AppTakePositionData(game, asset, 100m, true);
                Confirmation.StartTakePosition(Data, View, Input);
            }
        }

        static List<AppPlatformPositionBase> Held(TestApp t)
        {
            return t.App.Model.Connection.CustomerData.data.binaryPositions.ToList<AppPlatformPositionBase>();
        }

        [Fact]
        public void ConfirmTakesThePositionOpensTheCancelWindowAndApprovesItAfter3Seconds()
        {
            using (var t = new TestApp())
            {
                var p = new Taking(t, "binary", "EURUSD");
                Assert.Equal(new[] { "open", "data" }, p.View.Calls);
                Assert.Same(p.Data, p.View.Data);

                p.Input.PressApprove();
                Assert.Equal("processing processing", p.View.Last);
                t.Player.Frames(2);

                Assert.Contains(p.Data.Position, Held(t));
                Assert.Equal("cancel mode 3000", p.View.Last);
                Assert.Same(p.Data, p.Taken.Data);
                Assert.Null(p.Approved);

                t.Player.Frames(85);
                Assert.Null(p.Approved);
                t.Player.Frames(10);
                Assert.Equal("message successfuloperation", p.View.Last);
                Assert.Same(p.Data, p.Approved.Data);
            }
        }

        [Fact]
        public void OperationCancelledInTheWindowCancelsThePositionAtThePlatform()
        {
            using (var t = new TestApp())
            {
                var p = new Taking(t, "binary", "EURUSD");
                p.Input.PressApprove();
                t.Player.Frames(2);
                var position = p.Data.Position;
                Assert.Contains(position, Held(t));

                p.Input.PressCancelOperation();
                Assert.Equal("message canceled", p.View.Last);
                t.Player.Frames(100);

                Assert.DoesNotContain(position, Held(t));
                Assert.Null(p.Approved);
                Assert.Equal("message canceled", p.View.Last);
            }
        }

        [Fact]
        public void PlatformErrorAndUnknownGameEndInAMessage()
        {
            using (var t = new TestApp())
            {
                var count = Held(t).Count;
                var asset = new Taking(t, "binary", "NOSUCH");
                asset.Input.PressApprove();
                t.Player.Frames(2);
                Assert.Equal("message Unknown asset NOSUCH.", asset.View.Last);
                Assert.Equal(count, Held(t).Count);

                var game = new Taking(t, "nosuchgame", "EURUSD");
                Assert.Equal(new[] { "open", "message erroroperationfailed" }, game.View.Calls);
            }
        }

        [Fact]
        public void CancelAbuseOrASlowAnswerApprovesAtOnce()
        {
            using (var t = new TestApp())
            {
                t.App.Model.Connection.CustomerData.data.customers[0].cancelAbuse = true;
                var abuse = new Taking(t, "binary", "EURUSD");
                abuse.Input.PressApprove();
                t.Player.Frames(2);
                Assert.Equal("message successfuloperation", abuse.View.Last);
                Assert.Same(abuse.Data, abuse.Approved.Data);
                Assert.Null(abuse.Taken);
                Assert.Contains(abuse.Data.Position, Held(t));

                t.App.Model.Connection.CustomerData.data.customers[0].cancelAbuse = false;
                var slow = new Taking(t, "binary", "EURUSD");
                slow.Input.PressApprove();
                // The answer comes 3 s after Confirm, more than PositionNoCancelTime (2000 ms).
                slow.Data.TakeTime -= TimeSpan.FromSeconds(3);
                t.Player.Frames(2);
                Assert.Equal("message successfuloperation", slow.View.Last);
                Assert.Same(slow.Data, slow.Approved.Data);
                Assert.Null(slow.Taken);
            }
        }
    }
}
