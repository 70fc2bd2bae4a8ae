// Stands in for the trading platform, which is a server and is not rebuilt: one asset's daily
// rates in Platform.xml.
namespace AssemblyCSharp
{
    /// <summary>
    /// The rates of an asset, one a day, comma-separated: the last is today's and each earlier one
    /// the day before's.
    /// </summary>
    public class AppPlatformDailyRates
    {
        public string asset;
        public string values;
    }
}
