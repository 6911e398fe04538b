/*
 * Holds a debug-command switch that starts on and flips on a qualifying touch or a Z press; only
 * the instance that newly becomes the shared singleton persists across scene loads.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ElnotecDebugManagerクラス (SingletonMonoBehaviourを継承) 
/// </summary>
[RequireComponent (typeof (DebugManager))]
public class ElnotecDebugManager : SingletonMonoBehaviour<ElnotecDebugManager> {
	public bool debugCommandFlag = false;
	
	public ElnotecDebugManager () {
	}
	
	private void Awake () {
		// Read before base.Awake so that only an instance registered by this call is persisted.
		bool a = SingletonMonoBehaviour<ElnotecDebugManager>.SharedInstanceSet;
		base.Awake ();
		if (a != true &&
		    SingletonMonoBehaviour<ElnotecDebugManager>.SharedInstanceSet == true) {
			UnityEngine.Object.DontDestroyOnLoad (this);
		}
	}
	
	private void Start () {
		debugCommandFlag = true;
	}
	
	private void Update () {
		if (InputManager.IsTouch (3) ==
		    true) {
			// The old value is read before the assignment clears it, so this toggles: true becomes
			// false, and false becomes true.
			debugCommandFlag = (debugCommandFlag == (debugCommandFlag = false)) ? true : false;
		}
		
		if (Input.GetKeyDown (KeyCode.Z) ==
		    true) {
			// Same toggle; a touch and a Z press in one frame cancel out.
			debugCommandFlag = (debugCommandFlag == (debugCommandFlag = false)) ? true : false;
		}
	}
}
