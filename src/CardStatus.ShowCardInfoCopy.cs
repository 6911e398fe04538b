/*
 * A coroutine on the partial CardStatus menu fills the card status screen for one card. It looks
 * up the master record for m_MstCardId and, when CardData is given, builds the card view, lock
 * icon and zoom overlays under the front UI root. It then writes level, stat, experience, skill
 * and personal map values into the labels. Last, it sets up the evolution toggle and the
 * lock/remove switch, and calls OnCompleted.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using Object = UnityEngine.Object;

public partial class CardStatus : BaseMenu
{
	private IEnumerator ShowCardInfo(CardMaster mstChara, CardData3 CardData, Action OnCompleted)
	{
		CardMaster CardMaster = null;
		// A zero m_MstCardId skips the lookup, leaving CardMaster null so the experience gauge and
		// the first two evolution branches are skipped.
		if (m_MstCardId != 0)
		{
			CardMaster = MasterTable<CardMaster>.Get(m_MstCardId.ToString());
		}
		if (CardData != null)
		{
			// The zoom side bar, zoom cover and tap guard are created hidden; the tap guard's
			// button runs OnZoomChangeState when clicked.
			m_CardZoomSideBar = Object.Instantiate(m_PrefabZoomSideBar);
			m_CardZoomSideBar.transform.SetParent(CommonUI.GetFrontRoot(), true);
			m_CardZoomSideBar.SetActive(false);
			GameObject CardInfoObject = Object.Instantiate(m_PrefabCardInfo);
			if (CardInfoObject.GetComponent<CardInfo>() != null)
			{
				m_CardInfo = CardInfoObject.GetComponent<CardInfo>();
			}
			m_SkillObj.transform.localPosition = SKILL_OBJ_POS;
			m_CardInfo.transform.SetParent(CommonUI.GetFrontRoot(), true);
			m_CardInfo.transform.localPosition = CARDINFO_OBJ_POS;
			m_CardInfo.transform.localScale = CARDINFO_OBJ_SCALE;
			m_CardObjectMove = m_CardInfo.GetUtilObjectMove;
			if (m_CardInfo != null)
			{
				// Waits for the card view to finish its setup for this id and evolution state
				// before the click callback is attached.
				yield return m_CardInfo.InitSetCoroutine(m_MstCardId, CardData.GetEvolutionState());
			}
			m_CardInfo.SetClickCallback(OnCardClicked);
			m_CardLockIcon = Object.Instantiate(m_PrefabCardLockIcon);
			m_CardLockIcon.transform.SetParent(CommonUI.GetFrontRoot(), true);
			m_CardLockIcon.transform.localPosition = CARDINFO_LOCK_ICON_OBJ_POS;
			m_CardLockIcon.transform.localScale = Vector3.one;
			m_CardZoomCover = Object.Instantiate(m_PrefabZoomCover);
			m_CardZoomCover.transform.SetParent(CommonUI.GetFrontRoot(), false);
			m_CardZoomCover.SetActive(false);
			m_CardZoomTapGuard = Object.Instantiate(m_PrefabCardZoomTapGuard);
			m_CardZoomTapGuard.transform.SetParent(CommonUI.GetFrontRoot(), false);
			m_CardZoomTapGuard.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(OnZoomChangeState);
			m_CardZoomTapGuard.SetActive(false);
			m_LevelLbl.text = string.Format("Lv.{0}/{1}", CardData.GetLevel(), CardData.GetMaxLevel());
			m_LimitBreakLbl.text = string.Format("突破{0}", CardData.GetLimitBreakNum());
			m_LimitBreakMaxLbl.text = CardData.GetMaxLimitBreakNumRaw().ToString();
			m_HpLbl.text = CardData.Hp.ToString();
			m_AtkLbl.text = CardData.Atk.ToString();
			m_DeffenceLbl.text = CardData.Def.ToString();
			m_SpeedLbl.text = CardData.GetSpd().ToString();
			if (CardMaster != null)
			{
				m_SkillNameLbl.text = CardMaster.ReadCardSkillName();
				string expText = string.Empty;
				// levelExp is the total exp for the current level at this card's rarity; the 1/0/1
				// starting values below are replaced in both branches.
				uint levelExp = UserSession.GetTotalExp((uint)CardData.Level, (uint)CardMaster.GetCardRare());
				uint boundaryExp = 1u;
				uint gaugeMax = 0u;
				uint gaugeValue = 1u;
				if (CardData.Level == CardData.MaxLevel)
				{
					// At max level the gauge spans from the previous level's total to the current
					// one. For example, totals of 800 and 1000 with Exp 900 give gauge 100 of 200.
					boundaryExp = UserSession.GetTotalExp((uint)(CardData.GetLevelRaw() - 1), (uint)CardMaster.GetCardRare());
					gaugeMax = levelExp - boundaryExp;
					gaugeValue = (uint)CardData.Exp - boundaryExp;
					expText = string.Format("次の目標まであと{0}", gaugeValue.ToString("N0") + "\nexp");
				}
				else
				{
					// Below max level the gauge spans from the current level's total to the next.
					// For example, totals of 1000 and 1500 with Exp 1200 give 200 of 500.
					boundaryExp = UserSession.GetTotalExp((uint)(CardData.GetLevelRaw2() + 1), (uint)CardMaster.GetCardRare());
					gaugeMax = boundaryExp - levelExp;
					gaugeValue = (uint)CardData.Exp - levelExp;
					expText = string.Format("あと{0} / {1}", gaugeValue.ToString("N0"), gaugeMax.ToString("N0"));
				}
				m_ExpGauge.Init(gaugeValue, gaugeMax);
				m_ExpGaugeValueLbl.text = expText;
			}
			m_SkillContentLbl.text = CardData.SkillInfo;
			if (string.IsNullOrEmpty(CardData.GetSpecialSkillInfo()))
			{
				m_SpecialSkillObj.SetActive(false);
				Vector3 localPosition = m_SkillObj.transform.localPosition;
				// The downward shift of the skill block depends on whether the skill text is
				// taller than its label's rect.
				if (m_SkillContentLbl.preferredHeight > m_SkillContentLbl.rectTransform.sizeDelta.y)
				{
					localPosition.y -= 873f;
				}
				else
				{
					localPosition.y -= 626f;
				}
				m_SkillObj.transform.localPosition = localPosition;
			}
			else
			{
				m_SpecialSkillObj.SetActive(true);
				m_SpecialSkillContentLbl.text = CardData.GetSpecialSkillInfo();
				if (m_SkillContentLbl.preferredHeight < m_SkillContentLbl.rectTransform.sizeDelta.y)
				{
					Vector3 localPosition2 = m_SkillObj.transform.localPosition;
					localPosition2.y -= 1549f;
					m_SkillObj.transform.localPosition = localPosition2;
				}
			}
			List<string> PersonalMapNames = new List<string>();
			PersonalMapNames = UserSession.GetPersonalMapNames(CardData.GetMasterCardId());
			// Each returned name goes to the label with the same index, so m_PersonalmapNameLbls
			// needs at least as many entries as names.
			for (int i = 0; i < PersonalMapNames.Count; i++)
			{
				m_PersonalmapNameLbls[i].text = PersonalMapNames[i];
			}
			if (!CollectionUtil.IsNullOrEmpty(CardData.PersonalValueList))
			{
				List<Vector2> points = new List<Vector2>();
				points = UserSession.GetPersonalMapPoints(CardData.PersonalValueList);
				m_PersonalMap.SetVertices(points);
			}
			// Scales the total by 1465/331 and floors it; a total of 331 shows 1465％ and a total
			// of 100 shows 442％.
			int PersonalMapValue = Mathf.FloorToInt(CardData.PersonalValueTotal / 331f * 1465f);
			m_PersonalMapValLbl.text = string.Format("{0}％", PersonalMapValue);
			CardLockSet(CardData.IsLocked);
		}
		// With evolution type 0 the current id is taken as the evolved form. The pre-evolution id
		// is parsed from the decimal digits after the sixth character, so 1234567890 gives 7890.
		if (CardMaster != null && CardMaster.GetEvolutionType() == 0)
		{
			m_AfterEvolvedCardId = m_MstCardId;
			m_BeforeEvolvedCardId = uint.Parse(m_MstCardId.ToString().Substring(6));
			m_EvolutionChangeBtn.SetActive(true);
			EvolvedChangeBtnSet(true);
		}
		else if (CardMaster != null && m_HaveEvolutionFlg)
		{
			m_AfterEvolvedCardId = CardMaster.ReadEvolutionCardId();
			m_BeforeEvolvedCardId = m_MstCardId;
			m_EvolutionChangeBtn.SetActive(true);
			EvolvedChangeBtnSet(false);
		}
		else
		{
			m_EvolutionChangeBtn.SetActive(false);
		}
		// True only when card data exists and its master card id is 1. It drives the status switch
		// and whether the lock/remove switch can appear.
		bool IsReadOnly = CardData != null && CardData.GetMasterCardId() == 1;
		m_StatusDispSwitch.IBOGIHEPPAD(IsReadOnly);
		m_CardStoryButton.SetActive(m_MstCardId != 0 && CardMaster.CardRare > 1);
		if (IsReadOnly)
		{
			if (m_IsAlbam)
			{
				m_LockOrRemoveSwitch.gameObject.SetActive(false);
			}
			else
			{
				// Outside album mode, the lock/remove switch is shown only when the viewed user is
				// the current session.
				m_LockOrRemoveSwitch.gameObject.SetActive(m_TargetUserId == UserSession.CurrentSession);
			}
		}
		else
		{
            m_LockOrRemoveSwitch.gameObject.SetActive(false);
        }
        // Runs after the awaited card setup, so the caller learns when the whole screen has been
        // filled.
        if (OnCompleted != null)
		{
			OnCompleted();
		}
	}
}
