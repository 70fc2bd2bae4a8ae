/*
 * Bottom button with an icon, a left-aligned label and a vertical separator, covered by a
 * transparent full-size button whose clicks are passed on through OnClick.
 */
using UnityEngine;
using System;

namespace AssemblyCSharp
{
    public class GUIIconButtonItem : GUIBackgroundLayoutPanel
    {
        private GUIImage mIcon;
        private GUIImage mSep;
        private GUILabel mLabel;

        public event Action OnClick;

        public GUIButton Button { get; private set; }

        public GUIIconButtonItem(PrivotiaApplicationBase app, string name, string iconName) : 
            base(app, name,AppLayoutNames.Unity_Button_Double_Up,app.Resources.SpriteSheetCommon.Unity_Btm_BTN_Deposit.Name,true,false)
        {
            // One local per type is reused to add each child while also keeping it in its field.
            GUIImage image;
            mIcon = image = new GUIImage(app, AppLayoutNames.Unity_Image_Positon, iconName);
            AddChild(image);
            GUILabel label;
            mLabel = label = new GUILabel(app, AppLayoutNames.Unity_Label_Btn, string.Empty, app.Resources.IconButtonFont);
            AddChild(label);
            mSep = image = new GUIImage(app, AppLayoutNames.Unity_Image_Ver_Separator, app.Resources.SpriteSheetCommon.Unity_OpenPosition_Ver_Separator.Name);
            AddChild(image);
            // Added last and laid out over the whole item, so a click anywhere on it goes to this
            // button.
            AddChild(Button = new GUIButton(app, "Fill", null));

            mLabel.Alignment = TextAnchor.MiddleLeft;

            Button.OnClick += clicked;
        }

        private void clicked()
        {
            if (OnClick != null)
                OnClick();
        }

        /// <summary>
        /// Shows or hides only the separator image; the rest of the item is unchanged.
        /// </summary>
        public bool HasSperator
        {
            get { return mSep.Visible; }
            set { mSep.Visible = value; }
        }

        /// <summary>
        /// term is a resource term resolved by the label.
        /// </summary>
        public void SetTextResources(string term)
        {
            mLabel.SetResourceText(term);
        }
    }
}
