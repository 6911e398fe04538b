/*
 * Builds the card status screen as a coroutine. When card data is given, it creates the card info,
 * zoom side bar, lock icon, zoom cover and tap guard under the front UI root, then waits for the
 * card info to initialise. After that it fills the stat labels, experience gauge, skill panels and
 * personal map, and sets the lock state. With or without card data, it then sets the evolution
 * toggle from the master record and chooses which status and lock/remove switches are shown.
 * Because it yields, callers must start it as a coroutine and treat onCompleted as the signal that
 * setup has finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class CardStatus : BaseMenu
{
    public IEnumerator CardSetupCoroutine(CardData3 cardData, Action onCompleted) {
        // The master record stays null when m_MstCardId is 0, which skips the skill name, the
        // experience gauge and both evolution branches below.
        CardMaster cardMultiMst = null;
        if(m_MstCardId != 0)
        {
            cardMultiMst = MasterTable<CardMaster>.GetDataFromId(m_MstCardId.ToString());
        }

        if(cardData != null)
        {
            // Parenting with worldPositionStays false lays the side bar out relative to the front
            // root, and it starts hidden until zoom is used.
            m_CardZoomSideBar = Instantiate(m_PrefabZoomSideBar) as GameObject;
            m_CardZoomSideBar.transform.SetParent(CommonUI.GetFrontRoot(),false);
            m_CardZoomSideBar.SetActive(false);
            GameObject cardInfoObj = Instantiate(m_PrefabCardInfo) as GameObject ;
            if(cardInfoObj.GetComponent<CardInfo>() != null)
            {
                m_CardInfo = cardInfoObj.GetComponent<CardInfo>();
            }
            m_SkillObj.transform.localPosition = SKILL_OBJ_POS;

            m_CardInfo.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardInfo.transform.localPosition = CARDINFO_OBJ_POS;
            m_CardInfo.transform.localScale = CARDINFO_OBJ_SCALE;
            m_CardObjectMove = m_CardInfo.GetUtilObjectMove;

            if (m_CardInfo != null)
            {
                // Execution pauses here until the card info has loaded for this master id and
                // evolution state, so the click callback and everything after it run only once
                // that has finished.
                yield return m_CardInfo.InitSetCoroutine (m_MstCardId, cardData.EvolutionState); //カード情報のセット
            }
            m_CardInfo.SetClickCallback (x => OnCardZoom());

            m_CardLockIcon = Instantiate(m_PrefabCardLockIcon) as GameObject;
            m_CardLockIcon.transform.SetParent(CommonUI.GetFrontRoot(),false);
            m_CardLockIcon.transform.localPosition = CARDINFO_LOCK_ICON_OBJ_POS;
            m_CardLockIcon.transform.localScale = Vector3.one;

            m_CardZoomCover = Instantiate(m_PrefabZoomCover) as GameObject;
            // The cover and the tap guard keep their world placement (worldPositionStays true)
            // instead of taking local offsets like the objects above.
            m_CardZoomCover.transform.SetParent(CommonUI.GetFrontRoot(),true);
            m_CardZoomCover.SetActive(false);

            m_CardZoomTapGuard = GameObject.Instantiate(m_PrefabCardZoomTapGuard) as GameObject;
            m_CardZoomTapGuard.transform.SetParent(CommonUI.GetFrontRoot(), true);
            // Tapping the guard toggles the zoom state, and the guard starts hidden.
            m_CardZoomTapGuard.GetComponent<Button>().onClick.AddListener(OnZoomChangeState);
            m_CardZoomTapGuard.SetActive(false);

            m_LevelLbl.text = string.Format("point", cardData.GetLevelRaw2(), cardData.MaxLevel);
            m_LimitBreakLbl.text = string.Format("chara_form", cardData.GetLimitBreakNum());
            m_LimitBreakMaxLbl.text = cardData.MaxLimitBreakNum.ToString();
            m_HpLbl.text = cardData.Hp.ToString();
            m_AtkLbl.text = cardData.GetAtkRaw2().ToString();
            m_DeffenceLbl.text = cardData.GetDef().ToString();
            m_SpeedLbl.text = cardData.GetSpd().ToString();
            if(cardMultiMst != null)
            {
                m_SkillNameLbl.text = cardMultiMst.GetCardSkillName();
                string expString = string.Empty;
                // afterExp is the experience threshold for the card's current level.
                uint afterExp = UserSession.GetNeedExp((uint)cardData.GetLevelRaw2(), (uint)cardMultiMst.GetCardRare());
                uint targetNeedExp =1;
                uint lackExp = 0;
                uint extentExp = 0;
                // At max level there is no next level, so the gauge spans from the previous
                // level's threshold to the current one. The unsigned subtractions depend on these
                // thresholds being ordered.
                if(cardData.GetLevelRaw() == cardData.MaxLevel)
                {
                    targetNeedExp = UserSession.GetNeedExp((uint)(cardData.GetLevel()-1), (uint)cardMultiMst.CardRare);
                    lackExp = afterExp - targetNeedExp;
                    extentExp = (uint)cardData.GetExpRaw2() - targetNeedExp;
                    expString = string.Format("battleselect_event", extentExp.ToString("eventRaid/bossRecovery"), "mst_raid_boss_id"); 
                }
                else
                {
                    // Below max level, the gauge spans from the current threshold to the next one.
                    // For example, thresholds of 100 and 250 with 180 experience give lackExp 150
                    // and extentExp 80.
                    targetNeedExp = UserSession.GetNeedExp((uint)(cardData.GetLevelRaw2()+1), (uint)cardMultiMst.GetCardRare());
                    lackExp = targetNeedExp - afterExp;
                    extentExp = (uint)cardData.GetExpRaw() - afterExp;
                    expString = string.Format("/common", extentExp.ToString("chara_face"), lackExp.ToString("(\\<color=.*\\>|</color>|\\<size=.n\\>|</size>|<b>|</b>|<i>|</i>)"));
                }
                m_ExpGauge.Init(extentExp, lackExp);
                m_ExpGaugeValueLbl.text = expString;
            }

            m_SkillContentLbl.text = cardData.GetSkillInfo();

            // Without a special skill, that panel is hidden and the skill block shifts down: by
            // the larger offset when its text overflows the label rect, and by the smaller offset
            // otherwise.
            if (string.IsNullOrEmpty(cardData.SpecialSkillInfo))
            {
                m_SpecialSkillObj.SetActive(false);
                Vector3 pos = m_SkillObj.transform.localPosition;
                if(m_SkillContentLbl.preferredHeight > m_SkillContentLbl.rectTransform.sizeDelta.y)
                {
                    pos.y -= (1633 );
                    
                }
                else
                {
                    pos.y -= (1036 );
                }
                m_SkillObj.transform.localPosition = pos;
            }
            else
            {
                // With a special skill, the skill block moves down only when its text fits inside
                // the label rect.
                m_SpecialSkillObj.SetActive(true);
                m_SpecialSkillContentLbl.text = cardData.SpecialSkillInfo;
                if(m_SkillContentLbl.preferredHeight < m_SkillContentLbl.rectTransform.sizeDelta.y)
                {
                    Vector3 pos = m_SkillObj.transform.localPosition;
                    pos.y -= 1684;
                    m_SkillObj.transform.localPosition = pos;
                }
            }

            List<string> mapNameList = new List<string>();
            mapNameList = UserSession.GetPersonalMapNames(cardData.GetMasterCardIdRaw());
            // Each name at index i goes to label i, and entry 0 is not written to any label.
            for (int i = 1; i < mapNameList.Count;i++)
            {
                m_PersonalmapNameLbls[i].text = mapNameList[i];
            }
            // Vertices are set only when personal values exist; otherwise the map keeps whatever
            // vertices it already had.
            if (!CollectionUtil.IsNullOrEmpty<int>(cardData.PersonalValueList))
            {
                List<Vector2> vertexList = new List<Vector2>();
                vertexList = UserSession.GetPersonalMapVertices(cardData.PersonalValueList);
                m_PersonalMap.SetVertices(vertexList);
            }
            // The total is divided by 99, multiplied by 1629 and floored. For example, a total of
            // 99 gives 1629, and a total of 50 gives 822.
            int nowStatusVal = Mathf.FloorToInt((float)cardData.PersonalValueTotal / 99 * 1629f);
            m_PersonalMapValLbl.text = string.Format("annihilationType",nowStatusVal);

            CardLockSet(cardData.GetIsLockedRaw3());
        }

        // Evolution type 1 marks this id as the evolved card, and the pre-evolution id is parsed
        // from its decimal text after the first six characters. For example, 1000012345 yields
        // 2345. Ids of six digits or fewer make the substring or the parse throw.
        if (cardMultiMst != null && cardMultiMst.ReadEvolutionType() == 1)
        {
            m_AfterEvolvedCardId = m_MstCardId;
            m_BeforeEvolvedCardId = uint.Parse(m_MstCardId.ToString().Substring(6));
            m_EvolutionChangeBtn.SetActive(true);
            EvolvedChangeBtnSet(true);
            
        }
        else if(cardMultiMst != null && m_HaveEvolutionFlg) 
        {
            m_AfterEvolvedCardId = cardMultiMst.EvolutionCardId;
            m_BeforeEvolvedCardId = m_MstCardId;
            m_EvolutionChangeBtn.SetActive (true);
            EvolvedChangeBtnSet(false);

        } else {
            m_EvolutionChangeBtn.SetActive(false);
        }

        bool isTrainerDrag;
        // No card data, or a card id of 0, selects the trainer-drag display mode.
        if (cardData == null || cardData.CardId == 0)
        {
            isTrainerDrag = true;
        }
        else
        {
            isTrainerDrag = false;
        }
        
        m_StatusDispSwitch.SetSwitch(isTrainerDrag);
        // The story button appears only for a nonzero master id whose rarity is above 1.
        m_CardStoryButton.SetActive(m_MstCardId != 0 && cardMultiMst.GetCardRare() > 1);
        if (isTrainerDrag) {
			// The album view always shows the lock/remove switch; elsewhere it shows only when the
			// target user matches the current session.
			if (m_IsAlbam) {
				m_LockOrRemoveSwitch.gameObject.SetActive(true);
			} else {
				m_LockOrRemoveSwitch.gameObject.SetActive(m_TargetUserId == UserSession.CurrentSession);
			}
        }
        else
        {
            m_LockOrRemoveSwitch.gameObject.SetActive(false);
        }

        // A null callback is skipped.
        if(onCompleted != null)
        {
            onCompleted();
        }
    }


}
