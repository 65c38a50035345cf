/*
 * Lazy singleton base. Instance reads a field of a nested static class, whose initializer the
 * runtime runs at most once, on first use, which keeps creation free of races. T needs a
 * non-public parameterless instance constructor, found through reflection.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Extensions
{
    using System;
    using System.Reflection;

    public abstract class SingletonBase<T> where T : class
    {
        protected SingletonBase()
        {
        }

        public static T Instance
        {
            get
            {
                return SingletonCreator.Instance;
            }
        }

        private static class SingletonCreator
        {
            internal static readonly T Instance = CreateInstance();

            private static T CreateInstance()
            {
                // NonPublic matches private, protected and internal constructors alike, so a
                // public-only type fails here.
                var constructor = typeof(T).GetConstructor(
                    BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);

                if (constructor != null)
                    return constructor.Invoke(null) as T;

                // Thrown inside a static initializer, so callers of Instance see it wrapped in a
                // TypeInitializationException.
                throw new InvalidOperationException(
                    "The generic type T must have a private parameterless constructor.");
            }
        }
    }
}
