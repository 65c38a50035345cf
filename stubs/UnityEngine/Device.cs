// Stand-in for the device: Handheld and the Android Java bridge; each call is logged to standard error and returns a default value.
namespace UnityEngine
{
    using System;

    public enum FullScreenMovieControlMode
    {
        CancelOnInput = 2,
    }

    public enum FullScreenMovieScalingMode
    {
        Fill = 3,
    }

    public static class Handheld
    {
        /// <summary>
        /// No movie plays here; returns at once.
        /// </summary>
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            Console.Error.WriteLine("[Handheld] PlayFullScreenMovie(" + path + ")");
            return false;
        }
    }

    /// <summary>
    /// A Java object handle. Every call answers default(T); a call that asks for a Java object
    /// answers another handle, so chained calls end in a default value rather than an error.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        private readonly string _className;

        internal AndroidJavaObject(string className)
        {
            _className = className;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Answer<T>(methodName, args);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Answer<object>(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Answer<T>(methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            return Answer<T>(fieldName, null);
        }

        public void Dispose()
        {
        }

        private T Answer<T>(string member, object[] args)
        {
            Console.Error.WriteLine("[Android] " + _className + "." + member + (args == null ? string.Empty : "(" + string.Join(", ", args) + ")"));
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(_className + "." + member);
            }

            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
