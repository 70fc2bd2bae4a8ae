/*
 * Checks label behaviour on the ErrorLabel's inner label. A counter animates the text to its end
 * value over frames, and digit sprites draw one image per character. Width wrapping, truncation
 * and right-to-left reversal change the label's width or text. The underline drawn under the Edit
 * label is also checked. Draw checks read the player's record of textured rects from the frames
 * run.
 */
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LabelTests
    {
        [Fact]
        public void CounterCountsToItsEndValueOverItsTime()
        {
            using (var t = new TestApp())
            {
                var label = t.Find<GUIErrorLabel>("ErrorLabel").Lable;
                label.SetCounter(new GUILabelCounter(1, 0, 300));
                // After 15 frames the count is part way, between 100 and 200; after 35 frames it
                // has reached 300 and shows among the drawn labels.
                t.Player.Frames(15);
                Assert.InRange(int.Parse(label.Text), 100, 200);
                t.Player.Frames(20);
                Assert.Equal("300", label.Text);
                Assert.Contains("300", t.Labels());
            }
        }

        [Fact]
        public void DigitImagesLayTheTextOutOneSpriteACharacter()
        {
            using (var t = new TestApp())
            {
                var label = t.Find<GUIErrorLabel>("ErrorLabel").Lable;
                var sprites = t.App.Resources.SpriteSheetCommon;
                // There are twelve sprite names with the slash at index 11; in "12,5" the third
                // piece, the comma, uses the slash, so the comma maps to index 11.
                var names = Enumerable.Range(0, 12).Select(i => i == 11 ? sprites.Unity_Image_Slash.Name : sprites.Unity_Calendar_Red.Name).ToArray();
                label.Text = "12,5";
                label.SetAsNumbers(names);
                t.Player.Frames(1);
                var slash = ((GameSubsetDrawable)t.App.ResourceManager.GetDrawable(sprites.Unity_Image_Slash.Name)).Subset;
                // The row is picked out as the 64-wide textures drawn at the label's y, one for
                // each of the four characters.
                var row = t.Player.Drawn.Where(e => e.Kind == "texture" && e.Rect.y == label.Position.y && e.Rect.width == 64).ToList();
                Assert.Equal(4, row.Count);
                Assert.Equal(slash, row[2].TexCoords);
                // Pieces abut with no gap, and the row is centred on the label.
                Assert.Equal(row[0].Rect.xMax, row[1].Rect.x);
                Assert.Equal(label.Position.center.x, (row[0].Rect.x + row[3].Rect.xMax) / 2);
            }
        }

        [Fact]
        public void WrapTruncateUnderlineAndRightToLeftText()
        {
            using (var t = new TestApp())
            {
                var label = t.Find<GUIErrorLabel>("ErrorLabel").Lable;
                var text = new string('x', 50);
                label.WidthWrap = true;
                label.Text = text;
                // With wrapping on, the label width follows the measured text, and it still does
                // after the background is removed.
                Assert.Equal(label.MessureText(text).x, label.ModifiedPosition.width);
                label.BackgroundDrawableName = null;
                label.Text = "abc";
                Assert.Equal(label.MessureText("abc").x, label.ModifiedPosition.width);

                label.WidthWrap = false;
                label.Truncate = true;
                label.Text = text;
                // Truncation keeps ten characters and adds three dots, while shorter text is left
                // untouched.
                Assert.Equal("xxxxxxxxxx...", label.Text);
                label.Text = "short";
                Assert.Equal("short", label.Text);

                label.Text = "\u05E9\u05DC\u05D5\u05DD abc";
                // Text with right-to-left characters is stored in the form StringRTLReverser
                // gives.
                Assert.Equal(StringRTLReverser.ReverseIt("\u05E9\u05DC\u05D5\u05DD abc"), label.Text);

                var edit = t.Label("Edit").Rect;
                var underline = ((GameSubsetDrawable)t.App.ResourceManager.GetDrawable(t.App.Resources.SpriteSheetCommon.Unity_Underline.Name)).Subset;
                // The underline is the one texture using the underline sprite; it is 10 wide per
                // character of Edit and sits in the lower half of the label.
                var line = t.Player.Drawn.Single(e => e.Kind == "texture" && e.TexCoords.Equals(underline)).Rect;
                Assert.Equal("Edit".Length * 10, line.width);
                Assert.InRange(line.y, edit.center.y, edit.yMax);
            }
        }
    }
}
