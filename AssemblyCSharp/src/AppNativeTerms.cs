using System.Reflection;

namespace AssemblyCSharp
{
    /// <summary>
    /// The app's own terms, with the download app's and the mobile apps' terms beside them.
    /// </summary>
    public class AppNativeTerms
    {
        public AppNativeTerms()
        {
            downloadApp = new AppPlatformDownloadTerms();
            mobileApps = new AppPlatformMobileAppsTerms();
        }

        public AppPlatformDownloadTerms downloadApp { get; private set; }
        public AppPlatformMobileAppsTerms mobileApps { get; private set; }
        public string errorOperationFailed { get; private set; }
        public string errorNetworkError { get; private set; }
        public string successfulOperation { get; private set; }
        public string processing { get; private set; }
        public string canceled { get; private set; }
        public string cancel { get; private set; }
        public string up { get; private set; }
        public string down { get; private set; }

        /// <summary>
        /// Fills every term as AppPlatformDownloadTerms.FillNative does: each with its own name in
        /// lower case, the key of its text.
        /// </summary>
        public void FillNative()
        {
            Fill(this);
            Fill(mobileApps);
            downloadApp.FillNative();
        }

        static void Fill(object terms)
        {
            foreach (PropertyInfo prop in terms.GetType().GetProperties())
            {
                if (prop.PropertyType == typeof(string))
                {
                    prop.SetValue(terms, prop.Name.ToLower(), null);
                }
            }
        }
    }
}
