/*
 * Lays out the visible part of a combobox: a background image, a caption label, a dropdown button
 * and an editable field. The button's click is forwarded through OnDropdownClick, and the drawable
 * and text properties pass straight through to the child controls. SelectedText is the only one
 * that alters values, sending what is written through the string resource lookup.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class GUIComboboxInnerItem : GUILayoutPanel
	{
		 
		public GUIComboboxInnerItem (PrivotiaApplicationBase app,string name)
			: this(app,name,AppLayoutNames.Unity_Layout_Combo)
		{
		}
		
		public GUIComboboxInnerItem (PrivotiaApplicationBase app,string name,string layoutName)
			: base(app,name,layoutName)
		{
			// The background stretches horizontally only, so its height comes from the layout.
			AddChild(mBackground = new GUIImage(app,AppLayoutNames.Unity_Field_Regular,app.Resources.SpriteSheetCommon.Unity_Image_FieldBG.Name));
			mBackground.OverrideMatcher = new GameStretchMatcher();
			mBackground.HorizontalStretch = true;
			mBackground.VerticalStretch = false;
			
			Caption = new GUILabel(app,AppLayoutNames.Unity_Label_Text,string.Empty,app.Resources.ComboCaptionFont);
			Caption.Alignment = TextAnchor.MiddleLeft;
			mDropDownButton = new GUIButton(app,AppLayoutNames.Unity_Button_Dropdown,app.Resources.SpriteSheetCommon.Unity_Button_Dropdown.Name);
			
			mDropDownButton.OnClick+= dropdownClick;
			
			Selected = new GUIField(app,AppLayoutNames.Unity_Label_Selected,app.Resources.ComboboxInnerItemSelectedFont);
			Selected.OverrideMatcher = new GameStretchMatcher();
			Selected.Alignment = TextAnchor.MiddleCenter;			
			Selected.ToogleLabel(true);
		
			try
			{
				
		
			AddChild(Caption);
			}
			catch (Exception)
			{
				
			
			}
			AddChild(mDropDownButton);
			 
			
			AddChild(Selected);
			// Tab index 0 makes the field the first tab stop in this panel.
			Selected.TabIndex = 0;
		}
		
		public GUIButton mDropDownButton { get; private set; }
		
		public GUILabel Caption { get; private set; }
		
		public GUIField Selected
		{
			get;
			private set;
		}
		
		public GUIImage mBackground{
			get;	
			private set;
		}
		
		
		/// <summary>
		/// Only shows or hides the dropdown button; the field stays editable.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return mDropDownButton.Visible;
			}
			
			set
			{
				mDropDownButton.Visible = value;
			}
		}
		
		
		
		/// <summary>
		/// Drops the caption from the children and switches to a layout without a caption slot.
		/// </summary>
		public void RemoveCaption(string layoutName)
		{
			RemoveChild(Caption);
			ChangeLayout(layoutName);
		}
		public EventHandler OnDropdownClick;
	
		public override void OnLayout (Rect newPosition)
		{
			base.OnLayout (newPosition);
		
		}
		
		void dropdownClick()
		{
			if (OnDropdownClick!=null)
			{
				OnDropdownClick(this,EventArgs.Empty);
			}
		}
	
		
		public string BackgroundDrawable
		{
			get
			{
				return mBackground.DrawableName;
			}
			set
			{
				mBackground.DrawableName = value;
			}
		}
		
		public string DropDownDrawable
		{
			get
			{
				return mDropDownButton.DrawableName;
			}
			set
			{
				mDropDownButton.DrawableName = value;
			}
		}
			
		public string CaptionText
		{
			get
			{
				return Caption.Text;
			}
			
			set
			{
				Caption.Text = value;
			}
		}
		
		public string SelectedText
		{
			get
			{
				return Selected.Text;
			}
			
			set
			{
				// Written values pass through the resource lookup, while the getter returns the
				// field text unchanged.
				Selected.Text = Game.ResourceManager.InternalGetStringResource(value);
			}
		}
		
		
	}
}
