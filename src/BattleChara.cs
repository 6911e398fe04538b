/*
 * Drives one battle slot's icon, HP gauge and effects. Init fills a slot from loaded sprites and
 * effects and hides it when the slot is empty, SetHP and SetHPCalcState sync HP from the battle
 * log, and DirectingDamage animates the gauge from the held HP down to the new value before
 * applying the target state. Attacks and skills by default only fan damage out to every target
 * through DirectingDamageAll and report back once all of them finish, and subclasses override
 * them. m_DirectingCorou tracks only the heal-request coroutine so StopDirecting can cancel it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// バトルキャラ(味方/敵/PvP敵)の共通部分: アイコン表示、HP、攻撃・被ダメージ・回復要請・スキルの演出.
/// </summary>
public class BattleChara : MonoBehaviour
{
	private const float DAMAGE_TIME = 0.5f;

	[SerializeField]
	protected CanvasGroup m_RootGroup;

	[SerializeField]
	protected Transform m_IconRoot;

	[SerializeField]
	protected Image m_IconImage;

	[SerializeField]
	protected Image m_ElementIcon;

	[SerializeField]
	protected Sprite[] m_ElementSprites = new Sprite[0];

	[SerializeField]
	protected BattleHPGauge m_HPGauge;

	[SerializeField]
	protected DamagePopup m_DamagePopupPref;

	[SerializeField]
	protected GameObject m_HealGlassEff;

	protected bool m_IsValid;

	protected long m_Hp;

	protected long m_MaxHp;

	protected uint m_State;

	protected Sprite m_CharaSpr;

	protected Sprite m_CharaThumSpr;

	protected Sprite m_CardStandSpr;

	protected GameObject m_AtkEff;

	protected GameObject m_CrtAtkEff;

	protected GameObject m_CardSkillEff;

	protected Coroutine m_DirectingCorou;

	/// <summary>カードの入っていない枠なら true.</summary>
	public bool IsEmpty { get { return !m_IsValid; } }

	public long Hp { get { return m_Hp; } }

	public long MaxHp { get { return m_MaxHp; } }

	/// <summary>サーバーの対象状態(0 なら生存).</summary>
	public uint State { get { return m_State; } }

	public void Init(bool isValid, long hp, long maxHp, Sprite charaSpr, Sprite charaThumSpr, GameObject atkEff, GameObject crtAtkEff, Sprite cardStandSpr, GameObject cardSkillEff)
	{
		m_IsValid = isValid;
		m_Hp = hp;
		m_MaxHp = maxHp;
		// State is reset to 0 so a reused object starts alive.
		m_State = 0u;
		m_CharaSpr = charaSpr;
		m_CharaThumSpr = charaThumSpr;
		m_AtkEff = atkEff;
		m_CrtAtkEff = crtAtkEff;
		m_CardStandSpr = cardStandSpr;
		m_CardSkillEff = cardSkillEff;
		if (m_IconImage != null)
		{
			m_IconImage.sprite = charaThumSpr;
		}
		if (m_HPGauge != null)
		{
			m_HPGauge.Init(hp, maxHp);
		}
		if (m_HealGlassEff != null)
		{
			m_HealGlassEff.SetActive(false);
		}
		// An empty slot deactivates the whole object; Show re-activates it and restores full
		// alpha.
		gameObject.SetActive(isValid);
	}

	public void Show()
	{
		gameObject.SetActive(true);
		ChangeRootAlpha(1f);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void SetElementIcon(int elementId)
	{
		if (m_ElementIcon != null && 0 <= elementId && elementId < m_ElementSprites.Length)
		{
			m_ElementIcon.sprite = m_ElementSprites[elementId];
		}
	}

	public GameObject GetAttackEffect()
	{
		return m_AtkEff;
	}

	public GameObject GetCrtAttackEffect()
	{
		return m_CrtAtkEff;
	}

	public void ChangeRootAlpha(float alpha)
	{
		if (m_RootGroup != null)
		{
			m_RootGroup.alpha = alpha;
		}
	}

	public void SetIconScale(Vector3 scale)
	{
		(m_IconRoot != null ? m_IconRoot : transform).localScale = scale;
	}

	/// <summary>スキル演出中、アイコンにスキルのエフェクトを重ねる.</summary>
	public void SetCardSkillEffect(GameObject effect)
	{
		if (effect != null)
		{
			UtilBattle.AttachObject(effect, m_IconRoot != null ? m_IconRoot : transform);
			effect.SetActive(true);
		}
	}

	/// <summary>HP と状態を演出なしで合わせる. 倒れていれば(状態が 0 以外)薄くする.</summary>
	public void SetHP(uint hp, uint state)
	{
		m_Hp = hp;
		m_State = state;
		if (m_HPGauge != null)
		{
			m_HPGauge.SetValue(hp);
		}
		ChangeRootAlpha(state == 0u ? 1f : 0.5f);
	}

	/// <summary>ログの計算済みHPを持たせる(表示は演出で減らしていく).</summary>
	public void SetHPCalcState(uint hp)
	{
		// Only the stored value changes; the gauge keeps its old display, and the next
		// DirectingDamage animates from this stored value rather than from what the gauge shows.
		m_Hp = hp;
	}

	public virtual void DirectingAttack(List<BattleChara> targets, List<long>[] damageList, uint[] target_states, uint criticalType, Action endCallback)
	{
		DirectingDamageAll(targets, damageList, target_states, endCallback);
	}

	/// <summary>
	/// 被ダメージ: ダメージの数字を出し、HP ゲージを減らし、(iconShakeFlag なら)アイコンを揺らす.
	/// 終わると endCallback.
	/// </summary>
	public virtual void DirectingDamage(long damage, uint target_state, bool isPlayer, Action endCallback)
	{
		StartCoroutine(_DirectingDamage(damage, target_state, isPlayer, endCallback));
	}

	private IEnumerator _DirectingDamage(long damage, uint target_state, bool iconShakeFlag, Action endCallback)
	{
		if (m_DamagePopupPref != null)
		{
			DamagePopup popup = UnityEngine.Object.Instantiate(m_DamagePopupPref);
			UtilBattle.AttachObject(popup.gameObject, transform);
			popup.Init(damage, Vector3.zero);
		}
		long before = m_Hp;
		// HP never goes below zero: with 120 HP and 200 damage, after is 0 and the gauge animates
		// from 120 to 0.
		long after = Math.Max(0L, before - damage);
		// m_Hp takes the final value before the animation, so Hp already reads the result while
		// the gauge is still moving.
		m_Hp = after;
		if (iconShakeFlag)
		{
			SingletonMonoBehaviour<BattleManager>.Instance.RootActionObj.shakeForDamage(DAMAGE_TIME);
		}
		yield return StartCoroutine(UtilBattle.ChangeValue(before, after, DAMAGE_TIME, (float value) =>
		{
			if (m_HPGauge != null)
			{
				m_HPGauge.SetValue(value);
			}
		}));
		// The new state and the dimming apply only after the gauge animation ends.
		m_State = target_state;
		if (target_state != 0u)
		{
			ChangeRootAlpha(0.5f);
		}
		if (endCallback != null)
		{
			endCallback();
		}
	}

	/// <summary>回復要請の演出を始める.</summary>
	public void DirectingRequestHeal(Hashtable requestHash, Action<Hashtable, Action> APIHeal, Action rejectHealCallback, Action endCallback)
	{
		m_DirectingCorou = StartCoroutine(_DirectingRequestHeal(requestHash, APIHeal, rejectHealCallback, endCallback));
	}

	/// <summary>回復要請: 既定では回復APIを呼び、終わったら endCallback.</summary>
	protected virtual IEnumerator _DirectingRequestHeal(Hashtable requestHash, Action<Hashtable, Action> APIHeal, Action rejectHealCallback, Action endCallback)
	{
		bool isEnd = false;
		// The API's completion callback flips isEnd and the loop polls it once per frame; if
		// StopDirecting cancels this coroutine, endCallback is not called.
		APIHeal(requestHash, () => isEnd = true);
		while (!isEnd)
		{
			yield return null;
		}
		if (endCallback != null)
		{
			endCallback();
		}
	}

	/// <summary>スキル: 既定では演出なしで各対象にダメージを出す.</summary>
	public virtual void DirectingSkill(List<BattleChara> targets, uint skillId, BattleConfig.BattleSkillType skillType, List<long>[] damageList, uint[] target_states, Action endCallback = null)
	{
		DirectingDamageAll(targets, damageList, target_states, endCallback);
	}

	public virtual void StopDirecting()
	{
		if (m_DirectingCorou != null)
		{
			// Damage animations started by DirectingDamage are separate coroutines and are not
			// stopped here.
			StopCoroutine(m_DirectingCorou);
			m_DirectingCorou = null;
		}
	}

	private void DirectingDamageAll(List<BattleChara> targets, List<long>[] damageList, uint[] target_states, Action endCallback)
	{
		// count starts at 1 so endCallback cannot fire while targets are still being started, and
		// the final done() drops that extra. With two targets count reaches 3, each finished
		// target subtracts one and the trailing call brings it to 0. With no non-null targets the
		// trailing call fires endCallback at once.
		int count = 1;
		Action done = () =>
		{
			if (--count == 0 && endCallback != null)
			{
				endCallback();
			}
		};
		for (int i = 0; i < targets.Count; i++)
		{
			if (targets[i] != null)
			{
				count++;
				// Only the first entry of each target's damage list is shown, and true is passed
				// so every hit shakes the root action object.
				targets[i].DirectingDamage(damageList[i][0], target_states[i], true, done);
			}
		}
		done();
	}
}
