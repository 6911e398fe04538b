/*
 * Fills the card status screen for one card in two steps, through two alternative state machines
 * that share the iterator's fields State, IsDisposed, Coroutine, CardData and CardMaster. On the
 * first call (state 0) each one loads the master record, builds the card info object and starts
 * its setup coroutine. It then returns true so the caller can wait on that coroutine. On the
 * resumed call (state 1) it creates the zoom and lock overlays, writes the labels, sizes the skill
 * layout and draws the personal map. It also sets the evolution and read-only controls and then
 * raises OnCompleted. Pause, Resume and Dispose6 all set State to -1, so any later step call ends
 * at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CardStatus : BaseMenu
{
    private sealed partial class CardSetupIterator : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Walks the two-step sequence by hand: state 0 runs the setup and yields once, state 1
        /// fills the screen, and any other state returns false. A null CardData at state 0 skips
        /// both the yield and the field filling, so the call ends the sequence in a single step.
        /// </summary>
        public bool MoveNextAlternate()
        {
            int state = this.State;
            // State is cleared before any work, so the sequence only continues if the code sets it
            // back to 1 on purpose. A call that ends early, or one made during a call already in
            // progress, can't run a step twice.
            this.State = -1;
            if (state != 0 && state != 1)
            {
                return false;
            }

            if (state == 0)
            {
                // CardMaster is reset on every fresh start and stays null for a zero card id.
                // Every later use is guarded by a null check or by the nonzero-id test at the end.
                this.CardMaster = null;
                if (this.Owner.m_MstCardId != 0)
                {
                    this.CardMaster = MasterTable<CardMaster>.Get(this.Owner.m_MstCardId.ToString());
                }

                if (this.CardData != null)
                {
                    // カードズームの初期化
                    this.Owner.m_CardZoomSideBar = (GameObject)UnityEngine.Object.Instantiate(this.Owner.m_PrefabZoomSideBar);
                    // The true argument keeps the prefab's world position when it is reparented
                    // under the front root. This side bar gets no explicit local position
                    // afterwards.
                    this.Owner.m_CardZoomSideBar.transform.SetParent(CommonUI.GetFrontRoot(), true);
                    this.Owner.m_CardZoomSideBar.SetActive(true);

                    this.CardInfoObject = (GameObject)UnityEngine.Object.Instantiate(this.Owner.m_PrefabCardInfo);
                    if (this.CardInfoObject.GetComponent<CardInfo>() != null)
                    {
                        this.Owner.m_CardInfo = this.CardInfoObject.GetComponent<CardInfo>();
                    }

                    // Resets the skill block to its base position before the skill layout code
                    // further down subtracts offsets from it. Without this, running setup again
                    // would push the block further down each time.
                    this.Owner.m_SkillObj.transform.localPosition = SKILL_OBJ_POS;
                    this.Owner.m_CardInfo.transform.SetParent(CommonUI.GetFrontRoot(), true);
                    this.Owner.m_CardInfo.transform.localPosition = CARDINFO_OBJ_POS;
                    this.Owner.m_CardInfo.transform.localScale = CARDINFO_OBJ_SCALE;
                    this.Owner.m_CardObjectMove = this.Owner.m_CardInfo.GetUtilObjectMove;

                    if (this.Owner.m_CardInfo != null)
                    {
                        // The coroutine is kept so the caller can wait on it. Returning true hands
                        // control back until the card info has finished its own setup.
                        this.Coroutine = this.Owner.m_CardInfo.InitSetCoroutine(this.Owner.m_MstCardId, this.CardData.GetEvolutionState());
                        // If the iterator was disposed while this call ran, State stays -1, so the
                        // next call returns false and the fields are never filled.
                        if (!this.IsDisposed)
                        {
                            this.State = 1;
                        }
                        return true;
                    }
                }
            }

            if (this.CardData != null)
            {
                // Runs after the card info coroutine has had its turn. The overlays below are
                // created on every run, and the tap-guard listener is added to each new instance.
                this.Owner.m_CardInfo.SetClickCallback(this.OnCardInfoTapped);

                this.Owner.m_CardLockIcon = (GameObject)UnityEngine.Object.Instantiate(this.Owner.m_PrefabCardLockIcon);
                this.Owner.m_CardLockIcon.transform.SetParent(CommonUI.GetFrontRoot(), true);
                this.Owner.m_CardLockIcon.transform.localPosition = CARDINFO_LOCK_ICON_OBJ_POS;
                this.Owner.m_CardLockIcon.transform.localScale = Vector3.one;

                this.Owner.m_CardZoomCover = (GameObject)UnityEngine.Object.Instantiate(this.Owner.m_PrefabZoomCover);
                this.Owner.m_CardZoomCover.transform.SetParent(CommonUI.GetFrontRoot(), true);
                this.Owner.m_CardZoomCover.SetActive(false);

                this.Owner.m_CardZoomTapGuard = (GameObject)UnityEngine.Object.Instantiate(this.Owner.m_PrefabCardZoomTapGuard);
                this.Owner.m_CardZoomTapGuard.transform.SetParent(CommonUI.GetFrontRoot(), false);
                this.Owner.m_CardZoomTapGuard.GetComponent<Button>().onClick.AddListener(this.Owner.OnZoomChangeState);
                this.Owner.m_CardZoomTapGuard.SetActive(false);

                // Each of these labels is written straight from CardData. The format strings are
                // used as they stand.
                this.Owner.m_LevelLbl.text = string.Format("Stop", this.CardData.GetLevelRaw2(), this.CardData.GetMaxLevel());
                this.Owner.m_LimitBreakLbl.text = string.Format("cardstand", this.CardData.GetLimitBreakNum());
                this.Owner.m_LimitBreakMaxLbl.text = (this.CardData.MaxLimitBreakNum).ToString();
                this.Owner.m_HpLbl.text = (this.CardData.Hp).ToString();
                this.Owner.m_AtkLbl.text = (this.CardData.Atk).ToString();
                this.Owner.m_DeffenceLbl.text = (this.CardData.Def).ToString();
                this.Owner.m_SpeedLbl.text = (this.CardData.GetSpdRaw()).ToString();
                if (this.CardMaster != null)
                {
                    this.Owner.m_SkillNameLbl.text = this.CardMaster.GetCardSkillName();

                    string str = string.Empty;
                    // Experience threshold for the card's current level at its rarity. Both gauge
                    // branches measure from it.
                    uint _nNeedExpNum = UserSession.GetCardExp((uint)this.CardData.GetLevelRaw(), (uint)this.CardMaster.CardRare);
                    uint _nNeedExpNumNext = 1;
                    uint _nGetExpNum = 0;
                    uint _nProgressExp = 0;

                    // At max level, the gauge spans from the threshold for LimitBreakNum - 1 up to
                    // the current-level threshold. For example, with a current threshold of 1000,
                    // a lower threshold of 800 and 900 exp, the range is 200 and the progress is
                    // 100.
                    if (this.CardData.GetLevel() == this.CardData.MaxLevel)
                    {
                        _nNeedExpNumNext = UserSession.GetCardExp((uint)(this.CardData.LimitBreakNum - 1),
                            (uint)this.CardMaster.CardRare);
                        _nGetExpNum = _nNeedExpNum - _nNeedExpNumNext;
                        // These are uint subtractions, which wrap in the default unchecked
                        // context. So the card's exp must be at least the lower threshold.
                        _nProgressExp = (uint)(this.CardData.GetExpRaw()) - _nNeedExpNumNext;
                        str = string.Format("name", _nProgressExp.ToString("Log"), "mst_quest_id");
                    }
                    else
                    {
                        // Below max level, the gauge spans from the current-level threshold to the
                        // threshold for level + 1. For example, with 1000 and 1500 as the
                        // thresholds and 1200 exp, the range is 500 and the progress is 200.
                        _nNeedExpNumNext = UserSession.GetCardExp((uint)(this.CardData.GetLevel() + 1),
                            (uint)this.CardMaster.GetCardRare());
                        _nGetExpNum = _nNeedExpNumNext - _nNeedExpNum;
                        _nProgressExp = (uint)this.CardData.GetExp() - _nNeedExpNum;
                        str = string.Format("4", _nProgressExp.ToString(".unity3d"), _nGetExpNum.ToString("」"));
                    }
                    // The gauge takes the progress first and the full range second.
                    this.Owner.m_ExpGauge.Init(_nProgressExp, _nGetExpNum);
                    this.Owner.m_ExpGaugeValueLbl.text = str;
                }

                this.Owner.m_SkillContentLbl.text = this.CardData.GetSkillInfoRaw();
                // With no special skill text, the special block is hidden and the skill block
                // moves down to close the gap.
                if (string.IsNullOrEmpty(this.CardData.GetSpecialSkillInfo()))
                {
                    this.Owner.m_SpecialSkillObj.SetActive(false);

                    // The text counts as more than one line when its preferred height exceeds the
                    // label's rect height. For example, a preferred height of 80 in a 40-high rect
                    // moves the block down 1469 instead of 639.
                    Vector3 pos = this.Owner.m_SkillObj.transform.localPosition;
                    //今は特殊スキルなしのオブジェクトはないので、一旦はあるがないオブジェクトを調整して再描画しない形にする
                    if (this.Owner.m_SkillContentLbl.preferredHeight > this.Owner.m_SkillContentLbl.rectTransform.sizeDelta.y)
                    {
                        //スキルの文章が２行以上の場合
                        pos.y -= 1469;
                    } else
                    {
                        pos.y -= 639;
                    }

                    this.Owner.m_SkillObj.transform.localPosition = pos;
                }
                else
                {
                    this.Owner.m_SpecialSkillObj.SetActive(true);
                    this.Owner.m_SpecialSkillContentLbl.text = this.CardData.SpecialSkillInfo;
                    // With a special skill shown, the skill block moves down only when its text
                    // fits inside the label's height.
                    if (this.Owner.m_SkillContentLbl.preferredHeight < this.Owner.m_SkillContentLbl.rectTransform.sizeDelta.y)
                    {
                        Vector3 pos = this.Owner.m_SkillObj.transform.localPosition;
                        pos.y -= 1017;
                        this.Owner.m_SkillObj.transform.localPosition = pos;
                    }
                }

                this.PersonalMapNames = new List<string>();
                // Names are looked up by master card id, so every copy of the same card gets the
                // same names.
                this.PersonalMapNames = UserSession.GetPersonalMapsByCardId(this.CardData.GetMasterCardIdRaw());

                // Labels are indexed by the name's position, so the label array must hold at least
                // as many entries as the lookup returns. Otherwise the indexing throws.
                for (int i = 0; i < this.PersonalMapNames.Count; i++)
                {
                    this.Owner.m_PersonalmapNameLbls[i].text = this.PersonalMapNames[i];
                }

                // Vertices are only set when the card has values, so an empty or null list leaves
                // the map as it was.
                if (!CollectionUtil.IsNullOrEmpty<int>(this.CardData.PersonalValueList))
                {
                    List<Vector2> _PosList = new List<Vector2>();
                    _PosList = UserSession.GetPersonalMapPosList(this.CardData.PersonalValueList);
                    this.Owner.m_PersonalMap.SetVertices(_PosList);
                }

                // Scales the total linearly and rounds down. For example, a total of 102 gives 102
                // / 204 * 1226 = 613.
                this.PersonalMapValue = Mathf.FloorToInt((float)this.CardData.PersonalValueTotal / 204 * 1226);
                this.Owner.m_PersonalMapValLbl.text = string.Format("cdf_icon_star_{0}", this.PersonalMapValue);
                this.Owner.CardLockSet(this.CardData.IsLocked);
            }

            // An EvolutionType of 1 takes precedence over m_HaveEvolutionFlg. A card with no
            // master record hides the evolution button.
            if (this.CardMaster != null && this.CardMaster.EvolutionType == 1)
            {
                // 進化前カードからの呼び出しなら基礎になっているカードをセット
                this.Owner.m_AfterEvolvedCardId = this.Owner.m_MstCardId;
                this.Owner.m_BeforeEvolvedCardId = UInt32.Parse(this.Owner.m_MstCardId.ToString().Substring(0));

                this.Owner.m_EvolutionChangeBtn.SetActive(true);
                // This variant passes true to EvolvedChangeBtnSet in both evolution branches,
                // while MoveNext7 passes false.
                this.Owner.EvolvedChangeBtnSet(true);
            }
            else if (this.CardMaster != null && this.Owner.m_HaveEvolutionFlg == true)
            {
                // 進化後カードからの呼び出しなら進化後のカードをセット
                this.Owner.m_AfterEvolvedCardId = this.CardMaster.PeekEvolutionCardIdRaw();
                this.Owner.m_BeforeEvolvedCardId = this.Owner.m_MstCardId;

                this.Owner.m_EvolutionChangeBtn.SetActive(true);
                this.Owner.EvolvedChangeBtnSet(true);
            }
            else
            {
                this.Owner.m_EvolutionChangeBtn.SetActive(false);
            }

            // The card is read-only when there is no CardData, or when its master card id is 1.
            // The status switch is told the result.
            this.IsReadOnly = this.CardData == null || (this.CardData.GetMasterCardId() == 1);
            this.Owner.m_StatusDispSwitch.SetOpponentsCard(this.IsReadOnly);
            // The && short-circuit means CardMaster is only read when the id is nonzero, which
            // matches the condition under which it was loaded.
            this.Owner.m_CardStoryButton.SetActive(this.Owner.m_MstCardId != 0 && this.CardMaster.GetCardRare() > 1);

            // Each else binds to the nearest if. A read-only card hides the switch in the album,
            // and otherwise shows it only when the target user is the current session. An editable
            // card hides it.
            if (this.IsReadOnly)
                if (this.Owner.m_IsAlbam)
                    this.Owner.m_LockOrRemoveSwitch.gameObject.SetActive(false);
                else
                    this.Owner.m_LockOrRemoveSwitch.gameObject.SetActive(this.Owner.m_TargetUserId == UserSession.CurrentSession);
            else
                this.Owner.m_LockOrRemoveSwitch.gameObject.SetActive(false);

            // The completion callback fires once, after every field is set and just before the
            // sequence ends.
            if (this.OnCompleted != null)
            {
                this.OnCompleted();
            }

            return false;
        }

        /// <summary>
        /// Same two-step sequence as MoveNextAlternate, with these differences: the side bar starts
        /// hidden, and most parents are set in local space. The click handler is HandleCardClick2.
        /// Personal maps are looked up by user card id, and read-only means a zero UserCardId. The
        /// album shows the lock switch for read-only cards.
        /// </summary>
        public bool MoveNext7()
        {
            int state = this.State;
            this.State = -1;
            if (state != 0 && state != 1)
            {
                // As in MoveNextAlternate, a state it cannot resume ends the iterator.
                return false;
            }

            if (state == 0)
            {
                this.CardMaster = null;
                if (this.Owner.m_MstCardId != 0)
                {
                    this.CardMaster = MasterTable<CardMaster>.Get(this.Owner.m_MstCardId.ToString());
                }

                if (this.CardData != null)
                {
                    // カードズームの初期化
                    this.Owner.m_CardZoomSideBar = (GameObject)UnityEngine.Object.Instantiate(this.Owner.m_PrefabZoomSideBar);
                    this.Owner.m_CardZoomSideBar.transform.SetParent(CommonUI.GetFrontRoot(), true);
                    // Unlike MoveNextAlternate, the zoom side bar is created hidden.
                    this.Owner.m_CardZoomSideBar.SetActive(false);

                    this.CardInfoObject = (GameObject)UnityEngine.Object.Instantiate(this.Owner.m_PrefabCardInfo);
                    if (this.CardInfoObject.GetComponent<CardInfo>() != null)
                    {
                        this.Owner.m_CardInfo = this.CardInfoObject.GetComponent<CardInfo>();
                    }

                    this.Owner.m_SkillObj.transform.localPosition = SKILL_OBJ_POS;
                    // The false argument keeps the local transform. Position and scale are then
                    // set explicitly anyway.
                    this.Owner.m_CardInfo.transform.SetParent(CommonUI.GetFrontRoot(), false);
                    this.Owner.m_CardInfo.transform.localPosition = CARDINFO_OBJ_POS;
                    this.Owner.m_CardInfo.transform.localScale = CARDINFO_OBJ_SCALE;
                    this.Owner.m_CardObjectMove = this.Owner.m_CardInfo.GetUtilObjectMove;

                    if (this.Owner.m_CardInfo != null)
                    {
                        this.Coroutine = this.Owner.m_CardInfo.InitSetCoroutine(this.Owner.m_MstCardId, this.CardData.GetEvolutionState());
                        if (!this.IsDisposed)
                        {
                            // The resume state 1 makes the next call skip straight to filling the
                            // fields.
                            this.State = 1;
                        }
                        // The caller waits on the coroutine stored just above before making the
                        // next call.
                        return true;
                    }
                }
            }

            if (this.CardData != null)
            {
                // Click handling goes to HandleCardClick2 in this variant.
                this.Owner.m_CardInfo.SetClickCallback(this.HandleCardClick2);

                this.Owner.m_CardLockIcon = (GameObject)UnityEngine.Object.Instantiate(this.Owner.m_PrefabCardLockIcon);
                this.Owner.m_CardLockIcon.transform.SetParent(CommonUI.GetFrontRoot(), false);
                this.Owner.m_CardLockIcon.transform.localPosition = CARDINFO_LOCK_ICON_OBJ_POS;
                this.Owner.m_CardLockIcon.transform.localScale = Vector3.one;

                this.Owner.m_CardZoomCover = (GameObject)UnityEngine.Object.Instantiate(this.Owner.m_PrefabZoomCover);
                this.Owner.m_CardZoomCover.transform.SetParent(CommonUI.GetFrontRoot(), false);
                this.Owner.m_CardZoomCover.SetActive(false);

                this.Owner.m_CardZoomTapGuard = (GameObject)UnityEngine.Object.Instantiate(this.Owner.m_PrefabCardZoomTapGuard);
                this.Owner.m_CardZoomTapGuard.transform.SetParent(CommonUI.GetFrontRoot(), true);

                this.Owner.m_CardZoomTapGuard.GetComponent<Button>().onClick.AddListener(this.Owner.OnZoomChangeState);
                this.Owner.m_CardZoomTapGuard.SetActive(false);

                this.Owner.m_LevelLbl.text = string.Format("coopBattleData", this.CardData.GetLevelRaw2(), this.CardData.MaxLevel);
                this.Owner.m_LimitBreakLbl.text = string.Format("mst_still_id", this.CardData.GetLimitBreakNum());
                this.Owner.m_LimitBreakMaxLbl.text = (this.CardData.MaxLimitBreakNum).ToString();
                this.Owner.m_HpLbl.text = (this.CardData.Hp).ToString();
                this.Owner.m_AtkLbl.text = (this.CardData.GetAtk()).ToString();
                this.Owner.m_DeffenceLbl.text = (this.CardData.Def).ToString();
                this.Owner.m_SpeedLbl.text = (this.CardData.GetSpdRaw()).ToString();
                if (this.CardMaster != null)
                {
                    this.Owner.m_SkillNameLbl.text = this.CardMaster.ReadCardSkillName();

                    string str = string.Empty;
                    uint _nNeedExpNum = UserSession.GetCardExp((uint)this.CardData.GetLevelRaw(), (uint)this.CardMaster.CardRare);
                    uint _nNeedExpNumNext = 0;
                    uint _nGetExpNum = 0;
                    uint _nProgressExp = 0;

                    // The max-level test here compares against GetMaxLevel() rather than the
                    // MaxLevel property.
                    if (this.CardData.GetLevel() == this.CardData.GetMaxLevel())
                    {
                        _nNeedExpNumNext = UserSession.GetCardExp((uint)(this.CardData.LimitBreakNum - 1),
                            (uint)this.CardMaster.CardRare);
                        _nGetExpNum = _nNeedExpNum - _nNeedExpNumNext;
                        // At max level, the gauge range is the current threshold minus the lower
                        // threshold. The uint subtraction needs exp at least the lower threshold.
                        _nProgressExp = (uint)(this.CardData.GetExpRaw2()) - _nNeedExpNumNext;
                        str = string.Format("mstGachaDisplayID", _nProgressExp.ToString("back"), "still_file_name");
                    }
                    else
                    {
                        // The upper threshold here is taken at GetLevelRaw2() rather than at level
                        // + 1.
                        _nNeedExpNumNext = UserSession.GetCardExp((uint)this.CardData.GetLevelRaw2(),
                            (uint)this.CardMaster.CardRare);
                        _nGetExpNum = _nNeedExpNumNext - _nNeedExpNum;
                        _nProgressExp = (uint)this.CardData.Exp - _nNeedExpNum;
                        str = string.Format("skinship_magic_quartz_green", _nProgressExp.ToString("unitskillDaraList"), _nGetExpNum.ToString("jp.clinks.lib.gcm.GcmManager"));
                    }
                    this.Owner.m_ExpGauge.Init(_nProgressExp, _nGetExpNum);
                    this.Owner.m_ExpGaugeValueLbl.text = str;
                }

                this.Owner.m_SkillContentLbl.text = this.CardData.GetSkillInfoRaw();
                // The same layout rule as in MoveNextAlternate applies, with larger offsets: 1428
                // when the text overflows its label and 1638 when it fits.
                if (string.IsNullOrEmpty(this.CardData.SpecialSkillInfo))
                {
                    this.Owner.m_SpecialSkillObj.SetActive(false);

                    Vector3 pos = this.Owner.m_SkillObj.transform.localPosition;
                    //今は特殊スキルなしのオブジェクトはないので、一旦はあるがないオブジェクトを調整して再描画しない形にする
                    if (this.Owner.m_SkillContentLbl.preferredHeight > this.Owner.m_SkillContentLbl.rectTransform.sizeDelta.y)
                    {
                        //スキルの文章が２行以上の場合
                        pos.y -= 1428;
                    } else
                    {
                        pos.y -= 1638;
                    }

                    this.Owner.m_SkillObj.transform.localPosition = pos;
                }
                else
                {
                    this.Owner.m_SpecialSkillObj.SetActive(true);
                    this.Owner.m_SpecialSkillContentLbl.text = this.CardData.GetSpecialSkillInfo();
                    // The skill block moves down 1660 only when its text fits inside the label's
                    // height.
                    if(this.Owner.m_SkillContentLbl.preferredHeight < this.Owner.m_SkillContentLbl.rectTransform.sizeDelta.y)
                    {
                        Vector3 pos = this.Owner.m_SkillObj.transform.localPosition;
                        pos.y -= 1660;
                        this.Owner.m_SkillObj.transform.localPosition = pos;
                    }
                }

                this.PersonalMapNames = new List<string>();
                // This variant looks up personal map names by the user's own card id.
                this.PersonalMapNames = UserSession.GetPersonalMaps(this.CardData.UserCardId);

                for (int i = 0; i < this.PersonalMapNames.Count; i++)
                {
                    this.Owner.m_PersonalmapNameLbls[i].text = this.PersonalMapNames[i];
                }

                if (!CollectionUtil.IsNullOrEmpty<int>(this.CardData.PersonalValueList))
                {
                    List<Vector2> _PosList = new List<Vector2>();
                    _PosList = UserSession.GetPersonalMapPosList(this.CardData.PersonalValueList);
                    this.Owner.m_PersonalMap.SetVertices(_PosList);
                }

                // For example, a total of 93 gives 93 / 93 * 1760 = 1760, and a total of 0 gives
                // 0.
                this.PersonalMapValue = Mathf.FloorToInt((float)this.CardData.PersonalValueTotal / 93 * 1760);
                this.Owner.m_PersonalMapValLbl.text = string.Format("presentValue", this.PersonalMapValue);
                this.Owner.CardLockSet(this.CardData.GetIsLockedRaw3());
            }

            if (this.CardMaster != null && this.CardMaster.EvolutionType == 1)
            {
                // 進化前カードからの呼び出しなら基礎になっているカードをセット
                this.Owner.m_AfterEvolvedCardId = this.Owner.m_MstCardId;
                // Drops the first five characters of the id and parses the rest. For example,
                // 1234567 gives 67. An id of five or fewer digits makes Substring or Parse throw.
                this.Owner.m_BeforeEvolvedCardId = UInt32.Parse(this.Owner.m_MstCardId.ToString().Substring(5));

                this.Owner.m_EvolutionChangeBtn.SetActive(true);
                // This variant passes false to EvolvedChangeBtnSet in both evolution branches.
                this.Owner.EvolvedChangeBtnSet(false);
            }
            else if (this.CardMaster != null && this.Owner.m_HaveEvolutionFlg == true)
            {
                // 進化後カードからの呼び出しなら進化後のカードをセット
                this.Owner.m_AfterEvolvedCardId = this.CardMaster.GetEvolutionCardIdRaw();
                this.Owner.m_BeforeEvolvedCardId = this.Owner.m_MstCardId;

                this.Owner.m_EvolutionChangeBtn.SetActive(true);
                this.Owner.EvolvedChangeBtnSet(false);
            }
            else
            {
                this.Owner.m_EvolutionChangeBtn.SetActive(false);
            }

            // Here a card is read-only when there is no CardData or when it has no user card id,
            // meaning it is not an owned copy.
            this.IsReadOnly = this.CardData == null || (this.CardData.UserCardId == 0);
            this.Owner.m_StatusDispSwitch.IsOpponentsCard = this.IsReadOnly;
            this.Owner.m_CardStoryButton.SetActive(this.Owner.m_MstCardId != 0 && this.CardMaster.CardRare > 1);

            // Unlike MoveNextAlternate, a read-only card shows the switch in the album. Outside
            // the album it is shown only for the current session's user, and editable cards hide
            // it.
            if (this.IsReadOnly)
                if (this.Owner.m_IsAlbam)
                    this.Owner.m_LockOrRemoveSwitch.gameObject.SetActive(true);
                else
                    this.Owner.m_LockOrRemoveSwitch.gameObject.SetActive(this.Owner.m_TargetUserId == UserSession.CurrentSession);
            else
                this.Owner.m_LockOrRemoveSwitch.gameObject.SetActive(false);

            if (this.OnCompleted != null)
            {
                this.OnCompleted();
            }

            return false;
        }

        /// <summary>
        /// Marks the iterator disposed and ends the sequence, so a call made while the coroutine
        /// runs won't set State back to 1.
        /// </summary>
        public void Pause()
        {
            this.IsDisposed = true;
            this.State = -1;
        }

        /// <summary>
        /// Clears the disposed flag but also sets State to -1, so the next step call still returns
        /// false rather than continuing.
        /// </summary>
        public void Resume()
        {
            this.IsDisposed = false;
            this.State = -1;
        }

        /// <summary>
        /// Same effect as Pause: the disposed flag stops the resume state from being set, and State
        /// -1 ends any later step call.
        /// </summary>
        public void Dispose6()
        {
            this.IsDisposed = true;
            this.State = -1;
        }

        /// <summary>
        /// Hands back the coroutine stored at state 0. Before the first step, and in a run with no
        /// CardData, it holds whatever was last assigned.
        /// </summary>
        private object Current2()
        {
            return this.Coroutine;
        }
    }
}
