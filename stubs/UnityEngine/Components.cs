// Stand-in for Unity's built-in components: Camera, AudioSource, AudioListener, Animator, BoxCollider, Rigidbody (nothing renders, plays or simulates here).
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// The first enabled camera of an active object tagged "MainCamera", or null.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (var go in Scene.LiveObjects())
                {
                    var camera = go.FindComponent(typeof(Camera)) as Camera;
                    if (!ReferenceEquals(camera, null) && camera.Enabled && go.tag == "MainCamera")
                    {
                        return camera;
                    }
                }

                return null;
            }
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioSource()
        {
            volume = 1f;
        }

        public float volume { get; set; }

        public void Play()
        {
        }
    }

    public sealed class AudioListener : Behaviour
    {
    }

    public sealed class Animator : Behaviour
    {
        public void Play(string stateName)
        {
        }
    }

    public sealed class BoxCollider : Component
    {
        public Vector3 size { get; set; }
    }

    public sealed class Rigidbody : Component
    {
    }
}
