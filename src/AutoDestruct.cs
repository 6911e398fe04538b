/*
 * Destroys its GameObject in LateUpdate once the checkers have brought count to zero or below.
 */
using UnityEngine;

public class AutoDestruct : MonoBehaviour {
    
    public int count;
    
    private void LateUpdate() {
        if (count <= 0) {
            Destroy(gameObject);
        }
    }
    
    private void Awake() {
        // If no checker adds a unit, the object is destroyed at the first LateUpdate.
        count = 0;
        AutoDestructChecker[] acArr = GetComponents<AutoDestructChecker>();
        for (int i = acArr.Length - 1; i >= 0; i--) {
            acArr[i].SetAutoDestruct(this);
            acArr[i].AdTargetInit();
        }
    }
}
