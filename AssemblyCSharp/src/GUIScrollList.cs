/*
 * All items are kept in mItems, and those that pass Filter in mShown. LayoutItems places the shown
 * rows from mScroll, the pixel offset of the first row, which ScrollBy clamps between 0 and
 * MaxScroll. Update handles the wheel and dragging; OnGUI handles press and release and draws the
 * visible rows and the scroller. Wheel focus is shared through two statics: each list adds itself
 * to mDrawn when it repaints, and UpdateFocus picks the last of them under the pointer. mDrawn is
 * emptied only by UpdateFocus.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// A vertical list of items, one row each, over a background. A click on a row raises
    /// OnItemSelected with the item's index in the whole list; Filter handlers may hide items.
    /// The wheel scrolls the list under the pointer, and dragging does where EnterDrag is set; a
    /// press that drags picks nothing.
    /// </summary>
    public class GUIScrollList : GUIComponent
    {
        /// <summary>
        /// One item offered to the Filter handlers; setting Value to true hides it.
        /// </summary>
        public class FilterItemResult
        {
            public FilterItemResult(GUIComponent component)
            {
                Component = component;
            }

            public GUIComponent Component { get; private set; }

            public bool Value { get; set; }
        }

        /// <summary>
        /// Lists repainted since the last UpdateFocus, in draw order.
        /// </summary>
        static List<GUIScrollList> mDrawn = new List<GUIScrollList>();
        static GUIScrollList mFocused;

        List<GUIComponent> mItems = new List<GUIComponent>();
        List<GUIComponent> mShown = new List<GUIComponent>();
        string mItemBackground;
        string mScroller;
        GUIListProperties mProperties;
        float mScroll;
        float? mLastDrag;
        /// <summary>
        /// The index into mShown of the pressed row, or -1; a drag resets it so the release picks
        /// nothing.
        /// </summary>
        int mPressed = -1;
        const float PopTime = 0.25f;
        /// <summary>
        /// It starts a full PopTime in the past, so IsPopping is false before the first visibility
        /// change.
        /// </summary>
        float mPopStart = -PopTime;

        public event EventHandler<GameItemSelectedEventArgs> OnItemSelected;
        public event Action<FilterItemResult> Filter;

        public GUIScrollList(PrivotiaApplicationBase app, string name, string itemBackground, string scrollerDrawable, GUIListProperties properties)
            : base(name, app)
        {
            mItemBackground = itemBackground;
            mScroller = scrollerDrawable;
            mProperties = properties;
        }

        public override string GUIType
        {
            get { return "ScrollList"; }
        }

        public string BackgroundDrawable { get; set; }

        /// <summary>
        /// A wrapped list is only as tall as its items, up to its laid out height.
        /// </summary>
        public bool Wrap { get; set; }

        public bool EnterDrag { get; set; }

        public bool IsPopped
        {
            get
            {
                var controller = FindPopupController();
                // False when no popup controller is found.
                return Visible && controller != null && controller.IsOpen(this);
            }
        }

        /// <summary>
        /// True while the list pops open or closed, for PopTime seconds after it is shown or hidden.
        /// </summary>
        public bool IsPopping
        {
            get { return Time.time - mPopStart < PopTime; }
        }

        public int Count
        {
            get { return mItems.Count; }
        }

        public GUIComponent GetItem(int index)
        {
            return mItems[index];
        }

        /// <summary>
        /// Replaces the items; with resetScroll the list goes back to its top.
        /// </summary>
        public void SetItems(IEnumerable<GUIComponent> items, bool resetScroll)
        {
            // The items are copied into a new list, so later changes to the caller's collection do
            // not show.
            mItems = new List<GUIComponent>(items);
            if (resetScroll)
            {
                mScroll = 0;
            }
            InvokeFilter();
        }

        public void InvokeFilter()
        {
            mShown.Clear();
            foreach (var item in mItems)
            {
                // Each item gets a fresh result with Value false, so with no handler every item is
                // shown; all handlers see the same result, and the value the last one leaves
                // decides.
                var result = new FilterItemResult(item);
                if (Filter != null)
                {
                    Filter(result);
                }
                if (!result.Value)
                {
                    mShown.Add(item);
                }
            }
            mScroll = 0;
            LayoutItems();
        }

        /// <summary>
        /// Gives the wheel to the topmost list of the last frame that is under the pointer.
        /// </summary>
        public static void UpdateFocus()
        {
            mFocused = null;
            foreach (var list in mDrawn)
            {
                // Later lists in draw order win, so where lists overlap the one drawn on top gets
                // focus.
                if (list.Position.Contains(MousePosition))
                {
                    mFocused = list;
                }
            }
            mDrawn.Clear();
        }

        float RowHeight
        {
            get { return Game.ResourceManager.AdjustDimention(mProperties.ItemHeight); }
        }

        float MaxScroll
        {
            // For example, 10 shown rows of 40 in a frame 300 high give 100; content shorter than
            // the frame gives 0.
            get { return Mathf.Max(0, mShown.Count * RowHeight - Frame.height); }
        }

        void LayoutItems()
        {
            for (int i = 0; i < mShown.Count; i++)
            {
                // Rows are placed from Position and shifted up by mScroll; rows outside the rect
                // still get positions, but OnGUI skips them.
                mShown[i].Position = new Rect(Position.x, Position.y + i * RowHeight - mScroll, Position.width, RowHeight);
            }
        }

        void ScrollBy(float delta)
        {
            mScroll = Mathf.Clamp(mScroll + delta, 0, MaxScroll);
            LayoutItems();
        }

        public override void OnLayout(Rect newPosition)
        {
            base.OnLayout(newPosition);
            LayoutItems();
        }

        public override bool ProccessEvent(EventType type)
        {
            return type == EventType.Repaint || type == EventType.MouseDown || type == EventType.MouseUp;
        }

        protected override void Update()
        {
            base.Update();
            var input = Game.Input;
            if (mFocused == this && input.WheelDelta != 0)
            {
                // One wheel unit moves one row, and a positive delta moves further down the list.
                ScrollBy(input.WheelDelta * RowHeight);
            }
            // The button must be held inside the list rect; leaving the rect ends the drag.
            if (EnterDrag && input.IsDown && Position.Contains(MousePosition))
            {
                if (mLastDrag.HasValue && mLastDrag.Value != MousePosition.y)
                {
                    // Content follows the pointer: moving it up from y 100 to 80 adds 20 to
                    // mScroll.
                    ScrollBy(mLastDrag.Value - MousePosition.y);
                    mPressed = -1;
                }
                mLastDrag = MousePosition.y;
            }
            else
            {
                mLastDrag = null;
            }
        }

        int RowAt(Vector2 point)
        {
            if (!Frame.Contains(point))
            {
                return -1;
            }
            // With rows of 40 and mScroll at 30, a point 50 below the top gives (50 + 30) / 40,
            // which is row 2.
            int row = (int)((point.y - Position.y + mScroll) / RowHeight);
            // Points below the last row give -1.
            return row < mShown.Count ? row : -1;
        }

        protected override void OnGUI()
        {
            var current = Event.current;
            if (current.type == EventType.MouseDown)
            {
                mPressed = RowAt(current.mousePosition);
                if (mPressed >= 0)
                {
                    // The press is consumed only over a row, so presses on empty space still reach
                    // other components.
                    current.Use();
                }
                return;
            }
            if (current.type == EventType.MouseUp)
            {
                var row = RowAt(current.mousePosition);
                var pressed = mPressed;
                mPressed = -1;
                // A row is chosen only when press and release fall on the same row and no drag
                // cleared mPressed in between.
                if (row >= 0 && row == pressed)
                {
                    current.Use();
                    var item = mShown[row];
                    if (OnItemSelected != null)
                    {
                        // IndexOf reports the index among all items, not among the shown ones; an
                        // item listed twice reports its first index.
                        OnItemSelected(this, new GameItemSelectedEventArgs(mItems.IndexOf(item), item));
                    }
                }
                return;
            }
            mDrawn.Add(this);
            var manager = Game.ResourceManager;
            if (BackgroundDrawable != null)
            {
                manager.GetHorizontalStrechDrawable(BackgroundDrawable, Frame, 0.45f, false).Draw(Frame);
            }
            foreach (var item in mShown)
            {
                // Rows more than a pixel outside the list are skipped whole, not clipped.
                if (item.Position.y >= Position.y - 1 && item.Position.yMax <= Position.yMax + 1)
                {
                    if (mItemBackground != null)
                    {
                        manager.GetDrawable(mItemBackground, item.Position).Draw(item.Position);
                    }
                    item.DoGUI();
                }
            }
            if (mScroller != null && MaxScroll > 0)
            {
                // Thumb height is the visible share of the rows: a list 300 high over 600 of rows
                // gets a thumb 150 high.
                var height = Position.height * Position.height / (mShown.Count * RowHeight);
                var y = Position.y + (Position.height - height) * mScroll / MaxScroll;
                manager.GetDrawable(mScroller).Draw(new Rect(Position.xMax - 8, y, 8, height));
            }
        }

        protected override void OnInheritedVisiblityChanged()
        {
            base.OnInheritedVisiblityChanged();
            // Starts the PopTime window that IsPopping reports.
            mPopStart = Time.time;
        }

        Rect Frame
        {
            get
            {
                var frame = Position;
                if (Wrap)
                {
                    // For example, 3 rows of 40 in a list 300 high make a frame 120 high, so the
                    // background and clicks end below the last row.
                    frame.height = Mathf.Min(frame.height, mShown.Count * RowHeight);
                }
                return frame;
            }
        }
    }
}
