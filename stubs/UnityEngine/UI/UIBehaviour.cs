// Stand-in for the Unity engine: base of the UI components. The player loop calls its
// (protected virtual) Start as it does a MonoBehaviour's.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Start() { }

        /// <summary>True while the component is enabled and its object active in the hierarchy.</summary>
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }
}
