namespace AssemblyCSharp
{
    /// <summary>
    /// The platform's own data.
    /// </summary>
    public class AppPlatformData
    {
        public AppPlatformDataBody data;
    }
}
