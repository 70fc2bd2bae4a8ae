/*
 * Checks the drawables and layout matchers against a test GUI that records each draw call with its
 * rect and texture coordinates. Draw sets a repaint event and clears that record first, because
 * the layout-event check near the end shows that nothing is recorded outside repaint. Sprites come
 * from the app's resource manager by name. The matcher test runs on a 640 by 360 screen, so that
 * scaling against a 1280 by 720 configuration can be seen.
 */
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class DrawableTests
    {
        static GUIDrawEntry[] Draw(IGameDrawable drawable, Rect position)
        {
            Event.current = new Event { type = EventType.Repaint };
            GUI.ClearDrawn();
            drawable.Draw(position);
            return GUI.Drawn.ToArray();
        }

        [Fact]
        public void DrawablesDrawTheirPiecesThroughTheRenderer()
        {
            using (var t = new TestApp())
            {
                var manager = t.App.ResourceManager;
                // The solid texture has a single piece that uses the full unit rect of its
                // texture.
                var solid = (GameTextureDrawable)manager.GetDrawable(t.App.Resources.SolidTexture.Name);
                Assert.Equal(new Rect(0, 0, 1, 1), Draw(solid, new Rect(10, 10, 20, 20)).Single().TexCoords);

                var sprite = (GameSubsetDrawable)manager.GetDrawable(t.App.Resources.SpriteSheetCommon.Unity_Scroller.Name);
                // The sprite takes a 0.125 by 0.0625 slice of its sheet and is 64 by 32 pixels, so
                // the sheet works out to 64 / 0.125 = 512 by 32 / 0.0625 = 512.
                Assert.Equal(new Rect(0, 0.375f, 0.125f, 0.0625f), sprite.Subset);
                Assert.Equal(new[] { 64, 32 }, new[] { sprite.Width, sprite.Height });
                Event.current = new Event { type = EventType.Repaint };
                GUI.ClearDrawn();
                // Drawing the right half of the subset maps into the subset: x = 0.5 · 0.125 =
                // 0.0625 and width = 0.5 · 0.125 = 0.0625, with y and height unchanged.
                sprite.DrawSubset(new Rect(0, 0, 10, 10), new Rect(0.5f, 0, 0.5f, 1));
                Assert.Equal(new Rect(0.0625f, 0.375f, 0.0625f, 0.0625f), GUI.Drawn.Single().TexCoords);

                var nine = new GameSmartNinePatchDrawable(sprite, 0.25f, 0.25f, 0, 0, 0, 0);
                // On a 200 by 100 rect, the first of the nine pieces is the 25 by 12.5 top-left
                // corner and the last is the 150 by 75 centre between the corners.
                var pieces = Draw(nine, new Rect(0, 0, 200, 100));
                Assert.Equal(9, pieces.Length);
                Assert.Equal(new Rect(0, 0, 25, 12.5f), pieces[0].Rect);
                Assert.Equal(new Rect(25, 12.5f, 150, 75), pieces[8].Rect);
                // With 0.5 as the third argument, the padded rect starts 50 in and keeps its right
                // edge at 200.
                Assert.Equal(new Rect(50, 0, 150, 100), new GameSmartNinePatchDrawable(sprite, 0.25f, 0.25f, 0.5f, 0, 0, 0).GetPaddedRect(new Rect(0, 0, 200, 100)));

                var vertical = new GameVerticalStretchDrawable(sprite, 0.25f, manager);
                pieces = Draw(vertical, new Rect(0, 0, 64, 100));
                // The tops at 0, 92 and 8 are the top cap, an 8-high bottom cap ending at 100, and
                // then the stretched middle starting at 8.
                Assert.Equal(new[] { 0f, 92f, 8f }, pieces.Select(p => p.Rect.y));
                Assert.Equal(21, vertical.Height);

                Event.current = new Event { type = EventType.Layout };
                GUI.ClearDrawn();
                nine.Draw(new Rect(0, 0, 200, 100));
                Assert.Empty(GUI.Drawn);
                Assert.False(sprite.CreateMaterial(null).Start());
                // For the full unit rect, uvChange inverts the subset at y 0.375: the scales are 1
                // / 0.125 = 8 and 1 / 0.0625 = 16, and the y offset is -0.375 · 16 = -6.
                var uv = ((GameSubsetMaterial)sprite.CreateMaterial(null)).uvChange(new Rect(0, 0, 1, 1));
                Assert.Equal(new[] { 8f, 0f, 16f, -6f }, new[] { uv.m00, uv.m03, uv.m11, uv.m13 });
            }
        }

        [Fact]
        public void MatchersComputeTheirRectsForTheRunningScreen()
        {
            using (var t = new TestApp(640, 360))
            {
                var row = new MeasureAndMatcher(t.App);
                // Match fails on an empty rect with no items.
                Assert.False(row.Match(new Rect(), null, 0));
                var digits = t.Find<GUIErrorLabel>("ErrorLabel").Lable;
                digits.Text = "12";
                digits.SetAsNumbers(Enumerable.Repeat(t.App.Resources.SpriteSheetCommon.Unity_Image_Slash.Name, 12).ToArray());
                var rate = t.Find<GUILabel>(AppLayoutNames.Unity_Rate);
                rate.Text = "1.25";
                // The items are laid in one row at the given y and height: the digits take 80 from
                // x 10, and the rate starts at 100 with its measured text width.
                Assert.True(row.Match(new Rect(10, 5, 0, 20), new IWidthMeasurable[] { digits, rate }, 20));
                Assert.Equal(new[] { new Rect(10, 5, 80, 20), new Rect(100, 5, rate.MessureText("1.25").x, 20) }, row.Result);

                var matcher = new HeightStretchMatcher(new Vector2(0.5f, 0.5f), t.App);
                var screen = new ScreenConfiguration(1280, 720);
                // The running 640 by 360 screen is half the 1280 by 720 configuration, so every
                // field of the rect is halved.
                var rect = matcher.Match(screen, new Rect(100, 100, 200, 100), new Rect(0, 0, 640, 480));
                Assert.Equal(new Rect(50, 50, 100, 50), rect);
            }
        }
    }
}
