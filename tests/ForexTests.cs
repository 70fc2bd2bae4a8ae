/*
 * Exercises the forex logic against the test platform data. The position filter keeps positions
 * whose rules are valid, sorts them newest first and judges expiry by the clock. The stop-loss and
 * take-profit money policies step, snap and clamp amounts within rule R1, and take-profit moves
 * with its stop-loss. The currency input shows and steps whichever policy its link points to. The
 * expected amounts follow from R1's limits and from positions F1 to F3 in the test data.
 */
using System.Linq;
using AssemblyCSharp;
using Xunit;

namespace Tests
{
    public class ForexTests
    {
        /// <summary>
        /// Single throws if the rule id is missing or repeated.
        /// </summary>
        static AppPlatformForexRule Rule(TestApp t, string id)
        {
            return t.App.Model.Connection.PlatformData.data.forexRules.Single(r => r.id == id);
        }

        [Fact]
        public void FilterKeepsPositionsOfValidRulesNewestFirstAndExpiresByTheClock()
        {
            using (var t = new TestApp())
            {
                var model = t.App.Model;
                var connection = model.Connection;
                var filter = new AppForexPositionFilter((AppForexGame)model.GetGameLogic("forex"), connection);

                filter.FilterPositions(connection, connection.PlatformData, connection.CustomerData);
                // F3 is the newest and has already expired, while F1 is the oldest and still live.
                Assert.Equal(new[] { "F3", "F2", "F1" }, filter.InternalPositions.Select(filter.PositionID));
                Assert.True(filter.IsPositionExpired(filter.InternalPositions.First()));
                Assert.False(filter.IsPositionExpired(filter.InternalPositions.Last()));

                // A position taken now, more than a month after the others, comes first and is
                // live until its end; one under the invalid rule R3 is dropped.
                var data = new AppTakePositionData("forex", "EURUSD", 100m, true) { RuleId = "R2" };
                // The callback does nothing; the taken position is read from data.Position once
                // two frames let the platform answer.
                connection.TakePosition(data, d => { });
                t.Player.Frames(2);
                connection.CustomerData.data.forexPositions.Single(p => p.id == "F2").ruleId = "R3";
                filter.FilterPositions(connection, connection.PlatformData, connection.CustomerData);
                Assert.Equal(new[] { data.Position.id, "F3", "F1" }, filter.InternalPositions.Select(filter.PositionID));
                Assert.False(filter.IsPositionExpired(data.Position));
                // An end equal to the start makes the position expired at once.
                data.Position.endDateTimestamp = data.Position.startDateTimestamp;
                Assert.True(filter.IsPositionExpired(data.Position));

                // A position without a start time is dropped, not sorted.
                connection.CustomerData.data.forexPositions.Single(p => p.id == "F1").startDateTimestamp = null;
                filter.FilterPositions(connection, connection.PlatformData, connection.CustomerData);
                Assert.Equal(new[] { data.Position.id, "F3" }, filter.InternalPositions.Select(filter.PositionID));
            }
        }

