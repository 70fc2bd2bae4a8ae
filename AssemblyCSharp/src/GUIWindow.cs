using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// A component drawn as an engine window: DoWindow draws inside the window's rect. Windows
    /// cover what lies under them, so while the pointer is over a window, only that window's
    /// controls have the focus.
    /// </summary>
    public abstract class GUIWindow : GUIComponent
    {
        static int mNextId;
        static List<GUIWindow> mDrawn = new List<GUIWindow>();
        static GUIWindow mFocused;
        static GUIWindow mCurrent;

        int mId;

        protected GUIWindow(PrivotiaApplicationBase game, string name) : base(name, game)
        {
            mId = ++mNextId;
        }

        /// <summary>
        /// True while the code that runs belongs to the window that has the focus, or to no window
        /// when the pointer is over none.
        /// </summary>
        public static bool HasWindowFocus
        {
            get { return mCurrent == mFocused; }
        }

        /// <summary>
        /// The focus goes to the topmost window of the last pass that is under the pointer.
        /// </summary>
        public static void StartFrame()
        {
            mFocused = null;
            foreach (var window in mDrawn)
            {
                if (window.Position.Contains(MousePosition))
                {
                    mFocused = window;
                }
            }
            mDrawn.Clear();
        }

        public override bool ProccessEvent(EventType type)
        {
            return type != EventType.Layout;
        }

        protected override void OnGUI()
        {
            mDrawn.Add(this);
            mCurrent = this;
            GLRenderer.Window(mId, Position, DoWindow);
            mCurrent = null;
        }

        protected abstract void DoWindow(int id);
    }
}
