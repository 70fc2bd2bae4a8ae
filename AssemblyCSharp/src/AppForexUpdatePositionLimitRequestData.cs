namespace AssemblyCSharp
{
    /// <summary>
    /// A request to change the limits of a forex position.
    /// </summary>
    public class AppForexUpdatePositionLimitRequestData
    {
    }
}
