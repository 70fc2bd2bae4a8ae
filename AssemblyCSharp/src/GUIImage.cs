/*
 * The drawable is looked up lazily on the first OnGUI after a change of sprite name, stretch mode
 * or layout, since each setter and OnLayout clears the cache. It is built for the current
 * Position, which is why a new layout forces a rebuild. Horizontal stretch takes precedence when
 * both stretch flags are set.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// A sprite drawn over the component's rect, stretched horizontally or vertically when asked.
    /// A null sprite name draws nothing.
    /// </summary>
    public class GUIImage : GUIComponent
    {
        string mDrawableName;
        bool mHorizontalStretch;
        bool mVerticalStretch;
        IGameDrawable mDrawable;

        public GUIImage(PrivotiaApplicationBase app, string name, string drawableName)
            : this(app, name, drawableName, false)
        {
        }

        public GUIImage(PrivotiaApplicationBase app, string name, string drawableName, bool horizontalStretch)
            : base(name, app)
        {
            mDrawableName = drawableName;
            // Vertical stretch can only be turned on through its property.
            mHorizontalStretch = horizontalStretch;
        }

        public override string GUIType
        {
            get { return "Image"; }
        }

        public string DrawableName
        {
            get { return mDrawableName; }
            set
            {
                mDrawableName = value;
                mDrawable = null;
            }
        }

        public bool HorizontalStretch
        {
            get { return mHorizontalStretch; }
            set
            {
                mHorizontalStretch = value;
                mDrawable = null;
            }
        }

        public bool VerticalStretch
        {
            get { return mVerticalStretch; }
            set
            {
                mVerticalStretch = value;
                mDrawable = null;
            }
        }

        public override void OnLayout(Rect newPosition)
        {
            base.OnLayout(newPosition);
            mDrawable = null;
        }

        protected override void OnGUI()
        {
            if (mDrawableName == null)
            {
                // The cache stays empty, and nothing is drawn.
                return;
            }
            if (mDrawable == null)
            {
                var manager = Game.ResourceManager;
                if (mHorizontalStretch)
                {
                    // Horizontal stretch also passes MirrorInParent from the base component.
                    mDrawable = manager.GetHorizontalStrechDrawable(mDrawableName, Position, 0.45f, MirrorInParent);
                }
                else if (mVerticalStretch)
                {
                    // Vertical stretch wraps the plain drawable built for the same rect.
                    mDrawable = new GameVerticalStretchDrawable(manager.GetDrawable(mDrawableName, Position), 0.45f, manager);
                }
                else
                {
                    mDrawable = manager.GetDrawable(mDrawableName, Position);
                }
            }
            mDrawable.Draw(Position);
        }
    }
}
