// Stand-in for Unity's coroutines: Coroutine, WaitForSeconds and the scheduler that resumes them each frame.
namespace UnityEngine
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// A routine started by MonoBehaviour.StartCoroutine. After each yield it resumes: when a
    /// yielded Coroutine has finished (at once if it already has), when a WaitForSeconds has
    /// passed in game time, when a WWW is done, and on the next frame for null or any other
    /// value. It stops when its object is disabled or destroyed; an exception is logged and ends it.
    /// </summary>
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour Owner;

        internal readonly IEnumerator Routine;

        internal bool Done;

        internal int YieldFrame;

        internal float ResumeAt;

        internal Coroutine Awaited;

        internal WWW AwaitedWww;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            Routine = routine;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    internal static class Coroutines
    {
        private static readonly List<Coroutine> Running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }

            if (owner.IsDestroyed || !owner.Owner.Live)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }

            var c = new Coroutine(owner, routine);
            Running.Add(c);
            Advance(c);
            return c;
        }

        private static void Advance(Coroutine c)
        {
            c.Awaited = null;
            c.AwaitedWww = null;
            c.ResumeAt = 0f;
            while (true)
            {
                bool more;
                try
                {
                    more = c.Routine.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                    more = false;
                }

                if (c.Done)
                {
                    return;
                }

                if (!more)
                {
                    Finish(c);
                    return;
                }

                c.YieldFrame = Time.FrameCount;
                var yielded = c.Routine.Current;
                var inner = yielded as Coroutine;
                if (inner != null)
                {
                    if (inner.Done)
                    {
                        continue;
                    }

                    c.Awaited = inner;
                }
                else if (yielded is WaitForSeconds)
                {
                    c.ResumeAt = Time.time + ((WaitForSeconds)yielded).Seconds;
                }
                else if (yielded is WWW)
                {
                    c.AwaitedWww = (WWW)yielded;
                }

                return;
            }
        }

        /// <summary>
        /// Ends the routine and resumes at once those that wait for it.
        /// </summary>
        private static void Finish(Coroutine c)
        {
            c.Done = true;
            Running.Remove(c);
            foreach (var waiter in Running.ToArray())
            {
                if (waiter.Awaited == c && !waiter.Done)
                {
                    Advance(waiter);
                }
            }
        }

        private static bool Ready(Coroutine c)
        {
            if (c.Awaited != null)
            {
                return c.Awaited.Done;
            }

            if (Time.FrameCount <= c.YieldFrame)
            {
                return false;
            }

            if (c.AwaitedWww != null)
            {
                return c.AwaitedWww.isDone;
            }

            return Time.time >= c.ResumeAt;
        }

        internal static void RunFrame()
        {
            foreach (var c in Running.ToArray())
            {
                if (!c.Done && Ready(c))
                {
                    Advance(c);
                }
            }
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (var c in Running.ToArray())
            {
                if (ReferenceEquals(c.Owner, owner))
                {
                    c.Done = true;
                    Running.Remove(c);
                }
            }
        }
    }
}
