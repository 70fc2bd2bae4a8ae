using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// Draws the open popups of a screen above its layout. It is the screen layout's last child,
    /// so it draws last and takes input first. Popups cover what lies under them. A press outside
    /// every open popup closes them all; a press inside one that none of its controls takes, such
    /// as a pick of a calendar day, closes that one.
    /// </summary>
    public class GUIPopupController : GUIComponent
    {
        List<GUIComponent> mOpen = new List<GUIComponent>();

        public GUIPopupController(PrivotiaApplicationBase app) : base("Popup", app)
        {
        }

        public override bool ProccessEvent(EventType type)
        {
            return type != EventType.Layout;
        }

        public void Open(GUIComponent popup)
        {
            if (!mOpen.Contains(popup))
            {
                mOpen.Add(popup);
            }
        }

        public void Close(GUIComponent popup)
        {
            mOpen.Remove(popup);
        }

        public bool IsOpen(GUIComponent popup)
        {
            return mOpen.Contains(popup);
        }

        public void CloseAll()
        {
            foreach (var popup in mOpen)
            {
                popup.Visible = false;
            }
            mOpen.Clear();
        }

        protected override void OnGUI()
        {
            var open = mOpen.ToArray();
            if (Event.current.type == EventType.Repaint)
            {
                foreach (var popup in open)
                {
                    popup.DoPopupGUI();
                }
                return;
            }
            var current = Event.current;
            for (int i = open.Length - 1; i >= 0; --i)
            {
                if (open[i].Position.Contains(current.mousePosition))
                {
                    open[i].DoPopupGUI();
                    if (current.type == EventType.MouseDown)
                    {
                        open[i].Visible = false;
                        Close(open[i]);
                    }
                    current.Use();
                    return;
                }
            }
            if (current.type == EventType.MouseDown)
            {
                CloseAll();
            }
        }
    }
}
