/*
 * Builds a combobox from an editable inner field and a popup scroll list, and keeps the field
 * text, the selected index and the list filter in step. Clicking the arrow or focusing the field
 * pops the list open. Picking a list item closes it, stores the item's index, copies its text into
 * the field and raises ItemSelected. Typing marks the selection dirty, so the next SelectedIndex
 * read re-resolves it by exact text match; with AutoList on, typing also lowercases the text into
 * mFilter and makes the list re-run OnFilter on its items. Finishing an edit runs SelectText, a
 * case-insensitive match, and static factories apply layouts and skins.
 */
using System;
using System.Linq;
using UnityEngine;

namespace AssemblyCSharp
{
	public class GUICombobox : GUIDropdownControlBase
	{
		/// <summary>
		/// Index into Items of the current choice; -1 means nothing is selected, and the
		/// SelectedIndex accessors clamp it to Count - 1.
		/// </summary>
		private int mSelectedIndex = -1;
		public event EventHandler<GameItemSelectedEventArgs> ItemSelected;
		
		public GUIComboboxInnerItem InnerItem
		{
			get;
			private set;
		}
		
		public GUIScrollList Items
		{
			get;
			private set;
		}
		
		public GUICombobox (PrivotiaApplicationBase app,string name)
			: this(app,name,name)
		{
		}
		
		public GUICombobox (PrivotiaApplicationBase app,string name,string layoutName)
		: this(app,name,layoutName,null)
		{
				
			
		}
		public GUICombobox (PrivotiaApplicationBase app,string name,string layoutName,string innerLayout)
		: base(app,name,layoutName)
		{		
			// Assigning SelectedIndex to itself re-runs the setter, so the field text is rewritten
			// from the selected item through the string resource lookup once new terms are loaded.
			Game.TermsLoaded+= delegate {
				 
					SelectedIndex = SelectedIndex;                
				
			};
			// A null inner layout uses the inner item's default combo layout.
			if (innerLayout==null)
			{
				InnerItem = new GUIComboboxInnerItem(app,AppLayoutNames.Unity_Combo);
			}
			else
			{
				InnerItem = new GUIComboboxInnerItem(app,AppLayoutNames.Unity_Combo,innerLayout);
			}			
			Items = new GUIScrollList(app,AppLayoutNames.Unity_Dropdown,null,app.Resources.SpriteSheetCommon.Unity_Scroller.Name,app.Resources.DefaultListProperties);
			Items.BackgroundDrawable = app.Resources.SpriteSheetCommon.Unity_Image_Dropdown_BG.Name;
			Items.MakePopup(Game.Resources.DefultComoboPopup);
			Items.Wrap = true;
			InnerItem.DropDownDrawable = Game.Resources.SpriteSheetCommon.Unity_Button_DropdownNObg.Name;
			// The list starts hidden and is shown only by the dropdown click or by DropDown.
			Items.Visible = false;
			
			AddChild(InnerItem);
			AddChild(Items);	
			InnerItem.OnDropdownClick+= dropDownClick;
			Items.OnItemSelected+= selected;
			
			// Two handlers share TextChanged: this one filters the list, and Edited below flags
			// the selection as stale.
			InnerItem.Selected.TextChanged+= TextChanged;
			InnerItem.Selected.DoneEditing+= TextEdited;
			Items.Filter+= OnFilter;
			InnerItem.Selected.TextChanged+= Edited;
			InnerItem.Selected.Focused+= OnFocused;
		}
		
		/// <summary>
		/// Runs when editing ends, matching the typed text case-insensitively against the items and
		/// raising ItemSelected if the index changes.
		/// </summary>
		private void TextEdited(object sender, EventArgs args)
		{
			SelectText(InnerItem.SelectedText,true);
		}
		
		/// <summary>
		/// Lowercased field text used by OnFilter; null or empty means no item is filtered.
		/// </summary>
		private string mFilter;
		/// <summary>
		/// Set by typing, so the SelectedIndex getter knows to recompute the index from the field
		/// text.
		/// </summary>
		private bool mSelectionDirty = false;
		private void TextChanged(object sender, EventArgs args)
		{
			DoFilter();
		}
		
