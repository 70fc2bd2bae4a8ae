/*
 * Holds a graph's candle series, with checks that the array exists and that some series has a
 * candle.
 */
namespace AssemblyCSharp
{
    public class AppPlatformCandleGraphDataObject
    {
        public AppPlatformCandleSeries[] series;

        public AppPlatformCandleGraphDataObject(AppPlatformCandleSeries[] series)
        {
            this.series = series;
        }

        public bool IsValid()
        {
            return series != null;
        }

        /// <summary>
        /// True when no series holds a candle.
        /// </summary>
        public bool IsEmpty()
        {
            // This needs a non-null array, which IsValid checks, and non-null series; an empty
            // array counts as empty.
            foreach (var serie in series)
            {
                if (serie.PointCount() > 0)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
