// Stands in for the game engine's API: immediate-mode GUI drawing, recorded instead of rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // One thing drawn during a Repaint event.
    public class GUIDrawEntry
    {
        // "label", "texture" or "window".
        public string Kind;
        public Rect Rect;
        // Label or window text, or the texture name.
        public string Text;
        public Rect TexCoords;
        public Color Color;
        // Degrees, from GUI.matrix.
        public float Rotation;
    }

    public static class GUI
    {
        private static List<GUIDrawEntry> mDrawn = new List<GUIDrawEntry>();
        private static Vector2 mOffset;

        public delegate void WindowFunction(int id);

        public static Color color { get; set; } = Color.white;

        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        // Player hook: what the Repaint events drew since the last ClearDrawn.
        public static List<GUIDrawEntry> Drawn
        {
            get { return mDrawn; }
        }

        // Player hook.
        public static void ClearDrawn()
        {
            mDrawn.Clear();
        }

        // Player hook: the state every OnGUI call starts with.
        public static void ResetState()
        {
            color = Color.white;
            matrix = Matrix4x4.identity;
            mOffset = new Vector2(0f, 0f);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Color textColor = style == null ? Color.white : style.normal.textColor;
            Record("label", position, text, new Rect(), color * textColor);
        }

        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords)
        {
            Record("texture", position, image == null ? null : image.name, texCoords, color);
        }

        // The window's contents are drawn, and see the mouse, relative to its top left corner.
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Record("window", clientRect, text, new Rect(), color);
            Vector2 shift = new Vector2(clientRect.x, clientRect.y);
            Event current = Event.current;
            mOffset = mOffset + shift;
            if (current != null)
            {
                current.mousePosition = current.mousePosition - shift;
            }
            try
            {
                func(id);
            }
            finally
            {
                mOffset = mOffset - shift;
                if (current != null)
                {
                    current.mousePosition = current.mousePosition + shift;
                }
            }
            return clientRect;
        }

        private static void Record(string kind, Rect position, string text, Rect texCoords, Color entryColor)
        {
            if (Event.current == null || Event.current.type != EventType.Repaint)
            {
                return;
            }
            if (position.width <= 0f || position.height <= 0f)
            {
                return;
            }
            GUIDrawEntry entry = new GUIDrawEntry();
            entry.Kind = kind;
            entry.Rect = new Rect(position.x + mOffset.x, position.y + mOffset.y, position.width, position.height);
            entry.Text = text;
            entry.TexCoords = texCoords;
            entry.Color = entryColor;
            Matrix4x4 m = matrix;
            entry.Rotation = (float)(Math.Atan2(m.m10, m.m00) * 180.0 / Math.PI);
            mDrawn.Add(entry);
        }
    }

    public static class GUIUtility
    {
        private static int mLastControlID;

        public static int hotControl { get; set; }

        // Ids count up from 1 in call order within one OnGUI call.
        public static int GetControlID(FocusType focus, Rect position)
        {
            mLastControlID++;
            return mLastControlID;
        }

        // Player hook: called before each OnGUI call.
        public static void ResetControlIDs()
        {
            mLastControlID = 0;
        }

        public static void RotateAroundPivot(float angle, Vector2 pivot)
        {
            Vector3 one = new Vector3(1f, 1f, 1f);
            Matrix4x4 rotation = Matrix4x4.TRS(new Vector3(pivot.x, pivot.y), Quaternion.Euler(0f, 0f, angle), one)
                * Matrix4x4.TRS(new Vector3(-pivot.x, -pivot.y), Quaternion.identity, one);
            GUI.matrix = rotation * GUI.matrix;
        }
    }
}
