// Stand-in for UnityEngine's yield instructions (Unity engine, not rebuilt): WaitForSeconds, WaitForEndOfFrame, Coroutine, AsyncOperation, CustomYieldInstruction.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }

    // a running coroutine; also what a coroutine can wait for
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingFor;   // the yielded instruction
        internal float resumeAt;      // for WaitForSeconds (scaled time)
        internal int yieldFrame;      // frame of the last yield
        internal bool finished;
    }

    public class AsyncOperation
    {
        internal bool isDone;
        public bool allowSceneActivation { get; set; } = true;

        internal void Complete()
        {
            if (isDone) return;
            isDone = true;
        }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
}
