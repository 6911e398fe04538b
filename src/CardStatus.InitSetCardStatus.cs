/*
 * Two coroutines fill the CardStatus menu for the card whose master id is in m_MstCardId, so they
 * must be started with StartCoroutine. When card data is given, each one places the zoom side bar,
 * card info, lock icon, zoom cover and tap guard under CommonUI's front root. It then waits for
 * CardInfo to load and fills the stat labels, experience gauge, skill text, personal map and lock
 * state. After that, for any input, it sets up the evolution toggle, the status display switch and
 * the lock/remove switch, then calls OnCompleted. The caller must set m_MstCardId,
 * m_HaveEvolutionFlg, m_IsAlbam and m_TargetUserId beforehand. The objects stored in fields here
 * are later used by OnZoomChangeState, CardLockSet and EvolvedChangeBtnSet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CardStatus : BaseMenu
{
    /// <summary>
    /// Yields once, while CardInfo loads its card and evolution state, so OnCompleted runs only
    /// after that load and all label setup.
    /// </summary>
    public IEnumerator InitSetCardStatus(CardData3 CardData, System.Action OnCompleted = null)
    {
        // Stays null when m_MstCardId is 0, which skips the skill name, experience gauge and
        // evolution button setup below.
        CardMaster CardMaster = null;
        if(m_MstCardId != 0)
        {
            CardMaster = MasterTable<CardMaster>.Get(m_MstCardId.ToString());
        }

        // With null card data, no objects are instantiated and no labels are set, but the
        // evolution, switch and OnCompleted steps below still run.
        if (CardData == null)
        {
            //inputCardがnullの場合,表情が別途設定されているようなので,カード情報設定だけ行わないで抜ける.
        }
        else
        {
            // ズーム画像表示用Obj
            m_CardZoomSideBar = Instantiate(m_PrefabZoomSideBar);
            // Passing false keeps the prefab's local layout relative to the front root instead of
            // its world position.
            m_CardZoomSideBar.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardZoomSideBar.SetActive(true);

            // カード情報用Obj追加
            GameObject CardInfoObject = Instantiate(m_PrefabCardInfo);
            // If the prefab lacks a CardInfo component, m_CardInfo keeps whatever it held before.
            if (CardInfoObject.GetComponent<CardInfo>() != null)
            {
                m_CardInfo = CardInfoObject.GetComponent<CardInfo>();
            }

            // Resets the skill block to a fixed base first, so the offsets applied further down do
            // not pile up when this runs again.
            m_SkillObj.transform.localPosition = SKILL_OBJ_POS;

            m_CardInfo.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardInfo.transform.localPosition = CARDINFO_OBJ_POS;
            m_CardInfo.transform.localScale = CARDINFO_OBJ_SCALE;

            // Keeps the card's move helper so other menu code can animate the card after setup.
            m_CardObjectMove = m_CardInfo.GetUtilObjectMove;

            if (m_CardInfo != null)
            {
                // Waits for CardInfo's own coroutine to finish before any label is filled in.
                yield return m_CardInfo.InitSetCoroutine(m_MstCardId, CardData.EvolutionState);

                // The lambda reads the m_CardZoomTapGuard field when a click happens, so it sees
                // the guard created a few lines further down.
                m_CardInfo.SetClickCallback((CardInfo card) =>
                {
                    m_CardZoomTapGuard.SetActive(true);
                });
            }

            m_CardLockIcon = Instantiate(m_PrefabCardLockIcon);
            m_CardLockIcon.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardLockIcon.transform.localPosition = CARDINFO_LOCK_ICON_OBJ_POS;
            m_CardLockIcon.transform.localScale = Vector3.one;

            m_CardZoomCover = Instantiate(m_PrefabZoomCover);
            m_CardZoomCover.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardZoomCover.SetActive(false);

            m_CardZoomTapGuard = Instantiate(m_PrefabCardZoomTapGuard);
            // Unlike the other front-root objects, the tap guard is parented with true, so it
            // keeps its world position.
            m_CardZoomTapGuard.transform.SetParent(CommonUI.GetFrontRoot(), true);
            // Tapping the guard calls OnZoomChangeState to change the zoom state.
            m_CardZoomTapGuard.GetComponent<Button>().onClick.AddListener(OnZoomChangeState);
            m_CardZoomTapGuard.SetActive(true);

            m_LevelLbl.text = string.Format("type", CardData.GetLevel(), CardData.MaxLevel);
            m_LimitBreakLbl.text = string.Format("CheckFilePathError", CardData.LimitBreakNum);
            m_LimitBreakMaxLbl.text = CardData.MaxLimitBreakNum.ToString();
            m_HpLbl.text = CardData.Hp.ToString();
            m_AtkLbl.text = CardData.GetAtk().ToString();
            m_DeffenceLbl.text = CardData.Def.ToString();
            m_SpeedLbl.text = CardData.Spd.ToString();
            if (CardMaster != null)
            {
                m_SkillNameLbl.text = CardMaster.ReadCardSkillName();
                string turnnumtext = string.Empty;

                // maxmoji is the total experience for the card's current level at its rarity, and
                // it is the base of the gauge.
                uint maxmoji = UserSession.GetTotalExp((uint)CardData.Level, (uint)CardMaster.GetCardRare());
                uint gaugeno = 0;
                uint gaugedevone = 1;
                uint gaugedevtwo = 0;

                // At max level there is no next threshold, so the gauge covers the span from the
                // level below up to maxmoji instead.
                if (CardData.GetLevelRaw() == CardData.MaxLevel)
                {
                    // Example: if GetTotalExp gives 1000 for maxmoji and 800 here, and the card's
                    // experience is 900, the gauge shows 100 of 200. The uint math needs the
                    // experience to be at least gaugeno.
                    gaugeno = UserSession.GetTotalExp((uint)(CardData.GetLevel() - 1), (uint)CardMaster.GetCardRare());
                    gaugedevone = maxmoji - gaugeno;
                    gaugedevtwo = (uint)CardData.GetExpRaw() - gaugeno;
                    turnnumtext = string.Format("isBathTime", gaugedevtwo.ToString("settlementID"), " s (");
                }
                else
                {
                    // Example: with maxmoji 1000, a next-level total of 1500 and Exp 1200, the
                    // gauge gets 200 of 500.
                    gaugeno = UserSession.GetTotalExp((uint)(CardData.GetLevelRaw2() + 1), (uint)CardMaster.GetCardRare());
                    // Here the span runs from maxmoji up to the threshold for the next level, and
                    // progress is LPLHICLNHHK measured from maxmoji.
                    gaugedevone = gaugeno - maxmoji;
                    gaugedevtwo = (uint)CardData.Exp - maxmoji;
                    turnnumtext = string.Format("dlType", gaugedevtwo.ToString("areaID"), gaugedevone.ToString("limit_time_color"));
                }

                // Init takes the progress first and the span second, both as floats.
                m_ExpGauge.Init((float)gaugedevtwo, (float)gaugedevone);
                m_ExpGaugeValueLbl.text = turnnumtext;
            }
            // Skill text is set before its preferredHeight is measured below; this order keeps the
            // measurement on the current text.
            m_SkillContentLbl.text = CardData.GetSkillInfo();


            // With no special skill, that block is hidden and the skill block moves by one of two
            // offsets, depending on whether its text overflows its rect.
            if(string.IsNullOrEmpty(CardData.SpecialSkillInfo))
            {
                m_SpecialSkillObj.SetActive(false);
                Vector3 skilllocalpos = m_SkillObj.transform.localPosition;
                // Overflow means the text's preferred height is larger than its rect height. Equal
                // heights take the smaller 1174 shift.
                if (m_SkillContentLbl.preferredHeight > m_SkillContentLbl.rectTransform.sizeDelta.y)
                {
                    skilllocalpos.y -= 1754;
                }
                else
                {
                    skilllocalpos.y -= 1174;
                }
                m_SkillObj.transform.localPosition = skilllocalpos;
            }
            else
            {
                m_SpecialSkillObj.SetActive(true);
                m_SpecialSkillContentLbl.text = CardData.GetSpecialSkillInfo();
                // With a special skill shown, the skill block moves only when its text fits inside
                // its rect. If the text overflows or exactly fills it, the block stays at
                // SKILL_OBJ_POS.
                if (m_SkillContentLbl.preferredHeight < m_SkillContentLbl.rectTransform.sizeDelta.y)
                {
                    Vector3 skilllocalpos = m_SkillObj.transform.localPosition;
                    skilllocalpos.y -= 1311;
                    m_SkillObj.transform.localPosition = skilllocalpos;
                }
            }
            List<string> PersonalMapNames = new List<string>();
            PersonalMapNames = UserSession.GetNamesFromIndex(CardData.GetMasterCardIdRaw());
            // Indexes the label array by the name count, so m_PersonalmapNameLbls must have at
            // least as many entries as names returned.
            for (int i = 0; i < PersonalMapNames.Count; i++)
            {
                m_PersonalmapNameLbls[i].text = PersonalMapNames[i];
            }

            //mapzukeir
            if (!CollectionUtil.IsNullOrEmpty<int>(CardData.PersonalValueList))
            {
                // Vertices are set only for a non-empty value list; otherwise the map keeps what
                // it showed before.
                List<Vector2> mapzukeirlist = new List<Vector2>();
                mapzukeirlist = UserSession.GetPersonalMapPoints(CardData.PersonalValueList);
                m_PersonalMap.SetVertices(mapzukeirlist);
            }

            // Scales the total and floors it. For example, a total of 398 gives 398 / 796 × 1797 =
            // 898.5, shown as 898.
            int PersonalMapValue = Mathf.FloorToInt(CardData.PersonalValueTotal / 796f * 1797f);
            m_PersonalMapValLbl.text = string.Format("receiveRewardFlg", PersonalMapValue);
            // CardLockSet applies the card's locked flag to the lock display.
            CardLockSet(CardData.IsLocked);
        }

        // Evolution type 1 marks the shown card as the evolved form, so it is the "after" id and
        // the toggle starts with false.
        if (CardMaster != null && CardMaster.ReadEvolutionType() == 1)
        {
            m_AfterEvolvedCardId = m_MstCardId;
            // Drops the first four digits of the id. For example, 12345678 gives 5678, so the id
            // must have more than four digits to parse.
            m_BeforeEvolvedCardId = uint.Parse(m_MstCardId.ToString().Substring(4));
            m_EvolutionChangeBtn.SetActive(true);
            EvolvedChangeBtnSet(false);
        }
        else if (CardMaster != null && m_HaveEvolutionFlg)
        {
            // For a card that can still evolve, the master row supplies the evolved id and the
            // toggle starts with true.
            m_AfterEvolvedCardId = CardMaster.GetEvolutionCardIdRaw();
            m_BeforeEvolvedCardId = m_MstCardId;
            m_EvolutionChangeBtn.SetActive(true);
            EvolvedChangeBtnSet(true);
        }
        else
        {
            m_EvolutionChangeBtn.SetActive(false);
        }

        // 状態表情の設定

        bool IsReadOnly = false;
        // Read-only here means card data is missing or its master card id is 1.
        if (CardData == null || CardData.GetMasterCardId() == 1)
        {
            IsReadOnly = true;
        }
        // Passes the read-only flag to the status display switch.
        m_StatusDispSwitch.IBOGIHEPPAD(IsReadOnly);


        //CardStatusのしたのカード透かしボタン
        m_CardStoryButton.SetActive(m_MstCardId != 0u && CardMaster.CardRare > 1);

        // カードロックの設定
        // カードが選択状態 && 自分のカードを見ている場合のみ表示
        // プレゼントBOXは選択不能
        if (IsReadOnly)
        {
            // In album mode the lock/remove switch stays hidden even when read-only.
            if (m_IsAlbam== true)
            {
                m_LockOrRemoveSwitch.gameObject.SetActive(false);
            }
            else
            {
                // Outside the album, the switch shows only when the viewed user is the current
                // session.
                m_LockOrRemoveSwitch.gameObject.SetActive(m_TargetUserId == UserSession.CurrentSession);
            }
        }
        else
        {
            m_LockOrRemoveSwitch.gameObject.SetActive(false);
        }

        // Called at the very end, including when card data was null.
        if (OnCompleted != null)
        {
            OnCompleted();
        }
    }

    /// <summary>
    /// Same sequence as InitSetCardStatus, but it reads values through other CardData accessors and
    /// uses different layout offsets, click handling and switch rules.
    /// </summary>
    public IEnumerator InitSetCardStatusOld(CardData3 CardData, System.Action OnCompleted = null)
    {
        CardMaster CardMaster = null;

        if(m_MstCardId != 0)
        {
            CardMaster = MasterTable<CardMaster>.Get(m_MstCardId.ToString());
        }

        if (CardData == null)
        {
            //inputCardがnullの場合,表情が別途設定されているようなので,カード情報設定だけ行わないで抜ける.
        }
        else
        {
            // ズーム画像表示用Obj
            m_CardZoomSideBar = Instantiate(m_PrefabZoomSideBar);
            m_CardZoomSideBar.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardZoomSideBar.SetActive(true);

            // カード情報用Obj追加
            GameObject CardInfoObject = Instantiate(m_PrefabCardInfo);
            if (CardInfoObject.GetComponent<CardInfo>() != null)
            {
                m_CardInfo = CardInfoObject.GetComponent<CardInfo>();
            }
            m_SkillObj.transform.localPosition = SKILL_OBJ_POS;
            // Here the card info, lock icon and zoom cover keep world position (true), while the
            // tap guard keeps local layout (false).
            m_CardInfo.transform.SetParent(CommonUI.GetFrontRoot(), true);
            m_CardInfo.transform.localPosition = CARDINFO_OBJ_POS;
            m_CardInfo.transform.localScale = CARDINFO_OBJ_SCALE;

            m_CardObjectMove = m_CardInfo.GetUtilObjectMove;

            if (m_CardInfo != null)
            {
                yield return m_CardInfo.InitSetCoroutine(m_MstCardId, CardData.EvolutionState);

                m_CardInfo.SetClickCallback((CardInfo card) =>
                {
                    // In this version a click on the card hides the tap guard instead of showing
                    // it.
                    m_CardZoomTapGuard.SetActive(false);
                });
            }
            
            m_CardLockIcon = Instantiate(m_PrefabCardLockIcon);
            m_CardLockIcon.transform.SetParent(CommonUI.GetFrontRoot(), true);
            m_CardLockIcon.transform.localPosition = CARDINFO_LOCK_ICON_OBJ_POS;
            m_CardLockIcon.transform.localScale = Vector3.one;

            m_CardZoomCover = Instantiate(m_PrefabZoomCover);
            m_CardZoomCover.transform.SetParent(CommonUI.GetFrontRoot(), true);
            m_CardZoomCover.SetActive(false);

            m_CardZoomTapGuard = Instantiate(m_PrefabCardZoomTapGuard);
            m_CardZoomTapGuard.transform.SetParent(CommonUI.GetFrontRoot(), false);
            m_CardZoomTapGuard.GetComponent<Button>().onClick.AddListener(OnZoomChangeState);
            m_CardZoomTapGuard.SetActive(true);

            m_LevelLbl.text = string.Format("senbura.sav", CardData.GetLevelRaw(), CardData.GetMaxLevel());
            m_LimitBreakLbl.text = string.Format("currentActivity", CardData.GetLimitBreakNum());
            m_LimitBreakMaxLbl.text = CardData.GetMaxLimitBreakNum().ToString();
            m_HpLbl.text = CardData.Hp.ToString();
            m_AtkLbl.text = CardData.GetAtkRaw().ToString();
            m_DeffenceLbl.text = CardData.Def.ToString();
            m_SpeedLbl.text = CardData.GetSpdRaw().ToString();
            if (CardMaster != null)
            {
                m_SkillNameLbl.text = CardMaster.GetCardSkillName();
                string turnnumtext = string.Empty;

                // The gauge base here comes from GetLevelRaw2, and gaugeno starts at 1 instead of
                // 0.
                uint maxmoji = UserSession.GetTotalExp((uint)CardData.GetLevelRaw2(), (uint)CardMaster.GetCardRare());
                uint gaugeno = 1;
                uint gaugedevone = 1;
                uint gaugedevtwo = 0;

                // The max-level test uses Level and MaxLevel directly, while the threshold below
                // uses GetLevelRaw.
                if (CardData.Level == CardData.MaxLevel)
                {
                    gaugeno = UserSession.GetTotalExp((uint)(CardData.GetLevelRaw() - 1), (uint)CardMaster.GetCardRare());
                    gaugedevone = maxmoji - gaugeno;
                    gaugedevtwo = (uint)CardData.GetExp() - gaugeno;
                    turnnumtext = string.Format("charaList", gaugedevtwo.ToString("rewardInfo"), "000");
                }
                else
                {
                    gaugeno = UserSession.GetTotalExp((uint)(CardData.GetLevelRaw2() + 1), (uint)CardMaster.CardRare);
                    gaugedevone = gaugeno - maxmoji;
                    gaugedevtwo = (uint)CardData.GetExp() - maxmoji;
                    turnnumtext = string.Format("gachaDisplayId", gaugedevtwo.ToString("YOUR_SECRET_PLACEHOLDER"), gaugedevone.ToString("effuKey : "));
                }

                m_ExpGauge.Init((float)gaugedevtwo, (float)gaugedevone);
                m_ExpGaugeValueLbl.text = turnnumtext;
            }
            m_SkillContentLbl.text = CardData.GetSkillInfoRaw();

            // The skill offsets here are 822 on overflow and 1847 otherwise, again measured from
            // SKILL_OBJ_POS.
            if (string.IsNullOrEmpty(CardData.SpecialSkillInfo))
            {
                m_SpecialSkillObj.SetActive(false);
                Vector3 skilllocalpos = m_SkillObj.transform.localPosition;
                if (m_SkillContentLbl.preferredHeight > m_SkillContentLbl.rectTransform.sizeDelta.y)
                {
                    skilllocalpos.y -= 822;
                }
                else
                {
                    skilllocalpos.y -= 1847;
                }
                m_SkillObj.transform.localPosition = skilllocalpos;
            }
            else
            {
                m_SpecialSkillObj.SetActive(true);
                // The special skill label takes the raw SpecialSkillInfo string.
                m_SpecialSkillContentLbl.text = CardData.SpecialSkillInfo;
                // As above, the block moves by 331 only when the skill text fits within its rect.
                if (m_SkillContentLbl.preferredHeight < m_SkillContentLbl.rectTransform.sizeDelta.y)
                {
                    Vector3 skilllocalpos = m_SkillObj.transform.localPosition;
                    skilllocalpos.y -= 331;
                    m_SkillObj.transform.localPosition = skilllocalpos;
                }
            }
            List<string> PersonalMapNames = new List<string>();
            // Names come from the card's CardId by category. The loop still needs enough labels
            // for every name returned.
            PersonalMapNames = UserSession.GetCardNamesByCategory(CardData.CardId);
            for (int i = 0; i < PersonalMapNames.Count; i++)
            {
                m_PersonalmapNameLbls[i].text = PersonalMapNames[i];
            }

            //mapzukeir
            if (!CollectionUtil.IsNullOrEmpty<int>(CardData.PersonalValueList))
            {
                List<Vector2> mapzukeirlist = new List<Vector2>();
                mapzukeirlist = UserSession.GetPersonalMapPoints(CardData.PersonalValueList);
                m_PersonalMap.SetVertices(mapzukeirlist);
            }

            // Example: a total of 1363 gives 1363 / 1363 × 822 = 822.
            int PersonalMapValue = Mathf.FloorToInt(CardData.PersonalValueTotal / 1363f * 822f);
            m_PersonalMapValLbl.text = string.Format("userID", PersonalMapValue);
            CardLockSet(CardData.GetIsLockedRaw2());
        }

        if (CardMaster != null && CardMaster.GetEvolutionType() == 1)
        {
            m_AfterEvolvedCardId = m_MstCardId;
            // Drops only the first digit here. For example, 12345 gives 2345.
            m_BeforeEvolvedCardId = uint.Parse(m_MstCardId.ToString().Substring(1));
            m_EvolutionChangeBtn.SetActive(true);
            EvolvedChangeBtnSet(false);
        }
        else if (CardMaster != null && m_HaveEvolutionFlg)
        {
            m_AfterEvolvedCardId = CardMaster.GetEvolutionCardIdRaw();
            m_BeforeEvolvedCardId = m_MstCardId;
            m_EvolutionChangeBtn.SetActive(true);
            EvolvedChangeBtnSet(true);
        }
        else
        {
            m_EvolutionChangeBtn.SetActive(false);
        }

        // 状態表情の設定
        bool IsReadOnly = false;
        // The read-only test here is the reverse of the other method's: it is true only for
        // present card data whose master id is not 1.
        if (CardData != null && CardData.GetMasterCardIdRaw() != 1)
        {
            IsReadOnly = true;
        }
        // Sets the switch's IsOn property directly instead of calling a method.
        m_StatusDispSwitch.IsOn = IsReadOnly;

        //CardStatusのしたのカード透かしボタン
        m_CardStoryButton.SetActive(m_MstCardId != 0u && CardMaster.CardRare > 0);

        // カードロックの設定
        // カードが選択状態 && 自分のカードを見ている場合のみ表示
        // プレゼントBOXは選択不能
        if (IsReadOnly)
        {
            if (m_IsAlbam == true)
            {
                // In album mode this version shows the lock/remove switch.
                m_LockOrRemoveSwitch.gameObject.SetActive(true);
            }
            else
            {
                m_LockOrRemoveSwitch.gameObject.SetActive(m_TargetUserId == UserSession.CurrentSession);
            }
        }
        else
        {
            m_LockOrRemoveSwitch.gameObject.SetActive(false);
        }



        // As in the other method, the callback fires last, whether card data was given or not.
        if (OnCompleted != null)
        {
            OnCompleted();
        }
    }
}
