using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// Conversions and rect arithmetic shared by the models and the GUI.
    /// </summary>
    public static class GameCommon
    {
        /// <summary>
        /// The platform's timestamps are milliseconds since 1970-01-01 UTC.
        /// </summary>
        public static DateTime UnixTimeStampToDateTime(long timestamp)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(timestamp);
        }

        /// <summary>
        /// A format with up to that many decimals, trailing zeros omitted: 2 gives "{0:0.##}".
        /// </summary>
        public static string TailDigitsToFormatOmit(int digits)
        {
            return "{0:0." + new string('#', digits) + "}";
        }

        /// <summary>
        /// Parses a comma-separated list such as "5,10,20".
        /// </summary>
        public static decimal[] StringToDecimalArray(string text)
        {
            return text.Split(',').Select(t => decimal.Parse(t.Trim(), CultureInfo.InvariantCulture)).ToArray();
        }

        /// <summary>
        /// The point in the rect's own space, 0 to 1 on each axis inside it.
        /// </summary>
        public static Vector2 GetInRectSpace(Rect rect, Vector2 point)
        {
            return new Vector2((point.x - rect.x) / rect.width, (point.y - rect.y) / rect.height);
        }

        public static float GetWidthProportionalStrech(float height, IGameDrawable drawable)
        {
            return height * drawable.Width / drawable.Height;
        }

        public static Rect Inset(Rect rect, float left, float top, float right, float bottom)
        {
            return new Rect(rect.x + left, rect.y + top, rect.width - left - right, rect.height - top - bottom);
        }

        /// <summary>
        /// A two pixel line under the text as the style places it in the rect.
        /// </summary>
        public static Rect GetUnderlinePosition(string text, GUIStyle style, TextAnchor alignment, Rect position)
        {
            var size = style.CalcSize(new GUIContent(text ?? string.Empty));
            var column = (int)alignment % 3;
            var row = (int)alignment / 3;
            var x = position.x + (position.width - size.x) * column * 0.5f;
            var y = position.y + (position.height - size.y) * row * 0.5f;
            return new Rect(x, y + size.y, size.x, 2);
        }

        public static Rect GetScreenRect()
        {
            return new Rect(0, 0, Screen.width, Screen.height);
        }

        /// <summary>
        /// The point at t inside the rect, t being 0 to 1 on each axis.
        /// </summary>
        public static Vector2 InterpolateInRect(Rect rect, Vector2 t)
        {
            return new Vector2(rect.x + t.x * rect.width, rect.y + t.y * rect.height);
        }

        /// <summary>
        /// Moves a point from one rect's space to the same place in another rect.
        /// </summary>
        public static Vector2 ConvertVector(Rect from, Rect to, Vector2 v)
        {
            return InterpolateInRect(to, GetInRectSpace(from, v));
        }

        /// <summary>
        /// Places the rect so that its point at anchor (0 to 1 on each axis) falls on point.
        /// </summary>
        public static Rect CenterRectOnVector(Rect rect, Vector2 anchor, Vector2 point)
        {
            return new Rect(point.x - anchor.x * rect.width, point.y - anchor.y * rect.height, rect.width, rect.height);
        }
    }
}
