using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// An item holding one inner component inside a margin; the inner component is as tall as it
    /// says it needs at the inner width.
    /// </summary>
    public abstract class GUIPadItem<T> : GUIComponent where T : GUIComponent
    {
        const int Padding = 8;

        protected GUIPadItem(PrivotiaApplicationBase app, string name)
            : base(name, app)
        {
            InnerItem = CreateInnerItem(app, name);
        }

        public T InnerItem { get; private set; }

        public abstract T CreateInnerItem(PrivotiaApplicationBase app, string name);

        public abstract float GetInnerComponentHeight(float innerWidth);

        public override void OnLayout(Rect newPosition)
        {
            base.OnLayout(newPosition);
            var pad = Game.ResourceManager.AdjustDimention(Padding);
            var width = newPosition.width - 2 * pad;
            InnerItem.Position = new Rect(newPosition.x + pad, newPosition.y + pad, width, GetInnerComponentHeight(width));
        }

        public override bool ProccessEvent(EventType type)
        {
            return type != EventType.Layout;
        }

        protected override void OnGUI()
        {
            InnerItem.DoGUI();
        }

        protected override void Update()
        {
            base.Update();
            InnerItem.DoUpdate();
        }
    }
}
