// Stand-in for the Unity engine (UnityEngine): what a coroutine can yield. null (or any other value) waits
// one frame; WaitForSeconds waits scaled time; WaitForEndOfFrame waits for the end of this frame; a Coroutine
// waits for that coroutine to end; a nested IEnumerator runs inside this one; AsyncOperation and WWW wait
// until isDone. PlayerLoop.cs resumes them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _owner;
        internal string _method;               // set when started by name
        internal IEnumerator _routine;         // the routine it was started with
        internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        internal object _wait;                 // what the routine yielded last
        internal int _waitFrame;               // frame in which it yielded
        internal float _waitUntil;             // for WaitForSeconds
        internal bool _done;
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    // A job finishing over frames (LoadLevelAsync, UnloadUnusedAssets).
    public class AsyncOperation : YieldInstruction
    {
        internal bool _isDone;
        public bool isDone => _isDone;
        public float progress => _isDone ? 1f : 0f;
    }
}
