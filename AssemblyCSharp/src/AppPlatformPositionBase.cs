namespace AssemblyCSharp
{
    /// <summary>
    /// A customer's position at the platform. Times are Unix timestamps in milliseconds.
    /// </summary>
    public abstract class AppPlatformPositionBase
    {
        public string id;
        public string assetName;
        public decimal amount;
        public bool up;
        public long? startDateTimestamp;
        public long? endDateTimestamp;

        /// <summary>
        /// The name of the game the position belongs to.
        /// </summary>
        public abstract string GameId { get; }
    }
}
