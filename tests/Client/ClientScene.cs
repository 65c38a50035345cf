using UnityEngine;

namespace Dalnolio.Daldedor.Tests.Client
{
    /// <summary>
    /// The scene object the client's singletons hang under, made once for the whole run.
    /// </summary>
    internal static class ClientScene
    {
        private static GameObject _singletons;

        public static void EnsureSingletonParent()
        {
            if (_singletons != null) return;
            var scripts = new GameObject("Scripts");
            _singletons = new GameObject("Singletons");
            _singletons.transform.parent = scripts.transform;
        }
    }
}
