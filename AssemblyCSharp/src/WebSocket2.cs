namespace AssemblyCSharp
{
    /// <summary>
    /// The streaming socket that the game closes when it quits. This build opens no socket, so
    /// there is nothing to close.
    /// </summary>
    public class WebSocket2
    {
        public static void OnApplicationQuit()
        {
        }
    }
}
