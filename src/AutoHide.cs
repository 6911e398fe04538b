/*
 * Hides its game object in LateUpdate once the inherited count is zero or below. Activation first
 * deactivates the object, resets count, and gives itself to every attached checker before
 * reactivating.
 */
using UnityEngine;

public class AutoHide : AutoDestruct
{
    private void LateUpdate()
    {
        if (this.count <= 0)
        {
            base.gameObject.SetActive(false);
        }
    }

    public void SetActive(bool active)
    {
        if (active)
        {
            base.gameObject.SetActive(false);
            // With count back at zero, the next LateUpdate hides the object unless something
            // raises count first.
            this.count = 0;
            AutoDestructChecker[] components = base.GetComponents<AutoDestructChecker>();
            for (int i = components.Length - 1; i >= 0; i--)
            {
                components[i].SetAutoDestruct(this);
                components[i].AdTargetInit();
            }
        }
        base.gameObject.SetActive(active);
    }
}
