using System;
using System.Linq;
using System.Threading;
using AssemblyCSharp;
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

        public GameScreenBase Screen
        {
            get { return (GameScreenBase)App.States[0]; }
        }

        /// <summary>
        /// The control of that name on the main screen, searched through its containers.
        /// </summary>
        public T Find<T>(string name) where T : GUIComponent
        {
            return (T)Find(Screen.Layout, name);
        }

        static GUIComponent Find(IGUIContainer container, string name)
        {
            foreach (var child in container.Children)
            {
                var found = child.UniqueName == name ? child : child is IGUIContainer ? Find((IGUIContainer)child, name) : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Clicks the middle of a control.
        /// </summary>
        public void Click(GUIComponent control)
        {
            Player.Click(control.Position.center.x, control.Position.center.y);
        }

        /// <summary>
        /// Clicks the middle of the text that the last frame drew.
        /// </summary>
        public void Click(string text)
        {
            var drawn = Label(text).Rect;
            Player.Click(drawn.center.x, drawn.center.y);
        }

        /// <summary>
        /// The texts drawn in a dialog's window, from the window on, empty ones left out.
        /// </summary>
        public string[] Shown(GUIConfirmationDialog dialog)
        {
            var window = dialog.Window.Position;
            return Player.Drawn.SkipWhile(e => e.Kind != "window" || !e.Rect.Equals(window))
                .Where(e => e.Kind == "label" && e.Text.Length > 0 && window.Contains(e.Rect.center)).Select(e => e.Text).ToArray();
        }

        public string[] Labels()
        {
            return Player.Drawn.Where(e => e.Kind == "label").Select(e => e.Text).ToArray();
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
