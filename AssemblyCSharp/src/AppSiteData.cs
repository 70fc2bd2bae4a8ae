/*
 * Holds six strings and an optional integer that other code can read but only this class can
 * assign, since every setter is private.
 */
namespace AssemblyCSharp
{
    public class AppSiteData : IJsonParsable
    {
        public AppSiteData(){}

        public string protocol { get; private set; }
        public string host { get; private set; }
        public string captchaImage { get; private set; }
        public string openAccountController { get; private set; }
        public string forgotPasswordController { get; private set; }
        public string platformAjax { get; private set; }
        /// <summary>
        /// Nullable, so an unset value stays null rather than defaulting to zero.
        /// </summary>
        public int? timeZone { get; private set; }
    }
}
