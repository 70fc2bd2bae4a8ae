/*
 * Keeps one flag per UTF-16 code unit, set by Init for the Hebrew and Arabic blocks and their
 * presentation forms. HasRTLChars looks each character up in that table, and Parse hands text to
 * StringRTLReverser. Init must run first; until then HasRTLChars returns false for any text.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// Finds right-to-left text (Hebrew and Arabic letters) and turns it around for display.
    /// </summary>
    public static class RTL
    {
        static bool[] mRtlChars;

        public static void Init()
        {
            // Has 65,536 entries, one for every char value, so indexing it with any character in
            // HasRTLChars is always in range.
            mRtlChars = new bool[char.MaxValue + 1];
            Mark(0x0590, 0x05FF);
            Mark(0x0600, 0x06FF);
            Mark(0x0750, 0x077F);
            Mark(0xFB1D, 0xFDFF);
            Mark(0xFE70, 0xFEFF);
        }

        static void Mark(int from, int to)
        {
            for (int c = from; c <= to; c++)
            {
                mRtlChars[c] = true;
            }
        }

        public static bool HasRTLChars(string text)
        {
            if (text == null || mRtlChars == null)
            {
                return false;
            }
            foreach (char c in text)
            {
                if (mRtlChars[c])
                {
                    return true;
                }
            }
            return false;
        }

        public static string Parse(string text, Rect position, GUIStyle style)
        {
            return StringRTLReverser.ReverseIt(text);
        }
    }
}
