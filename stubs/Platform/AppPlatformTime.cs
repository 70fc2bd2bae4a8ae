// Stands in for the trading platform, which is a server and is not rebuilt: the platform's clock.
using System;
using System.Globalization;

namespace AssemblyCSharp
{
    public class AppPlatformTime : IGameTime
    {
        private TimeSpan mTimeZoneOffset;

        public AppPlatformTime(TimeSpan timeZoneOffset)
        {
            mTimeZoneOffset = timeZoneOffset;
        }

        public DateTime UtcNow
        {
            get { return DateTime.UtcNow; }
        }

        public TimeSpan TimeZoneOffset
        {
            get { return mTimeZoneOffset; }
        }

        /// <summary>
        /// Times are shown in the platform's time zone.
        /// </summary>
        public string FormatDateTime(DateTime time, string format)
        {
            return (time + TimeZoneOffset).ToString(format, CultureInfo.InvariantCulture);
        }
    }
}
