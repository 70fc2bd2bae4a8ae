using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// Maps a component's rect in its layout's original screen into the rect it is laid out within.
    /// </summary>
    public interface IGameLayoutScreenMatcher
    {
        Rect Match(ScreenConfiguration originalScreen, Rect originalPosition, Rect within);
    }
}
