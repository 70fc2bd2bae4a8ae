using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// Scales the layout by one factor, the smaller of the two axes', and centres it in the rect,
    /// so components keep their shape.
    /// </summary>
    public class GameProportionalStrechLayoutMatcher : IGameLayoutScreenMatcher
    {
        public Rect Match(ScreenConfiguration originalScreen, Rect originalPosition, Rect within)
        {
            var scale = Mathf.Min(within.width / originalScreen.PixelsX, within.height / originalScreen.PixelsY);
            var x = within.x + (within.width - originalScreen.PixelsX * scale) / 2;
            var y = within.y + (within.height - originalScreen.PixelsY * scale) / 2;
            return new Rect(x + originalPosition.x * scale, y + originalPosition.y * scale, originalPosition.width * scale, originalPosition.height * scale);
        }
    }
}
