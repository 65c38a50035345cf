// Host-side entry of the engine stand-in (not a Unity API): runs frames.
namespace UnityEngine
{
    /// <summary>
    /// What the Unity player does around the scripts, for the host program and tests:
    /// RunFrame(deltaTime) advances the game clock (Time) by deltaTime, calls Start on scripts
    /// not yet started, Update on every enabled script of an active object, resumes the
    /// coroutines whose wait is over, then carries out the Destroy calls of the frame.
    /// </summary>
    public static class EngineLoop
    {
        public static void RunFrame(float deltaTime)
        {
            Time.FrameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.timeSinceLevelLoad += deltaTime;

            foreach (var mb in Scene.Behaviours.ToArray())
            {
                if (!mb.Started && !mb.IsDestroyed && mb.Enabled && mb.Owner.Live)
                {
                    mb.Started = true;
                    var routine = Scene.Send(mb, "Start") as System.Collections.IEnumerator;
                    if (routine != null && mb.Owner.Live)
                    {
                        mb.StartCoroutine(routine);
                    }
                }
            }

            foreach (var mb in Scene.Behaviours.ToArray())
            {
                if (mb.Started && !mb.IsDestroyed && mb.Enabled && mb.Owner.Live)
                {
                    Scene.Send(mb, "Update");
                }
            }

            Coroutines.RunFrame();
            Scene.EndOfFrame();
        }
    }
}
