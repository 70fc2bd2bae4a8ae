namespace AssemblyCSharp
{
    /// <summary>
    /// A forex position, taken under the forex rule ruleId.
    /// </summary>
    public class AppPlatfromForexPosition : AppPlatformPositionBase
    {
        public string ruleId;

        public override string GameId
        {
            get { return "forex"; }
        }
    }
}
