using System.Linq;
using AssemblyCSharp;
using Xunit;

namespace Tests
{
    public class DoubleUpTests
    {
        static AppPlatformPositionBase Position(TestApp t, string id)
        {
            var data = t.App.Model.Connection.CustomerData.data;
            return data.binaryPositions.Cast<AppPlatformPositionBase>().Concat(data.forexPositions).Single(p => p.id == id);
        }

        [Fact]
        public void ApproveDoublesTheOpenPositionAtThePlatform()
        {
            using (var t = new TestApp())
            {
                var view = new RecordingView<DoubleUpDialogData>();
                var input = new TestInput();
                var model = new SimpleDoubleUpModel(t.App.Model, view, input);
                var b1 = (AppPlatformBinaryPosition)Position(t, "B1");
                var data = new DoubleUpDialogData(b1, 1.0850m);

                model.StartDoubleUp(data);
                Assert.Equal(new[] { "open", "data" }, view.Calls);
                Assert.Same(data, view.Data);

                input.PressApprove();
                Assert.Equal("processing processing", view.Last);
                t.Player.Frames(2);
                Assert.Equal("message successfuloperation", view.Last);
                Assert.Equal(200m, b1.amount);
                Assert.True(b1.doubled);
            }
        }

        [Fact]
        public void APositionThatCantBeDoubledOpensNothingAndAPlatformRefusalIsShown()
        {
            using (var t = new TestApp())
            {
                var view = new RecordingView<DoubleUpDialogData>();
                var input = new TestInput();
                var model = new SimpleDoubleUpModel(t.App.Model, view, input);

                // Already doubled, ended, and a position of a game without double-up.
                foreach (var id in new[] { "B2", "B3", "F1" })
                {
                    model.StartDoubleUp(new DoubleUpDialogData(Position(t, id), 1m));
                }
                Assert.Empty(view.Calls);

                // Open by its own times, but the platform does not hold it.
                var unknown = new AppPlatformBinaryPosition { id = "X1", amount = 10m, endDateTimestamp = 4102444800000 };
                model.StartDoubleUp(new DoubleUpDialogData(unknown, 1m));
                input.PressApprove();
                t.Player.Frames(2);
                Assert.Equal(new[] { "open", "data", "processing processing", "message The position is not open." }, view.Calls);
                Assert.Equal(10m, unknown.amount);
            }
        }
    }
}
