using UnityEngine;

public class UtilSetSiblingIndex : MonoBehaviour {
    public int depth;

    /// <summary>
    /// Unity calls this in the editor whenever inspector values change, reapplying depth.
    /// </summary>
    private void OnValidate() {
        ApplySiblingIndex();
    }

    private void ApplySiblingIndex() {
        transform.SetSiblingIndex(depth);
    }
}
