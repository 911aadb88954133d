// Stand-in for the Unity player (the host program): puts the game's entry object (GameMain_bw) in the
// first level and runs the engine stand-in's player loop until a frame count or a game time.
// Usage: UnityPlayer [--frames N] [--seconds S] [--realtime]   (default: 300 frames, as fast as they go;
// --realtime: each frame takes its time, as on a device, so that downloads can come in between)
using System;
using System.Globalization;
using System.Threading;
using UnityEngine;

int frames = 300;
float seconds = -1;
bool realtime = false;
for (int i = 0; i < args.Length; i++)
{
    if (args[i] == "--frames") frames = int.Parse(args[++i], CultureInfo.InvariantCulture);
    else if (args[i] == "--seconds") seconds = float.Parse(args[++i], CultureInfo.InvariantCulture);
    else if (args[i] == "--realtime") realtime = true;
}

new GameObject("GameMain").AddComponent<GameMain_bw>();
if (realtime)
    for (int i = 0, n = seconds > 0 ? (int)Math.Ceiling(seconds / PlayerLoop.FrameStep) : frames; i < n; i++)
    {
        PlayerLoop.RunFrame();
        Thread.Sleep(TimeSpan.FromSeconds(PlayerLoop.FrameStep));
    }
else if (seconds > 0) PlayerLoop.Run(seconds);
else PlayerLoop.Run(frames);
Console.WriteLine("UnityPlayer: level '" + Application.loadedLevelName + "', " + Time.frameCount + " frames, " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s");
return PlayerLoop.LastException == null ? 0 : 1;
