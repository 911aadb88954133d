// Stand-in for the Unity engine (UnityEngine): Application. Scenes are not files here: LoadLevel, at the end
// of the frame, destroys every root object not kept by DontDestroyOnLoad, switches loadedLevelName and calls
// LevelBuilder (set by the host) to put the new level's objects in place.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        internal static bool _quit;
        static string _pendingLevel;
        static readonly List<AsyncOperation> _pendingOps = new List<AsyncOperation>();

        public static Action<string> LevelBuilder;   // not Unity: builds a level's objects after a switch
        public static string loadedLevelName { get; private set; } = "";
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static RuntimePlatform platform =>
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

        // Folders: data next to the program; persistent data in a "PersistentData" folder beside it.
        public static string dataPath { get; set; } = AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");
        static string _persistentDataPath;
        public static string persistentDataPath
        {
            get { _persistentDataPath ??= Path.Combine(dataPath, "PersistentData"); Directory.CreateDirectory(_persistentDataPath); return _persistentDataPath; }
            set => _persistentDataPath = value;
        }

        public static void LoadLevel(string name) => _pendingLevel = name;
        public static AsyncOperation LoadLevelAsync(string name)
        {
            _pendingLevel = name;
            var op = new AsyncOperation();
            _pendingOps.Add(op);
            return op;
        }

        // Called by the player loop at the end of a frame.
        internal static void FinishLevelLoad()
        {
            if (_pendingLevel == null) return;
            string name = _pendingLevel;
            _pendingLevel = null;
            foreach (var go in PlayerLoop._objects.ToArray())
                if (!go._destroyed && go.transform.parent == null && !go._dontDestroyOnLoad) PlayerLoop.DestroyNow(go);
            PlayerLoop.Sweep();
            loadedLevelName = name;
            LevelBuilder?.Invoke(name);
            foreach (var op in _pendingOps) op._isDone = true;
            _pendingOps.Clear();
        }

        // Ends the run: PlayerLoop.Run stops after the current frame.
        public static void Quit() => _quit = true;

        // Nothing is opened here; the last address asked for is kept.
        public static string lastOpenedURL { get; private set; }
        public static void OpenURL(string url) => lastOpenedURL = url;
    }
}
