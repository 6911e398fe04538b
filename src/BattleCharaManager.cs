/*
 * Holds one team's BattleChara list indexed by slot and forwards log actions to the acting slot,
 * returning the actor to the caller. Because it is not a MonoBehaviour, the sequential double
 * attack runs as a coroutine on BattleManager. HP values from the log are pushed in slot order,
 * and Reset stops heal-request coroutines before restoring alpha for the next wave.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 一方のチームのバトルキャラの並び(最大 BattleConfig.s_READONLY_CHARA_MAX 体). ログの行動を
/// 行動したキャラへ振り分け、演出させる。番号はログの playerID (枠の番号).
/// </summary>
public class BattleCharaManager
{
	protected List<BattleChara> m_Chara = new List<BattleChara>();

	public int Count { get { return m_Chara.Count; } }

	public void Init(List<BattleChara> charaList)
	{
		m_Chara = charaList;
	}

	/// <summary>次のウェーブのため、キャラの演出を止めて表示を戻す.</summary>
	public void Reset()
	{
		StopDirecting();
		for (int i = 0; i < m_Chara.Count; i++)
		{
			if (m_Chara[i] != null)
			{
				// Full alpha also undims characters that were down in the previous wave.
				m_Chara[i].ChangeRootAlpha(1f);
			}
		}
	}

	/// <summary>no 番の枠のキャラ. 範囲外なら null.</summary>
	public BattleChara GetBattleChara(int no)
	{
		if (no < 0 || no >= m_Chara.Count)
		{
			return null;
		}
		return m_Chara[no];
	}

	/// <summary>ログのHP(枠の順)を各キャラに持たせる.</summary>
	public void SetAllCharaHPCalcState(uint[] hpValues)
	{
		// Stops at the shorter of the two lengths, so extra HP values or extra slots are ignored.
		for (int i = 0; i < m_Chara.Count && i < hpValues.Length; i++)
		{
			if (m_Chara[i] != null)
			{
				m_Chara[i].SetHPCalcState(hpValues[i]);
			}
		}
	}

	public BattleChara DirectingAttack(int actorId, List<BattleChara> targets, List<long>[] damageList, uint[] target_states, uint criticalType, Action endCallback)
	{
		BattleChara actor = GetBattleChara(actorId);
		// actorId must name an existing slot, since GetBattleChara returns null out of range and
		// this call would then throw.
		actor.DirectingAttack(targets, damageList, target_states, criticalType, endCallback);
		return actor;
	}

	public BattleChara DirectingSkill(int actorId, List<BattleChara> targets, uint skillId, BattleConfig.BattleSkillType skillType, List<long>[] damageList, uint[] target_states, Action endCallback)
	{
		BattleChara actor = GetBattleChara(actorId);
		actor.DirectingSkill(targets, skillId, skillType, damageList, target_states, endCallback);
		return actor;
	}

	/// <summary>
	/// 回復要請: 受けて回復の通信が済んだら、キャラのHPをログ(回復の行動)のHPに戻す. 断ればそのまま.
	/// </summary>
	public void DirectingRequestHeal(int actorId, Hashtable requestHash, Action<Hashtable, Action> APIHeal, Action rejectHealCallback, Action endCallback)
	{
		BattleChara chara = GetBattleChara(actorId);
		// The healed HP is read from the log before the request starts and captured for the
		// completion callback.
		uint healedHp = SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.UserHpValues[actorId];
		// The wrapped callback sets that HP and clears the state to alive before telling the heal
		// directing that the API call is done.
		chara.DirectingRequestHeal(requestHash, (hash, done) => APIHeal(hash, () => { chara.SetHP(healedHp, 0u); done(); }), rejectHealCallback, endCallback);
	}

	/// <summary>
	/// 連携攻撃: 既定では先頭のキャラから順に通常攻撃を続け、最後に endCallback. 先頭のキャラを返す.
	/// </summary>
	public virtual BattleChara DirectingDoubleAttack(List<int> actors_ids, List<BattleChara> targets, List<long>[] damageList, uint[] target_states, Action endCallback)
	{
		SingletonMonoBehaviour<BattleManager>.Instance.StartCoroutine(_DirectingDoubleAttack(actors_ids, targets, damageList, target_states, endCallback));
		// actors_ids must not be empty, since its first id picks the returned chara.
		return GetBattleChara(actors_ids[0]);
	}

	private IEnumerator _DirectingDoubleAttack(List<int> actors_ids, List<BattleChara> targets, List<long>[] damageList, uint[] target_states, Action endCallback)
	{
		for (int i = 0; i < actors_ids.Count; i++)
		{
			bool isEnd = false;
			// Each actor attacks the same targets with the same damage list and no critical, and
			// the next one starts only after the previous endCallback.
			GetBattleChara(actors_ids[i]).DirectingAttack(targets, damageList, target_states, 0u, () => isEnd = true);
			while (!isEnd)
			{
				yield return null;
			}
		}
		if (endCallback != null)
		{
			endCallback();
		}
	}

	/// <summary>カードの入っている枠からランダムに1体.</summary>
	public virtual BattleChara GetRandomChara()
	{
		List<BattleChara> list = m_Chara.FindAll(x => x != null && !x.IsEmpty);
		// Random.Range with int bounds excludes the upper bound; at least one filled slot is
		// required, or indexing the empty list throws.
		return list[UnityEngine.Random.Range(0, list.Count)];
	}

	public void StopDirecting()
	{
		for (int i = 0; i < m_Chara.Count; i++)
		{
			if (m_Chara[i] != null)
			{
				m_Chara[i].StopDirecting();
			}
		}
	}
}
