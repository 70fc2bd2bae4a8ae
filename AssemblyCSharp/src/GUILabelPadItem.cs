/*
 * Pad item holding a word-wrapped, top-left aligned label whose height follows the length of its
 * text.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class GUILabelPadItem : GUIPadItem<GUILabel>
    {
        public GUILabelPadItem(PrivotiaApplicationBase app, string name, GameFontInfo info)
            : base(app, name)
        {
            // Replaces the default LabelPadItemFont that CreateInnerItem gave the label.
            this.InnerItem.SetFontInfo(info);
        }

        public override GUILabel CreateInnerItem(PrivotiaApplicationBase app, string name)
        {
            return new GUILabel(app, name, string.Empty, app.Resources.LabelPadItemFont) { WordWrap = true, Alignment = TextAnchor.UpperLeft };
        }

        /// <summary>
        /// Height is measured for the label's current text at the given width, so longer text or a
        /// narrower width gives a taller item.
        /// </summary>
        public override float GetInnerComponentHeight(float innerWidth)
        {
            return this.InnerItem.MessureHeight(this.InnerItem.Text, innerWidth);
        }
    }
}
