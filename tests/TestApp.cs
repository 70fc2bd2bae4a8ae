using System;
using System.Linq;
using System.Threading;
using EnginePlayer;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The app started in the player as a user starts it, quit when the test ends.
    /// </summary>
    public sealed class TestApp : IDisposable
    {
        bool mWasBackground;

        /// <summary>
        /// The test's thread plays the engine's main thread; the logger queues what background
        /// threads log.
        /// </summary>
        public TestApp(int width = 1280, int height = 720, string baseUrl = null)
        {
            mWasBackground = Thread.CurrentThread.IsBackground;
            Thread.CurrentThread.IsBackground = false;
            Player = new PlayerLoop(width, height, null, baseUrl);
            Player.Start();
            Player.Frames(2);
        }

        public PlayerLoop Player { get; private set; }

        public PrivotiaApplication App
        {
            get { return Player.App; }
        }

        public GUIDrawEntry Label(string text)
        {
            return Player.Drawn.FirstOrDefault(e => e.Kind == "label" && e.Text == text);
        }

        public void Dispose()
        {
            if (!Player.Ended)
            {
                Player.Quit();
            }
            Thread.CurrentThread.IsBackground = mWasBackground;
        }
    }
}
