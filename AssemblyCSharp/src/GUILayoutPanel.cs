/*
 * A container that places each child in the slot of a layout configuration that matches the
 * child's UniqueName. The configuration is loaded by layout name. Children are placed when added
 * and placed again on every OnLayout. Adding or removing a child only sets mLayoutRequired, and
 * the next OnGUI then runs the layout before drawing. Drawing goes through the children first to
 * last, so later children appear on top. Input events and Update go last to first, so the topmost
 * child is handled first. When IsTabEndPoint is set, layout also builds a flattened tab order. Tab
 * then moves focus among visible fields while the mouse is over the panel, and Enter presses
 * mDefaultEnter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AssemblyCSharp
{
    public class GUILayoutPanel : GUIComponent, IGUIContainer, IGUIDefaultSizeable
    {
        private bool mSuspendChildren;
        private List<GUIComponent> mChildren = new List<GUIComponent>();
        private bool mLayoutRequired;
        

        public GUILayoutPanel(PrivotiaApplicationBase game, string layoutName) : this(game, layoutName, layoutName)
        {
          
        }

        public GUILayoutPanel(PrivotiaApplicationBase game, string name, string layoutName)
            : base(name, game)
        {
            mLayoutName = layoutName;
            // Mirroring is off by default. GetComponentPosition also mirrors a single child whose
            // MirrorInParent is set.
            mLayoutConfiguration = game.ResourceManager.GetLayoutByName(layoutName);
            XMirror = false;
        }

        public override string GUIType
        {
            get { return "LayoutPanel"; }
        }

        public List<GUIComponent> TabList { get; set; }

        private bool mIsTabEndPoint = false;


        /// <summary>
        /// Index into TabList of the field that currently has focus. OnTabFocused and DoTab keep it
        /// up to date.
        /// </summary>
        private int mTabPointer = 0;
        protected GUIButton mDefaultEnter;

        public bool XMirror { get; set; }

        private GameLayoutConfiguration mLayoutConfiguration;
        private string mLayoutName;

        protected void ChangeLayout(string newLayout)
        {
            mLayoutName = newLayout;
            // The new configuration is loaded by name during the next layout.
            RequestLayout();
        }

        public override bool ProccessEvent(EventType type)
        {
            // Always reports the event as processed.
            return true;
        }

        public void NotifyChildrenAncestorChanged()
        {
            foreach (GUIComponent com in mChildren)
            {
                com.NotifyAncestorChanged(EventArgs.Empty);
            }
        }

        public void ReduceTo(Rect to)
        {

            // Replaces the configuration with a reduced one. OnLayout reloads it by name, which
            // replaces the reduced configuration.
            mLayoutConfiguration = mLayoutConfiguration.ReduceTo(to);
        }

        public override void RefreshData()
        {
            base.RefreshData();
            foreach (GUIComponent child in mChildren)
            {
                child.RefreshData();
            }
        }

        public float OriginalWidth
        {
            get
            {
                
                return mLayoutConfiguration.OriginalConfiguration.PixelsX;
                
            }
        }

        public virtual int DefaultSizeX
        {
            get
            {
                return mLayoutConfiguration.OriginalConfiguration.PixelsX;
            }
        }

        public virtual int DefaultSizeY
        {
            get
            {
                return mLayoutConfiguration.OriginalConfiguration.PixelsY;
            }
        }

        public override void Collapse(float x, float y)
        {
            var dx = -(Position.x) + x;
            var dy = -(Position.y) + y;

            base.Collapse(x, y);
            // Children move by the same delta as the panel, so they keep their relative positions.
            foreach (GUIComponent child in mChildren)
            {
                child.Collapse(child.Position.x + dx, child.Position.y + dy);
            }
        }


		/// <summary>
		/// Moving a child to index 0 makes it draw first, under the others, and receive input last.
		/// </summary>
		protected void BringToBottom (GUIComponent comp) {
			int index = mChildren.IndexOf (comp);
			if (index != -1) {
				this.mChildren.RemoveAt (index);
				this.mChildren.Insert (0, comp);
			}
		}

        public virtual bool AddChild(GUIComponent comp )
        {
            if (mSuspendChildren)
            {
                return false;
            }

			// A component that already belongs to this panel is not added a second time.
			if (comp.Parent == this ) {
				return true;
			}

            Rect pos = GetComponentPosition(comp);
            comp.Position = pos;

            // While Parent is being set, the flag makes any nested AddChild or RemoveChild call
            // return false instead of acting again.
            mSuspendChildren = true;
            comp.Parent = this;
            mSuspendChildren = false;

            mChildren.Add(comp);

            mLayoutRequired = true;

            return true;
        }

        public bool RemoveChild(GUIComponent comp)
        {
            if (mSuspendChildren)
            {
                return false;
            }
            mSuspendChildren = true;
            comp.Parent = null;
            mSuspendChildren = false;

            mLayoutRequired = true;

			// Parent is cleared even when comp is not in the list. The return value says whether
			// it was actually removed.
			return mChildren.Remove (comp);
        }

        public bool ContainsChild(GUIComponent comp) {
            return mChildren.Contains(comp);
        }

        public GameLayoutConfiguration LayoutConfiguration
        {
            get { return mLayoutConfiguration; }
        }

        public IEnumerable<GUIComponent> Children
        {
            get
            {
                // Enumerates the live list, so adding or removing children during iteration
                // throws.
                foreach (var child in mChildren)
                {
                    yield return child;
                }
            }
        }

        public Rect GetComponentOriginalPosition(string name)
        {
            return mLayoutConfiguration.GetOriginalPosition(name);
        }

        public Rect GetComponentPosition(GUIComponent comp, Rect Within)
        {

            // Looks up the slot by the child's UniqueName within the given rect. It mirrors when
            // either the panel or the child asks for it.
            return mLayoutConfiguration.GetComponentPosition(comp.UniqueName,
                                                             Within,
                                                             comp.OverrideMatcher,
                                                             DefaultMatcher,
                                                             XMirror || comp.MirrorInParent);
        }

        public Rect GetComponentPosition(GUIComponent comp)
        {
            return GetComponentPosition(comp, Position);
        }

        public IGameLayoutScreenMatcher DefaultMatcher { get; set; }


        public IGUIContainer GetParent()
        {
            return Parent;
        }

        public override void OnLayout(Rect newPosition)
        {
            base.OnLayout(newPosition);
            // Reloaded on every layout, which is how ChangeLayout takes effect.
            mLayoutConfiguration = Game.ResourceManager.GetLayoutByName(mLayoutName);
     
           
            foreach (GUIComponent comp in mChildren)
            {
                Rect pos = GetComponentPosition(comp);
                comp.Position = pos;
            }

            mLayoutRequired = false;

            // The tab list is rebuilt on every layout; each field's focus handler is attached once.
            if (IsTabEndPoint) {
                // Rebuilt on every layout, so changes to children or TabIndex are picked up.
                TabList = BuildTabList(this);            
            }

        }

        /// <summary>
        /// Recursive method.
        /// </summary>
        private List<GUIComponent> BuildTabList(GUIComponent gui) {
          
            List<GUIComponent> list = new List<GUIComponent>();

            // Children are sorted by ascending TabIndex. A negative TabIndex leaves the child out,
            // and nested containers are flattened in place. The argument has to be an
            // IGUIContainer.
            var smallToBig = ((IGUIContainer)gui).Children.OrderBy(component => component.TabIndex);
            foreach (GUIComponent child in smallToBig)
            {
                if (child.TabIndex > -1) {
                    if (child is IGUIContainer) {
                        list.AddRange(BuildTabList(child));
                    }  
                    else {
                       
                        list.Add(child);
                        if (child is GUIField)
                        {
                            ((GUIField)child).Focused-=OnTabFocused;
                            ((GUIField)child).Focused+=OnTabFocused;
                        }
                    }
                }
            }

            return list;           
        }

        /// <summary>
        /// Moves the pointer to a field focused by other means, for example a click, so that the
        /// next Tab continues from that field.
        /// </summary>
        private void OnTabFocused(object sender, EventArgs e)
        {
            int index = 0;
            foreach (GUIComponent comp in TabList)
            {
                if (sender == comp)
                {
                    mTabPointer = index;
                    return;
                }
                ++index;
            }
        }

        protected override void Update()
        {
            base.Update();

            // Children are updated last to first, matching the order input is handled in.
            for (int i = mChildren.Count - 1; i >= 0; --i)
            {
                mChildren[i].DoUpdate();
            }


        // Tab is handled only by a tab end point, and only while the mouse is over this panel.
        if (IsTabEndPoint && Input.GetKeyDown(KeyCode.Tab) && ScreenPosition.Contains(GUIComponent.MousePosition))
        {
                DoTab();
            }

            if (mDefaultEnter != null)
            {
                if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                    mDefaultEnter.DoPress();
                }
            }

        }

        private void DoTab()
        {
            // Starts at the field after the current one and wraps around. It focuses the first
            // visible GUIField it finds and stops after one full loop if there is none.
            int oldTab = mTabPointer;
            mTabPointer++;
            if (mTabPointer == TabList.Count)
            {
                mTabPointer = 0;
            }

            while (mTabPointer != oldTab)
            {
         
                GUIComponent comp = TabList[mTabPointer];
                if (comp.InheritedVisible && comp is GUIField)
                {
                    ((GUIField)comp).Focus();       
                    return;
                }

                mTabPointer++;
                if (mTabPointer == TabList.Count)
                {
                    mTabPointer = 0;
                }
            }
        }

        protected override void OnInheritedVisiblityChanged()
        {
            base.OnInheritedVisiblityChanged();

            foreach (GUIComponent comp in mChildren)
            {
                comp.NotifiyInhertitedVisibilty(InheritedVisible);
            }
        }

        protected override void OnGUI()
        {
            if (mLayoutRequired)
            {
                OnLayout(Position);
                mLayoutRequired = false;
            }

			// Input events go to the topmost child first. Layout and repaint events go in draw
			// order.
			if (Event.current.type != EventType.Repaint && Event.current.type != EventType.Layout) {
				for (int i = mChildren.Count - 1; i >= 0; --i) {
					mChildren [i].DoGUI ();
				}	
            }
			else {
				foreach (GUIComponent comp in mChildren)
				{
					comp.DoGUI();
				}
			}
        }

        public bool IsTabEndPoint {
            get { return mIsTabEndPoint; }
            set { mIsTabEndPoint = value; }
        }
    }
}
