using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// A text taken from the string resources that follows language changes.
    /// </summary>
    public interface IGameLanguageResourceLink
    {
        event Action Changed;

        string Data { get; }
    }
}
