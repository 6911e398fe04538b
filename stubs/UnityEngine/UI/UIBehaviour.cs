// Stand-in for the Unity engine: base of the UI components (skeleton; members added as src/ calls them).
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }
}
