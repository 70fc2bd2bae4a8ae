namespace AssemblyCSharp
{
    /// <summary>
    /// The terms the app shares with the mobile apps, one string property a term.
    /// </summary>
    public class AppPlatformMobileAppsTerms
    {
        public string allAssets { get; private set; }
        public string asset { get; private set; }
        public string edit { get; private set; }
        public string missingCVV { get; private set; }
        public string missingCreditCardNumber { get; private set; }
        public string missingFields { get; private set; }
    }
}
