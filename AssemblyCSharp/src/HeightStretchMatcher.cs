/*
 * Maps a rectangle laid out for a reference screen into a target area. The size scales uniformly
 * by the smaller of the width and height ratios. The horizontal placement follows an anchor point
 * carried across from the reference screen, and the vertical position comes from the resource
 * manager's height adjustment.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class HeightStretchMatcher : IGameLayoutScreenMatcher
    {
        Vector2 mAdjustment;
        GameBase mGame;

        public HeightStretchMatcher(Vector2 center, GameBase game)
        {
            mGame = game;
            mAdjustment = center;
        }
        public Rect Match(ScreenConfiguration originalScreen, Rect originalPosition, Rect within)
        {
            Rect current = new Rect();
            Rect originalRect = originalScreen.GetConfigurationRect();
            var wrapper = within;
            var interpolate = mAdjustment;
            var interpolation = GameCommon.InterpolateInRect(originalPosition, interpolate);
            interpolation = GameCommon.ConvertVector(originalRect, wrapper, interpolation);
            var wrapperretio = wrapper.width / originalRect.width;
            var wrapperYretio = wrapper.height / originalRect.height;
            // E.g. a 1920x1080 reference placed into a 1280x1080 area gives ratios 0.667 and 1, so
            // a 300x150 rect becomes 200x100 and keeps its aspect.
            var ratio = Mathf.Min(wrapperretio, wrapperYretio);
            current.width = ratio * originalPosition.width;
            current.height = ratio * originalPosition.height;
            current = GameCommon.CenterRectOnVector(current, interpolate, interpolation);
            // The centred y is replaced by within.y plus the adjusted original y, so only x keeps
            // the anchor mapping.
            current.y = within.y + mGame.ResourceManager.AdjustHeightDimention((int)originalPosition.y);
            originalPosition = current;
            return current;
        }
    }
}
