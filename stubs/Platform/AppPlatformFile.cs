// Stands in for the trading platform, which is a server and is not rebuilt: the shape of
// Platform.xml, the data the stand-in keeps.
using System.Xml.Serialization;

namespace AssemblyCSharp
{
    [XmlRoot("Platform")]
    public class AppPlatformFile
    {
        public string CurrencySign;
        public string LabelName;
        public int TimeZoneOffsetMinutes;
        /// <summary>
        /// How long a new position runs.
        /// </summary>
        public int PositionMinutes;
        public AppPlatformAssetData[] Assets;
        public AppPlatformData PlatformData;
        public AppPlatformCustomerData CustomerData;
        public AppPlatformDailyRates[] Rates;
    }
}
