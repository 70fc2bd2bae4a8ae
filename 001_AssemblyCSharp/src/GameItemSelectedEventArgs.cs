using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// The index of the item picked from a list, and the item; -1 and null when none is.
    /// </summary>
    public class GameItemSelectedEventArgs : EventArgs
    {
        public GameItemSelectedEventArgs(int index, GUIComponent item)
        {
            Index = index;
            Item = item;
        }

        public int Index { get; private set; }

        public GUIComponent Item { get; private set; }
    }
}
