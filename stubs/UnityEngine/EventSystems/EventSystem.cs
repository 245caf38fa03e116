// Stand-in for Unity's EventSystem: the scripts only hold a reference to it.
namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour { }
}
