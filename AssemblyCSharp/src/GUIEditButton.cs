/*
 * Clickable "edit" link: an underlined label and an edit icon, covered by a transparent button
 * that reports clicks through OnClick.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class GUIEditButton : GUILayoutPanel
	{
        public event Action OnClick;

        private GUILabel mLabel;
        private GUIImage mIcon;
        private GUIButton mAllButton;

        public GUIEditButton(PrivotiaApplicationBase app, string name) : base(app, name, AppLayoutNames.Unity_Button_Edit)
        {
            AddChild(mLabel = new GUILabel(app, AppLayoutNames.Unity_Label_Edit, string.Empty, app.Resources.FormClickableLabelFont));
            mLabel.SetResourceText(app.NativeTerms.mobileApps.edit);
            AddChild(mIcon = new GUIImage(app, AppLayoutNames.Unity_Icon_Edit, app.Resources.SpriteSheetCommon.Unity_Icon_Edit.Name));
            // Added last and laid out over the whole panel, so a click on the label or icon lands
            // on this button.
            AddChild(mAllButton = new GUIButton(app, "Fill", null));
            mLabel.MakeUnderlined();
            mAllButton.OnClick += clicked;
        }

        /// <summary>
        /// The null check lets the button be clicked when nothing has subscribed.
        /// </summary>
        private void clicked()
        {
            if (OnClick != null)
                OnClick();
        }

        /// <summary>
        /// Changes only the label; the icon is unaffected.
        /// </summary>
        public void SetFontInfo(GameFontInfo font)
        {
            mLabel.SetFontInfo(font);
        }

        public void SetAlignment(TextAnchor anchor)
        {
            mLabel.Alignment = anchor;
        }
	}
}
