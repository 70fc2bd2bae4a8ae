// Stands in for the game engine's API: the GUI event being handled.
namespace UnityEngine
{
    public enum EventType
    {
        MouseDown,
        MouseUp,
        KeyDown,
        Repaint,
        Layout,
        Used
    }

    public enum FocusType
    {
        Native
    }

    public class Event
    {
        public static Event current { get; set; }

        public EventType type { get; set; }

        // GUI coordinates, origin top left.
        public Vector2 mousePosition { get; set; }

        public KeyCode keyCode { get; set; }

        public char character { get; set; }

        public EventType GetTypeForControl(int controlID)
        {
            return type;
        }

        public void Use()
        {
            type = EventType.Used;
        }
    }
}
