// Stands in for the game engine's API: the screen, whose size the player sets.
namespace UnityEngine
{
    public enum ScreenOrientation
    {
        LandscapeLeft
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
    }

    public static class Screen
    {
        // Setters are player hooks.
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;

        public static float dpi
        {
            get { return 96f; }
        }

        public static bool fullScreen { get; set; }

        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;

        public static Resolution currentResolution
        {
            get
            {
                // Unlike Unity, where a windowed player reports the desktop's resolution, this
                // stub copies the window size and a fixed 60 Hz.
                Resolution resolution = new Resolution();
                resolution.width = width;
                resolution.height = height;
                resolution.refreshRate = 60;
                return resolution;
            }
        }

        public static int sleepTimeout { get; set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }
}
