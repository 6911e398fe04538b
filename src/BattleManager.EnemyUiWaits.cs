/*
 * Coroutines that ask the battle UI manager to fade out or move in enemy UI, yielding frames until
 * its completion callback fires.
 */
using System.Collections;
using UnityEngine;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	#region UI処理待ち

	/// <summary>
	/// 敵のフェードアウトが終了するのを待つ
	/// </summary>
	private IEnumerator FadeOutEnemy(bool isSkip)
	{
		m_BattleUIMgr.InitMove();

		bool isComplete = false;
		// Re-issues the request each frame; the flag set by the callback is tested only after a
		// yield.
		do {
			m_BattleUIMgr.FadeOutEnemy(()=>isComplete = true, m_IsSkip);
			yield return null;
		} while(!isComplete);
	}

	/// <summary>
	/// 敵艦隊のフェードインが終了するのを待つ
	/// </summary>
	private IEnumerator MoveInEnemyUI(bool isSkip)
	{
		bool isComplete = false;
		do {
			m_BattleUIMgr.MoveInEnemyUI(()=>isComplete = true, m_IsSkip);
			yield return null;
		} while(!isComplete);
	}

	#endregion UI処理待ち
}
