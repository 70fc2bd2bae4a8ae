using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// Scales components by the smaller of the two axes' factors and keeps them at the same
    /// distance from an anchor point, given from -1 (left or top) through 0 (centre) to 1 (right
    /// or bottom). Anchored on the x axis only, the y axis stretches.
    /// </summary>
    public class GameCustomAnchorMatcher : IGameLayoutScreenMatcher
    {
        Vector2 mAnchor;
        bool mXOnly;

        public GameCustomAnchorMatcher(Vector2 anchor)
            : this(anchor, false)
        {
        }

        public GameCustomAnchorMatcher(Vector2 anchor, bool xOnly)
        {
            mAnchor = new Vector2((anchor.x + 1) / 2, (anchor.y + 1) / 2);
            mXOnly = xOnly;
        }

        public Rect Match(ScreenConfiguration originalScreen, Rect originalPosition, Rect within)
        {
            var scale = Mathf.Min(within.width / originalScreen.PixelsX, within.height / originalScreen.PixelsY);
            var from = GameCommon.InterpolateInRect(originalScreen.GetConfigurationRect(), mAnchor);
            var to = GameCommon.InterpolateInRect(within, mAnchor);
            var result = new Rect(to.x + (originalPosition.x - from.x) * scale, to.y + (originalPosition.y - from.y) * scale,
                originalPosition.width * scale, originalPosition.height * scale);
            if (mXOnly)
            {
                var sy = within.height / originalScreen.PixelsY;
                result.y = within.y + originalPosition.y * sy;
                result.height = originalPosition.height * sy;
            }
            return result;
        }
    }
}
