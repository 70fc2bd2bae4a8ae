using System;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// A font as the controls use it: its name, its size in the pixels of the supported screen,
    /// its colour and its colour when selected.
    /// </summary>
    [Serializable]
    public class GameFontInfo
    {
        public string FontName;
        public int Size;
        public Color color;
        public Color selectedColor;
    }
}
