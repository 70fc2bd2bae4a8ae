namespace AssemblyCSharp
{
    /// <summary>
    /// A binary position; doubled is set once its amount was doubled up.
    /// </summary>
    public class AppPlatformBinaryPosition : AppPlatformPositionBase, ISimplePosition
    {
        public bool doubled;

        public override string GameId
        {
            get { return "binary"; }
        }

        public bool IsValid()
        {
            return id != null && amount > 0 && endDateTimestamp.HasValue;
        }
    }
}
