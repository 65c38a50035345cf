namespace Dalnolio.Daldedor.ClientLibrary.Core.DebugTools
{
    using UnityEngine;

    /// <summary>
    /// Formatted log lines through the engine's log; a format with no arguments is written as it
    /// is.
    /// </summary>
    public static class DebugLog
    {
        public static void LogDebug(string format, params object[] args)
        {
            Debug.Log(Format(format, args));
        }

        public static void LogWarning(string format, params object[] args)
        {
            Debug.LogWarning(Format(format, args));
        }

        public static void LogError(string format, params object[] args)
        {
            Debug.LogError(Format(format, args));
        }

        public static void LogFatal(string format, params object[] args)
        {
            Debug.LogError("[FATAL] " + Format(format, args));
        }

        private static string Format(string format, object[] args)
        {
            return args == null || args.Length == 0 ? format : string.Format(format, args);
        }
    }
}
