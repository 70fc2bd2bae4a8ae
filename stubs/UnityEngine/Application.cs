// Stands in for the game engine's API: the running application.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public delegate void LogCallback(string condition, string stackTrace, LogType type);

    public enum LogType
    {
        Error,
        Log,
        Exception
    }

    public enum RuntimePlatform
    {
        IPhonePlayer,
        LinuxPlayer
    }

    public static class Application
    {
        private static LogCallback mLogCallback;

        public static bool runInBackground { get; set; }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        // Settable: the player names the folder.
        public static string persistentDataPath { get; set; } = System.IO.Path.GetTempPath();

        // Player hook: set by Quit, read by the player after each frame.
        public static bool QuitRequested { get; set; }

        public static void Quit()
        {
            QuitRequested = true;
        }

        // A handler registered late still gets the messages logged since the last one was
        // removed, so a log file opened during start-up holds the whole run.
        public static void RegisterLogCallback(LogCallback handler)
        {
            mLogCallback = handler;
            var early = mEarly.ToArray();
            mEarly.Clear();
            if (handler != null)
            {
                foreach (var message in early)
                {
                    handler(message.Item1, message.Item2, message.Item3);
                }
            }
        }

        internal static void CallLogCallback(string condition, string stackTrace, LogType type)
        {
            LogCallback callback = mLogCallback;
            if (callback != null)
            {
                callback(condition, stackTrace, type);
            }
            else
            {
                mEarly.Add(Tuple.Create(condition, stackTrace, type));
            }
        }

        private static List<Tuple<string, string, LogType>> mEarly = new List<Tuple<string, string, LogType>>();
    }
}
