/*
 * Reorders text for right-to-left display. Within each segment ended by a carriage return, a run
 * of Latin letters, digits or . / : - keeps its inner order, while the runs and all other
 * characters are reversed; for example, "ab c" becomes "c ab". Segments keep their original order.
 * A null input throws at inputStr.Length, and an empty input returns an empty string.
 */
namespace AssemblyCSharp
{
    using System;

    public class StringRTLReverser
    {
        public StringRTLReverser()
        {
        }

        /// <summary>
        /// temp collects the current run of opChars, dst holds the reversed current segment, and
        /// result collects the finished segments.
        /// </summary>
        public static string ReverseIt(string inputStr)
        {
            var src = inputStr;
            string dst = string.Empty;
            const string delimiters = "\n\r";
            const string opChars = "0123456789./:-ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
            int len = inputStr.Length;

            string result = string.Empty;
            string temp = string.Empty;

            for (var i = 0; i < len; i++)
            {
                // A newline is appended after what dst already holds, but later characters are
                // prepended before it, so a newline does not end the segment. For example, a, b,
                // newline, c, d yields c, d, a, b, newline.
                if (delimiters.IndexOf(inputStr[i]) >= 0)
                {
                    if (temp != string.Empty)
                    {
                        dst = temp + dst;
                        temp = string.Empty;
                    }

                    dst += src[i];
                }
                else if (opChars.IndexOf(src[i]) >= 0)
                {
                    temp += src[i];
                }
                else
                {
                    if (temp != string.Empty)
                    {
                        dst = temp + dst;
                        temp = string.Empty;
                    }

                    dst = src[i] + dst;
                }

                // Only a carriage return closes a segment, and only after it has been appended. So
                // a, b, CR, c, d comes out as a, b, CR, c, d, with each segment reversed on its
                // own.
                if (src[i].ToString() == "\r")
                {
                    result += dst;
                    dst = string.Empty;
                }
            }

            // Flushes a run still open at the end of the input, such as the c in "ab c", to the
            // front of the last segment.
            if (temp != string.Empty)
            {
                dst = temp + dst;
                temp = string.Empty;
            }

            result += dst;

            return result;
        }
    }
}
