/*
 * Plays a PvP enemy double attack as a cut-in. The public entry point starts a coroutine on the
 * battle manager, which builds display data for each actor and passes it, with the targets, to the
 * cut-in manager. Each hit of the cut-in calls back to apply that hit's damage, and the end
 * callback runs only after the cut-in reports it has finished.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BattlePvPEnemyManager : BattleCharaManager
{
	public override BattleChara DirectingDoubleAttack(List<int> actors_ids, List<BattleChara> targets, List<long>[] damageList, uint[] target_states, Action endCallback)
	{
        SingletonMonoBehaviour<BattleManager>.Instance.StartCoroutine(_DirectingDoubleAttack(actors_ids, targets, damageList, target_states, endCallback));
        // Returned while the cut-in is still playing; actors_ids must not be empty.
        return m_Chara[actors_ids[0]];
	}
	
	IEnumerator _DirectingDoubleAttack(List<int> actors_ids, List<BattleChara> targets, List<long>[] damageList, uint[] target_states, System.Action endCallback)
	{
		var receiveType = new List<BattleCutInDoubleAttack.AttackCharaData>();
		for (int i=0;i<actors_ids.Count;++i) {
			// The cast requires every listed actor to be a BattlePvPEnemy.
			var enemy = (BattlePvPEnemy)m_Chara[actors_ids[i]];
			var characterSetting = new BattleCutInDoubleAttack.AttackCharaData(enemy.GetStoryChara(), enemy.GetForm(), enemy.GetFace(), 0, enemy.GetAtkSeNo(1), enemy.GetCrtAttackEffect(), enemy.GetCharaEyePos(), enemy.CharaId);
			receiveType.Add(characterSetting);
		}
		int cutInCount = 0;
		var targetsData = new BattleCutInManager.CutInTargetsData(targets, damageList, target_states);
		var param = new Hashtable() {
			{"charaDataList", receiveType},
			{"HitCallback", new Action<BattleCutInManager.CutInTargetsData, int>(HitCallback)},
			{"targetsData", targetsData},
			{"actorsTeamType", BattleConfig.TargetTeam.Enemy},
		};
		cutInCount++;
		SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.DoubleAttack, param, () => {
			cutInCount--;
		});
		// Waits at least one frame, then until the completion callback brings the count to zero.
		do {
			yield return null;
		} while (cutInCount > 0);
		yield return null;
		endCallback();
	}
	
	/// <summary>
	/// ヒットコールバック
	/// </summary>
	/// <param name="targetsData">ダメージ等のデータ</param>
	private void HitCallback(BattleCutInManager.CutInTargetsData targetsData, int hitNo)
	{
		for (int i=0;i<targetsData.targets.Count;++i) {
			if (targetsData.targets[i] == null) continue;

			// hitNo indexes each target's damage list, so every list needs an entry for each hit.
			targetsData.targets[i].DirectingDamage (targetsData.damageList[i][hitNo], targetsData.target_states[i], true, () => {});
		}
	}
}
