namespace AssemblyCSharp
{
    /// <summary>
    /// The customer's data at the platform.
    /// </summary>
    public class AppPlatformCustomerData
    {
        public AppPlatformCustomerDataBody data;
    }
}
