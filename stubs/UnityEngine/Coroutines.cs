// Stand-in for the Unity engine: coroutines and what they can wait for (YieldInstruction,
// Coroutine, WaitForSeconds, WaitForEndOfFrame, AsyncOperation).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    /// <summary>
    /// A running coroutine; yielding it waits until it ends.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal int pass;
        internal int waitFrame;
        internal double waitUntil = -1;
        internal bool waitEndOfFrame;
        internal Coroutine waitCoroutine;
        internal AsyncOperation waitOperation;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.methodName = methodName;
            stack.Push(routine);
        }
    }

    /// <summary>
    /// Waits this many seconds of game time (Time.time).
    /// </summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Waits until the end of the frame, after OnGUI.
    /// </summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>
    /// Work that completes at the start of the frame after the one it started in.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        internal int startFrame;
        bool done;

        internal AsyncOperation()
        {
            Host.AddOperation(this);
        }

        public bool isDone
        {
            get { return done; }
        }

        internal virtual void Complete()
        {
            done = true;
        }
    }
}
