namespace AssemblyCSharp
{
    /// <summary>
    /// An asset that a game of the platform trades, such as EURUSD.
    /// </summary>
    public class AppPlatformAssetData : INameString
    {
        public string name;
        public string game;

        public string Name
        {
            get { return name; }
        }
    }
}
