using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// The pointer and keys as the game reads them, whatever the device.
    /// </summary>
    public interface IGameInputContract
    {
        bool IsEscape { get; }

        Vector2 Position { get; }

        bool IsDown { get; }

        float WheelDelta { get; }

        void OnGUI();
    }
}
