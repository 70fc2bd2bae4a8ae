// Stands in for the game engine's API: textures are blank placeholders of a given size; materials only hold settings.
namespace UnityEngine
{
    public class Texture : Object
    {
        public Texture()
        {
        }

        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureScale { get; set; }
        public Vector2 mainTextureOffset { get; set; }

        public bool SetPass(int pass)
        {
            return true;
        }
    }
}
