using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// A resource the game finds by name.
    /// </summary>
    [Serializable]
    public class GameResourceBase
    {
        public string Name;
    }
}
