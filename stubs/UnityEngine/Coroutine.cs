// Stand-in for the Unity engine's Coroutine: an enumerator stepped once a frame by Engine.Frame (no engine here).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal readonly string methodName;
        internal bool done;
        internal int lastStepFrame = -1;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        double resumeAt = double.NegativeInfinity;
        Coroutine waitCoroutine;
        AsyncOperation waitOperation;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            root = routine;
            this.methodName = methodName;
            stack.Push(routine);
        }

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
        }

        // Runs until the next yield that waits (or the end).
        internal void Step()
        {
            lastStepFrame = Time.frameCount;
            while (!done)
            {
                if (waitCoroutine != null) { if (!waitCoroutine.done) return; waitCoroutine = null; }
                if (waitOperation != null) { if (!waitOperation.isDone) return; waitOperation = null; }
                if (resumeAt > Time.scaledTime + 1e-5) return;
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Stop(); Engine.ReportError(e); return; }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) { Stop(); return; }
                    continue;
                }
                switch (top.Current)
                {
                    case WaitForSeconds w: resumeAt = Time.scaledTime + w.seconds; return;
                    case IEnumerator nested: stack.Push(nested); continue;
                    case Coroutine other when other != this: waitCoroutine = other; continue;
                    case AsyncOperation op: waitOperation = op; return;
                    // Here any other yielded object resumes on a later frame. In Unity, some
                    // instructions have their own timing within the frame, such as
                    // WaitForEndOfFrame (after rendering) and WaitForFixedUpdate (after physics).
                    default: return; // null, 0 or anything else: the next frame
                }
            }
        }
    }
}
