/*
 * Plays a player-skill cut-in over a battle. It lifts the caster's icon out of its layout and
 * pulses it, then shows a shared skill banner with the card art. After that it shows the card art
 * as a standing figure on one side while a skill effect plays. FirstInitialize builds the reusable
 * effect objects, and Initialize must then be called with a Hashtable of per-skill data before the
 * TimeLine coroutine runs; hide puts the icon back where Initialize found it. During the skill
 * effect TimeLine advances a time counter each frame and asks the Check helpers to fire any damage
 * hit, shake, sound or hide event whose start time has come, with one counter per event list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleCutInPlayerSkill : BattleCutInBase
{
	[SerializeField]
	private CanvasGroup m_BlackBG;

	[SerializeField]
	private Transform m_CharaIconParent;

	[Header("スキルの共通カットイン")]
	[SerializeField]
	private GameObject m_IconSkillEffPref;

	[SerializeField]
	private CutInChild m_CutInComSkillPref;

	private Sprite m_CardStand;

	/// <summary>
	/// m_Targets, m_DamageList and m_Target_states are read with the same index in CheckDamageHit,
	/// so entry i of each belongs to the same target.
	/// </summary>
	private List<BattleChara> m_Targets;

	private BattleChara m_CharaIcon;

	/// <summary>
	/// Where the icon sat before Initialize reparented it; it is restored at the end of the icon
	/// phase in TimeLine and again by hide.
	/// </summary>
	private Vector3 m_OriginIconPosition;

	private Transform m_OriginIconParent;

	private GameObject m_IconSkillEff;

	private CutInChild m_ComSkillEff;

	private BattleConfig.BattleSkillType m_SkillType;

	private List<long>[] m_DamageList;

	private uint[] m_Target_states;

	/// <summary>
	/// Zero means TimeLine plays no voice line; it is set only when the hash carries a charaID.
	/// </summary>
	protected uint m_CharaID;

	[SerializeField]
	private CutInChild m_LeftStandEffPref;

	private CutInChild m_LeftStandEff;

	[SerializeField]
	private CutInChild m_RightStandEffPref;

	private CutInChild m_RightStandEff;

	private CutInChild m_SkillEff;

	/// <summary>
	/// The standing-figure effect that TimeLine picks from the skill type; CheckHideChara drives
	/// its end flag.
	/// </summary>
	private CutInChild m_PlayStandEff;

	[Header("TEST")]
	private CutInChild m_SkillAttackEff;

	private CutInChild m_SkillBuffEff;

	public override void FirstInitialize()
	{
		base.FirstInitialize();
		m_CharaID = 0u;
		m_IconSkillEff = UnityEngine.Object.Instantiate(m_IconSkillEffPref);
		NumberFormatter.AttachToOwner(base.gameObject, m_IconSkillEff);
		m_IconSkillEff.SetActive(value: false);
		m_ComSkillEff = UnityEngine.Object.Instantiate(m_CutInComSkillPref);
		UtilBattle.AttachObject(m_ComSkillEff.gameObject, base.transform);
		// The stand effects are created only if not already present, while the icon effect and
		// shared banner above are instantiated on every call.
		if (m_LeftStandEff == null)
		{
			m_LeftStandEff = UnityEngine.Object.Instantiate(m_LeftStandEffPref);
			NumberFormatter.AttachToOwner(base.transform, m_LeftStandEff.transform);
			m_LeftStandEff.hide();
		}
		if (m_RightStandEff == null)
		{
			m_RightStandEff = UnityEngine.Object.Instantiate(m_RightStandEffPref);
			NumberFormatter.AttachToOwner(base.transform, m_RightStandEff.transform);
			m_RightStandEff.hide();
		}
	}

	public override void Initialize(Hashtable hash, Action endCallback = null)
	{
		base.Initialize(endCallback);
		// The keys cardstand, charaIcon, targets, skillType, skillName, damageList and
		// target_states are cast without a presence check; skillEff and charaID are optional.
		m_CardStand = (Sprite)hash["cardstand"];
		m_CharaIcon = (BattleChara)hash["charaIcon"];
		m_Targets = (List<BattleChara>)hash["targets"];
		m_SkillType = (BattleConfig.BattleSkillType)hash["skillType"];
		if (hash.ContainsKey("skillEff"))
		{
			m_SkillEff = (CutInChild)hash["skillEff"];
			NumberFormatter.AttachToOwner(base.gameObject, m_SkillEff.gameObject);
		}
		string s = (string)hash["skillName"];
		m_DamageList = (List<long>[])hash["damageList"];
		m_Target_states = (uint[])hash["target_states"];
		// Reset before the optional lookup so a charaID from an earlier skill does not carry over.
		m_CharaID = 0u;
		if (hash.ContainsKey("charaID"))
		{
			m_CharaID = (uint)hash["charaID"];
		}
		m_BlackBG.alpha = 0f;
		ImageExtensions.SetSprite(m_ComSkillEff.CharaImg, m_CardStand, true);
		Vector3 anchoredPosition3D = ((Graphic)m_ComSkillEff.CharaImg).rectTransform.anchoredPosition3D;
		// Zeroing y and resetting scale before SetNativeSize places the card art at its native
		// pixel size on the banner's vertical anchor.
		anchoredPosition3D.y = 0f;
		((Graphic)m_ComSkillEff.CharaImg).rectTransform.anchoredPosition3D = anchoredPosition3D;
		((Transform)((Graphic)m_ComSkillEff.CharaImg).rectTransform).localScale = new Vector3(1f, 1f, 1f);
		((Graphic)m_ComSkillEff.CharaImg).SetNativeSize();
		// The icon's world position and parent are saved before it is moved under
		// m_CharaIconParent, so TimeLine or hide can put it back.
		m_OriginIconPosition = m_CharaIcon.transform.position;
		m_OriginIconParent = m_CharaIcon.transform.parent;
		m_CharaIcon.transform.SetParent(m_CharaIconParent);
		m_ComSkillEff.Message = s;
		// In a test battle, the skill effect from the hash, if any, is replaced by one built from
		// the TestBattle prefab and hidden until TimeLine shows it.
		if (SingletonMonoBehaviour<TestBattle>.SharedInstanceSet)
		{
			if (m_SkillAttackEff == null)
			{
				m_SkillAttackEff = UnityEngine.Object.Instantiate(SingletonMonoBehaviour<TestBattle>.Instance.m_SkillEffPref);
			}
			m_SkillEff = m_SkillAttackEff;
			NumberFormatter.AttachToOwner(base.gameObject, m_SkillEff.gameObject);
			m_SkillEff.hide();
		}
	}

	public override void disp()
	{
		base.disp();
		m_ComSkillEff.hide();
	}

	public override void hide()
	{
		// The icon is restored only while this component is active and an icon is held; the
		// reference is cleared either way, so a second hide leaves the icon untouched.
		if (base.isActiveAndEnabled && m_CharaIcon != null)
		{
			m_CharaIcon.transform.SetParent(m_OriginIconParent);
			m_CharaIcon.transform.position = m_OriginIconPosition;
			m_CharaIcon.ChangeRootAlpha(1f);
			m_CharaIcon.SetIconScale(new Vector3(1f, 1f, 1f));
			m_IconSkillEff.SetActive(value: false);
		}
		m_CharaIcon = null;
		base.hide();
	}

	protected override IEnumerator TimeLine()
	{
		// The background fade is started without waiting, so it runs alongside the icon steps
		// below.
		StartCoroutine(UtilBattle.ChangeValue(0f, 1f, 0.3f, delegate(float n)
		{
			m_BlackBG.alpha = n;
		}));
		m_CharaIcon.SetCardSkillEffect(m_IconSkillEff);
		m_IconSkillEff.SetActive(value: true);
		yield return UtilBattle.CreateWaitForSeconds(0.13f);
		Vector3 vector = new Vector3(1f, 1f, 1f);
		// Scales the icon from 1 to 1.3 over 0.06 seconds; it is set back to scale 1 once the icon
		// fades out.
		yield return StartCoroutine(UtilBattle.ChangeValue(1f, 1.3f, 0.06f, delegate(float n)
		{
			vector.x = n;
			vector.y = n;
			m_CharaIcon.SetIconScale(vector);
		}));
		SoundManager.PlaySE(27u);
		yield return UtilBattle.CreateWaitForSeconds(0.51f);
		m_ComSkillEff.disp();
		yield return StartCoroutine(UtilBattle.ChangeValue(1f, 0f, 0.3f, delegate(float n)
		{
			m_CharaIcon.ChangeRootAlpha(n);
		}));
		// Here the icon goes back to its original parent and position with full alpha and scale 1,
		// before the banner finishes.
		m_CharaIcon.transform.SetParent(m_OriginIconParent);
		m_CharaIcon.transform.position = m_OriginIconPosition;
		m_CharaIcon.ChangeRootAlpha(1f);
		m_CharaIcon.SetIconScale(new Vector3(1f, 1f, 1f));
		yield return UtilBattle.CreateWaitForSeconds(0.2f);
		SoundManager.PlaySE(28u);
		m_IconSkillEff.SetActive(value: false);
		m_ComSkillEff.disp();
		// Attack types play the attack voice and buff types the buff voice; any other skill type
		// plays none.
		if (m_CharaID != 0)
		{
			if (m_SkillType == BattleConfig.BattleSkillType.PlayerAttack || m_SkillType == BattleConfig.BattleSkillType.EnemyAttack)
			{
				UtilBattle.PlayVoice(BattleConfig.VoiceId.SkillAtk, m_CharaID);
			}
			else if (m_SkillType == BattleConfig.BattleSkillType.PlayerBuff || m_SkillType == BattleConfig.BattleSkillType.EnemyBuff)
			{
				UtilBattle.PlayVoice(BattleConfig.VoiceId.SkillBuff, m_CharaID);
			}
		}
		// One frame passes before CheckEnd is polled on the banner shown again just above.
		yield return null;
		while (!m_ComSkillEff.CheckEnd())
		{
			yield return null;
		}
		m_ComSkillEff.hide();
		yield return StartCoroutine(UtilBattle.ChangeValue(1f, 0f, 0.3f, delegate(float n)
		{
			m_BlackBG.alpha = n;
		}));
		// PlayerAttack and EnemyBuff use the left stand, and PlayerBuff and EnemyAttack use the
		// right; for any other type m_PlayStandEff keeps its previous value.
		if (m_SkillType == BattleConfig.BattleSkillType.PlayerAttack || m_SkillType == BattleConfig.BattleSkillType.EnemyBuff)
		{
			m_PlayStandEff = m_LeftStandEff;
		}
		else if (m_SkillType == BattleConfig.BattleSkillType.PlayerBuff || m_SkillType == BattleConfig.BattleSkillType.EnemyAttack)
		{
			m_PlayStandEff = m_RightStandEff;
		}
		m_PlayStandEff.CharaImg.sprite = m_CardStand;
		Vector3 anchoredPosition3D = ((Graphic)m_PlayStandEff.CharaImg).rectTransform.anchoredPosition3D;
		anchoredPosition3D.y = 0f;
		((Graphic)m_PlayStandEff.CharaImg).rectTransform.anchoredPosition3D = anchoredPosition3D;
		((Transform)((Graphic)m_PlayStandEff.CharaImg).rectTransform).localScale = new Vector3(1f, 1f, 1f);
		((Graphic)m_PlayStandEff.CharaImg).SetNativeSize();
		m_PlayStandEff.disp();
		// Clearing end lets CheckHideChara set it again for this run.
		m_PlayStandEff.AnimatorData.SetBool("end", value: false);
		yield return UtilBattle.CreateWaitForSeconds(0.5f);
		m_SkillEff.disp();
		CutInSkillSetting component2 = m_SkillEff.GetComponent<CutInSkillSetting>();
		CutInSkillSetting.sSkillSetting skillSetting = component2.GetSkillSetting();
		float time = 0f;
		int nowDmgHitCnt = 0;
		int nowScrShakeCnt = 0;
		int nowIconShakeCnt = 0;
		int nowPlaySECnt = 0;
		// The do-while runs the checks once at time 0 and advances time only after each frame.
		// With masterDeltaTime 0.02 and m_EndTime 1.0, the body runs about 50 times. Each helper
		// fires at most one event per frame from its list, so two entries sharing a start time
		// fire on consecutive frames.
		do
		{
			CheckDamageHit(time, ref skillSetting, ref nowDmgHitCnt);
			CheckScrShake(time, ref skillSetting.screenShakes, ref nowScrShakeCnt);
			CheckIconShake(time, ref skillSetting.iconShakes, ref nowIconShakeCnt);
			CheckPlaySE(time, ref skillSetting, ref nowPlaySECnt);
			CheckHideChara(time, component2.HideCharaTime);
			yield return null;
			time += BattleManager.masterDeltaTime;
		}
		while (time < component2.m_EndTime);
		// During log playback the game clock is slowed to 0.3 before the wait for HideCharaTime.
		if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.isPlayback)
		{
			GameClock.Scale = 0.3f;
		}
		while (time < component2.HideCharaTime)
		{
			yield return null;
			time += BattleManager.masterDeltaTime;
			CheckHideChara(time, component2.HideCharaTime);
		}
		// In playback the end callback is called directly and the coroutine stops here, skipping
		// the hides and End below.
		if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.isPlayback)
		{
			if (m_endCallback != null)
			{
				m_endCallback();
			}
			yield break;
		}
		// Outside playback it waits for the stand animation to finish after CheckHideChara has set
		// its end flag.
		do
		{
			yield return null;
		}
		while (!m_PlayStandEff.CheckEnd());
		m_SkillEff.hide();
		m_PlayStandEff.hide();
		End();
	}

	private void CheckDamageHit(float nowtime, ref CutInSkillSetting.sSkillSetting setting, ref int nowHitCount)
	{
		// Fires only while unfired hit times remain and the next one has been reached.
		if (setting.damageHitTimes.Length <= nowHitCount || !(nowtime >= setting.damageHitTimes[nowHitCount]))
		{
			return;
		}
		for (int i = 0; i < m_Targets.Count; i++)
		{
			if (!(m_Targets[i] == null))
			{
				// Each hit deals the target's first damage value divided by the hit count, using
				// integer division: 1000 over 3 hits gives 333 per hit and 999 in total. Null
				// targets are skipped but keep their index.
				m_Targets[i].DirectingDamage(m_DamageList[i][0] / setting.damageHitTimes.Length, m_Target_states[i], isPlayer: true, delegate
				{
				});
			}
		}
		nowHitCount++;
	}

	private void CheckScrShake(float nowtime, ref CutInSkillSetting.sShakeSetting[] screenShakes, ref int nowScrShakeCount)
	{
		if (screenShakes.Length > nowScrShakeCount && nowtime >= screenShakes[nowScrShakeCount].startTime)
		{
			// Duration is end minus start, so a shake set from 0.2 to 0.5 runs for 0.3 seconds.
			float time = screenShakes[nowScrShakeCount].endTime - screenShakes[nowScrShakeCount].startTime;
			SingletonMonoBehaviour<BattleManager>.Instance.RootActionObj.InitEffectShake(screenShakes[nowScrShakeCount].m_Cycle, screenShakes[nowScrShakeCount].m_Magnitude);
			SingletonMonoBehaviour<BattleManager>.Instance.RootActionObj.ShakeForEffect(time);
			nowScrShakeCount++;
		}
	}

	private void CheckIconShake(float nowtime, ref CutInSkillSetting.sShakeSetting[] screenShakes, ref int nowIconShakeCount)
	{
		if (screenShakes.Length <= nowIconShakeCount || !(nowtime >= screenShakes[nowIconShakeCount].startTime))
		{
			return;
		}
		float time = screenShakes[nowIconShakeCount].endTime - screenShakes[nowIconShakeCount].startTime;
		BattleMoveEffect battleMoveEffect = null;
		// PlayerBuff and EnemyAttack shake the player side, and PlayerAttack and EnemyBuff the
		// enemy side, the same pairs used for the stand choice in TimeLine.
		if (m_SkillType == BattleConfig.BattleSkillType.PlayerBuff || m_SkillType == BattleConfig.BattleSkillType.EnemyAttack)
		{
			battleMoveEffect = SingletonMonoBehaviour<BattleManager>.Instance.PlayerRootActionObj;
		}
		else if (m_SkillType == BattleConfig.BattleSkillType.PlayerAttack || m_SkillType == BattleConfig.BattleSkillType.EnemyBuff)
		{
			battleMoveEffect = SingletonMonoBehaviour<BattleManager>.Instance.EnemyRootActionObj;
		}
		battleMoveEffect.InitEffectShake(screenShakes[nowIconShakeCount].m_Cycle, screenShakes[nowIconShakeCount].m_Magnitude);
		battleMoveEffect.ShakeForEffect(time);
		nowIconShakeCount++;
	}

	private void CheckPlaySE(float nowtime, ref CutInSkillSetting.sSkillSetting setting, ref int nowPlaySECount)
	{
		if (setting.seList.Length <= nowPlaySECount || !(nowtime >= setting.seList[nowPlaySECount].startTime))
		{
			return;
		}
		// Stop treats seNo as a sound group to stop; the counter advances whatever the type, so
		// each entry is consumed once.
		switch (setting.seList[nowPlaySECount].seType)
		{
		case CutInSkillSetting.SeType.OneShot:
			SoundManager.PlaySE(setting.seList[nowPlaySECount].seNo);
			break;
		case CutInSkillSetting.SeType.Loop:
			SoundManager.PlaySE(setting.seList[nowPlaySECount].seNo, loop: true);
			break;
		case CutInSkillSetting.SeType.Stop:
			SoundManager.StopSEGroup(setting.seList[nowPlaySECount].seNo);
			break;
		}
		nowPlaySECount++;
	}

	private void CheckHideChara(float nowtime, float hideTime)
	{
		// Outside playback, the stand's end flag is set once hideTime is reached; the GetBool
		// check keeps later frames from setting it again.
		if (!SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.isPlayback && nowtime >= hideTime && !m_PlayStandEff.AnimatorData.GetBool("end"))
		{
			m_PlayStandEff.AnimatorData.SetBool("end", value: true);
		}
	}
}
