namespace AssemblyCSharp
{
    /// <summary>
    /// A request to double a position; Errors is set when the platform refuses it.
    /// </summary>
    public class AppDoubleUpRequest
    {
        public AppDoubleUpRequest(AppPlatformPositionBase position)
        {
            Position = position;
        }

        public AppPlatformPositionBase Position { get; private set; }
        public string Errors { get; set; }
    }
}
