/*
 * Shared attack cut-in: Initialize unpacks the hash, parents the story character under the moving
 * object and the attack effect under the effect parent, then hands the end callback to the base.
 * Derived timelines call Attack to play the sound and fire the effect, and Leave to move the
 * character out and hide the effect.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 通常攻撃カットイン(味方/敵)の共通部分: キャラ(ストーリーキャラまたは敵の画像)が
/// m_MoveObj ごと構え位置へ動き、攻撃エフェクトと効果音を出して退場する.
/// </summary>
public class BattleCutInAttack : BattleCutInBase
{
	[SerializeField]
	protected GameObject m_MoveObj;

	[SerializeField]
	protected Image m_CharaImage;

	[SerializeField]
	protected Transform m_EffectParent;

	protected StoryChara m_Chara;

	protected int m_Form;

	protected int m_Face;

	protected uint m_CharaID;

	protected uint m_SoundNo;

	protected BattleConfig.VoiceId m_VoiceType;

	protected GameObject m_AtkEff;

	/// <summary>
	/// chara(StoryChara), chara_form, chara_face, charaID, chara_spr(敵の画像), atkEff(攻撃エフェクト),
	/// atkSeNo(効果音), voiceType を読む.
	/// </summary>
	public override void Initialize(Hashtable hash, System.Action endCallback = null)
	{
		m_Chara = hash.ContainsKey("chara") ? (StoryChara)hash["chara"] : null;
		// Values are unboxed with exact casts, so chara_form and chara_face must be boxed ints and
		// charaID and atkSeNo boxed uints, or the cast throws.
		m_Form = hash.ContainsKey("chara_form") ? (int)hash["chara_form"] : 0;
		m_Face = hash.ContainsKey("chara_face") ? (int)hash["chara_face"] : 0;
		m_CharaID = hash.ContainsKey("charaID") ? (uint)hash["charaID"] : 0u;
		m_SoundNo = hash.ContainsKey("atkSeNo") ? (uint)hash["atkSeNo"] : 0u;
		m_VoiceType = hash.ContainsKey("voiceType") ? (BattleConfig.VoiceId)hash["voiceType"] : BattleConfig.VoiceId.NONE;
		if (m_Chara != null && m_MoveObj != null)
		{
			UtilBattle.AttachStoryCharaObject(m_Chara.gameObject, m_MoveObj.transform);
		}
		if (m_CharaImage != null)
		{
			// The image shows only when chara_spr is supplied, so a reused cut-in without it hides
			// the earlier sprite.
			m_CharaImage.gameObject.SetActive(hash.ContainsKey("chara_spr"));
			if (hash.ContainsKey("chara_spr"))
			{
				m_CharaImage.sprite = (Sprite)hash["chara_spr"];
			}
		}
		m_AtkEff = hash.ContainsKey("atkEff") ? (GameObject)hash["atkEff"] : null;
		if (m_AtkEff != null)
		{
			UtilBattle.AttachObject(m_AtkEff, m_EffectParent != null ? m_EffectParent : transform);
			// The effect stays hidden until Attack turns it on.
			m_AtkEff.SetActive(false);
		}
		// The base call comes last; it stores endCallback and clears the end flag.
		base.Initialize(hash, endCallback);
	}

	/// <summary>攻撃: 効果音を鳴らし、攻撃エフェクトを出す.</summary>
	protected IEnumerator Attack(uint soundNo)
	{
		if (soundNo != 0u)
		{
			SoundManager.PlaySE(soundNo, false);
		}
		if (m_AtkEff != null)
		{
			// Turning the effect off first re-enables it even when a previous hit left it active,
			// so its enable-time behaviour runs again on every hit.
			m_AtkEff.SetActive(false);
			m_AtkEff.SetActive(true);
		}
		yield return null;
	}

	/// <summary>退場: m_MoveObj を startPos から endPos へ動かし、エフェクトを消す.</summary>
	protected IEnumerator Leave(Vector3 startPos, Vector3 endPos, float endTime)
	{
		yield return StartCoroutine(Move(m_MoveObj, startPos, endPos, endTime));
		if (m_AtkEff != null)
		{
			m_AtkEff.SetActive(false);
		}
	}
}
