using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// One candle: the rate at its start (Open) and at its end (Close).
    /// </summary>
    public class AppPlatformCandleInfo
    {
        public AppPlatformCandleInfo(DateTime time, decimal open, decimal close)
        {
            Time = time;
            Open = open;
            Close = close;
        }

        public DateTime Time { get; private set; }
        public decimal Open { get; private set; }
        public decimal Close { get; private set; }

        /// <summary>
        /// 0 when the rate fell (red), 1 when it stayed (grey), 2 when it rose (green).
        /// </summary>
        public int GetCandleDirection()
        {
            if (Close < Open)
            {
                return 0;
            }
            if (Close == Open)
            {
                return 1;
            }
            return 2;
        }
    }
}
