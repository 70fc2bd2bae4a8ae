/*
 * Wraps one platform asset data object, set at construction and read back through Data.
 */
namespace AssemblyCSharp
{
    public class AppAssetSelection
    {
        private AppPlatformAssetData mData;

        public AppAssetSelection(AppPlatformAssetData data)
        {
            mData = data;
        }

        public AppPlatformAssetData Data
        {
            get { return mData; }
        }
    }
}
