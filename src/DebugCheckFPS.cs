/*
 * Shows a frame rate on a text label, refreshed every half second, and the object starts hidden
 * until ChangeActive toggles it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugCheckFPS : SingletonMonoBehaviour<DebugCheckFPS> {
	[SerializeField]
	private Text fpsText02;
	private float FPSCooltime;
	private float FPSCooltimeTime;
	private float FPS;
	private const float FPSCooltimeConst = 0.5f;

	private void Awake() {
		base.Awake();
		Instance.gameObject.SetActive(false);
	}

	private void Start() {
		FPSCooltimeTime = 0;
	}

	private void Update() {
		FPSCooltimeTime -= Time.deltaTime;

		// FPSの表示
		if (FPSCooltimeTime <= 0) {
			// Uses only the latest frame's time, so a deltaTime of 0.02 shows 50 rather than a
			// half-second average.
			FPS = 1 / Time.deltaTime;
			FPSCooltimeTime = FPSCooltimeConst;
			fpsText02.text = FPS.ToString();
		}
	}

	public static void ChangeActive() {
		if (SharedInstanceSet == true) {
			// このオブジェクトのアクティブ状態 = このオブジェクトのアクティブ状態とは別のもの
			Instance.gameObject.SetActive(Instance.gameObject.activeSelf == false ? true : false);
		}
	}
}
