namespace AssemblyCSharp
{
    /// <summary>
    /// A forex rule: the stop-loss amounts (comma-separated) and the take-profit range as
    /// multiples of the stop-loss.
    /// </summary>
    public class AppPlatformForexRule
    {
        public string id;
        public string stopLossRange;
        public decimal? minTakeProfit;
        public decimal? maxTakeProfit;

        public bool IsValid()
        {
            return id != null && stopLossRange != null && minTakeProfit.HasValue && maxTakeProfit.HasValue;
        }
    }
}
