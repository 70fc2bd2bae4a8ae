// Stands in for the game engine's API: the console log, passed on to the registered log callback.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static bool isDebugBuild
        {
            // Always true here, whereas in Unity it is true only in the editor and development
            // builds.
            get { return true; }
        }

        public static void Log(object message)
        {
            Write(string.Empty, Text(message), string.Empty, LogType.Log);
        }

        public static void LogError(object message)
        {
            Write("Error: ", Text(message), string.Empty, LogType.Error);
        }

        public static void LogException(Exception e)
        {
            Console.Out.WriteLine("Exception: " + e);
            Application.CallLogCallback(e.Message, e.StackTrace ?? string.Empty, LogType.Exception);
        }

        private static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }

        private static void Write(string prefix, string text, string stackTrace, LogType type)
        {
            Console.Out.WriteLine(prefix + text);
            Application.CallLogCallback(text, stackTrace, type);
        }
    }
}
