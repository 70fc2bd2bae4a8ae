using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// Stretches the layout over the rect on each axis on its own.
    /// </summary>
    public class GameStretchMatcher : IGameLayoutScreenMatcher
    {
        public Rect Match(ScreenConfiguration originalScreen, Rect originalPosition, Rect within)
        {
            var sx = within.width / originalScreen.PixelsX;
            var sy = within.height / originalScreen.PixelsY;
            return new Rect(within.x + originalPosition.x * sx, within.y + originalPosition.y * sy, originalPosition.width * sx, originalPosition.height * sy);
        }
    }
}