		private void DoFilter()
		{
			// AutoClose wins over AutoList: with both on, no filtering happens and the list is
			// closed instead.
			if (AutoList && !AutoClose)
			{
				if (!Items.IsPopped && !Items.IsPopping)
				{
					DropDown();
				}
				// Lowercasing here and in OnFilter makes the match case-insensitive, e.g. "ban"
				// matches "Banana".
				mFilter = InnerItem.Selected.Text;
				if (mFilter!=null)
				mFilter = mFilter.ToLower();
			
				Items.InvokeFilter();
			}
			if (AutoClose)
			{
				CloseDropDown();
			}
		}
		
		public static GUICombobox CreateOpenAccount(PrivotiaApplicationBase app, string name)
		{
			var comb = CreateDefault(app, name);
			comb.InnerItem.BackgroundDrawable = app.Resources.SpriteSheetCommon.Unity_Image_OpenAccount_Field.Name;
			comb.Items.BackgroundDrawable = app.Resources.SpriteSheetCommon.Unity_Image_OpenAccount_Field.Name;
			comb.InnerItem.Selected.SetCaretColor(Color.white);
			return comb;
		}
		
		public static GUICombobox CreateDefaultWhite(PrivotiaApplicationBase app, string name)
		{
			var comb = CreateDefault(app, name);
			comb.InnerItem.Selected.SetFontInfo(app.Resources.ComboFontWhite);
			comb.Items.BackgroundDrawable = app.Resources.SpriteSheetCommon.Unity_Field_Regular.Name;
			comb.InnerItem.Selected.SetCaretColor(Color.black);
			comb.InnerItem.BackgroundDrawable = app.Resources.SpriteSheetCommon.Unity_Field_Regular.Name;
			comb.InnerItem.Selected.ErrorBackgroundDrawableName = app.Resources.SpriteSheetCommon.Unity_Field_Highlighted.Name;
			return comb;
		}

		public static GUICombobox CreateDefaultFormWhite(PrivotiaApplicationBase app, string name)
		{
			var comb = CreateForm(app, name);
			comb.InnerItem.BackgroundDrawable = app.Resources.SpriteSheetCommon.Unity_Field_Regular.Name;
			comb.InnerItem.Selected.SetFontInfo(app.Resources.ComboFontWhite);
			comb.Items.BackgroundDrawable = app.Resources.SpriteSheetCommon.Unity_Field_Regular.Name;
			comb.InnerItem.Selected.ErrorBackgroundDrawableName = app.Resources.SpriteSheetCommon.Unity_Field_Highlighted.Name;
			comb.InnerItem.Selected.ToogleLabel(false);
			comb.InnerItem.Selected.SetCaretColor(Color.black);
			return comb;
		}
		
		public bool AutoList
		{
			get;
			set;
		}
		
		public bool AutoClose
		{
			get;
			set;
		}
		
		public static GUICombobox CreateFlat(PrivotiaApplicationBase app, string name)
		{
			var comb =  new GUICombobox(app,name,name,AppLayoutNames.Unity_Layout_Combo_Flat);
			
			return comb;
		}
		
		/// <summary>
		/// The inner item's original position is read before the stretch matchers are swapped in,
		/// and that rectangle is then passed to ReduceTo.
		/// </summary>
		public static GUICombobox CreateDefault(PrivotiaApplicationBase app, string name)
		{
			var comb =  new GUICombobox(app,name,AppLayoutNames.Unity_Layout_Dropdown);
			comb.InnerItem.DefaultMatcher = new GameProportionalStrechLayoutMatcher();
			comb.InnerItem.RemoveCaption(AppLayoutNames.Unity_Combo_Default);
			comb.InnerItem.DropDownDrawable = app.Resources.SpriteSheetCommon.Unity_Dropdown_Arrows.Name;
			var backgroud = comb.GetComponentOriginalPosition(comb.InnerItem.UniqueName);
			comb.InnerItem.OverrideMatcher = new GameStretchMatcher();
			comb.DropDownItem.OverrideMatcher = new GameStretchMatcher();
			comb.ReduceTo(backgroud);
			return comb;
		}
		
		
		public static GUICombobox CreateForm(PrivotiaApplicationBase app, string name)
		{
			// Same as CreateDefault, but it keeps the caption and gives the inner item its own
			// inner layout instead of removing the caption.
			var comb =  new GUICombobox(app,name,AppLayoutNames.Unity_Layout_Dropdown,AppLayoutNames.Unity_Calendar_InnerItem);
			comb.InnerItem.DropDownDrawable = app.Resources.SpriteSheetCommon.Unity_Dropdown_Arrows.Name;
			var backgroud = comb.GetComponentOriginalPosition(comb.InnerItem.UniqueName);
			comb.InnerItem.OverrideMatcher = new GameStretchMatcher();
			comb.DropDownItem.OverrideMatcher = new GameStretchMatcher();
			comb.ReduceTo(backgroud);
			return comb;
		}
		
