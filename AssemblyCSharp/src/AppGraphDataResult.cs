namespace AssemblyCSharp
{
    /// <summary>
    /// The platform's answer to a graph request; for candles, GraphHistory is an
    /// AppPlatformCandleGraphDataObject.
    /// </summary>
    public class AppGraphDataResult
    {
        public AppGraphDataResult(object graphHistory)
        {
            GraphHistory = graphHistory;
        }

        public object GraphHistory { get; private set; }
    }
}
