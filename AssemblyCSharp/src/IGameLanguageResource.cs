using System.Collections.Generic;

namespace AssemblyCSharp
{
    /// <summary>
    /// A language: the text of each string key.
    /// </summary>
    public interface IGameLanguageResource
    {
        IDictionary<string, string> LoadStrings();
    }
}
