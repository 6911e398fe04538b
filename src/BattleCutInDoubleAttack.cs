/*
 * Plays a two-character attack cut-in in two stages. Initialize reads the characters, hit
 * callback, targets and team from the hashtable, and creates the two cut-in children from prefabs
 * on the first call only. TimeLine places the characters in the first child, aligns them by eye
 * offset and plays both voices. It then moves the characters to the second child, plays a
 * team-dependent animation, and reports hit 0 and hit 1 as each effect object appears. On a last
 * attack it pauses, slows GameClock and calls the end callback without cleanup; otherwise it hides
 * everything and calls End.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleCutInDoubleAttack : BattleCutInBase
{
	/// <summary>
	/// Per-character settings passed in "charaDataList". The list index picks the CharaParents and
	/// CharaImgs slot, and TimeLine reads indices 0 and 1, so the list needs at least two entries.
	/// </summary>
	public struct AttackCharaData
	{
		public StoryChara Chara;

		public int SortOrder;

		public int Form;

		public int Pose;

		public uint SeCueId;

		public GameObject EffectObject;

		public Vector2 EyeOffset;

		public uint VoiceId;

		public AttackCharaData(StoryChara chara, int sortOrder, int form, int pose, uint seCueId, GameObject effectObject, Vector2 eyeOffset, uint voiceId)
		{
			Chara = chara;
			SortOrder = sortOrder;
			Form = form;
			Pose = pose;
			SeCueId = seCueId;
			EffectObject = effectObject;
			EyeOffset = eyeOffset;
			VoiceId = voiceId;
		}
	}

	private const int CONST_FIRST_INDEX = 0;

	private const int CONST_SECOND_INDEX = 1;

	[Header("目線カットイン")]
	[SerializeField]
	private CutInChild m_CutInDoubleAttack01Pref;

	[SerializeField]
	[Header("攻撃演出")]
	private CutInChild m_CutInDoubleAttack02Pref;

	protected GameObject m_PlayAttackEff;

	private List<AttackCharaData> charaDataList;

	private System.Action<BattleCutInManager.CutInTargetsData, int> m_HitCallback;

	private BattleCutInManager.CutInTargetsData m_TargetsData;

	private BattleConfig.TargetTeam m_ActorsTeamType;

	private CutInChild m_CutInDoubleAttack01;

	private CutInChild m_CutInDoubleAttack02;

	public override void FirstInitialize()
	{
		base.FirstInitialize();
	}

	public override void Initialize(Hashtable hash, System.Action endCallback = null)
	{
		base.Initialize(hash, endCallback);
		if (hash.ContainsKey("charaDataList"))
		{
			// Characters stay inactive until TimeLine. Each effect object is passed to AddChild
			// with this object and kept inactive until its hit.
			charaDataList = (List<AttackCharaData>)hash["charaDataList"];
			for (int i = 0; i < charaDataList.Count; i++)
			{
				charaDataList[i].Chara.gameObject.SetActive(false);
				if (charaDataList[i].EffectObject != null)
				{
					NumberFormatter.AddChild(base.gameObject, charaDataList[i].EffectObject);
					charaDataList[i].EffectObject.SetActive(false);
				}
			}
		}
		m_HitCallback = (System.Action<BattleCutInManager.CutInTargetsData, int>)hash["HitCallback"];
		m_TargetsData = (BattleCutInManager.CutInTargetsData)hash["targetsData"];
		// "actorsTeamType" is cast to an enum, so a missing key (a null value) throws here.
		m_ActorsTeamType = (BattleConfig.TargetTeam)hash["actorsTeamType"];
		// The children are built on the first Initialize and only hidden on later calls.
		if (m_CutInDoubleAttack01 == null)
		{
			m_CutInDoubleAttack01 = CreateEffect(m_CutInDoubleAttack01Pref);
			m_CutInDoubleAttack01.hide();
		}
		else
		{
			m_CutInDoubleAttack01.hide();
		}
		if (m_CutInDoubleAttack02 == null)
		{
			m_CutInDoubleAttack02 = CreateEffect(m_CutInDoubleAttack02Pref);
			m_CutInDoubleAttack02.hide();
		}
		else
		{
			m_CutInDoubleAttack02.hide();
		}
	}

	private CutInChild CreateEffect(CutInChild effPref)
	{
		CutInChild cutInChild = Object.Instantiate(effPref);
		NumberFormatter.AddChild(base.gameObject, cutInChild.gameObject);
		cutInChild.SetActive(false);
		for (int i = 0; i < cutInChild.CharaImgs.Length; i++)
		{
			// Every CharaImgs image is disabled, but SetCharaEyePosOffset still reads their
			// RectTransform scale.
			cutInChild.CharaImgs[i].enabled = false;
		}
		return cutInChild;
	}

	protected override IEnumerator TimeLine()
	{
		m_CutInDoubleAttack01.hide();
		m_CutInDoubleAttack02.hide();
		yield return null;
		while (m_CutInDoubleAttack01 == null || m_CutInDoubleAttack02 == null)
		{
			yield return null;
		}
		for (int i = 0; i < charaDataList.Count; i++)
		{
			charaDataList[i].Chara.gameObject.SetActive(true);
			// Character i goes under CharaParents[i] at unit scale, so the child needs one parent
			// slot per character.
			UtilBattle.AttachObject(charaDataList[i].Chara.gameObject, m_CutInDoubleAttack01.CharaParents[i]);
			charaDataList[i].Chara.transform.localScale = new Vector3(1f, 1f, 1f);
			charaDataList[i].Chara.Show(charaDataList[i].Form, Vector3.zero, charaDataList[i].SortOrder, false);
		}
		SetCharaEyePosOffset();
		m_CutInDoubleAttack01.disp(false);
		SoundManager.PlaySE(96u);
		// The second character's voice is started from the first voice's callback, not alongside
		// it.
		UtilBattle.PlayVoice(BattleConfig.VoiceId.DoubleAtk_First, charaDataList[0].VoiceId, delegate
		{
			UtilBattle.PlayVoice(BattleConfig.VoiceId.DoubleAtk_Second, charaDataList[1].VoiceId);
		});
		yield return UtilBattle.CreateWaitForSeconds(1.53f);
		for (int j = 0; j < charaDataList.Count; j++)
		{
			UtilBattle.AttachObject(charaDataList[j].Chara.gameObject, m_CutInDoubleAttack02.CharaParents[j]);
			charaDataList[j].Chara.transform.localScale = new Vector3(1f, 1f, 1f);
			charaDataList[j].Chara.Show(charaDataList[j].Form, Vector3.zero, charaDataList[j].SortOrder, false);
		}
		m_CutInDoubleAttack02.disp(false);
		// The ME team plays "DoubleAttack_022"; any other team plays "DoubleAttack_2".
		if (m_ActorsTeamType == BattleConfig.TargetTeam.ME)
		{
			m_CutInDoubleAttack02.PlayAnim("DoubleAttack_022");
		}
		else
		{
			m_CutInDoubleAttack02.PlayAnim("DoubleAttack_2");
		}
		yield return UtilBattle.CreateWaitForSeconds(0.73f);
		if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.IsLastAttack)
		{
			m_CutInDoubleAttack02.Pause();
			GameClock.Scale = 0.3f;
		}
		// Hit timing after the animation starts: hit 0 at 0.73+0.05=0.78 and hit 1 at
		// 0.78+0.19+0.05=1.02. If effect 0 is null, hit 0 is skipped and hit 1 comes at 0.97.
		if (charaDataList[0].EffectObject != null)
		{
			charaDataList[0].EffectObject.SetActive(true);
			yield return UtilBattle.CreateWaitForSeconds(0.05f);
			AttackCharaData charaData = charaDataList[0];
			SoundManager.PlaySE(charaData.SeCueId);
			m_HitCallback(m_TargetsData, 0);
		}
		yield return UtilBattle.CreateWaitForSeconds(0.19f);
		if (charaDataList[1].EffectObject != null)
		{
			charaDataList[1].EffectObject.SetActive(true);
			yield return UtilBattle.CreateWaitForSeconds(0.05f);
			SoundManager.PlaySE(charaDataList[1].SeCueId);
			m_HitCallback(m_TargetsData, 1);
		}
		// On the last attack, m_endCallback is called directly. Characters and effects stay shown,
		// the clock stays slowed, and End is not reached.
		if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.IsLastAttack)
		{
			if (m_endCallback != null)
			{
				m_endCallback();
			}
			yield break;
		}
		yield return UtilBattle.CreateWaitForSeconds(0.55f);
		m_CutInDoubleAttack01.hide();
		m_CutInDoubleAttack02.hide();
		for (int k = 0; k < charaDataList.Count; k++)
		{
			if (charaDataList[k].EffectObject != null)
			{
				charaDataList[k].EffectObject.SetActive(false);
			}
			// Characters are handed back to this object before being hidden, so the next run can
			// reattach them.
			NumberFormatter.AddChild(base.gameObject, charaDataList[k].Chara.gameObject);
			charaDataList[k].Chara.Hide();
		}
		End();
	}

	/// <summary>
	/// For each character, derives its anchored position from the eye offset relative to the form
	/// rect's centre, scaled by the matching CharaImgs scale, and copies that scale. X is half
	/// width minus the offset and Y is the offset minus half height: width 400, eye.x 150, form x 0
	/// and scale 1.5 give x=(200-150)*1.5=75.
	/// </summary>
	public void SetCharaEyePosOffset()
	{
		for (int i = 0; i < charaDataList.Count; i++)
		{
			RectTransform formRectTrans = charaDataList[i].Chara.GetFormRectTrans();
			RectTransform component = m_CutInDoubleAttack01.CharaImgs[i].GetComponent<RectTransform>();
			RectTransform component2 = charaDataList[i].Chara.gameObject.GetComponent<RectTransform>();
			float num = (formRectTrans.rect.width / 2f - (charaDataList[i].EyeOffset.x - formRectTrans.anchoredPosition3D.x)) * component.localScale.x;
			float num2 = (charaDataList[i].EyeOffset.y - formRectTrans.anchoredPosition3D.y - formRectTrans.rect.height / 2f) * component.localScale.y;
			component2.anchoredPosition3D = new Vector3(num, num2, 0f);
			component2.localScale = component.localScale;
		}
	}
}
