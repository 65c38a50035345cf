// Stand-in for UnityEngine.Time: the game clock, advanced by EngineLoop.RunFrame.
namespace UnityEngine
{
    public static class Time
    {
        internal static int FrameCount;

        /// <summary>
        /// Game seconds since the start.
        /// </summary>
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }

        public static float timeSinceLevelLoad { get; internal set; }
    }
}
