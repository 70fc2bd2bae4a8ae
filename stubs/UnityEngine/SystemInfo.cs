// Stands in for the game engine's API: facts about the machine.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum DeviceType
    {
        Handheld,
        Desktop
    }

    public static class SystemInfo
    {
        public static DeviceType deviceType
        {
            get { return DeviceType.Desktop; }
        }

        public static string processorType
        {
            get { return RuntimeInformation.ProcessArchitecture + " x" + Environment.ProcessorCount; }
        }

        /// <summary>
        /// Graphics facts here are fixed values; Unity reports the real graphics device, its memory
        /// and its version.
        /// </summary>
        public static string graphicsDeviceName
        {
            get { return "none"; }
        }

        public static int graphicsMemorySize
        {
            get { return 0; }
        }

        public static string operatingSystem
        {
            get { return RuntimeInformation.OSDescription; }
        }

        public static int systemMemorySize
        {
            get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
        }

        public static string graphicsDeviceVersion
        {
            get { return "none"; }
        }
    }
}