		private void OnFocused(object sender, EventArgs e)
		{
			// The guard keeps a focus event from reopening a list that is already open or opening.
			if (Items != null && !Items.IsPopped && !Items.IsPopping)
			{
				DropDown();
			}
		}
		
		/// <summary>
		/// Tab, Return or keypad Enter closes the list, checked once per frame.
		/// </summary>
		protected override void Update ()
		{
			base.Update ();
			if (Input.GetKeyDown(KeyCode.Tab) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				CloseDropDown();
			}
		}
		
		private void Edited(object sender, EventArgs e)
		{
			mSelectionDirty = true;
			
		}
		
		/// <summary>
		/// Called by the list for each item during InvokeFilter; it sets res.Value true when the
		/// item's lowercase text does not contain mFilter, and false for an item with no text
		/// interface and a null Tag.
		/// </summary>
		private void OnFilter(GUIScrollList.FilterItemResult res)
		{
			// With no filter, res is left untouched.
			if (mFilter==null) return;
			if (mFilter.Length==0) return;
				
			string text = string.Empty;
			if (res.Component is IGUITextEnabled)
			{
					text = ((IGUITextEnabled)res.Component).Text;
					
					if (text==null)
					{
						text = string.Empty;
					}
					text = text.ToLower();
			}
			else 
			{
				if (res.Component.Tag==null)
				{
					res.Value = false;
					return;
				}
				
				text = res.Component.Tag.ToString().ToLower();
				
			}
			// For example, with filter "an", "Banana" leaves res.Value unchanged while "Cherry"
			// sets it true.
			if (!text.Contains(mFilter))
			{
				res.Value = true;	
			}
		}
		
		public override void OnLayout (Rect newPosition)
		{
			base.OnLayout (newPosition);
			MatchDropDown();
		}
		
		/// <summary>
		/// Keeps the popup list horizontally aligned with the field background: it copies x and
		/// width, while y and height keep what layout gave them.
		/// </summary>
		protected virtual void MatchDropDown()
		{
			var newRect = DropDownItem.Position;
			newRect.x = InnerItem.mBackground.Position.x;
			newRect.width = InnerItem.mBackground.Position.width;
			DropDownItem.Position = newRect;
		}
		
		private void dropDownClick(object sender, EventArgs args)
		{
			GameLogger.DebugLog(UniqueName +" combo drop down click");
			Items.Visible = true;
			DropDown();
		}
		
		/// <summary>
		/// Text precedence is SelectionText, then Text, then Tag.ToString(); a null component or
		/// one with none of these gives an empty string.
		/// </summary>
		private string TextFromComp(GUIComponent comp)
		{
			string text = string.Empty;
			if (comp != null)
			{
				if (comp is IGUITextEnabled)
				{
					if (comp is IGUISelectionText)
					{
						text = ((IGUISelectionText)comp).SelectionText;
					}
					else
					{
						text = ((IGUITextEnabled)comp).Text;
					}
				}
				else if (comp.Tag!=null)
				{
					text = comp.Tag.ToString();
						
				}			
			}
			return text;
		}
		
		/// <summary>
		/// Handles a click in the list: it clears the filter and the dirty flag so the stored index
		/// stands, and writes the item text straight into the field, bypassing the resource lookup
		/// used by SelectedText.
		/// </summary>
		private void selected(object sender, GameItemSelectedEventArgs args)
		{
			mFilter = null;
			GameLogger.DebugLog("combobox","item click");
			CloseDropDown();
			mSelectedIndex = args.Index;
			mSelectionDirty = false;
			
			string text = string.Empty;
			var comp = SelectedItem;
			
			text = TextFromComp(comp);
				
			InnerItem.Selected.Text = text;
			
			if (ItemSelected != null)
			{
				ItemSelected(this,args);	
			}
		}
		
