namespace SharedCode
{
    /// <summary>
    /// A news feed: its name and its address.
    /// </summary>
    public class AppSyndicationDataObject
    {
        private string mName;
        private string mUrl;

        public AppSyndicationDataObject(string name, string url)
        {
            mName = name;
            mUrl = url;
        }
    }
}
