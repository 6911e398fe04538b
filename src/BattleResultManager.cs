/*
 * Shows the battle result screen and measures how long it has been shown. It also steps the
 * tutorial result sequence through TutorialManager and reports the end through a callback.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// バトル結果画面: リザルト中は毎フレーム UpdateResult が呼ばれ、結果画面を出しておく.
/// </summary>
public class BattleResultManager : MonoBehaviour
{
	[SerializeField]
	private GameObject m_ResultRoot;

	private float m_ShowTime;

	/// <summary>結果画面を表示してからの秒数.</summary>
	public float ShowTime { get { return m_ShowTime; } }

	public void UpdateResult()
	{
		GameObject root = m_ResultRoot != null ? m_ResultRoot : gameObject;
		// Only the first call after the root was hidden resets the timer. Later calls just add the
		// battle's frame time, so ShowTime counts from when the screen appeared.
		if (!root.activeSelf)
		{
			root.SetActive(true);
			m_ShowTime = 0f;
		}
		m_ShowTime += BattleManager.masterDeltaTime;
	}

	/// <summary>
	/// チュートリアルのリザルト: 戦闘終了 (BattleEnd、BattleResultLevelUp)、レベルアップの説明、ミッションの説明を
	/// TutorialManager の段階どおりに進め、説明が閉じられて BattleResultEnd になったら onEnd.
	/// </summary>
	public IEnumerator TutorialResult(Action onEnd)
	{
		TutorialManager.TutorialProcessRun();
		TutorialManager.TutorialProcessRun();
		// Each wait polls once per frame until the tutorial reaches the named step, so onEnd never
		// runs before BattleResultEnd is reached.
		yield return new WaitUntil(() => TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.BattleResultMission));
		TutorialManager.TutorialProcessRun();
		yield return new WaitUntil(() => TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.BattleResultEnd));
		onEnd();
	}
}
