/*
 * Coroutine that optionally delays, waits for the menu to close, then advances the scenario unless
 * it has already advanced.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

 public partial class StoryScenario : MonoBehaviour {

	// 待機後、メニューが閉じるのを待ってシナリオ進行
	public IEnumerator RunEvent(float WaitSeconds = 0f) {
		// Compared after the waits so that Run is not called a second time.
		int SavedCommandCount = m_nowCommand_cnt;

		if (!Mathf.Approximately(WaitSeconds, 0f)) {
			yield return new WaitForSeconds(WaitSeconds);
		}

		// メニューが開いている間は待機
		while (IsOpenMenu) {
			yield return null;
		}

		// 待機中に進行していなければシナリオを進める
		if (SavedCommandCount == m_nowCommand_cnt) {
			Run();
		}
	}
}
