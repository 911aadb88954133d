// Stand-in for the Unity player (the host program): puts the game's entry object (GameMain_bw) in the
// first level and runs the engine stand-in's player loop until a frame count or a game time.
// Usage: UnityPlayer [--frames N] [--seconds S]   (default: 300 frames)
using System;
using System.Globalization;
using UnityEngine;

int frames = 300;
float seconds = -1;
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--frames") frames = int.Parse(args[i + 1], CultureInfo.InvariantCulture);
    else if (args[i] == "--seconds") seconds = float.Parse(args[i + 1], CultureInfo.InvariantCulture);
}

new GameObject("GameMain").AddComponent<GameMain_bw>();
if (seconds > 0) PlayerLoop.Run(seconds);
else PlayerLoop.Run(frames);
Console.WriteLine("UnityPlayer: level '" + Application.loadedLevelName + "', " + Time.frameCount + " frames, " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s");
return PlayerLoop.LastException == null ? 0 : 1;
