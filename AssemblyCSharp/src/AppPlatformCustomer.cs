namespace AssemblyCSharp
{
    /// <summary>
    /// A customer; cancelAbuse is set by the platform for a customer who cancels too often.
    /// </summary>
    public class AppPlatformCustomer
    {
        public long id;
        public string VIPGroup;
        public bool cancelAbuse;
    }
}
