using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// How a list lays out its rows: the row height in the pixels of the supported screen.
    /// </summary>
    [Serializable]
    public class GUIListProperties
    {
        public int ItemHeight;
    }
}
