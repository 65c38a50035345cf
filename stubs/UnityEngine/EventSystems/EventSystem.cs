// Stand-in for UnityEngine.EventSystems: the game imports the namespace and uses nothing from it.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}