		/// <summary>
		/// Returns the first item whose text equals data exactly, case-sensitive, or -1 when none
		/// matches.
		/// </summary>
		public int FindComponentIndex   (string data)
		{
	
			for (int i=0;i<Items.Count;i++)
			{
				var item = Items.GetItem(i);
				string text = null;
				text = TextFromComp(item);
				

				if (text == data)
					return i;
			}
			return -1;
		}
		
		public object SelectedTag
		{
			get{
				var item = SelectedItem;
				if (item==null)
				return null;
				return item.Tag;
					
			}
		}
		
		/// <summary>
		/// Null when the index is negative; otherwise it relies on the getter's clamp to stay
		/// inside the list.
		/// </summary>
		public GUIComponent SelectedItem
		{
			get{
				int indx =SelectedIndex;
				if (indx < 0) return null;
				return Items.GetItem(indx);				
			}
		}
		
		/// <summary>
		/// Returns null for an index outside 0..Count-1, which never equals a non-null search
		/// string.
		/// </summary>
		private string GetItemText(int index)
		{
			string result = null;
			if (index >= 0 && index < Items.Count)
			{
				var item = Items.GetItem(index);
				result = TextFromComp(item);
				
	
			}
			
			return result;
		}
		
		public int SelectedIndex
		{
			get
			{
				// After typing, the index is re-derived from the field text; text that matches no
				// item exactly gives -1.
				if (mSelectionDirty)
				{
					mSelectionDirty = false;
					mSelectedIndex = FindComponentIndex(InnerItem.SelectedText);
					
				}
				
				// The clamp handles a list that shrank; with an empty list Count - 1 is -1,
				// meaning no selection.
				if (mSelectedIndex >= Items.Count)
				{
					mSelectedIndex = Items.Count - 1;	
				}
				return mSelectedIndex;	
				
			}
			
			
			// Stores the value clamped to Count - 1 and shows that item's text, or clears the
			// field for a negative index.
			set
			{
				mSelectedIndex = value;
				if (mSelectedIndex >= Items.Count)
				{
					mSelectedIndex = Items.Count - 1;	
				}
				if (mSelectedIndex >= 0)
				{
					string text = null;
					
					text = TextFromComp(SelectedItem);
					
					InnerItem.SelectedText = text;
				}
				else
				    {
						InnerItem.SelectedText = string.Empty;
				}
			}
		}
		
		public override GUIComponent DropDownItem
		{
			get
			{
				return Items;	
			}
		}
		
		/// <summary>
		/// Sets the index through the setter, then raises ItemSelected whether or not the index
		/// changed.
		/// </summary>
		public void SelectAndInvoke(int index)
		{
			SelectedIndex = index;
			var comp = SelectedItem;
			if (ItemSelected != null)
			{
				ItemSelected(this,new GameItemSelectedEventArgs(index,comp));	
			}
		}
		
		/// <summary>
		/// Matches text case-insensitively against each item's text and selects the first match,
		/// e.g. "banana" selects "Banana" and shows "Banana".
		/// </summary>
		public void SelectText(string text,bool invoke)
		{
			int oldIndex = mSelectedIndex;
			mSelectionDirty = false;
			// This clears the field, but text was already passed in, so the search still uses it.
			SelectedIndex = -1;
			if (text==null || text.Trim().Length==0)
			{
				InnerItem.Selected.Text = string.Empty;	
			}
			else
			{
				string Ltxt = text.ToLower();
				for (int i=0; i< Items.Count ; i++) 
				{
					string itemTxt = GetItemText(i);
					string orig = itemTxt;
					if (itemTxt!=null)
					itemTxt = itemTxt.ToLower();
					if (itemTxt == Ltxt)
					{
						SelectedIndex = i;
						
						// Overwrites the text the setter just wrote with the item's own casing.
						InnerItem.Selected.Text = orig;
						break;
					}
				}	
			}
			// Only a changed index with invoke set re-filters and raises ItemSelected, whose
			// component is null when nothing matched.
			if (oldIndex != mSelectedIndex && invoke)
			{
				DoFilter();
				if (ItemSelected!=null)
				{
					if (mSelectedIndex == -1)
					{
					    ItemSelected(this,new GameItemSelectedEventArgs(mSelectedIndex,null));
					}
					else
					{
						ItemSelected(this,new GameItemSelectedEventArgs(mSelectedIndex,Items.GetItem(mSelectedIndex)));	
					}
					
				}
				
			}
		}
		
	}
	
}
