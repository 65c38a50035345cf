// Stand-in for UnityEngine.Screen, Mathf and Random: a fixed screen size and the math helpers the game calls.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width
        {
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }
    }

    public static class Mathf
    {
        public static int CeilToInt(float f)
        {
            return (int)System.Math.Ceiling(f);
        }
    }

    public static class Random
    {
        private static readonly System.Random Source = new System.Random();

        /// <summary>
        /// An integer from min (inclusive) to max (exclusive).
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : Source.Next(min, max);
        }
    }
}
