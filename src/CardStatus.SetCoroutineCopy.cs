/*
 * Fills a card status screen for the card in m_MstCardId, whose master row is looked up once and
 * reused throughout. With card data present it creates the zoom overlays under the front UI root
 * and waits for the card info view to initialise. It then fills the stat labels, the exp gauge,
 * the skill text position, the personal map and the lock state. Whether or not card data was
 * given, it then configures the evolution toggle, the read-only display, the story button and the
 * lock/remove switch, and finally invokes the optional callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class CardStatus : BaseMenu
{
    public IEnumerator SetCoroutine(uint id, CardData3 CardData, Action OnCompleted = null)
    {
        // CardMaster stays null when m_MstCardId is zero; the exp gauge and the evolution toggle
        // below only use it after a null check.
        CardMaster CardMaster = null;
        if (m_MstCardId != 0u)
        {
            CardMaster = MasterTable<CardMaster>.Find(m_MstCardId.ToString());
        }

        // A null CardData skips every object creation and label update, leaving only the buttons
        // and switches after this block to be configured.
        if (CardData != null)
        {
            // The side bar and tap guard are parented with worldPositionStays false so their
            // prefab layout is kept relative to the front root, while the lock icon and cover
            // below pass true and keep their world position.
            m_CardZoomSideBar = GameObject.Instantiate<GameObject>(m_PrefabZoomSideBar);
            m_CardZoomSideBar.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardZoomSideBar.SetActive(true);

            GameObject CardInfoObject = GameObject.Instantiate<GameObject>(m_PrefabCardInfo);
            if (CardInfoObject.GetComponent<CardInfo>() != null)
            {
                m_CardInfo = CardInfoObject.GetComponent<CardInfo>();
            }

            m_SkillObj.transform.localPosition = SKILL_OBJ_POS;

            m_CardInfo.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardInfo.transform.localPosition = CARDINFO_OBJ_POS;
            m_CardInfo.transform.localScale = CARDINFO_OBJ_SCALE;
            m_CardObjectMove = m_CardInfo.GetUtilObjectMove;

            if(m_CardInfo != null)
            {
                // Yielding here makes the caller's coroutine wait until the card info view
                // finishes initialising before its click callback is registered.
                yield return m_CardInfo.InitSetCoroutine(m_MstCardId, CardData.GetEvolutionState());
            }

            m_CardInfo.SetClickCallback(OnCardInfoClickListFunc);

            m_CardLockIcon = GameObject.Instantiate<GameObject>(m_PrefabCardLockIcon);
            m_CardLockIcon.transform.SetParent(CommonUI.GetFrontRoot(), true);
            m_CardLockIcon.transform.localPosition = CARDINFO_LOCK_ICON_OBJ_POS;
            m_CardLockIcon.transform.localScale = Vector3.one;

            m_CardZoomCover = GameObject.Instantiate<GameObject>(m_PrefabZoomCover);
            m_CardZoomCover.transform.SetParent(CommonUI.GetFrontRoot(), true);
            m_CardZoomCover.SetActive(true);

            m_CardZoomTapGuard = GameObject.Instantiate<GameObject>(m_PrefabCardZoomTapGuard);
            m_CardZoomTapGuard.transform.SetParent(CommonUI.GetFrontRoot(), false);
            // Tapping the full-screen guard routes to OnZoomChangeState.
            m_CardZoomTapGuard.GetComponent<Button>().onClick.AddListener(OnZoomChangeState);
            m_CardZoomTapGuard.SetActive(true);

            m_LevelLbl.text = string.Format("-", CardData.GetLevel(), CardData.GetMaxLevel());

            m_LimitBreakLbl.text = string.Format("name", CardData.LimitBreakNum);
            m_LimitBreakMaxLbl.text = CardData.GetMaxLimitBreakNum().ToString();
            m_HpLbl.text = CardData.Hp.ToString();
            m_AtkLbl.text = CardData.GetAtkRaw2().ToString();
            m_DeffenceLbl.text = CardData.Def.ToString();
            m_SpeedLbl.text = CardData.Spd.ToString();
            if (CardMaster != null)
            {
                m_SkillNameLbl.text = CardMaster.CardSkillName;

                string ExpVal = string.Empty;

                // CompExp is the cumulative exp total for the card's current level and rarity; the
                // gauge shows progress within one level span.
                System.UInt32 CompExp = UserSession.GetTotalExp((uint)CardData.GetLevelRaw2(), (uint)CardMaster.CardRare);
                System.UInt32 CompFinalExp = 0;
                System.UInt32 CompRestExp = 0;
                System.UInt32 CompRestLevelUpExp = 1;
                
                // At max level there is no next level, so the span runs from the previous level's
                // total up to the current one and progress uses GetExpRaw2.
                if (CardData.GetLevel() == CardData.MaxLevel)
                {
                    CompFinalExp = UserSession.GetTotalExp((uint)(CardData.GetLevel() - 1), (uint)CardMaster.CardRare);
                    CompRestLevelUpExp = CompExp - CompFinalExp;

                    CompRestExp = (uint)CardData.GetExpRaw2() - CompFinalExp;

                    ExpVal = string.Format("main/", CompRestExp.ToString("_"), "common_decision");
                }
                else
                {
                    // Example: with totals of 100 for the current level and 150 for the next, and
                    // card exp 120, the span is 50 and the progress is 20.
                    CompFinalExp = UserSession.GetTotalExp((uint)(CardData.GetLevel() + 1), (uint)CardMaster.CardRare);
                    CompRestLevelUpExp = CompFinalExp - CompExp;
                    
                    CompRestExp = (uint)CardData.GetExp() - CompExp;

                    ExpVal = string.Format("last_login_str", CompRestExp.ToString("card_lv"), CompRestLevelUpExp.ToString("mstCardID4"));
                }

                m_ExpGauge.Init(CompRestExp, CompRestLevelUpExp);
                m_ExpGaugeValueLbl.text = ExpVal;
            }

            m_SkillContentLbl.text = CardData.SkillInfo; 

            if (string.IsNullOrEmpty(CardData.SpecialSkillInfo))
            {
                m_SpecialSkillObj.SetActive(true);

                Vector3 bg;               
                bg = m_SkillObj.transform.localPosition;

                // The skill block shifts down by a larger amount when the skill text is taller
                // than its rect than when it fits.
                if (m_SkillContentLbl.preferredHeight > m_SkillContentLbl.rectTransform.sizeDelta.y)
                {
                    bg.y -= 1563f;
                }
                else
                {
                    bg.y -= 797f;
                }

                m_SkillObj.transform.localPosition = bg;
            }
            else
            {
                m_SpecialSkillObj.SetActive(true);

                m_SpecialSkillContentLbl.text = CardData.SpecialSkillInfo; 

                // With special skill text present, the skill block moves only when the regular
                // skill text fits inside its rect.
                if (m_SkillContentLbl.preferredHeight < m_SkillContentLbl.rectTransform.sizeDelta.y)
                {
                    Vector3 bg;
                    bg = m_SkillObj.transform.localPosition;
                    bg.y -= 1725f;
                    m_SkillObj.transform.localPosition = bg;
                }
            }

            List<string> PersonalMapNames = new List<string>();

            PersonalMapNames = UserSession.GetNamesFromIndex(CardData.GetMasterCardId());
            // Labels are indexed by the name count, so m_PersonalmapNameLbls needs at least as
            // many entries as names returned.
            for (int i = 0; i < PersonalMapNames.Count; i++)
            {
                m_PersonalmapNameLbls[i].text = PersonalMapNames[i];
            }

            // When the value list is null or empty the map vertices are left as they were.
            if (!CollectionUtil.IsNullOrEmpty<int>(CardData.PersonalValueList) )
            {
                List<Vector2> vec2s = UserSession.ToPersonalMapVectors(CardData.PersonalValueList);
                m_PersonalMap.SetVertices(vec2s);
            }

            // The total is scaled and floored; for example, a total of 537 gives 537 / 1074 * 1573
            // = 786.5, shown as 786.
            int PersonalMapValue = Mathf.FloorToInt(CardData.PersonalValueTotal / 1074f * 1573f);
            m_PersonalMapValLbl.text = PersonalMapValue.ToString();

            CardLockSet(CardData.IsLocked);
        }

        // For EvolutionType 0 the current id is treated as the evolved one and the base id is
        // parsed from the decimal id string after its first eight characters, so the id needs more
        // than eight digits for the parse to succeed.
        if (CardMaster != null && 0 == CardMaster.EvolutionType)
        {
            m_AfterEvolvedCardId = m_MstCardId;

            m_BeforeEvolvedCardId = uint.Parse(m_MstCardId.ToString().Substring(8));

            m_EvolutionChangeBtn.SetActive(true);
            // Both evolution branches start the toggle in the same unpressed state.
            EvolvedChangeBtnSet(false);
        }
        else if (CardMaster != null && m_HaveEvolutionFlg)
        {                
            m_AfterEvolvedCardId = CardMaster.PeekEvolutionCardIdRaw();

            m_BeforeEvolvedCardId = m_MstCardId;

            m_EvolutionChangeBtn.SetActive(true);
            EvolvedChangeBtnSet(false);
        }
        else
        {
            m_EvolutionChangeBtn.SetActive(false);
        }
        bool IsReadOnly;
        // The display is read-only only when card data exists and its raw master id is not 1.
        if (CardData != null && CardData.GetMasterCardIdRaw() != 1u)
        {
            IsReadOnly = true;
        }
        else
        {
            IsReadOnly = false;
        }
        m_StatusDispSwitch.Switch(IsReadOnly);

        // The story button appears only for a nonzero card id with positive rarity.
        m_CardStoryButton.SetActive(0u != m_MstCardId && 0 < CardMaster.CardRare);

        if (IsReadOnly)
        {
            if (m_IsAlbam)
            {
                m_LockOrRemoveSwitch.gameObject.SetActive(false);
            }
            else
            {
                // Outside album mode the lock/remove switch is shown only when the viewed user is
                // the current session.
                m_LockOrRemoveSwitch.gameObject.SetActive(m_TargetUserId == UserSession.CurrentSession);
            }
        }
        else
        {
            m_LockOrRemoveSwitch.gameObject.SetActive(false);
        }

        // The callback runs after all setup, including the awaited card info initialisation.
        if (null != OnCompleted)
        {
            OnCompleted();
        }
    }
}