        [Fact]
        public void PoliciesStepThroughTheRuleAndTakeProfitFollowsStopLoss()
        {
            using (var t = new TestApp())
            {
                var model = t.App.Model;
                var rule = Rule(t, "R1");
                // With 1 and 0, the stop-loss steps run 5, 10, 20, 50, and Add and Decrease move
                // one step, clamped at the ends: Decrease at 5 stays 5, and Add at 50 stays 50.
                var stopLoss = new AppForexStopLossPolicy(model, rule, 1m, 0m);
                Assert.Equal(5m, stopLoss.GetValue());
                Assert.Equal(5m, stopLoss.Decrease());
                Assert.Equal(10m, stopLoss.Add());
                // Input snaps to a step: 15 becomes 20, 1000 is clamped to 50, and 10 is kept as
                // it is.
                Assert.Equal(20m, stopLoss.Input(15m));
                Assert.Equal(50m, stopLoss.Add());
                Assert.Equal(50m, stopLoss.Add());
                Assert.Equal(50m, stopLoss.Input(1000m));
                Assert.Equal(10m, stopLoss.Input(10m));
                // Built with 2 and 10, the steps are 20, 40 and 100, each double one of R1's steps
                // 10, 20 and 50.
                Assert.Equal(new[] { 20m, 40m, 100m }, Steps(new AppForexStopLossPolicy(model, rule, 2m, 10m)));

                // Range 2 to 5 times the stop-loss, in steps of half of it.
                var takeProfit = new AppForexTakeProfitPolicy(model, rule, stopLoss, 0.5m);
                // With the stop-loss at 10, take-profit runs from 20 to 50 in steps of 5: 43
                // becomes 40 and 1000 is clamped to 50.
                Assert.Equal(20m, takeProfit.GetValue());
                Assert.Equal(20m, takeProfit.Decrease());
                Assert.Equal(25m, takeProfit.Add());
                Assert.Equal(40m, takeProfit.Input(43m));
                Assert.Equal(50m, takeProfit.Input(1000m));
                Assert.Equal(30m, takeProfit.Input(30m));
                stopLoss.Add();
                // Take-profit keeps its multiple of the stop-loss: 30 over 10 is 3, so the
                // stop-loss at 20 gives 60 and at 50 gives 150.
                Assert.Equal(60m, takeProfit.GetValue());
                stopLoss.Add();
                Assert.Equal(150m, takeProfit.GetValue());

                // Whole amounts show with a dollar sign, and TryParseString reads that form back.
                Assert.Equal("$60", stopLoss.ValueToString(60m));
                decimal parsed;
                Assert.True(takeProfit.TryParseString("$75", out parsed));
                Assert.Equal(75m, parsed);

                // No stop-loss amount reaches the minimum: the take-profit steps stay at zero.
                Assert.Equal(0m, new AppForexTakeProfitPolicy(model, rule, new AppForexStopLossPolicy(model, rule, 1m, 1000m), 0.5m).Add());

                Assert.Equal(1234, new AppForexSelection(rule, 100m, 12.345m, 100).ContractSize);
            }
        }

        /// <summary>
        /// Distinct removes the repeats left once Add hits the top, so the result lists each step
        /// reached within three Adds.
        /// </summary>
        static decimal[] Steps(AppForexStopLossPolicy policy)
        {
            return new[] { policy.GetValue(), policy.Add(), policy.Add(), policy.Add() }.Distinct().ToArray();
        }

        [Fact]
        public void CurrencyInputShowsAndStepsThePolicyOfItsLink()
        {
            using (var t = new TestApp())
            {
                var model = t.App.Model;
                var rule = Rule(t, "R1");
                var stopLoss = new AppForexStopLossPolicy(model, rule, 1m, 0m);
                var takeProfit = new AppForexTakeProfitPolicy(model, rule, stopLoss, 0.5m);
                // The input holds a proxy of the link, so reassigning link.Object changes which
                // policy it drives without touching the input.
                var link = new GameObjectLink<IGameMoneyChangePolicy>();
                var input = new GUICurrencyInput_Policy("Amount", "Currency_Input", t.App);
                input.Policy = link.CreateProxy();
                var plus = (GUIButtonBase)input.Children.Single(c => c.UniqueName == "Plus");
                var minus = (GUIButtonBase)input.Children.Single(c => c.UniqueName == "Minus");

                link.Object = stopLoss;
                // Linking alone refreshes the field to the policy's current value.
                Assert.Equal("$5", input.Field.Text);
                plus.DoPress();
                plus.DoPress();
                Assert.Equal(20m, input.Value);
                Assert.Equal("$20", input.Field.Text);
                // Minus steps back from 20 to 10, and the change reaches the stop-loss policy
                // itself.
                minus.DoPress();
                Assert.Equal("$10", input.Field.Text);
                Assert.Equal(10m, stopLoss.GetValue());

                // Relinked to take-profit, it shows it and follows its refreshes.
                link.Object = takeProfit;
                Assert.Equal("$20", input.Field.Text);
                plus.DoPress();
                Assert.Equal("$25", input.Field.Text);
                // A stop-loss step from 10 to 20 refreshes the take-profit shown: the 25 picked
                // becomes 50, still 2.5 times the stop-loss.
                stopLoss.Add();
                Assert.Equal("$50", input.Field.Text);
                Assert.Equal(20m, stopLoss.GetValue());
            }
        }
    }
}
