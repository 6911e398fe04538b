/*
 * Two coroutines each wait 1.5 seconds, then show a tutorial description, passing a callback that
 * records the next tutorial step and hides the touch guard.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	public IEnumerator BattleResult()
	{
		yield return new WaitForSeconds(1.5f);
		this.ShowTutorialDescription(delegate
		{
			this.SetFirstProgress(TutorialManager.TutorialStep.BattleResultMission, null, true);
			this.HideTouchGuard();
		});
		yield break;
	}

	/// <summary>
	/// Same flow as BattleResult, but the callback records BattleResultEnd instead of
	/// BattleResultMission.
	/// </summary>
	public IEnumerator BattleResult_MissionEnd()
	{
		yield return new WaitForSeconds(1.5f);
		this.ShowTutorialDescription(delegate
		{
			this.SetFirstProgress(TutorialManager.TutorialStep.BattleResultEnd, null, true);
			this.HideTouchGuard();
		});
		yield break;
	}
}
