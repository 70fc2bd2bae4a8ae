/*
 * Checks the asset combo box and the birthday month list: opening the list and picking a row,
 * typing to filter it, selecting by text and scrolling by drag. The rows of a list are found among
 * the drawn labels as those with the same x and width as the list.
 */
using System.Linq;
using AssemblyCSharp;
using Xunit;

namespace Tests
{
    public class ComboboxTests
    {
        [Fact]
        public void OpensPicksAndFiltersTheAssetList()
        {
            using (var t = new TestApp())
            {
                var asset = t.Find<GUICombobox>(AppLayoutNames.Unity_Combo2);
                t.Click(asset.InnerItem.mDropDownButton);
                Assert.Contains("GBPJPY", t.Labels());

                t.Click(asset.Items.GetItem(1));
                t.Player.Frames(1);
                Assert.False(asset.Items.Visible);
                Assert.Equal("GBPJPY", asset.InnerItem.SelectedText);
                Assert.Contains("GBPJPY", t.Labels());

                t.Click(asset.InnerItem.Selected);
                // Six backspaces erase the six letters of GBPJPY before eu is typed.
                for (int i = 0; i < 6; i++)
                {
                    t.Player.Execute("key Backspace");
                }
                t.Player.Type("eu");
                var rows = asset.Items.Position;
                var shown = t.Player.Drawn.Where(e => e.Kind == "label" && e.Rect.x == rows.x && e.Rect.width == rows.width).Select(e => e.Text).ToArray();
                // After typing eu, exactly two labels are drawn at the list's x and width, and
                // both read EURUSD.
                Assert.Equal(new[] { "EURUSD", "EURUSD" }, shown);
            }
        }

        [Fact]
        public void SelectsByTextIgnoringCaseAndClearsOnNoMatch()
        {
            using (var t = new TestApp())
            {
                var asset = t.Find<GUICombobox>(AppLayoutNames.Unity_Combo2);
                int raised = 0;
                asset.ItemSelected += (s, e) => raised++;
                // Matching ignores case: usdjpy selects USDJPY at index 2 and raises ItemSelected
                // once; a text with no match sets the index to -1 and still raises the event.
                asset.SelectText("usdjpy", true);
                Assert.Equal(2, asset.SelectedIndex);
                Assert.Equal("USDJPY", asset.InnerItem.Selected.Text);
                Assert.Equal(1, raised);
                asset.SelectText("none", true);
                Assert.Equal(-1, asset.SelectedIndex);
                Assert.Equal(2, raised);
            }
        }

        static string FirstRow(TestApp t, GUIScrollList list)
        {
            // Takes the first label drawn at the list's x and width as the top visible row.
            return t.Player.Drawn.First(e => e.Kind == "label" && e.Rect.x == list.Position.x && e.Rect.width == list.Position.width).Text;
        }

        [Fact]
        public void ListsScrollByDragWithoutPicking()
        {
            using (var t = new TestApp())
            {
                var birthday = t.Find<GUIBirthdayField>("Birthday");
                var months = birthday.Month.Items;
                t.Click(birthday.Month.InnerItem.mDropDownButton);
                var at = months.Position.center;
                t.Player.Press(at.x, at.y);
                // Input.mousePosition counts y from the bottom, so 720 - at.y + 60 is the GUI
                // point 60 pixels above the press on a 720-pixel-high screen, the same point as
                // the release; the frame in between sees the drag.
                UnityEngine.Input.mousePosition = new UnityEngine.Vector3(at.x, 720 - at.y + 60, 0);
                t.Player.Frames(1);
                t.Player.Release(at.x, at.y - 60);
                // The drag up by 60 leaves March as the first drawn row, and no month is picked.
                Assert.Equal("March", FirstRow(t, months));
                Assert.Equal(-1, birthday.Month.SelectedIndex);
            }
        }
    }
}
