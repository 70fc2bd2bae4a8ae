// Stands in for the engine's player: reads commands, one a line, from standard input.
using System;
using System.Globalization;

namespace EnginePlayer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int width = 1280;
            int height = 720;
            string dataDir = null;
            string baseUrl = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--size")
                {
                    string[] size = args[i + 1].Split('x');
                    width = int.Parse(size[0], CultureInfo.InvariantCulture);
                    height = int.Parse(size[1], CultureInfo.InvariantCulture);
                }
                else if (args[i] == "--data")
                {
                    dataDir = args[i + 1];
                }
                else if (args[i] == "--base-url")
                {
                    baseUrl = args[i + 1];
                }
            }

            PlayerLoop loop = new PlayerLoop(width, height, dataDir, baseUrl);
            loop.Start();
            string line;
            // Frames run only when a command asks for them, not continuously as in the Unity
            // player.
            while (!loop.Ended && (line = Console.ReadLine()) != null)
            {
                string output = loop.Execute(line);
                if (output.Length > 0)
                {
                    Console.WriteLine(output);
                }
            }
            loop.Quit();
            return 0;
        }
    }
}
