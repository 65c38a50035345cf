/*
 * Base MonoBehaviour adding a localization shortcut and a typed StartCoroutine. The typed version
 * runs the given enumerator through Coroutine<T> so the caller can read its result.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Extensions
{
    using System.Collections;

    using UnityEngine;

    using Dalnolio.Daldedor.ClientLibrary.Core.Utilities;

    public abstract class ExtendedMonoBehaviour : MonoBehaviour
    {
        protected ExtendedMonoBehaviour()
        {
        }

        protected static string _(string original)
        {
            return I10N.Instance.GetI10NString(original);
        }

        /// <summary>
        /// Returns at once; the caller should yield ActualCoroutine and read ReturnValue only after
        /// that wait ends.
        /// </summary>
        protected Coroutine<T> StartCoroutine<T>(IEnumerator coroutine)
        {
            Coroutine<T> result = new Coroutine<T>();

            result.ActualCoroutine = base.StartCoroutine(result.CoInternalRoutine(coroutine));

            return result;
        }
    }
}
