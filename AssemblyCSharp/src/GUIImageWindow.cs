/*
 * Shows one named drawable filling a window. The drawable is looked up again on every layout for
 * the window's current rectangle, and it is drawn at the window's local origin. Until the first
 * layout has run, nothing is drawn.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class GUIImageWindow : GUIWindow
    {
        private IGameDrawable mDrawable;
        private string mDrawableName;

        public GUIImageWindow(PrivotiaApplicationBase game, string name, string drawableName):base(game,name)
        {
            mDrawableName = drawableName;
        }

        protected override void DoWindow(int id)
        {
            if (mDrawable != null)
            {
                // Draws at 0,0 because window contents use coordinates local to the window.
                mDrawable.Draw(new Rect(0, 0, Position.width, Position.height));
            }
        }
        public override void OnLayout(Rect newPosition)
        {
            base.OnLayout(newPosition);
            // Runs after the base layout so that Position already holds the new rectangle.
            mDrawable = Game.ResourceManager.GetDrawable(mDrawableName,Position);
        }


        public override string GUIType
        {
            get { return "ImageWindow"; }
        }
    }
}
