using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// A sprite: a region of the sprite sheet's atlas, in atlas pixels.
    /// </summary>
    [Serializable]
    public class GameSprite : GameResourceBase
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;
    }
}
