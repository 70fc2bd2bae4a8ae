// Stands in for the game engine's API: simulated time, advanced by the player a fixed step each frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }

        // Player hook: one frame of the given length.
        public static void Advance(float seconds)
        {
            time += seconds;
            deltaTime = seconds;
            realtimeSinceStartup += seconds;
        }

        // Player hook: back to the start.
        public static void Reset()
        {
            time = 0f;
            deltaTime = 0f;
            realtimeSinceStartup = 0f;
        }
    }
}
