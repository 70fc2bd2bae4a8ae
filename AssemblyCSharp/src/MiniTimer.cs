using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// Runs actions scheduled for later on the main thread, from the game loop. Actions may be
    /// added from any thread; an action added with 0 ms runs on the next UpdateAll.
    /// </summary>
    public static class MiniTimer
    {
        class Entry
        {
            public float Due;
            public Action<object> Action;
            public object State;
        }

        static List<Entry> mEntries = new List<Entry>();

        public static void StartAll()
        {
            lock (mEntries)
            {
                mEntries.Clear();
            }
        }

        public static void Add(int milliseconds, Action<object> action, object state)
        {
            lock (mEntries)
            {
                mEntries.Add(new Entry { Due = Time.realtimeSinceStartup + milliseconds / 1000f, Action = action, State = state });
            }
        }

        /// <summary>
        /// Due actions run in the order they were added. Actions they add wait for a later call.
        /// </summary>
        public static void UpdateAll()
        {
            List<Entry> due;
            lock (mEntries)
            {
                var now = Time.realtimeSinceStartup;
                due = mEntries.FindAll(e => e.Due <= now);
                mEntries.RemoveAll(e => e.Due <= now);
            }
            foreach (var entry in due)
            {
                entry.Action(entry.State);
            }
        }

        public static void EndAll()
        {
            lock (mEntries)
            {
                mEntries.Clear();
            }
        }
    }
}
