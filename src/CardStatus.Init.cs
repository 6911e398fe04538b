/*
 * Coroutine that builds the card status screen. It looks up the master record when m_MstCardId is
 * nonzero, then creates the zoom, info, lock and tap-guard objects under the front UI root. Next
 * it fills the stat, experience, skill and personal-map labels from the card data, and finally
 * sets up the evolution toggle, the status and lock/remove switches and the story button before
 * invoking the callback. Fields such as m_MstCardId, m_HaveEvolutionFlg, m_IsAlbam and
 * m_TargetUserId must be set before Init starts. It suspends only while the card info object
 * initialises.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CardStatus : BaseMenu
{
	/// <summary>
	/// CardData may be null; then only the master-driven evolution, switch and story-button setup
	/// runs.
	/// </summary>
	public IEnumerator Init(CardData3 CardData, Action OnCompleted = null)
	{
		CardMaster CardMaster = null;
		if (0 != m_MstCardId) {
			CardMaster = MasterTable<CardMaster>.Get(m_MstCardId.ToString ());
		}
		if (null != CardData) {
			m_CardZoomSideBar = Instantiate (m_PrefabZoomSideBar) as GameObject;
			m_CardZoomSideBar.transform.SetParent (CommonUI.GetFrontRoot (), false);
			m_CardZoomSideBar.SetActive (false);

			var CardInfoObject = Instantiate (m_PrefabCardInfo) as GameObject;
			if (CardInfoObject.GetComponent<CardInfo> () != null) {
				m_CardInfo = CardInfoObject.GetComponent<CardInfo> ();
			}

			m_SkillObj.transform.localPosition = SKILL_OBJ_POS;

			m_CardInfo.transform.SetParent (CommonUI.GetFrontRoot (), false);
			m_CardInfo.transform.localPosition = CARDINFO_OBJ_POS;
			m_CardInfo.transform.localScale = CARDINFO_OBJ_SCALE;
			m_CardObjectMove = m_CardInfo.GetUtilObjectMove;

			if (m_CardInfo != null) {
				// Waits for the card info to load for this master id and evolution state before
				// its click callback and the other objects are set up.
				yield return m_CardInfo.InitSetCoroutine (m_MstCardId, CardData.EvolutionState);
			}

			m_CardInfo.SetClickCallback ((s) => OnCardZoom());

			m_CardLockIcon = Instantiate (m_PrefabCardLockIcon) as GameObject;
			m_CardLockIcon.transform.SetParent (CommonUI.GetFrontRoot (), false);
			m_CardLockIcon.transform.localPosition = CARDINFO_LOCK_ICON_OBJ_POS;
			m_CardLockIcon.transform.localScale = Vector3.one;

			m_CardZoomCover = Instantiate (m_PrefabZoomCover) as GameObject;
			m_CardZoomCover.transform.SetParent (CommonUI.GetFrontRoot (), false);
			m_CardZoomCover.SetActive (false);

			m_CardZoomTapGuard = Instantiate (m_PrefabCardZoomTapGuard) as GameObject;
			m_CardZoomTapGuard.transform.SetParent (CommonUI.GetFrontRoot (), false);
			m_CardZoomTapGuard.GetComponent<Button> ().onClick.AddListener (OnZoomChangeState);
			m_CardZoomTapGuard.SetActive (false);

			m_LevelLbl.text = string.Format (LEVEL_FORMAT, CardData.Level, CardData.MaxLevel);
			m_LimitBreakLbl.text = string.Format (LIMIT_BREAK_FORMAT, CardData.LimitBreakNum);
			m_LimitBreakMaxLbl.text = CardData.MaxLimitBreakNum.ToString();
			m_HpLbl.text = CardData.Hp.ToString ();
			m_AtkLbl.text = CardData.Atk.ToString ();
			m_DeffenceLbl.text = CardData.Def.ToString ();
			m_SpeedLbl.text = CardData.Spd.ToString ();

			//経験値ゲージ
			if (null != CardMaster) {
				m_SkillNameLbl.text = CardMaster.CardSkillName;

				string expText = string.Empty;
				// Cumulative experience total at the current level for this rarity; both branches
				// subtract a cumulative total from Exp to show progress within one level.
				var needExp = UserSession.GetTotalExp ((uint)CardData.Level, (uint)CardMaster.CardRare);
				uint prevNeedExp = 0;
				uint nextNeedExp = 0;
				uint viewExp = 0;

				if (CardData.Level == CardData.MaxLevel) {
					// レベル最大なら次レベルに必要な経験値の欄に - を表示
					prevNeedExp = UserSession.GetTotalExp ((uint)(CardData.Level - 1), (uint)CardMaster.CardRare);
					// At max level the gauge spans the last level band. For example, totals of 900
					// at the previous level and 1000 now give a range of 100, and Exp 1000 shows
					// 100 of 100.
					nextNeedExp = needExp - prevNeedExp;
					viewExp = (uint)CardData.Exp - prevNeedExp;

					expText = string.Format (EXP_FORMAT, viewExp.ToString ("#,0"), "-");
				} else {
					// 次レベルに必要な経験値
					prevNeedExp = UserSession.GetTotalExp ((uint)(CardData.Level + 1), (uint)CardMaster.CardRare);
					// Here prevNeedExp holds the next level's total. For example, 1000 now and
					// 1300 next give a range of 300, and Exp 1150 shows 150 of 300.
					nextNeedExp = prevNeedExp - needExp;
					viewExp = (uint)CardData.Exp - needExp;
					expText = string.Format (EXP_FORMAT, viewExp.ToString ("#,0"), nextNeedExp.ToString ("#,0"));
				}

				m_ExpGauge.Init (viewExp, nextNeedExp);
				m_ExpGaugeValueLbl.text = expText;
			}

			// スキルテキスト
			m_SkillContentLbl.text = CardData.SkillInfo;

			// 特性スキルテキスト
			if (string.IsNullOrEmpty (CardData.SpecialSkillInfo)) {
				m_SpecialSkillObj.SetActive (false);
				Vector3 viewPos = m_SkillObj.transform.localPosition;
				// With no special skill block, the skill section moves down 30 if its text
				// overflows the label height, otherwise 35.
				if (m_SkillContentLbl.preferredHeight > m_SkillContentLbl.rectTransform.sizeDelta.y) {
					viewPos.y -= 30f;
				} else {
					viewPos.y -= 35f;
				}
				m_SkillObj.transform.localPosition = viewPos;
			} else {
				m_SpecialSkillObj.SetActive (true);
				m_SpecialSkillContentLbl.text = CardData.SpecialSkillInfo;
				// With the special skill shown, the skill section moves down 30 only when its text
				// fits.
				if (m_SkillContentLbl.preferredHeight < m_SkillContentLbl.rectTransform.sizeDelta.y) {
					Vector3 viewPos = m_SkillObj.transform.localPosition;
					viewPos.y -= 30f;
					m_SkillObj.transform.localPosition = viewPos;
				}
			}

			// 戦績
			List<string> PersonalMapNames = new List<string>();
			PersonalMapNames = UserSession.GetPersonalMapNames (CardData.CardId);
			// Labels are indexed by position, so the label array must be at least as long as the
			// returned name list.
			for (int i = 0; i < PersonalMapNames.Count; i++) {
				m_PersonalmapNameLbls [i].text = PersonalMapNames [i];
			}

			if (!CollectionUtil.IsNullOrEmpty<int> (CardData.PersonalValueList)) {
				List<Vector2> pointList = new List<Vector2> ();
				pointList = UserSession.GetPersonalMapPoints (CardData.PersonalValueList);
				m_PersonalMap.SetVertices (pointList);
			}

			// Dividing by 100 and multiplying by 100 cancel out, so this floors the total to a
			// whole number for the percent label.
			int PersonalMapValue = Mathf.FloorToInt ((CardData.PersonalValueTotal / 100f) * 100);
			m_PersonalMapValLbl.text = string.Format (PERCENT_FORMAT, PersonalMapValue);

			// カードロック状態
			CardLockSet (CardData.IsLocked);
		}

		// Type 1 treats this id as the evolved card; the base id drops its first two decimal
		// digits, so "120345" becomes "0345", parsed as 345.
		if (CardMaster != null && CardMaster.EvolutionType == 1) {
			m_AfterEvolvedCardId = m_MstCardId;
			m_BeforeEvolvedCardId = uint.Parse (m_MstCardId.ToString ().Substring (2));
			m_EvolutionChangeBtn.SetActive (true);
			EvolvedChangeBtnSet (true);
		} else if (CardMaster != null && m_HaveEvolutionFlg) {
			m_AfterEvolvedCardId = CardMaster.EvolutionCardId;
			m_BeforeEvolvedCardId = m_MstCardId;
			m_EvolutionChangeBtn.SetActive (true);
			EvolvedChangeBtnSet (false);
		} else {
			m_EvolutionChangeBtn.SetActive (false);
		}

		bool IsReadOnly;
		// Read-only only when real card data with a nonzero CardId is present.
		IsReadOnly = ( (CardData != null) && (CardData.CardId != 0) );
		m_StatusDispSwitch.IsOn = IsReadOnly;

		// The && short-circuits, so CardRare is read only when m_MstCardId is nonzero.
		m_CardStoryButton.SetActive (0 != m_MstCardId && CardMaster.CardRare > 1);

		if(IsReadOnly) {
			if (m_IsAlbam) {
				// In the album the switch is shown; otherwise only when the viewed user is the
				// current session.
				m_LockOrRemoveSwitch.gameObject.SetActive (true);
			} else {
				// 自分が見てる状態
				m_LockOrRemoveSwitch.gameObject.SetActive (m_TargetUserId == UserSession.CurrentSession);
			}
		} else {
			m_LockOrRemoveSwitch.gameObject.SetActive (false);
		}

		if (OnCompleted != null) {
			OnCompleted ();
		}

		yield break;
	}
}
