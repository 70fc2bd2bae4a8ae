namespace AssemblyCSharp
{
    /// <summary>
    /// What the double-up dialog shows: the position and the asset's current rate.
    /// </summary>
    public class DoubleUpDialogData
    {
        public DoubleUpDialogData(AppPlatformPositionBase position, decimal currentRate)
        {
            Position = position;
            CurrentRate = currentRate;
        }

        public AppPlatformPositionBase Position { get; private set; }
        public decimal CurrentRate { get; private set; }
    }
}
