/*
 * Panel with a background drawn from the regular and small layout sprites and a left-aligned
 * caption label on top.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class GUICaptionPanel : GUIBackgroundLayoutPanel
    {
        protected GUILabel mCaption { get; private set; }

        public GUICaptionPanel(PrivotiaApplicationBase app, string name, string layout, string captionTerm)
            : base(app, name, layout, GameResources.GetDoubleDrawableName(app.Resources.SpriteSheetCommon.Unity_Myaccount_Layout.Name,
                app.Resources.SpriteSheetCommon.Unity_Myaccount_Layout_small.Name), false, false)
        {
            AddChild(mCaption = new GUILabel(app, AppLayoutNames.Unity_Label_Caption, string.Empty, app.Resources.FormCaptionFont));
            mCaption.Alignment = TextAnchor.MiddleLeft;
            // captionTerm is a resource term that the label resolves, not display text.
            mCaption.SetResourceText(captionTerm);
            mCaption.OverrideMatcher = new GameCustomAnchorMatcher(new Vector2(0, -1));
        }
    }
}
