/*
 * Plays the player team's double-attack cut-in and applies its damage. DirectingDoubleAttack
 * starts a coroutine on the BattleManager singleton and returns at once. The coroutine gathers
 * per-actor cut-in data, hands it to BattleCutInManager, then waits for the cut-in to finish
 * before calling endCallback. While the cut-in plays, it calls HitCallback once per hit to damage
 * the targets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattlePlayerManager : BattleCharaManager
{
	public override BattleChara DirectingDoubleAttack(
		List<int> actors_ids,
		List<BattleChara> targets,
		List<long>[] damageList,
		uint[] target_states,
		System.Action endCallback)
	{
		SingletonMonoBehaviour<BattleManager>.Instance.StartCoroutine(
			this._DirectingDoubleAttack(actors_ids, targets, damageList, target_states, endCallback));

		// Returns the first actor before the coroutine finishes, so actors_ids must not be empty.
		return this.m_Chara[actors_ids[0]];
	}

	private IEnumerator _DirectingDoubleAttack(
		List<int> actors_ids,
		List<BattleChara> targets,
		List<long>[] damageList,
		uint[] target_states,
		System.Action endCallback)
	{
		// ダブルアタック演出を再生
		List<BattleCutInDoubleAttack.AttackCharaData> allyData = 
			new List<BattleCutInDoubleAttack.AttackCharaData>();
		for (int no = 0; no < actors_ids.Count; ++no)
		{
			BattlePlayer chara = (BattlePlayer)this.m_Chara[actors_ids[no]];

			BattleCutInDoubleAttack.AttackCharaData data = new BattleCutInDoubleAttack.AttackCharaData(
				chara.GetStoryChara(),
				chara.GetForm(),
				chara.GetFace(),
				0,
				chara.GetAtkSeNo(1),
				chara.GetCrtAttackEffect(),
				chara.GetCharaEyePos(),
				chara.CharaId);
			allyData.Add(data);
		}

		int wait_count = 0;
		// 本体側に渡す情報を作っておく
		BattleCutInManager.CutInTargetsData back_cardStatusFlg = 
			new BattleCutInManager.CutInTargetsData(
			targets, damageList, target_states);
		Hashtable table = new Hashtable();
		table.Add("charaDataList", allyData);
		// The cut-in calls this with a hit index, so each damageList[no] needs an entry for every
		// hit it reports.
		table.Add("HitCallback", new System.Action<BattleCutInManager.CutInTargetsData, int>(this.HitCallback));
		table.Add("targetsData", back_cardStatusFlg);
		table.Add("actorsTeamType", BattleConfig.TargetTeam.Player);
		wait_count += 1;
		SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(
			BattleCutInManager.CutInType.DoubleAttack, table,
			() =>
			{
				// Runs when the cut-in ends and drops the counter to zero, which lets the wait
				// loop below exit.
				wait_count -= 1;
			});

		// ひとまずダブルアタック演出を待つ
		while (0 < wait_count)
		{
			yield return null;
		}

		endCallback();
	}

	private void HitCallback(
		BattleCutInManager.CutInTargetsData targetsData, 
		int hitNo)
	{
		for (int no = 0; no < targetsData.targets.Count; ++no)
		{
			// 対象がいなくなっていたら何もしない
			if (targetsData.targets[no] == null)
			{
				// targets, damageList and target_states are parallel by index.
				continue;
			}

			// 本体側でダメージを発生させる
			targetsData.targets[no]
				.DirectingDamage(
					targetsData.damageList[no][hitNo],
					targetsData.target_states[no],
					true,
					() =>
					{
					});
		}
	}

	public override BattlePlayer GetRandomChara()
	{

		List<int> no_list = new List<int>();
		for (int no = 0; no < this.m_Chara.Count; ++no)
		{
			if (!this.m_Chara[no].IsEmpty)
			{
				no_list.Add(no);
			}
		}

		// Integer Random.Range excludes its maximum, so the index is in 0..Count-1. At least one
		// slot must be non-empty.
		return (BattlePlayer)this.m_Chara[no_list[UnityEngine.Random.Range(0, no_list.Count)]];
	}
}
