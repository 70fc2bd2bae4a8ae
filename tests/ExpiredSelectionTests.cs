/*
 * Checks the expired-position selection control on the test screen. Its asset list mirrors the
 * connection's assets and is narrowed when a game is selected. Changing the asset or the From date
 * raises Requery. A second test walks every layout panel and requires each visible part to lie
 * within the panel's rect.
 */
using System.Linq;
using AssemblyCSharp;
using Xunit;

namespace Tests
{
    public class ExpiredSelectionTests
    {
        [Fact]
        public void AssetListComesFromTheConnectionAndChangesRequery()
        {
            using (var t = new TestApp())
            {
                var selection = t.Find<GUIExpiredPositionSelection>("ExpiredSelection");
                // With no game selected, the list holds every asset; a game name narrows it to
                // that game's assets, in the connection's order.
                Assert.Equal(t.App.Model.Connection.GetAllAssets(null).Count(), selection.Asset.Items.Count);
                selection.SelectGame("forex");
                var forex = t.App.Model.Connection.GetAllAssets("forex").Select(a => a.Name);
                Assert.Equal(forex, Enumerable.Range(0, selection.Asset.Items.Count).Select(i => ((GUIButton)selection.Asset.Items.GetItem(i)).Text));

                int requery = 0;
                selection.Requery += () => requery++;
                // The dropdown is opened first and then its first item is chosen, which counts as
                // one requery.
                t.Click(selection.Asset.InnerItem.mDropDownButton);
                t.Click(selection.Asset.Items.GetItem(0));
                Assert.Equal(1, requery);
                selection.From.Select(System.DateTime.UtcNow.Date);
                t.Click(selection.From.InnerItem.mDropDownButton);
                // The second requery is counted once a date has been selected and the From
                // dropdown button clicked.
                Assert.Equal(2, requery);
            }
        }

        [Fact]
        public void EachControlsPartsSitInsideItsRect()
        {
            using (var t = new TestApp(800, 600))
            {
                foreach (var control in t.Screen.Layout.Children.OfType<GUILayoutPanel>())
                {
                    foreach (var part in control.Children.Where(p => p.Visible))
                    {
                        var rect = part.Position;
                        var bounds = control.Position;
                        // A 0.01 margin absorbs float rounding at the edges, and the message names
                        // the panel and the part that broke out.
                        Assert.True(rect.x >= bounds.x - 0.01f && rect.xMax <= bounds.xMax + 0.01f && rect.y >= bounds.y - 0.01f && rect.yMax <= bounds.yMax + 0.01f, control.UniqueName + "/" + part.UniqueName);
                    }
                }
            }
        }
    }
}
