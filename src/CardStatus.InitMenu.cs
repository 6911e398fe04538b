/*
 * Builds the card status screen as a coroutine: it looks up the card's master record, creates the
 * zoom, card info, lock icon and tap guard overlays under the front UI root, and fills the stat,
 * experience, skill and personal map displays from the card data. Evolution and lock/remove
 * controls are then configured from the master record and flags held on the class. The caller must
 * run it as a coroutine, since it waits for the card info view to finish its own setup, and
 * OnCompleted runs only after every step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CardStatus : BaseMenu
{
    public IEnumerator InitMenu(CardData3 CardData, Action OnCompleted)
    {
        // Stays null when m_MstCardId is 0, so every later use of CardMaster is guarded by either
        // a null check or the same id check.
        var CardMaster = default(CardMaster);

        if (m_MstCardId != 0)
        {
            CardMaster = MasterTable<CardMaster>.Get(m_MstCardId.ToString());
        }

        if (CardData != null)
        {
            // All overlay objects are created only when card data is given; with null data only
            // the evolution, story and switch controls below are set.
            m_CardZoomSideBar = Instantiate(m_PrefabZoomSideBar) as GameObject;
            // Passing false keeps the prefab's local layout instead of preserving its world
            // position under the new parent.
            m_CardZoomSideBar.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardZoomSideBar.SetActive(true);

            var CardInfoObject = Instantiate(m_PrefabCardInfo) as GameObject;

            if (CardInfoObject.GetComponent<CardInfo>() != null)
            {
                m_CardInfo = CardInfoObject.GetComponent<CardInfo>();
            }

            m_SkillObj.transform.localPosition = SKILL_OBJ_POS;

            m_CardInfo.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardInfo.transform.localPosition = CARDINFO_OBJ_POS;
            m_CardInfo.transform.localScale = CARDINFO_OBJ_SCALE;

            m_CardObjectMove = m_CardInfo.GetUtilObjectMove;
            if (m_CardInfo != null)
            {
                // Waiting here means the click callback and the labels below are set up only after
                // the card info view has loaded the card for this evolution state.
                yield return m_CardInfo.InitSetCoroutine(m_MstCardId, CardData.EvolutionState);
            }

            m_CardInfo.SetClickCallback(cardInfo => OnCardZoom());

            m_CardLockIcon = Instantiate(m_PrefabCardLockIcon) as GameObject;
            // Unlike the other overlays this keeps the world position, but the next two lines
            // overwrite the local position and scale anyway.
            m_CardLockIcon.transform.SetParent(CommonUI.GetFrontRoot(), true);
            m_CardLockIcon.transform.localPosition = CARDINFO_LOCK_ICON_OBJ_POS;
            m_CardLockIcon.transform.localScale = Vector3.one;

            m_CardZoomCover = Instantiate(m_PrefabZoomCover) as GameObject;
            m_CardZoomCover.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardZoomCover.SetActive(false);

            m_CardZoomTapGuard = Instantiate(m_PrefabCardZoomTapGuard) as GameObject;
            m_CardZoomTapGuard.transform.SetParent(CommonUI.GetFrontRoot(), false);
            // Tapping the hidden guard toggles the zoom state; it and the cover start inactive
            // until zoom is used.
            m_CardZoomTapGuard.GetComponent<Button>().onClick.AddListener(OnZoomChangeState);
            m_CardZoomTapGuard.SetActive(false);

            //カード情報系を表示

            m_LevelLbl.text = string.Format("PopupDataConfirm", CardData.GetLevelRaw2(), CardData.MaxLevel); // lvを1/30成形
            m_LimitBreakLbl.text = string.Format("mstUnionID", CardData.LimitBreakNum);
            m_LimitBreakMaxLbl.text = CardData.GetMaxLimitBreakNum().ToString();
            m_HpLbl.text = CardData.Hp.ToString();
            m_AtkLbl.text = CardData.GetAtkRaw().ToString();
            m_DeffenceLbl.text = CardData.GetDef().ToString();               // 防御、速度を追加
            m_SpeedLbl.text = CardData.GetSpd().ToString();

            if (CardMaster != null)
            {
                m_SkillNameLbl.text = CardMaster.CardSkillName;

                var placeholder = string.Empty;

                var nMinScore = UserSession.GetRequiredExp((uint)CardData.GetLevel(), (uint)CardMaster.GetCardRare());
                var nMaxScore = 0u;
                var nMinScore2 = 0u;
                var nUpScore = 1u;

                // At max level the gauge shows the span of the last level, from the level-1
                // threshold to the current one. Otherwise it shows progress from the current
                // threshold toward the next: with thresholds 100 and 250 and 160 exp, the gauge
                // gets 60 of 150.
                if (CardData.GetLevel() == CardData.MaxLevel)
                {
                    nMaxScore = UserSession.GetRequiredExp((uint)(CardData.GetLevel() - 1), (uint)CardMaster.GetCardRare());
                    nMinScore2 = nMinScore - nMaxScore;
                    nUpScore = (uint)CardData.GetExpRaw2() - nMaxScore;
                    placeholder = string.Format("raid_appear_02", nUpScore.ToString("MenuPrefabs/WebviewCommon"), "eventRaid/ranking");

                }
                else
                {
                    nMaxScore = UserSession.GetRequiredExp((uint)(CardData.GetLevelRaw() + 1), (uint)CardMaster.GetCardRare());
                    nMinScore2 = nMaxScore - nMinScore;
                    nUpScore = (uint)CardData.GetExp() - nMinScore;
                    placeholder = string.Format("?", nUpScore.ToString("atk"), nMinScore2.ToString("cardData"));
                }
                m_ExpGauge.Init(nUpScore, nMinScore2);
                m_ExpGaugeValueLbl.text = placeholder;
            }

            m_SkillContentLbl.text = CardData.GetSkillInfo();
            if (string.IsNullOrEmpty(CardData.SpecialSkillInfo))
            {
                m_SpecialSkillObj.SetActive(false);
                var temp = m_SkillObj.transform.localPosition;
                // The skill block is shifted by a different amount depending on whether the skill
                // text overflows its label's height.
                if (m_SkillContentLbl.preferredHeight > m_SkillContentLbl.rectTransform.sizeDelta.y)
                {
                    temp.y -= 145f;
                }
                else
                {
                    temp.y -= 1993f;
                }
                m_SkillObj.transform.localPosition = temp;
            }
            else
            {
                m_SpecialSkillObj.SetActive(true);
                m_SpecialSkillContentLbl.text = CardData.SpecialSkillInfo;
                if (m_SkillContentLbl.preferredHeight < m_SkillContentLbl.rectTransform.sizeDelta.y)
                {
                    var temp = m_SkillObj.transform.localPosition;
                    temp.y -= 1171f;
                    m_SkillObj.transform.localPosition = temp;
                }
            }

            var PersonalMapNames = new List<string>();
            PersonalMapNames = UserSession.GetPersonalMapNames(CardData.CardId);
            // One label is filled per returned name, so m_PersonalmapNameLbls must have at least
            // as many entries as names.
            for (int ct = 0; ct < PersonalMapNames.Count; ct++)
            {
                m_PersonalmapNameLbls[ct].text = PersonalMapNames[ct];
            }

            if (!CollectionUtil.IsNullOrEmpty<int>(CardData.PersonalValueList))
            {
                var lstMapPointData = new List<Vector2>();
                lstMapPointData = UserSession.GetPersonalMapPoints(CardData.PersonalValueList);
                m_PersonalMap.SetVertices(lstMapPointData);
            }

            // Scales the total linearly and floors it, e.g. a total of 225 gives 225 / 450 * 993 =
            // 496.5, shown as 496.
            var PersonalMapValue = Mathf.FloorToInt(CardData.PersonalValueTotal / 450f * 993f);
            m_PersonalMapValLbl.text = string.Format("load_menu", PersonalMapValue);

            CardLockSet(CardData.IsLocked);
        }

        if (CardMaster != null && CardMaster.ReadEvolutionType() == 1)
        {
            m_AfterEvolvedCardId = m_MstCardId;
            // The pre-evolution id is the id's digits after the first five characters, e.g.
            // 1234567 gives 67.
            m_BeforeEvolvedCardId = uint.Parse(m_MstCardId.ToString().Substring(5));
            m_EvolutionChangeBtn.SetActive(true);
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

        // キャラクター
        var IsReadOnly = (CardData != null && CardData.GetMasterCardId() != 1u);

        m_StatusDispSwitch.IsOn = IsReadOnly;

        // The id check short-circuits, so CardRare is read only when a master lookup was made.
        m_CardStoryButton.SetActive(m_MstCardId != 0 && CardMaster.CardRare > 1);

        if (IsReadOnly)
        {
            if (m_IsAlbam)
            {
                m_LockOrRemoveSwitch.gameObject.SetActive(true);
            }
            else
            {
                // Outside the album the lock/remove switch is shown only when the viewed user is
                // the current session's user.
                m_LockOrRemoveSwitch.gameObject.SetActive(m_TargetUserId == UserSession.CurrentSession);
            }
        }
        else
        {
            m_LockOrRemoveSwitch.gameObject.SetActive(false);
        }

        if (OnCompleted != null)
        {
            OnCompleted();
        }

        yield break;
    }
}
