using System;
using System.Threading;
using Melreren;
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
            for (int i = 0; i < frames; i++)
            {
                Engine.Step();
                // On the device a frame lasts 1/60 s, time enough for the SDK to detect the hands
                // in the frame that this one handed it; here a frame takes microseconds, so the
                // start waits for that detection before the next frame.
                SpinWait.SpinUntil(() => !UnityAgapi.Instance.isRunning, 1000);
            }
            return 0;
        }
    }
}
