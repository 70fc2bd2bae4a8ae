using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// Keeps the component's margins to the left and right sides, scaled with the height, and
    /// gives it the width between them; vertically it stretches.
    /// </summary>
    public class GameLayoutSideAnchorMatcher : IGameLayoutScreenMatcher
    {
        public Rect Match(ScreenConfiguration originalScreen, Rect originalPosition, Rect within)
        {
            var scale = within.height / originalScreen.PixelsY;
            var left = originalPosition.x * scale;
            var right = (originalScreen.PixelsX - originalPosition.xMax) * scale;
            return new Rect(within.x + left, within.y + originalPosition.y * scale, within.width - left - right, originalPosition.height * scale);
        }
    }
}
