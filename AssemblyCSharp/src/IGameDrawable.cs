using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// Something that can be drawn into a rect: a texture, a sprite or a stretched sprite.
    /// </summary>
    public interface IGameDrawable
    {
        void Draw(Rect position);

        void DrawSubset(Rect position, Rect subset);

        int Width { get; }

        int Height { get; }
    }
}
