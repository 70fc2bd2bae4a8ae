using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// The platform's clock: the current time, the platform's time zone and its date formatting.
    /// </summary>
    public interface IGameTime
    {
        DateTime UtcNow { get; }
        TimeSpan TimeZoneOffset { get; }
        string FormatDateTime(DateTime time, string format);
    }
}
