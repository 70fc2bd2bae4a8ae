using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// A request for a new position and, once the platform answered, its Position or Errors. A
    /// forex position also needs the id of the forex rule it is taken under.
    /// </summary>
    public class AppTakePositionData
    {
        public AppTakePositionData(string gameName, string assetName, decimal amount, bool up)
        {
            GameName = gameName;
            AssetName = assetName;
            Amount = amount;
            Up = up;
        }

        public string GameName { get; private set; }
        public string AssetName { get; private set; }
        public decimal Amount { get; private set; }
        public bool Up { get; private set; }
        public string RuleId { get; set; }

        public string Errors { get; set; }
        public AppPlatformPositionBase Position { get; set; }
        public DateTime TakeTime { get; set; }
        /// <summary>
        /// Length of the cancel window in milliseconds.
        /// </summary>
        public int CancelTime { get; set; }
    }
}
