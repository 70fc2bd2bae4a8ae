/*
 * Action button made of a left-aligned label and a plus icon button, whose icon rotates to show an
 * open or closed state.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class GUICreditCardButton : GUILayoutPanel
    {
        public GUIButton Button { get; private set; }

        public GUILabel Label { get; private set; }

        public GUICreditCardButton(PrivotiaApplicationBase app, string name) : 
            base(app, name, AppLayoutNames.Unity_Button_Action)
        {
            AddChild(Label = new GUILabel(app, AppLayoutNames.Unity_Label_BTN,string.Empty,app.Resources.DepositFundsItemAddCardFont));
            Label.Alignment = TextAnchor.MiddleLeft;
            AddChild(Button = new GUIButton(app,AppLayoutNames.Unity_Image_IconPlus, null));
        }

        /// <summary>
        /// Opening rotates the icon from 0 to 45 degrees and closing from 45 back to 0, each over a
        /// 0.5 linear interpolation. Every call starts from its fixed start angle, so opening twice
        /// replays the turn from 0.
        /// </summary>
        public void Toogle(bool open)
        {
            if (open)
                Button.StartAnimation(new GUIRotateAnimation(0, 45, new GUILinearInterpolator(0.5f)));
            else
                Button.StartAnimation(new GUIRotateAnimation(45, 0, new GUILinearInterpolator(0.5f)));
        }
    }
}
