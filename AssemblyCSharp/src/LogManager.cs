using System.Diagnostics;

namespace AssemblyCSharp
{
    /// <summary>
    /// What the logger adds about the running process.
    /// </summary>
    public static class LogManager
    {
        /// <summary>
        /// System info is logged in development builds only.
        /// </summary>
        public static bool ShouldLogSystemInfo
        {
            get { return UnityEngine.Debug.isDebugBuild; }
        }

        public static int ThreadCount
        {
            get { return Process.GetCurrentProcess().Threads.Count; }
        }
    }
}
