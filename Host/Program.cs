using System;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The start: builds the scene and runs the given number of frames (default 60), printing what
    /// the game shows: log lines, toasts and texts.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int frames = 60;
            if (args.Length > 0 && !int.TryParse(args[0], out frames))
            {
                Console.Error.WriteLine("usage: Host [frames]");
                return 2;
            }
            Scene.Build();
            Engine.Run(frames);
            return 0;
        }
    }
}
