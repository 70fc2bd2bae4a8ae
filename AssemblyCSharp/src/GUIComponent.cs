using System;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// Base of every control: a name, a rect in screen pixels laid out by its container, a
    /// visibility that a hidden parent passes down, and the per-event drawing and per-frame update
    /// entry points. A component made a popup is drawn by its screen's popup controller instead of
    /// by its parent.
    /// </summary>
    public abstract class GUIComponent
    {
        static Vector2 mMousePosition;

        PrivotiaApplicationBase mGame;
        string mName;
        Rect mPosition;
        IGUIContainer mParent;
        bool mVisible = true;
        bool mParentVisible = true;
        GUIPopupInfo mPopup;
        bool mDrawingPopup;
        GUIComponentAnimation mAnimation;

        protected GUIComponent(string name, PrivotiaApplicationBase game)
        {
            mName = name;
            mGame = game;
            TabIndex = 0;
        }

        public PrivotiaApplicationBase Game
        {
            get { return mGame; }
        }

        public string UniqueName
        {
            get { return mName; }
        }

        public virtual string GUIType
        {
            get { return "Component"; }
        }

        /// <summary>
        /// Setting the rect lays the component out at once.
        /// </summary>
        public Rect Position
        {
            get { return mPosition; }
            set
            {
                mPosition = value;
                OnLayout(value);
            }
        }

        public virtual Rect ModifiedPosition
        {
            get { return mPosition; }
        }

        public Rect ScreenPosition
        {
            get { return mPosition; }
        }

        /// <summary>
        /// Moving to a new container removes the component from the old one first. The new
        /// container is told before the field changes, so its AddChild still sees the component as
        /// not yet its own.
        /// </summary>
        public IGUIContainer Parent
        {
            get { return mParent; }
            set
            {
                if (mParent == value)
                {
                    return;
                }
                var old = mParent;
                mParent = null;
                if (old != null)
                {
                    old.RemoveChild(this);
                }
                if (value != null)
                {
                    value.AddChild(this);
                }
                mParent = value;
                var parent = value as GUIComponent;
                NotifiyInhertitedVisibilty(parent == null || parent.InheritedVisible);
            }
        }

        public bool Visible
        {
            get { return mVisible; }
            set
            {
                var before = InheritedVisible;
                mVisible = value;
                if (before != InheritedVisible)
                {
                    OnInheritedVisiblityChanged();
                }
            }
        }

        public bool InheritedVisible
        {
            get { return mVisible && mParentVisible; }
        }

        public void NotifiyInhertitedVisibilty(bool visible)
        {
            var before = InheritedVisible;
            mParentVisible = visible;
            if (before != InheritedVisible)
            {
                OnInheritedVisiblityChanged();
            }
        }

        protected virtual void OnInheritedVisiblityChanged()
        {
        }

        public int TabIndex { get; set; }

        public object Tag { get; set; }

        public bool MirrorInParent { get; private set; }

        public IGameLayoutScreenMatcher OverrideMatcher { get; set; }

        /// <summary>
        /// Degrees the component is drawn turned by, about its centre.
        /// </summary>
        public float Rotation { get; set; }

        public static Vector2 MousePosition
        {
            get { return mMousePosition; }
        }

        public static void UpdateMouseData(GameBase game)
        {
            mMousePosition = game.Input.Position;
        }

        /// <summary>
        /// Which event types reach OnGUI; by default only drawing.
        /// </summary>
        public virtual bool ProccessEvent(EventType type)
        {
            return type == EventType.Repaint;
        }

        public virtual void Collapse(float x, float y)
        {
            mPosition.x = x;
            mPosition.y = y;
        }

        public virtual void OnLayout(Rect newPosition)
        {
        }

        public virtual void RefreshData()
        {
        }

        /// <summary>
        /// Lays the component out again in its rect, at once: callers go on to use the new layout.
        /// </summary>
        public void RequestLayout()
        {
            Position = mPosition;
        }

        /// <summary>
        /// Told when a container above it changed; nothing in a plain component depends on that.
        /// </summary>
        public void NotifyAncestorChanged(EventArgs args)
        {
        }

        protected virtual void OnGUI()
        {
        }

        protected virtual void Update()
        {
        }

        public void DoGUI()
        {
            if (!InheritedVisible || (mPopup != null && !mDrawingPopup))
            {
                return;
            }
            if (!ProccessEvent(Event.current.type))
            {
                return;
            }
            if (Rotation == 0)
            {
                OnGUI();
                return;
            }
            var matrix = GUI.matrix;
            GUIUtility.RotateAroundPivot(Rotation, mPosition.center);
            OnGUI();
            GUI.matrix = matrix;
        }

        /// <summary>
        /// Draws a popup; only its screen's popup controller calls this.
        /// </summary>
        internal void DoPopupGUI()
        {
            mDrawingPopup = true;
            DoGUI();
            mDrawingPopup = false;
        }

        public void DoUpdate()
        {
            if (!InheritedVisible)
            {
                return;
            }
            if (mAnimation != null && mAnimation.Update(this, Time.deltaTime))
            {
                mAnimation = null;
            }
            Update();
        }

        public void MakePopup(GUIPopupInfo popup)
        {
            mPopup = popup;
        }

        /// <summary>
        /// The popup controller of the screen this component is on, or null while it is on none.
        /// </summary>
        internal GUIPopupController FindPopupController()
        {
            IGUIContainer container = mParent;
            while (container is GUIComponent)
            {
                container = ((GUIComponent)container).Parent;
            }
            var root = container as IPopupContainer;
            return root == null ? null : root.Controller;
        }

        public void StartAnimation(GUIComponentAnimation animation)
        {
            mAnimation = animation;
            mAnimation.Update(this, 0);
        }
    }
}
