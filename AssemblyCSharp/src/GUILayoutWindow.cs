/*
 * Wraps a GUILayoutPanel inside a window, so that a layout can be shown as a window. The window
 * and the inner panel share the layout name. Every container operation is passed straight to the
 * panel. Layout, update, drawing and visibility changes flow from the window into the panel. The
 * panel is resized on each layout to fill the window in window-local coordinates.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    public class GUILayoutWindow : GUIWindow, IGUIContainer
    {
        /// <summary>
        /// Kept separately from the inner panel's own IsTabEndPoint, which this property does not
        /// set.
        /// </summary>
        private bool mTabEndPoint;
        private GUILayoutPanel mPanel;

        public bool IsTabEndPoint
        {
            get
            {
                return mTabEndPoint;
            }
            set
            {
                mTabEndPoint = value;
            }
        }

        public GUILayoutWindow(PrivotiaApplicationBase game, string layoutName):base(game,layoutName)
        {
            mPanel = new GUILayoutPanel(game, layoutName);
            // Ties the inner panel to this window.
            mPanel.Parent = this;

        }

        public override string GUIType
        {
            get { return "LayoutWindow"; }
        }

        public IGUIContainer GetParent()
        {
            return Parent;
        }

        public bool AddChild(GUIComponent comp)
        {
            // Asking to add the inner panel returns true, so the panel is never added as a child
            // of itself.
            if (comp == mPanel) {
                return true;
            }

            return mPanel.AddChild(comp);
        }

        public bool RemoveChild(GUIComponent comp)
        {
            return mPanel.RemoveChild(comp);
        }

        public bool ContainsChild(GUIComponent comp) {
            return mPanel.ContainsChild(comp);
        }

        protected override void OnInheritedVisiblityChanged()
        {
            base.OnInheritedVisiblityChanged();
            mPanel.NotifiyInhertitedVisibilty(InheritedVisible);
        }

        public void NotifyChildrenAncestorChanged()
        {
            mPanel.NotifyChildrenAncestorChanged();
        }

        protected override void DoWindow(int id)
        {
            // The window's contents consist only of the inner panel.
            mPanel.DoGUI();
        }

        public override void OnLayout(Rect newPosition)
        {
            base.OnLayout(newPosition);
            // The inner panel takes the window's full rectangle, in the window's own coordinates,
            // on every layout.
            mPanel.Position = new Rect(0, 0, newPosition.width, newPosition.height);
        }

        protected override void Update()
        {
            base.Update();
            // The inner panel needs an explicit call so that its children are updated too.
            mPanel.DoUpdate();
        }

        public IEnumerable<GUIComponent> Children
        {
            get { return mPanel.Children; }
        }
    }
}
