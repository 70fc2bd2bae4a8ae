/*
 * Checks the button widgets by pressing, releasing and stepping frames through the test player. It
 * covers when a click is raised, how tap-only buttons treat long presses, and how composed buttons
 * pass their clicks on and animate the card icon's rotation.
 */
using System;
using AssemblyCSharp;
using Xunit;

namespace Tests
{
    public class ButtonTests
    {
        [Fact]
        public void ClickRaisesOnceOnlyWhenPressAndReleaseAreOnAVisibleButton()
        {
            using (var t = new TestApp())
            {
                var edit = t.Find<GUIEditButton>("EditButton");
                int clicks = 0;
                edit.OnClick += () => clicks++;
                t.Click(edit);
                Assert.Equal(1, clicks);

                var at = edit.Position.center;
                t.Player.Press(at.x, at.y);
                // Releasing 200 pixels below the press point raises no click, so the press and the
                // release must both land on the button.
                t.Player.Release(at.x, at.y + 200);
                Assert.Equal(1, clicks);

                edit.Visible = false;
                t.Click(edit);
                Assert.Equal(1, clicks);
            }
        }

        [Fact]
        public void TapOnlyDropsLongPressesAndPressesToggle()
        {
            using (var t = new TestApp())
            {
                var item = t.Find<GUIIconButtonItem>("IconButton");
                int clicks = 0;
                item.OnClick += () => clicks++;
                item.Button.TapOnly = true;
                t.Click(item);
                Assert.Equal(1, clicks);
                Assert.True(item.Button.IsToggled);

                var at = item.Position.center;
                t.Player.Press(at.x, at.y);
                // Holding for 20 frames before release makes a long press, which a tap-only button
                // drops while staying toggled from the first tap.
                t.Player.Frames(20);
                t.Player.Release(at.x, at.y);
                Assert.Equal(1, clicks);

                // Toogle from code changes the toggled state without raising OnClick.
                item.Button.Toogle(false);
                Assert.False(item.Button.IsToggled);
                Assert.Equal(1, clicks);
            }
        }

        [Fact]
        public void ComposedButtonsReportTheirClicksAndTheCardIconTurns()
        {
            using (var t = new TestApp())
            {
                var language = t.Find<GUILanguageContainer>("Language");
                object sender = null;
                language.OnClickWithArgs += (s, e) => sender = s;
                t.Click(language);
                Assert.Same(language, sender);

                var card = t.Find<GUICreditCardButton>("CreditCardButton");
                // Toggling on turns the rotation toward 45: part way (10 to 40) after 8 frames, at
                // 45 after 18, and back at 0 after 20 frames once toggled off.
                card.Toogle(true);
                t.Player.Frames(8);
                Assert.InRange(card.Button.Rotation, 10, 40);
                t.Player.Frames(10);
                Assert.Equal(45, card.Button.Rotation);
                card.Toogle(false);
                t.Player.Frames(20);
                Assert.Equal(0, card.Button.Rotation);

                // A one-second interpolation from 0 to 90 is expected to be near halfway, between
                // 40 and 50, after 15 frames.
                var info = new GUIAnimationInfo { Interpolator = new GUIInterpolatorInfo { Duration = 1 }, From = 0, To = 90 };
                card.Button.StartAnimation(t.App.CreateAnimation(info));
                t.Player.Frames(15);
                Assert.InRange(card.Button.Rotation, 40, 50);
            }
        }
    }
}
