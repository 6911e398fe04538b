/*
 * On each left click while the game clock runs, moves the next child effect group to the clicked
 * world point and plays it, cycling through them.
 */
using UnityEngine;

public class TapAction : MonoBehaviour {
	private EffectGroup[] Effects;
	private int i = 0;
	private Camera cam;
	void Start () {
		// The camera is taken from the parent, so this object must sit under a Camera.
		cam = transform.parent.GetComponent<Camera> ();
		Effects = GetComponentsInChildren<EffectGroup> ();
	}
	void Update() {
		if(GameClock.Scale <= 0f) {
			return;
		}
		if (Input.GetMouseButtonDown (0)) {
			Vector3 screenPosition = Input.mousePosition;
			Vector3 worldPos = cam.ScreenToWorldPoint (screenPosition);
			worldPos.z = 1f;
			Effects [i].gameObject.transform.position = worldPos;
			Effects [i].Play(false);
			// After the last group the index wraps to zero, reusing the oldest effect.
			if (++i > Effects.Length-1) {
				i = 0;
			}
		}
	}
}
