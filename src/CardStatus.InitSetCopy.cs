/*
 * Builds the card zoom status screen as a coroutine, so it must be started with StartCoroutine
 * because it waits on the card info setup. It reads the master record for m_MstCardId first. When
 * card data is given, it creates the side bar, card info, lock icon, cover and tap guard under the
 * front UI root. It then fills the stat labels, the experience gauge, the skill layout and the
 * personal map. After that it sets the evolution toggle, the status switch, the story button and
 * the lock/remove switch for every caller, and it finishes by invoking onCompleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public partial class CardStatus : BaseMenu
{
    /// <summary>
    /// カードズーム画確認用
    /// </summary>
    public IEnumerator InitSet(CardData3 cardData, Action onCompleted)
    {
        // mstCard stays null when m_MstCardId is 0, and the later steps that use it check for null
        // first.
        CardMaster mstCard = null;
        if (m_MstCardId != 0)
        {
            mstCard = MasterTable<CardMaster>.Get(m_MstCardId.ToString());
        }

        if (cardData != null)
        {
            m_CardZoomSideBar = GameObject.Instantiate(m_PrefabZoomSideBar) as GameObject;
            m_CardZoomSideBar.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardZoomSideBar.SetActive(true);

            GameObject statusDispCardInfoobj = GameObject.Instantiate(m_PrefabCardInfo) as GameObject;
            if (statusDispCardInfoobj.GetComponent<CardInfo>() != null)
            {
                m_CardInfo = statusDispCardInfoobj.GetComponent<CardInfo>();
            }

            // The skill block is put back at its base position here, so the downward offsets
            // applied later are measured from SKILL_OBJ_POS.
            m_SkillObj.transform.localPosition = SKILL_OBJ_POS;

            m_CardInfo.transform.SetParent(CommonUI.GetFrontRoot(), true);
            m_CardInfo.transform.localPosition = CARDINFO_OBJ_POS;
            m_CardInfo.transform.localScale = CARDINFO_OBJ_SCALE;
            m_CardObjectMove = m_CardInfo.GetUtilObjectMove;
            if (m_CardInfo != null)
            {
                // Waits for the card info to finish initialising before the click callback and the
                // labels are set up.
                yield return m_CardInfo.InitSetCoroutine(m_MstCardId, cardData.GetEvolutionState());
            }

            m_CardInfo.SetClickCallback(info => OnCardZoom());
            m_CardLockIcon = GameObject.Instantiate(m_PrefabCardLockIcon) as GameObject;
            m_CardLockIcon.transform.SetParent(CommonUI.GetFrontRoot(), true);
            m_CardLockIcon.transform.localPosition = CARDINFO_LOCK_ICON_OBJ_POS;
            m_CardLockIcon.transform.localScale = Vector3.one;

            m_CardZoomCover = GameObject.Instantiate(m_PrefabZoomCover) as GameObject;
            m_CardZoomCover.transform.SetParent(CommonUI.GetFrontRoot(), true);
            m_CardZoomCover.SetActive(true);

            m_CardZoomTapGuard = GameObject.Instantiate(m_PrefabCardZoomTapGuard) as GameObject;
            m_CardZoomTapGuard.transform.SetParent(CommonUI.GetFrontRoot(), true);
            // The tap guard starts hidden, and clicking it calls OnZoomChangeState.
            m_CardZoomTapGuard.GetComponent<Button>().onClick.AddListener(OnZoomChangeState);
            m_CardZoomTapGuard.SetActive(false);

            m_LevelLbl.text = string.Format(StringMaster.GetString("CardZoom-Level01"), cardData.GetLevel(), cardData.GetMaxLevel());
            // 限界突破回数
            m_LimitBreakLbl.text = string.Format(StringMaster.GetString("Common-MLimitBreak"), cardData.GetLimitBreakNum());
            m_LimitBreakMaxLbl.text = cardData.GetMaxLimitBreakNum().ToString();
            m_HpLbl.text = cardData.Hp.ToString();
            m_AtkLbl.text = cardData.Atk.ToString();
            m_DeffenceLbl.text = cardData.GetDef().ToString();
            m_SpeedLbl.text = cardData.Spd.ToString();

            if (mstCard != null)
            {
                m_SkillNameLbl.text = mstCard.CardSkillName;
                string levelText = string.Empty;
                // nextNeed is the experience threshold for the card's current level at its rarity.
                uint nextNeed = UserSession.GetCardExp((uint)cardData.GetLevel(), (uint)mstCard.GetCardRare());
                uint currentNextNeed = 0;
                uint next = 1;
                uint current = 0;
                // At max level the gauge spans the previous level's threshold up to the current
                // one, and the label uses the end-of-levels format.
                if (cardData.GetLevel() == cardData.GetMaxLevel())
                {
                    currentNextNeed = UserSession.GetCardExp((uint)(cardData.GetLevel() - 1), (uint)mstCard.GetCardRare());
                    next = nextNeed - currentNextNeed;
                    current = (uint)cardData.Exp - currentNextNeed;
                    levelText = string.Format(StringMaster.GetString("CardZoom-ExpEndValue"), current.ToString(), "name");
                }
                else
                {
                    // Worked example: at level 5, GetCardExp(5)=100, GetCardExp(6)=150 and Exp=120
                    // give next=50 and current=20, so the gauge shows 20 of 50. The values are
                    // unsigned, so Exp below nextNeed would wrap around.
                    currentNextNeed = UserSession.GetCardExp((uint)(cardData.GetLevel() + 1), (uint)mstCard.CardRare);
                    next = (uint)currentNextNeed - nextNeed;
                    current = (uint)cardData.Exp - nextNeed;
                    levelText = string.Format(StringMaster.GetString("CardZoom-ExpValue"), current.ToString(), next.ToString());
                }

                // The gauge gets the experience gained within the level and the span of that
                // level.
                m_ExpGauge.Init((float)current, (float)next);
                m_ExpGaugeValueLbl.text = levelText;
            }

            m_SkillContentLbl.text = cardData.GetSkillInfoRaw();
            if (string.IsNullOrEmpty(cardData.GetSpecialSkillInfo()))
            {
                m_SpecialSkillObj.SetActive(false);
                Vector3 skillObjPos = m_SkillObj.transform.localPosition;
                // With no special skill, the block moves down 270 when the skill text is taller
                // than its label and 228 when it fits.
                if (m_SkillContentLbl.preferredHeight > m_SkillContentLbl.rectTransform.sizeDelta.y)
                {
                    skillObjPos.y -= 270.0f;
                }
                else
                {
                    skillObjPos.y -= 228.0f;
                }
                m_SkillObj.transform.localPosition = skillObjPos;
            }
            else
            {
                m_SpecialSkillObj.SetActive(true);
                m_SpecialSkillContentLbl.text = cardData.SpecialSkillInfo;

                // スキルの初期
                if (m_SkillContentLbl.preferredHeight < m_SkillContentLbl.rectTransform.sizeDelta.y)
                {
                    // With a special skill shown, the block moves down only 50, and only when the
                    // skill text fits inside its label.
                    Vector3 skillObjPos = m_SkillObj.transform.localPosition;
                    skillObjPos.y -= 50.0f;
                    m_SkillObj.transform.localPosition = skillObjPos;
                }
            }

            List<string> nameList = new List<string>();
            nameList = UserSession.GetPersonalMapName(cardData.GetMasterCardId());
            // Each name fills the label with the same index, so nameList must not hold more
            // entries than m_PersonalmapNameLbls.
            for (int index = 0; index < nameList.Count; ++index)
            {
                m_PersonalmapNameLbls[index].text = nameList[index];
            }

            // The map vertices are updated only when personal values exist; otherwise the map
            // keeps its earlier shape.
            if (!CollectionUtil.IsNullOrEmpty<int>(cardData.PersonalValueList))
            {
                var UpPos = UserSession.ConvPosId(cardData.PersonalValueList);

                m_PersonalMap.SetVertices(UpPos);
            }

            // The personal value total is scaled by MIN_STATUS_GRAPH_VALUE over ONE_STATUS_SUM and
            // floored to an int for the label.
            int currentStatusSum = Mathf.FloorToInt(cardData.PersonalValueTotal / ONE_STATUS_SUM * MIN_STATUS_GRAPH_VALUE);
            m_PersonalMapValLbl.text = string.Format(StringMaster.GetString("CardPersonalSkill-01"), currentStatusSum);

            // ロック設定
            CardLockSet(cardData.GetIsLockedRaw());
        }

        // 進化チェック
        if (mstCard != null && mstCard.GetEvolutionType() == 0)
        {
            m_AfterEvolvedCardId = m_MstCardId;
            // Substring(0) returns the whole string, so the before and after ids both equal
            // m_MstCardId and the change button stays hidden.
            m_BeforeEvolvedCardId = uint.Parse(m_MstCardId.ToString().Substring(0));
            m_EvolutionChangeBtn.SetActive(false);
            EvolvedChangeBtnSet(true);
        }
        else if (mstCard != null && m_HaveEvolutionFlg == true)
        {
            // 進化させれる
            m_AfterEvolvedCardId = mstCard.EvolutionCardId;
            // For a card that can evolve, the before id is the current card and the after id comes
            // from the master's EvolutionCardId.
            m_BeforeEvolvedCardId = m_MstCardId;
            m_EvolutionChangeBtn.SetActive(true);
            EvolvedChangeBtnSet(false);
        }
        else
        {
            // 進化がない
            m_EvolutionChangeBtn.SetActive(false);
        }

        // The card counts as the player's own only when card data exists and has a non-zero master
        // card id.
        bool isMyCard = cardData != null && cardData.GetMasterCardId() != 0;
        m_StatusDispSwitch.SetStatus(isMyCard);

        // Short-circuiting means rarity is read only when m_MstCardId is non-zero.
        m_CardStoryButton.SetActive(m_MstCardId != 0 && mstCard.GetCardRare() > 0);

        // 自分のカードかどうか
        if (isMyCard)
        {
            // In the album view the lock/remove switch never appears, even for the player's own
            // card.
            if (m_IsAlbam == true)
            {
                // 図鑑の場合はなし
                m_LockOrRemoveSwitch.gameObject.SetActive(false);
            }
            else
            {
                // スカウト直後は対象者のプレイヤーＩＤと自分のユーザーＩＤが異なるので、非表示にする
                m_LockOrRemoveSwitch.gameObject.SetActive(m_TargetUserId == UserSession.CurrentSession);
            }
        }
        else
        {
            // Cards that are not the player's own never get the lock/remove switch.
            m_LockOrRemoveSwitch.gameObject.SetActive(false);
        }

        // onCompleted may be null; when it is set, it runs after all of the setup above.
        if (onCompleted != null)
        {
            onCompleted();
        }
    }
}
