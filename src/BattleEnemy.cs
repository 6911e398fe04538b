/*
 * Sets up an enemy from its record and plays its attack: a cut-in starts, then after half a second
 * each target plays its damage, and the end callback fires only once the cut-in and every damage
 * display have called back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleEnemy : BattleChara
{
	private GameDataRecord4 m_CardData;

	public BattleEnemy()
		: base()
	{
	}

	public void Init(GameDataRecord4 chara_data, Sprite charaSpr, Sprite charaThumSpr, GameObject atkEff, GameObject crtAtkEff)
	{
		m_CardData = chara_data;
		// Without a record the enemy is set up with 0 HP, max 0 and no attack effects, and no
		// element icon is set.
		if (m_CardData != null)
		{
			Init(true, m_CardData.Hp, m_CardData.MaxHp, charaSpr, charaThumSpr, atkEff, crtAtkEff, null, null);
			SetElementIcon((int)chara_data.ElementId);
		}
		else
		{
			Init(false, 0L, 0L, charaSpr, charaThumSpr, null, null, null, null);
		}
	}

	public override void DirectingAttack(List<BattleChara> targets, List<long>[] damageList, uint[] target_states, uint criticalType, global::System.Action endCallback)
	{
		// The running coroutine is kept in m_DirectingCorou.
		m_DirectingCorou = StartCoroutine(_DirectingAttack(targets, damageList, target_states, criticalType, endCallback));
	}

	private IEnumerator _DirectingAttack(List<BattleChara> targets, List<long>[] damageList, uint[] target_states, uint criticalType, global::System.Action endCallback)
	{
		// Counts pending callbacks: one for the cut-in plus one per non-null target; the loop at
		// the end waits until it is back to zero.
		int wait_count = 0;
		Hashtable option;
		uint se_no;
		option = new Hashtable();
		option.Add("chara_spr", m_CharaSpr);
		option.Add("atkEff", GetAttackEffect());
		se_no = GetAtkSeNo(criticalType);
		option.Add("atkSeNo", se_no);
		++wait_count;
		SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.EnemyAttack, option, delegate
		{
			--wait_count;
		});
		yield return UtilBattle.CreateWaitForSeconds(0.5f);
		for (int j = 0; j < targets.Count; j++)
		{
			// Null targets are skipped; targets, damageList and target_states share index j, and
			// only the first damage value per target is shown.
			if (!(targets[j] == null))
			{
				++wait_count;
				targets[j].DirectingDamage(damageList[j][0], target_states[j], true, delegate
				{
					--wait_count;
				});
			}
		}
		while (0 < wait_count)
		{
			yield return null;
		}
		if (endCallback != null)
		{
			endCallback();
		}
	}

	public uint GetAtkSeNo(uint criticalType)
	{
		// Returns the same sound number for every critical type.
		return 39u;
	}
}
