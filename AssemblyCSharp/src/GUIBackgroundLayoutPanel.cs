using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// A layout panel drawn over a background sprite that fills the panel, stretched on the axes
    /// the two flags name. A null background draws nothing.
    /// </summary>
    public class GUIBackgroundLayoutPanel : GUILayoutPanel
    {
        GUIImage mBackground;

        public GUIBackgroundLayoutPanel(PrivotiaApplicationBase app, string name, string layoutName, string backgroundDrawable, bool horizontalStretch, bool verticalStretch)
            : base(app, name, layoutName)
        {
            mBackground = new GUIImage(app, name, backgroundDrawable);
            mBackground.HorizontalStretch = horizontalStretch;
            mBackground.VerticalStretch = verticalStretch;
        }

        public override void OnLayout(Rect newPosition)
        {
            mBackground.Position = newPosition;
            base.OnLayout(newPosition);
        }

        protected override void OnGUI()
        {
            mBackground.DoGUI();
            base.OnGUI();
        }
    }
}
