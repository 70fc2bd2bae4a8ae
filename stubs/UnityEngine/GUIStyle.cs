// Stands in for the game engine's API: text styles, measured with a fixed-width rule
// (a character is half the font size wide, a line is the font size high).
using System;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight
    }

    public enum TextClipping
    {
        Overflow,
        Clip
    }

    public class GUIContent
    {
        public string text;

        public GUIContent(string text)
        {
            this.text = text;
        }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    public class GUIStyle
    {
        private static Regex mTags = new Regex("</?(b|i|color|size|material|quad)(=[^>]*)?>");

        public string name { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public TextAnchor alignment { get; set; }
        public bool richText { get; set; }
        public bool wordWrap { get; set; }
        public TextClipping clipping { get; set; }
        public int fontSize { get; set; }

        public Vector2 CalcSize(GUIContent content)
        {
            string[] lines = Lines(content);
            int longest = 0;
            foreach (string line in lines)
            {
                longest = Math.Max(longest, line.Length);
            }
            // A fontSize of 0 gives a 0 by 0 size here, and no padding is added, whereas Unity
            // reads 0 as the font's default size and includes padding.
            return new Vector2(longest * fontSize / 2f, lines.Length * fontSize);
        }

        public float CalcHeight(GUIContent content, float width)
        {
            // With fontSize 0 nothing wraps and the height comes out as 0, unlike Unity, which
            // measures with the default font size.
            int perLine = fontSize > 0 ? Math.Max(1, (int)(width / (fontSize / 2f))) : int.MaxValue;
            int count = 0;
            foreach (string line in Lines(content))
            {
                count += Wrap(line, perLine);
            }
            return count * fontSize;
        }

        private string[] Lines(GUIContent content)
        {
            string text = content == null || content.text == null ? string.Empty : content.text;
            if (richText)
            {
                text = mTags.Replace(text, string.Empty);
            }
            return text.Split('\n');
        }

        // The number of lines a line of text takes when words are wrapped at perLine characters.
        private static int Wrap(string line, int perLine)
        {
            int lines = 1;
            int used = 0;
            foreach (string word in line.Split(' '))
            {
                int length = word.Length;
                int needed = used == 0 ? length : used + 1 + length;
                if (needed <= perLine)
                {
                    used = needed;
                    continue;
                }
                if (used > 0)
                {
                    lines++;
                }
                while (length > perLine)
                {
                    length -= perLine;
                    lines++;
                }
                used = length;
            }
            return lines;
        }
    }
}
