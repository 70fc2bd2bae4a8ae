using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// The scene's resources holder: reads the game's resources from their data on first use.
    /// </summary>
    public class AppResourcesMonobehavior : ResourcesMonobehavior
    {
        GameResources mResources;

        public override GameResources mCopy
        {
            get
            {
                if (mResources == null)
                {
                    var asset = (TextAsset)Resources.Load("GameResources");
                    mResources = (GameResources)new XmlSerializer(typeof(GameResources)).Deserialize(new StringReader(asset.text));
                }
                return mResources;
            }
        }
    }
}
