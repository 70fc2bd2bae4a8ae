using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// Tells its listeners which asset the user picked.
    /// </summary>
    public class AppAssetSelectionModel
    {
        public event Action<AppAssetSelection> AssetSelectionChanged;

        public void Select(AppPlatformAssetData asset)
        {
            if (AssetSelectionChanged != null)
            {
                AssetSelectionChanged(new AppAssetSelection(asset));
            }
        }
    }
}
