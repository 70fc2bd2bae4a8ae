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

        public string FormatDateTime(DateTime time, string format)
        {
            return time.ToString(format, CultureInfo.InvariantCulture);
        }
    }
}
