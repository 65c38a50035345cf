/*
 * Wraps a Unity coroutine enumerator to capture a typed result or an exception. CoInternalRoutine
 * steps the inner enumerator, passes its yields on to Unity, and stops at the first value of type
 * T, storing it. An exception from the inner code is stored and rethrown when ReturnValue is read.
 * Before the routine ends, ReturnValue gives default(T).
 */
using System;
using System.Collections;
using UnityEngine;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Extensions
{
    public class Coroutine<T>
    {
        public Coroutine()
        {
        }

        public Coroutine ActualCoroutine { get; set; }

        private Exception _e;
        private T _returnVal;

        public T ReturnValue
        {
            get
            {
                if (_e != null)
                    throw _e;

                return _returnVal;
            }
        }

        public IEnumerator CoInternalRoutine(IEnumerator coroutine)
        {
            while (true)
            {
                try
                {
                    // Only MoveNext sits in the try, because C# forbids yield return inside a try
                    // block that has a catch clause.
                    if (!coroutine.MoveNext())
                        yield break;
                }
                catch (Exception e)
                {
                    _e = e;
                    yield break;
                }

                var yieldedValue = coroutine.Current;
                // A yielded null never matches T and is passed through to Unity like any other
                // wait value.
                if (yieldedValue is T)
                {
                    _returnVal = (T) yieldedValue;
                    yield break;
                }

                yield return yieldedValue;
            }
        }
    }
}
