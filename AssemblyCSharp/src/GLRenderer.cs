using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// Draws textures at once and text through the engine's GUI. Text drawn between BeginTextNode
    /// and EndTextNode is held back and drawn when the outermost node ends, above the textures.
    /// </summary>
    public static class GLRenderer
    {
        class PendingLabel
        {
            public Rect Position;
            public string Text;
            public GUIStyle Style;
            public Color Color;
            public Matrix4x4 Matrix;
        }

        static int mTextDepth;
        static List<PendingLabel> mPending = new List<PendingLabel>();

        public static void StartGL()
        {
            mTextDepth = 0;
            mPending.Clear();
        }

        public static void DoneGl()
        {
            mTextDepth = 0;
            Flush();
        }

        public static void BeginTextNode()
        {
            mTextDepth++;
        }

        public static void EndTextNode()
        {
            if (mTextDepth > 0 && --mTextDepth == 0)
            {
                Flush();
            }
        }

        /// <summary>
        /// A held label keeps a copy of the style, since callers change the style back right after.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style)
        {
            if (mTextDepth == 0)
            {
                GUI.Label(position, text, style);
                return;
            }
            var copy = new GUIStyle();
            copy.name = style.name;
            copy.fontSize = style.fontSize;
            copy.alignment = style.alignment;
            copy.richText = style.richText;
            copy.wordWrap = style.wordWrap;
            copy.clipping = style.clipping;
            copy.normal.textColor = style.normal.textColor;
            mPending.Add(new PendingLabel { Position = position, Text = text, Style = copy, Color = GUI.color, Matrix = GUI.matrix });
        }

        /// <summary>
        /// A window covers what was drawn before it, held-back text included, and draws its own
        /// text at once, in the window's coordinates.
        /// </summary>
        public static void Window(int id, Rect position, GUI.WindowFunction func)
        {
            var depth = mTextDepth;
            mTextDepth = 0;
            Flush();
            GUI.Window(id, position, func, string.Empty);
            mTextDepth = depth;
        }

        public static void Render(Rect position, Texture texture, Rect uv)
        {
            GUI.DrawTextureWithTexCoords(position, texture, uv);
        }

        static void Flush()
        {
            var color = GUI.color;
            var matrix = GUI.matrix;
            foreach (var label in mPending)
            {
                GUI.color = label.Color;
                GUI.matrix = label.Matrix;
                GUI.Label(label.Position, label.Text, label.Style);
            }
            mPending.Clear();
            GUI.color = color;
            GUI.matrix = matrix;
        }
    }
}
