using System.Text;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// A piece of rich text: a string key shown in the current language, in a colour.
    /// </summary>
    public class GUITextSpan
    {
        string mTerm;
        Color mColor;

        public GUITextSpan(string term, Color color)
        {
            mTerm = term;
            mColor = color;
        }

        public int GetRtfSize()
        {
            return mTerm.Length + "<color=#00000000></color>".Length;
        }

        public void WriteRtf(StringBuilder builder, GameResourceManager manager)
        {
            builder.Append("<color=#");
            foreach (var part in new[] { mColor.r, mColor.g, mColor.b, mColor.a })
            {
                builder.Append(((int)(part * 255)).ToString("X2"));
            }
            builder.Append('>').Append(manager.InternalGetStringResource(mTerm)).Append("</color>");
        }
    }
}
