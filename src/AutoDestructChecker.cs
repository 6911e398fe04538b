/*
 * Base component that holds an AutoDestruct target and offers an overridable initialization hook.
 */
using UnityEngine;



public class AutoDestructChecker : MonoBehaviour
{
    protected AutoDestruct Target;

    public virtual void AdTargetInit()
    {
    }

    public void SetAutoDestruct(AutoDestruct autoDestruct)
    {
        this.Target = autoDestruct;
    }
}
