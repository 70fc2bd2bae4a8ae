/*
 * Implements a clickable GUI button on Unity's immediate-mode event loop. On each non-repaint
 * event, OnGUI hit-tests the button's region through Button, which turns the event into a press
 * state of 0 (idle), 1 (held) or 2 (released inside). A result of 2 fires DoPress, which flips the
 * toggle flag, plays the optional click sound and raises OnClick and OnClickWithArgs. On repaint
 * events the subclass's Draw does the rendering. Update adds frame time to mClickTime while the
 * button is held, and tap-only buttons use that hold time and the press start point. OnLayout has
 * to run before clicks hit the full button area, since it loads the sound and sets the default hit
 * rectangle.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


namespace AssemblyCSharp {
    public abstract class GUIButtonBase : GUIComponent, IGUIClickable, IGUISelectionText, IGUITextEnabled, IGUIToogleClickable {

        /// <summary>
        /// Hold-time limit, in seconds, used by the tap-only check.
        /// </summary>
        private float mClickDelay = 0.25f;
        /// <summary>
        /// Upper bound on pointer travel speed, in units per second, for a press to count as a tap
        /// under TapOnly.
        /// </summary>
        private float mTapMaxSpeed = 60;
        /// <summary>
        /// Seconds the button has been held. Update grows it while mResult is 1, and it is reset to
        /// 0 on release or when the state drops back to 0.
        /// </summary>
        private float mClickTime = 0;
        /// <summary>
        /// Input position captured on the first held event; null when no press is in progress.
        /// </summary>
        private Vector2? mTapStart = null;

        private string mAudioClipName = null;
        private IGameAudioClip mClick = null;
        private bool mMouseOver = false;

        public event Action OnClick;
        public event EventHandler OnClickWithArgs;

        /// <summary>
        /// Set by Toogle and cleared by ReleaseToogle, while mTooglePress holds the pressed state
        /// that IsToggled reports and that each DoPress flips.
        /// </summary>
        protected bool mToggled { get; private set; }
        protected bool mTooglePress { get; private set; }

        public bool OverlayButton { get; set; }

        public bool MouseHover { get; private set; }

        /// <summary>
        /// Last press state from Button: 0 idle, 1 held, 2 released over the button.
        /// </summary>
        public int State { get; private set; }

        private string mSelectionText = null;
        private string mText = null;
        private bool mEnter = false;
        /// <summary>
        /// Press state from the latest non-repaint event, read by Update to decide whether the hold
        /// timer runs.
        /// </summary>
        private int mResult;
        /// <summary>
        /// Hit rectangle used when no explicit region is set. It is copied from Position on layout
        /// and shifted along by Collapse.
        /// </summary>
        private Rect mEnlarged;

        /// <summary>
        /// Drops the custom region, so hit-testing falls back to mEnlarged.
        /// </summary>
        public void ClearRegion()
        {
            mRegion = null;
        }

        private Rect? mRegion = null;
        public void SetRegion(Rect region)
        {
            mRegion = region;
        }

        /// <summary>
        /// Claims repaint and mouse button events so OnGUI sees them; layout and all other events
        /// are declined.
        /// </summary>
        public override bool ProccessEvent(EventType type) {
            if (type == EventType.Layout) {
                return false;
            }

            if (type == EventType.Repaint || type == EventType.MouseDown || type == EventType.MouseUp) {
                return true;
            }

            return false;
        }

        public string Text
        {
            get
            {
                return mText;
            }
            protected set
            {
                // With Truncate on, text longer than TruncateCount is cut, trailing whitespace is
                // trimmed and an ellipsis is added. With the default count of 25, a 30-character
                // label becomes its first 25 characters plus "...". Null passes through untouched.
                if (Truncate && value != null)
                {
                    if (value.Length > TruncateCount)
                    {
                        value = value.Remove(TruncateCount).Trim() + "...";
                    }
                }

                mText = value;
            }
        }

        public bool HorizontalStretch { get; set; }

        public bool TapOnly { get; set; }

        public bool IsToggled {
            get {
                return mTooglePress;
            }
        }

        public bool Truncate { get; set; }

        public int TruncateCount { get; set; }

        public GUIButtonBase(PrivotiaApplicationBase game, string name, string soundName)
            : base(name, game)
        {
            TruncateCount = 25;
            Enabled = true;
            Text = null;
            mAudioClipName = soundName;

            TapOnly = false;
            HorizontalStretch = false;
        }

        public GUIButtonBase(PrivotiaApplicationBase game, string name)
            : this(game, name, null)
        {
            
        }

        /// <summary>
        /// Runs one event through a Unity control id. A mouse down inside takes hotControl and
        /// returns 1. A mouse up on the hot control releases it and returns 2 if the pointer is
        /// still inside, or 0 if it was dragged out. Any other event returns 1 only while this
        /// control stays hot. Mouse events it handles are consumed so controls underneath don't
        /// react.
        /// </summary>
        public int Button(Rect position)
        {
            var id = GUIUtility.GetControlID(FocusType.Native, position);

            // Hover is recomputed for every event, so MouseHover follows the pointer even without
            // a press.
            mMouseOver = position.Contains(Event.current.mousePosition);

            switch (Event.current.GetTypeForControl(id))
            {
                case EventType.MouseDown:
                    if (mMouseOver)
                    {
                        GUIUtility.hotControl = id;
                        Event.current.Use();
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                case EventType.MouseUp:
                    if (GUIUtility.hotControl == id)
                    {
                        GUIUtility.hotControl = 0;
                        Event.current.Use();
                        if (position.Contains(Event.current.mousePosition))
                        {
                            return 2;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        return 0;
                    }
                default:
                    return GUIUtility.hotControl == id ? 1 : 0;
            }
        }

        /// <summary>
        /// Does nothing while disabled. Otherwise the toggle state flips before the sound and both
        /// events, so handlers already see the new IsToggled value.
        /// </summary>
        public void DoPress()
        {
            if (!Enabled)
            {
                return;
            }

            mTooglePress = !mTooglePress;

            if (mClick != null)
            {
                Game.PlayAudioClip(mClick);
            }

            if (OnClick != null)
            {
                OnClick();
            }

            if (OnClickWithArgs != null)
            {
                OnClickWithArgs(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The delta from the current Position to the new point is taken before the base call and
        /// added to mEnlarged, so the hit rectangle keeps its offset from the button.
        /// </summary>
        public override void Collapse(float x, float y) {
            float dx = x - Position.x;
            float dy = y - Position.y;

            base.Collapse(x, y);

            mEnlarged.x += dx;
            mEnlarged.y += dy;
        }

        public bool Enabled { get; set; }

        /// <summary>
        /// Input events drive the press state machine; repaint events only draw.
        /// </summary>
        protected override void OnGUI()
        {
            if (Event.current.type != EventType.Repaint)
            {
                int result = 0;

                if (mRegion.HasValue)
                {
                    result = Button(mRegion.Value);
                }
                else
                {
                    result = Button(mEnlarged);
                }

                // Without window focus the press is discarded and hover cleared, unless the button
                // is an overlay.
                if (!GUIWindow.HasWindowFocus && !OverlayButton)
                {
                    result = 0;
                    mMouseOver = false;
                }

                MouseHover = mMouseOver;

                mResult = result;

                State = result;

                // A release inside presses the button. Tap-only buttons held longer than half a
                // second are first checked against travel speed and hold time. Either way, the
                // timer and start point are reset afterwards.
                if (result == 2)
                {
                    if (TapOnly)
                    {
                        if (mClickTime > 0.5f)
                        {
                            if (mTapStart.HasValue)
                            {
                                // Speed is the distance from the press start divided by the hold
                                // time; 30 units moved in 0.6 s gives 50, which is under the 60
                                // limit.
                                var travel = Game.Input.Position - mTapStart.Value;
                                var speed = travel.magnitude / mClickTime;
                                if (speed < mTapMaxSpeed && mClickTime < mClickDelay)
                                {
                                    DoPress();
                                }
                            }
                            else
                            {
                                DoPress();
                            }
                        }
                        else
                        {
                            DoPress();
                        }
                    }
                    else
                    {
                        DoPress();
                    }

                    mClickTime = 0;
                    mTapStart = null;
                }

                // The start point is captured only once per hold, on the first held event.
                if (result == 1 && !mTapStart.HasValue)
                {
                    mTapStart = Game.Input.Position;
                }

                if (result == 0)
                {
                    mTapStart = null;
                    mClickTime = 0;
                }
            }
            else
            {
                Draw();
            }
        }

        public override string GUIType {
            get { return "Button"; }
        }

        /// <summary>
        /// The hold timer runs only while the last input event left the button held.
        /// </summary>
        protected override void Update()
        {
            base.Update();

            if (mResult == 1)
            {
                mClickTime += Time.deltaTime;
            }
        }

        /// <summary>
        /// Clears only the toggled flag; the pressed state stays as it was.
        /// </summary>
        public void ReleaseToogle()
        {
            mToggled = false;
        }

        /// <summary>
        /// Forces the toggle state from outside without firing click events or the sound.
        /// </summary>
        public void Toogle(bool pressed)
        {
            mToggled = true;
            mTooglePress = pressed;
        }

        public abstract void Draw();

        /// <summary>
        /// Returns null for a null name or when the resource manager throws, so subclasses can
        /// treat a missing sprite as nothing to draw.
        /// </summary>
        protected IGameDrawable tryGetDrawable(string name, bool horiz)
        {
            if (name == null)
            {
                return null;
            }

            try {
                if (horiz)
                {
                    return Game.ResourceManager.GetHorizontalStrechDrawable(name, Position, 0.45f, false);
                }
                else
                {
                    return Game.ResourceManager.GetDrawable(name, Position);
                }
            } catch (Exception) {
                
            }

            return null;
        }

        /// <summary>
        /// Reloads the click sound on each layout and resets the hit rectangle to the new Position,
        /// overwriting any shift Collapse added earlier.
        /// </summary>
        public override void OnLayout(Rect newPosition)
        {
            base.OnLayout(newPosition);

            if (mAudioClipName != null) {
                mClick = Game.ResourceManager.GetAudioClip(mAudioClipName);
            }

            mEnlarged = Position;

        }

        /// <summary>
        /// Falls back to Text when no selection text has been set.
        /// </summary>
        public string SelectionText
        {
            get
            {
                if (mSelectionText == null)
                {
                    return Text;
                }

                return mSelectionText;
            }
            set
            {
                mSelectionText = value;
            }
        }
    }
}
