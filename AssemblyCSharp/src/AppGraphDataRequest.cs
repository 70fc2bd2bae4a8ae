using SharedCode;

namespace AssemblyCSharp
{
    /// <summary>
    /// A request for an asset's graph; RequestTime is how many minutes back from now it reaches.
    /// The platform sets Result, or Error.
    /// </summary>
    public class AppGraphDataRequest
    {
        public AppGraphDataRequest(string gameType, AppPlatformAssetData asset, AppGraphTimeOption timeOption, string graphType, string timeUnit)
        {
            Asset = asset;
            GraphType = graphType;
            TimeUnit = timeUnit;
        }

        public AppPlatformAssetData Asset { get; private set; }
        public string GraphType { get; private set; }
        public string TimeUnit { get; private set; }
        public int RequestTime { get; set; }

        public string Error { get; set; }
        public AppGraphDataResult Result { get; set; }
    }
}
