/*
 * Creates popups of four kinds and records each one in the shared PopupManager.openPopups list.
 * Every method follows the same three steps in the same order. It creates a popup with
 * InstantiatePopup, passing a fixed string key, the given manager and a fixed bool flag; it calls
 * Open on the new popup; then it adds the popup to openPopups. Where a class has argument fields,
 * Open reads them at the moment the method runs, so callers must assign them first. Within a
 * class, methods differ only in key and flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
    private sealed partial class OptionSnsOpener
    {
        /// <summary>
        /// Creates the options popup under "back_menu" with the flag set to true, opens it with
        /// OnClosed, and records it in the shared list.
        /// </summary>
        internal void OpenBackMenu(PopupManager manager)
        {
            // This assignment replaces whatever OptionSns held before. An earlier popup stays
            // reachable only through openPopups, which still holds it.
            OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>("back_menu", manager, true);
            OptionSns.Open(OnClosed);
            // Registration comes after Open, so a popup whose Open throws is never added to
            // openPopups.
            PopupManager.openPopups.Add(OptionSns);
        }

        internal void OpenFormattedTitle(PopupManager manager)
        {
            // The key "{0} / {1}" is passed as a literal. Nothing here fills the placeholders, so
            // the braces reach InstantiatePopup unchanged.
            OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>("{0} / {1}", manager, false);
            OptionSns.Open(OnClosed);
            PopupManager.openPopups.Add(OptionSns);
        }

        internal void OpenCharaIcon(PopupManager manager)
        {
            // Passes false for the flag, like OpenFormattedTitle. OpenBackMenu, OpenScriptName and
            // OpenItemCount pass true.
            OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>("charaIcon", manager, false);
            OptionSns.Open(OnClosed);
            PopupManager.openPopups.Add(OptionSns);
        }

        internal void OpenScriptName(PopupManager manager)
        {
            OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>("scriptName", manager, true);
            OptionSns.Open(OnClosed);
            PopupManager.openPopups.Add(OptionSns);
        }

        internal void OpenItemCount(PopupManager manager)
        {
            // The key is a single literal with underscores; it is not built from parts, so a
            // search for the exact string finds this call.
            OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>("common_item_count_pt", manager, true);
            OptionSns.Open(OnClosed);
            PopupManager.openPopups.Add(OptionSns);
        }
    }

    /// <summary>
    /// Opens PopupOptionSnsRecieved under many keys. Each method opens it with Open() under its
    /// own key.
    /// </summary>
    private sealed class OptionSnsReceivedOpener
    {
        /// <summary>
        /// Holds the popup made by the latest Open call. Each call overwrites it, so after two
        /// calls only the second popup is reachable here and the first only through openPopups.
        /// </summary>
        internal PopupOptionSnsRecieved OptionSnsReceived;

        internal void OpenUserLogin(PopupManager manager)
        {
            // Open takes no arguments in this class, so it keeps no state besides the popup
            // itself. The flag here is true.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("common/userLogin", manager, true);
            OptionSnsReceived.Open();
            // The popup is registered only after Open returns, matching every other method in this
            // class.
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenBattleResult(PopupManager manager)
        {
            // Same steps as OpenUserLogin but with the flag false; the key contains a slash and is
            // used verbatim.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("battle/result", manager, false);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenSanPopup(PopupManager manager)
        {
            // The key is a single character and is passed exactly as written.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("三", manager, false);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenOptionSetting(PopupManager manager)
        {
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("option/getOptionSetting", manager, false);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenMstUnionId(PopupManager manager)
        {
            // "mstUnionID" here and "mst_union_id" in SelectPeriodState.OpenMstUnionId are
            // different strings, so the two methods do not share a key.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("mstUnionID", manager, false);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenSkinshipQuartz(PopupManager manager)
        {
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("skinship_magic_quartz_yellow", manager, false);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenRecovery(PopupManager manager)
        {
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("PopupRecovery", manager, false);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenRightButtonName(PopupManager manager)
        {
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("rightBtnName", manager, false);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenName(PopupManager manager)
        {
            // The key "name" is also used by SelectPeriodState.OpenName. There it creates a
            // PopupSelectPeriod, so the same key is requested with two popup types.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("name", manager, false);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenContinueFlag(PopupManager manager)
        {
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("enable_continue_flg", manager, false);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenIconKeyLock(PopupManager manager)
        {
            // Flag true; the key is used verbatim.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("cai_icon_key_lock", manager, true);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenCode(PopupManager manager)
        {
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("code", manager, true);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenMissionResult(PopupManager manager)
        {
            // One of the methods here that pass true. Flipping it changes only what
            // InstantiatePopup receives, not the Open call or the registration.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("result_mission_info", manager, true);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenMissionStarOff(PopupManager manager)
        {
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("btl_icon_s_mission_star_off", manager, true);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenOff(PopupManager manager)
        {
            // The key is the short literal "off". It does not match "com_btn_m_off_{0}" used by
            // OpenButtonOffFormat.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("off", manager, false);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenMissionRequirement(PopupManager manager)
        {
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("mission_requirement_id", manager, false);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenButtonOffFormat(PopupManager manager)
        {
            // This is the same literal as in SelectPeriodState.OpenButtonOffFormat. The
            // placeholder is not formatted here, so "{0}" reaches InstantiatePopup as text.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("com_btn_m_off_{0}", manager, false);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenFriendType(PopupManager manager)
        {
            // "friendType" and the "type" key in OpenType are separate strings; both pass true.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("friendType", manager, true);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenType(PopupManager manager)
        {
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("type", manager, true);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenChipsNotLoaded(PopupManager manager)
        {
            // The key is non-ASCII text used verbatim. Any edit must keep the exact characters, or
            // the key passed to InstantiatePopup changes.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("チップスマスタは読み込まれていない", manager, false);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenRewardFormat(PopupManager manager)
        {
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("result_reward_cammaformat", manager, false);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenMcdakigm(PopupManager manager)
        {
            // The key is an uppercase string passed as is, like the others.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("MCDAKIGMHKA", manager, false);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenCoopAllReward(PopupManager manager)
        {
            // Flag true; the key is in mixed case and is compared as written.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("MenuCoopAllReward", manager, true);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenUserMaxFollow(PopupManager manager)
        {
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("user_max_follow", manager, false);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenPreboxFilterCard(PopupManager manager)
        {
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("menu_prebox_btn_filter_card", manager, false);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenSkinshipPoint(PopupManager manager)
        {
            // The key ends in a digit that is part of the literal, not an index added at run time.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("skinshipPoint4", manager, true);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenQuest(PopupManager manager)
        {
            // The key keeps its trailing slash. Removing it gives a different string.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("quest/", manager, true);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenDefault(PopupManager manager)
        {
            // Its key matches the class name.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("PopupOptionSnsRecieved", manager, false);
            // As in every method, Open runs before the popup is added to openPopups.
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenUnderscore(PopupManager manager)
        {
            // The same key, "_", is also used by OpenUnderscoreAlt. The two differ only in the
            // flag (true here), so changing the key affects both.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("_", manager, true);
            // Open and registration are unchanged whichever of the two "_" methods is called. Each
            // call still replaces OptionSnsReceived.
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenBillingFinish(PopupManager manager)
        {
            // Flag true; the key is used verbatim.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("billing_finish", manager, true);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenUnderscoreAlt(PopupManager manager)
        {
            // This shares the key "_" with OpenUnderscore but passes false.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("_", manager, false);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenElementId(PopupManager manager)
        {
            // Flag false; the key is the plain literal "element_id".
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("element_id", manager, false);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenGachaEmissions(PopupManager manager)
        {
            // The key contains a slash and the flag is true, the same combination as in OpenQuest.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("gacha/gachaEmissions", manager, true);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }

        internal void OpenBannerType(PopupManager manager)
        {
            // This is the last method of the class and follows the same three steps with the flag
            // true.
            OptionSnsReceived = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("banner_type", manager, true);
            OptionSnsReceived.Open();
            PopupManager.openPopups.Add(OptionSnsReceived);
        }
    }

    /// <summary>
    /// Holds the three values that every method passes to PopupSelectPeriod.Open, plus the latest
    /// popup. Assign Label, PeriodItems and CompleteCallback before calling a method. Reassigning a
    /// field afterwards does not change what an already opened popup received.
    /// </summary>
    private sealed class SelectPeriodState
    {
        /// <summary>
        /// Holds the popup from the latest Open call. Each method overwrites it, and earlier popups
        /// remain only in openPopups.
        /// </summary>
        internal PopupSelectPeriod SelectPeriod;
        /// <summary>
        /// Passed as the first argument to Open. If it was never assigned, it is null at that
        /// point.
        /// </summary>
        internal string Label;
        /// <summary>
        /// Passed as the second argument to Open in every method. If it was never assigned, it is
        /// null at that point.
        /// </summary>
        internal List<PageLoader> PeriodItems;
        /// <summary>
        /// Passed as the third argument. If it was never assigned, it is null at that point.
        /// </summary>
        internal Action CompleteCallback;

        internal void OpenName(PopupManager manager)
        {
            // The key "name" matches OptionSnsReceivedOpener.OpenName, but this creates a
            // PopupSelectPeriod and passes true instead of false.
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>("name", manager, true);
            // The arguments go in the order label, items, callback. The popup is registered only
            // after Open returns.
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }

        internal void OpenChapterBackground(PopupManager manager)
        {
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>("chapter_background_image", manager, false);
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }

        internal void OpenFpsLabel(PopupManager manager)
        {
            // The key includes the trailing colon as part of the literal.
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>("FPS:", manager, false);
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }

        internal void OpenButtonOffFormat(PopupManager manager)
        {
            // "{0}" stays unformatted, as in the same key used by
            // OptionSnsReceivedOpener.OpenButtonOffFormat.
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>("com_btn_m_off_{0}", manager, false);
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }

        internal void OpenPvpBattleData(PopupManager manager)
        {
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>("pvpBattleData", manager, true);
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }

        internal void OpenUserId(PopupManager manager)
        {
            // "userID" is also the key in StillFilterOpener.OpenUserId, which creates a
            // PopupStillFilter and passes true, where this passes false.
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>("userID", manager, false);
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }

        internal void OpenBgm(PopupManager manager)
        {
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>("BGM", manager, true);
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }

        internal void OpenMstUnionId(PopupManager manager)
        {
            // The key is written with underscores, unlike "mstUnionID" in the received opener.
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>("mst_union_id", manager, false);
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }

        internal void OpenEvolutionType(PopupManager manager)
        {
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>("evolution_type", manager, true);
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }

        internal void OpenCharaForm(PopupManager manager)
        {
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>("chara_form", manager, true);
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }

        internal void OpenDownloadOperator(PopupManager manager)
        {
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>("DownloadOperator", manager, true);
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }

        internal void OpenMstInfoId(PopupManager manager)
        {
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>("mstInfoID", manager, true);
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }

        internal void OpenDot(PopupManager manager)
        {
            // The key is a single dot and the flag is false.
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>(".", manager, false);
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }

        internal void OpenBattleMenuReward(PopupManager manager)
        {
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>("battlemenu_ereainfo_reward", manager, false);
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }

        internal void OpenCharaId(PopupManager manager)
        {
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>("charaID", manager, false);
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }

        internal void OpenZeroes(PopupManager manager)
        {
            // The key is the four-character string "0000", passed as text.
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>("0000", manager, true);
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }

        internal void OpenPvpGenerator(PopupManager manager)
        {
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>("pvp/generator", manager, true);
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }

        internal void OpenTermsPolicy(PopupManager manager)
        {
            // The key is non-ASCII text used verbatim. Any edit must keep the exact characters.
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>("利用規約・プライバシーポリシー", manager, true);
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }

        internal void OpenRender(PopupManager manager)
        {
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>("render", manager, false);
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }

        internal void OpenDefault(PopupManager manager)
        {
            // Like OptionSnsReceivedOpener.OpenDefault, this passes the popup class name as the
            // key with the flag false.
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>("PopupSelectPeriod", manager, false);
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }

        internal void OpenStartScenario(PopupManager manager)
        {
            // This is the last method in the class and repeats the same three steps with the flag
            // true.
            SelectPeriod = PopupManager.InstantiatePopup<PopupSelectPeriod>("start_scenario_id", manager, true);
            SelectPeriod.Open(Label, PeriodItems, CompleteCallback);
            PopupManager.openPopups.Add(SelectPeriod);
        }
    }

    /// <summary>
    /// Opens PopupStillFilter under different keys. Each method passes FilterItems and
    /// ApplyCallback as they are at call time, so assign them first.
    /// </summary>
    private sealed class StillFilterOpener
    {
        /// <summary>
        /// Holds the popup from the latest call. Earlier popups are kept only in openPopups.
        /// </summary>
        internal PopupStillFilter StillFilter;
        /// <summary>
        /// Passed as the first argument to Open. If it was never assigned, it is null at that
        /// point.
        /// </summary>
        internal List<StillData> FilterItems;
        /// <summary>
        /// Takes a List&lt;StillData&gt; and is handed to Open unchanged. When it runs is up to
        /// PopupStillFilter.
        /// </summary>
        internal Action<List<StillData>> ApplyCallback;

        internal void OpenDefault(PopupManager manager)
        {
            // The key matches the popup class name and the flag is false, the same pattern as the
            // other OpenDefault methods.
            StillFilter = PopupManager.InstantiatePopup<PopupStillFilter>("PopupStillFilter", manager, false);
            StillFilter.Open(FilterItems, ApplyCallback);
            PopupManager.openPopups.Add(StillFilter);
        }

        internal void OpenArea(PopupManager manager)
        {
            // Flag true. The popup is added to openPopups only after Open returns.
            StillFilter = PopupManager.InstantiatePopup<PopupStillFilter>("areaID", manager, true);
            StillFilter.Open(FilterItems, ApplyCallback);
            PopupManager.openPopups.Add(StillFilter);
        }

        internal void OpenOptionText(PopupManager manager)
        {
            StillFilter = PopupManager.InstantiatePopup<PopupStillFilter>("option_text", manager, true);
            StillFilter.Open(FilterItems, ApplyCallback);
            PopupManager.openPopups.Add(StillFilter);
        }

        internal void OpenPos(PopupManager manager)
        {
            StillFilter = PopupManager.InstantiatePopup<PopupStillFilter>("pos", manager, true);
            StillFilter.Open(FilterItems, ApplyCallback);
            PopupManager.openPopups.Add(StillFilter);
        }

        internal void OpenUserId(PopupManager manager)
        {
            // This shares the key "userID" with SelectPeriodState.OpenUserId but creates a
            // different popup type.
            StillFilter = PopupManager.InstantiatePopup<PopupStillFilter>("userID", manager, true);
            StillFilter.Open(FilterItems, ApplyCallback);
            PopupManager.openPopups.Add(StillFilter);
        }

        internal void OpenEnemyUserId(PopupManager manager)
        {
            // "enemyUserID" and "userID" are separate keys; both pass true.
            StillFilter = PopupManager.InstantiatePopup<PopupStillFilter>("enemyUserID", manager, true);
            StillFilter.Open(FilterItems, ApplyCallback);
            PopupManager.openPopups.Add(StillFilter);
        }

        internal void OpenUserCard(PopupManager manager)
        {
            StillFilter = PopupManager.InstantiatePopup<PopupStillFilter>("user_card_id", manager, false);
            StillFilter.Open(FilterItems, ApplyCallback);
            PopupManager.openPopups.Add(StillFilter);
        }

        internal void OpenRejectHeal(PopupManager manager)
        {
            // The key is a literal string; no callback is looked up from it here, and
            // ApplyCallback is still what goes to Open.
            StillFilter = PopupManager.InstantiatePopup<PopupStillFilter>("rejectHealCallback", manager, false);
            StillFilter.Open(FilterItems, ApplyCallback);
            PopupManager.openPopups.Add(StillFilter);
        }

        internal void OpenAppIdToken(PopupManager manager)
        {
            StillFilter = PopupManager.InstantiatePopup<PopupStillFilter>("appIdToken", manager, false);
            StillFilter.Open(FilterItems, ApplyCallback);
            PopupManager.openPopups.Add(StillFilter);
        }

        internal void OpenLoginBonus(PopupManager manager)
        {
            // The key contains a slash and the flag is true. This is the last of the still-filter
            // methods.
            StillFilter = PopupManager.InstantiatePopup<PopupStillFilter>("common/loginBonus", manager, true);
            StillFilter.Open(FilterItems, ApplyCallback);
            PopupManager.openPopups.Add(StillFilter);
        }
    }

    private sealed partial class DescriptionState
    {
        /// <summary>
        /// Holds the popup from the latest OpenMove call. Each call overwrites it.
        /// </summary>
        internal PopupDescription Description;
        /// <summary>
        /// Passed first to Open. If it was never assigned, it is null at that point.
        /// </summary>
        internal string Message;
        /// <summary>
        /// Passed second to Open, unchanged.
        /// </summary>
        internal Action CloseCallback;
        /// <summary>
        /// Passed third to Open. If it was never assigned, it is null at that point.
        /// </summary>
        internal string[] Arguments;

        internal void OpenMove(PopupManager manager)
        {
            // Creates the popup under "move" with the flag false. Message, CloseCallback and
            // Arguments must be set before this runs.
            Description = PopupManager.InstantiatePopup<PopupDescription>("move", manager, false);
            Description.Open(Message, CloseCallback, Arguments);
            // As in every class here, registration follows Open.
            PopupManager.openPopups.Add(Description);
        }
    }
}
