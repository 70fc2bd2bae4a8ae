/*
 * Loads the default language's strings from a Unity text asset holding XML: a Strings root with
 * String elements, each carrying a Key attribute and its text. Entries go into a dictionary by
 * key, so a later duplicate key replaces an earlier one.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace AssemblyCSharp
{
    /// <summary>
    /// The language the app starts in, read from the strings resource the game's resources name.
    /// </summary>
    public class GameLanguageDefaultResource : IGameLanguageResource
    {
        [XmlType("String")]
        public class Entry
        {
            [XmlAttribute]
            public string Key;
            [XmlText]
            public string Text;
        }

        GameResources mResources;

        public GameLanguageDefaultResource(GameResources resources)
        {
            mResources = resources;
        }

        public IDictionary<string, string> LoadStrings()
        {
            // A missing asset leaves asset null, and reading its text then throws.
            var asset = (UnityEngine.TextAsset)UnityEngine.Resources.Load(mResources.DefaultLanguage);
            var serializer = new XmlSerializer(typeof(Entry[]), new XmlRootAttribute("Strings"));
            var strings = new Dictionary<string, string>();
            foreach (var entry in (Entry[])serializer.Deserialize(new StringReader(asset.text)))
            {
                strings[entry.Key] = entry.Text;
            }
            return strings;
        }
    }
}
