/*
 * Error notification panel: a background sprite, an error icon and a label, exposed as Lable, for
 * the message text.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class GUIErrorLabel : GUIBackgroundLayoutPanel
    {
        private GUIImage mIcon;

        public GUIErrorLabel(PrivotiaApplicationBase app, string name) : 
            base(app, name, AppLayoutNames.Unity_Label_Error, app.Resources.SpriteSheetCommon.Unity_Image_Error_Bg.Name, true,false)
        {
            mIcon = new GUIImage(app, AppLayoutNames.Unity_Image_Error, app.Resources.SpriteSheetCommon.Unity_Image_Error.Name);
            AddChild(mIcon);

            // The label uses the same layout name as the panel itself, Unity_Label_Error.
            AddChild(Lable = new GUILabel(app, AppLayoutNames.Unity_Label_Error,string.Empty,app.Resources.ErrorNotificationFont));
        }

        public GUILabel Lable { get; private set; }

    }
}
