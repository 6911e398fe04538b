/*
 * Coroutine that fills the card status menu for one card. It looks up the card's master record,
 * builds the zoom, card info, lock icon and tap guard objects under the front UI root, and writes
 * level, stats, experience, skill and personal map values into labels. It then sets up the
 * evolution button and the lock/remove switch. The master record is fetched only when m_MstCardId
 * is nonzero. All card-dependent UI is skipped when cardData is null, but the evolution and switch
 * steps still run. onCompleted is invoked at the very end, after the yield on the card info
 * initialisation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CardStatus : BaseMenu
{
    /// <summary>
    /// 説明描画
    /// </summary>
    private IEnumerator Show(CardData3 cardData, Action onCompleted)
    {
        CardMaster cardMaster = null;
        if (m_MstCardId != 0)
        {
            // Master records are looked up by the card id's decimal string.
            cardMaster = MasterTable<CardMaster>.Find(m_MstCardId.ToString());
        }

        if (cardData != null)
        {
            // カードのプレハブを取得.
            m_CardZoomSideBar = (GameObject)Instantiate(m_PrefabZoomSideBar);
            m_CardZoomSideBar.transform.SetParent(CommonUI.GetFrontRoot(), false);
            // Created inactive; nothing in this method activates it.
            m_CardZoomSideBar.SetActive(false);

            GameObject cardInfoObject = (GameObject)Instantiate(m_PrefabCardInfo);
            if (cardInfoObject.GetComponent<CardInfo>() != null)
            {
                m_CardInfo = cardInfoObject.GetComponent<CardInfo>();
            }
            // Resets the skill block to its base position so the y offsets subtracted further down
            // apply from a fixed start on every call instead of piling up.
            m_SkillObj.transform.localPosition = SKILL_OBJ_POS;

            m_CardInfo.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardInfo.transform.localPosition = CARDINFO_OBJ_POS;
            m_CardInfo.transform.localScale = CARDINFO_OBJ_SCALE;
            m_CardObjectMove = m_CardInfo.GetUtilObjectMove;
            if (m_CardInfo != null)
            {
                // The coroutine waits here until the card info has been initialised with the card
                // id and evolution state, so the click callback below is attached to a ready
                // object.
                yield return m_CardInfo.InitSetCoroutine(m_MstCardId, cardData.GetEvolutionState());
            }

            m_CardInfo.SetClickCallback((cardInfo) => { OnCardZoom(); });
            m_CardLockIcon = (GameObject)Instantiate(m_PrefabCardLockIcon);
            m_CardLockIcon.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardLockIcon.transform.localPosition = CARDINFO_LOCK_ICON_OBJ_POS;
            m_CardLockIcon.transform.localScale = Vector3.one;
            m_CardZoomCover = (GameObject)Instantiate(m_PrefabZoomCover);
            m_CardZoomCover.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardZoomCover.SetActive(false);
            m_CardZoomTapGuard = (GameObject)Instantiate(m_PrefabCardZoomTapGuard);
            m_CardZoomTapGuard.transform.SetParent(CommonUI.GetFrontRoot(), false);
            // Tapping the guard routes to OnZoomChangeState.
            m_CardZoomTapGuard.GetComponent<Button>().onClick.AddListener(OnZoomChangeState);
            m_CardZoomTapGuard.SetActive(false);

            // Shown as raw level over max level.
            m_LevelLbl.text = string.Format("{0}/{1}", new object[] {
                    cardData.GetLevelRaw2(),
                    cardData.GetMaxLevel()});
            m_LimitBreakLbl.text = string.Format("+ {0}", cardData.LimitBreakNum);
            m_LimitBreakMaxLbl.text = cardData.GetMaxLimitBreakNumRaw().ToString();
            m_HpLbl.text = cardData.Hp.ToString();
            m_AtkLbl.text = cardData.GetAtk().ToString();
            m_DeffenceLbl.text = cardData.GetDef().ToString();
            m_SpeedLbl.text = cardData.GetSpd().ToString();
            if (cardMaster != null)
            {
                m_SkillNameLbl.text = cardMaster.CardSkillName;
                string exp = string.Empty;
                // Experience values come from UserSession.GetExpColcLv per level and rarity; the
                // gauge shows progress between two of those values.
                uint currentExp_Lv = UserSession.GetExpColcLv((uint)cardData.GetLevel(), (uint)cardMaster.CardRare);

                uint maxExp_Lv = 1;
                uint maxExp = 0;
                uint currentExp_WithLock = 0;
                // Example below max level: if the current level's value is 1000, the next level's
                // is 1500 and GetExpRaw is 1200, the gauge gets 200 of 500. The label pads these
                // to six and five digits.
                if (cardData.GetLevel() == cardData.GetMaxLevel())
                {
                    // 最大Lvの場合.
                    maxExp_Lv = UserSession.GetExpColcLv((uint)(cardData.Level - 1), (uint)cardMaster.CardRare);
                    // At max level the span runs from the previous level's value to the current
                    // one, and the current amount is measured from the previous level using
                    // GetExpRaw2.
                    maxExp = currentExp_Lv - maxExp_Lv;
                    currentExp_WithLock = (uint)cardData.GetExpRaw2() - maxExp_Lv;
                    exp = string.Format(Consts.GetInstance().FORMAT_2VALUE_SLASH, currentExp_WithLock.ToString("D6"), maxExp.ToString("D5"));
                }
                else
                {
                    // 最大Lv以外の場合.
                    maxExp_Lv = UserSession.GetExpColcLv((uint)(cardData.Level + 1), (uint)cardMaster.CardRare);
                    maxExp = maxExp_Lv - currentExp_Lv;
                    currentExp_WithLock = (uint)cardData.GetExpRaw() - currentExp_Lv;
                    exp = string.Format(Consts.GetInstance().FORMAT_2VALUE_SLASH, currentExp_WithLock.ToString("D6"), maxExp.ToString("D5"));
                }

                // The gauge gets the same two numbers as the label.
                m_ExpGauge.Init(currentExp_WithLock, maxExp);
                m_ExpGaugeValueLbl.text = exp;
            }

            m_SkillContentLbl.text = cardData.GetSkillInfo();
            // 特殊仕様のスキル表示.
            if (string.IsNullOrEmpty(cardData.GetSpecialSkillInfo()))
            {
                // With no special skill text the special block is hidden. The skill block drops
                // 1466 in y when its text is taller than the label rect (for example, preferred
                // height 300 against a rect height of 200), otherwise it drops 894.
                m_SpecialSkillObj.SetActive(false);
                Vector3 v3 = m_SkillObj.transform.localPosition;
                if (m_SkillContentLbl.preferredHeight > m_SkillContentLbl.rectTransform.sizeDelta.y)
                {
                    v3.y -= 1466;
                }
                else
                {
                    v3.y -= 894;
                }
                m_SkillObj.transform.localPosition = v3;
            }
            else
            {
                m_SpecialSkillObj.SetActive(true);
                m_SpecialSkillContentLbl.text = cardData.GetSpecialSkillInfo();
                // With special skill text, the skill block moves 257 down only when its text fits
                // inside the label rect.
                if (m_SkillContentLbl.preferredHeight < m_SkillContentLbl.rectTransform.sizeDelta.y)
                {
                    Vector3 v3 = m_SkillObj.transform.localPosition;
                    v3.y -= 257;
                    m_SkillObj.transform.localPosition = v3;
                }
            }

            // パーソナルマップの表示.
            List<string> personalMapNames = new List<string>();
            personalMapNames = UserSession.GetMonsterNameListByCSV(cardData.GetMasterCardId());
            // Names are written by list position, so m_PersonalmapNameLbls needs at least as many
            // entries as the CSV lookup returns.
            for (int id = 0; id < personalMapNames.Count; ++id)
            {
                m_PersonalmapNameLbls[id].text = personalMapNames[id];
            }

            if (!CollectionUtil.IsNullOrEmpty<int>(cardData.PersonalValueList))
            {
                List<Vector2> iconPositionList = new List<Vector2>();
                iconPositionList = UserSession.GetIconPositionByCSV(cardData.PersonalValueList);
                // When PersonalValueList is null or empty, SetVertices is not called and the map
                // keeps whatever it had.
                m_PersonalMap.SetVertices(iconPositionList);
            }

            // Scales the total by 1311/929 and floors it; for example, a total of 100 gives
            // 141.12, shown as 141.
            int personalMapValue = Mathf.FloorToInt(cardData.PersonalValueTotal / 929f * 1311f);
            m_PersonalMapValLbl.text = string.Format(Consts.GetInstance().WEIGHT_PERCENT, personalMapValue);

            CardLockSet(cardData.GetIsLockedRaw2());
        }

        // 進化ボタン.
        if (cardMaster != null && cardMaster.EvolutionType == 0)
        {
            // EvolutionType 0 takes m_MstCardId as the evolved id and parses the characters from
            // index 8 onward as the pre-evolution id; the change button stays hidden.
            m_AfterEvolvedCardId = m_MstCardId;
            m_BeforeEvolvedCardId = uint.Parse(m_MstCardId.ToString().Substring(8));
            m_EvolutionChangeBtn.SetActive(false);
            EvolvedChangeBtnSet(false);
        }
        else if (cardMaster != null && m_HaveEvolutionFlg)
        {
            // Otherwise, when the evolution flag is set, the current id is the pre-evolution id
            // and the master supplies the evolved id.
            m_AfterEvolvedCardId = cardMaster.ReadEvolutionCardId();
            m_BeforeEvolvedCardId = m_MstCardId;
            m_EvolutionChangeBtn.SetActive(true);
            EvolvedChangeBtnSet(true);
        }
        else
        {
            m_EvolutionChangeBtn.SetActive(false);
        }

        // Read-only when there is no card data or GetMasterCardIdRaw is anything but 1; this value
        // picks the status display and the lock/remove visibility.
        bool isReadOnly = cardData == null || cardData.GetMasterCardIdRaw() != 1;
        m_StatusDispSwitch.Switch(isReadOnly);

        m_CardStoryButton.SetActive(m_MstCardId != 0 && cardMaster.CardRare > 1);

        if (isReadOnly)
        {
            if (m_IsAlbam)
            {
                m_LockOrRemoveSwitch.gameObject.SetActive(false);
            }
            else
            {
                // Outside the album, the lock/remove switch shows only when the viewed user
                // matches UserSession.CurrentSession.
                m_LockOrRemoveSwitch.gameObject.SetActive(m_TargetUserId == UserSession.CurrentSession);
            }
        }
        else
        {
            m_LockOrRemoveSwitch.gameObject.SetActive(false);
        }

        // Runs only after every step above, including the awaited card info initialisation, has
        // finished.
        if (onCompleted != null)
        {
            onCompleted();
        }
    }
}
