using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PanelTests
    {
        class EnterPanel : GUILayoutPanel
        {
            public EnterPanel(PrivotiaApplicationBase app, GUIButton enter) : base(app, "LayoutWindow")
            {
                mDefaultEnter = enter;
            }
        }

        [Fact]
        public void TabMovesToTheNextVisibleFieldAndWrapsRound()
        {
            using (var t = new TestApp())
            {
                var birthday = t.Find<GUIBirthdayField>("Birthday");
                birthday.Month.Visible = false;
                t.Click(t.Find<GUIExpiredPositionSelection>("ExpiredSelection").Asset.InnerItem.Selected);
                foreach (var field in new[] { birthday.Year, birthday.Day }.Select(c => c.InnerItem.Selected))
                {
                    t.Player.Key(KeyCode.Tab);
                    Assert.True(field.IsFocused);
                }
            }
        }

        [Fact]
        public void EnterPressesTheDefaultButton()
        {
            using (var t = new TestApp())
            {
                var enter = new GUIButton(t.App, "Enter");
                int clicks = 0;
                enter.OnClick += () => clicks++;
                var panel = new EnterPanel(t.App, enter);
                Input.PressKey(KeyCode.Return);
                panel.DoUpdate();
                Input.EndFrame();
                panel.DoUpdate();
                Assert.Equal(1, clicks);
            }
        }

        [Fact]
        public void ImageWindowDrawsOverItsWholeRect()
        {
            using (var t = new TestApp())
            {
                var window = t.Find<GUIImageWindow>("ImageWindow").Position;
                Assert.Contains(t.Player.Drawn, e => e.Kind == "window" && e.Rect.Equals(window));
                Assert.Contains(t.Player.Drawn, e => e.Kind == "texture" && e.Rect.Equals(window));

            }
        }
    }
}
