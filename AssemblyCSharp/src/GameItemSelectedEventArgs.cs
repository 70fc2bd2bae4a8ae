using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// The index of the item picked from a list; -1 when none is.
    /// </summary>
    public class GameItemSelectedEventArgs : EventArgs
    {
        public GameItemSelectedEventArgs(int index, GUIComponent item)
        {
            Index = index;
        }

        public int Index { get; private set; }
    }
}
