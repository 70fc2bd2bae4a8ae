/*
 * Wraps a list of candles, kept by reference, and gives its count and indexed access; GetCandle
 * throws for an index outside 0 to PointCount minus one.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
    /// <summary>
    /// Candles in time order.
    /// </summary>
    public class AppPlatformCandleSeries
    {
        private List<AppPlatformCandleInfo> mCandles;

        public AppPlatformCandleSeries(List<AppPlatformCandleInfo> candles)
        {
            mCandles = candles;
        }

        public int PointCount()
        {
            return mCandles.Count;
        }

        public AppPlatformCandleInfo GetCandle(int index)
        {
            return mCandles[index];
        }
    }
}
