/*
 * Opens popups of three families (description dialogs, in-game help pages and area-detail panels),
 * each through a nested factory whose Show methods differ only in the string and boolean passed to
 * InstantiatePopup. Every Show method creates the popup with the owning PopupManager, calls Open
 * on it, and then adds it to openPopups, so it is tracked with the other open popups. Description
 * popups get their text, close callback and arguments from DescriptionState members that the
 * caller sets beforehand. Help popups open with no input. Area-detail popups call Init first, then
 * Open with an empty string plus the AreaDetailData and OnComplete fields. Each factory field
 * holds only the popup from its latest Show call.
 */
using UnityEngine;
using System;


public partial class PopupManager : CommonBehaviour<PopupManager>
{
    /// <summary>
    /// ダイアログ
    /// </summary>
    private sealed partial class DescriptionState
    {
        /// <summary>
        /// Message, CloseCallback and Arguments must already hold the values meant for this popup
        /// before this is called, because Open receives whatever they contain at this moment.
        /// </summary>
        internal void ShowCadRibbonPopup(PopupManager manager)
        {
            // The string, including its {0} placeholder, reaches InstantiatePopup unchanged;
            // nothing in this method formats it or fills the placeholder.
            Description = InstantiatePopup<PopupDescription>("cad_ribbon_{0}", manager, true);
            Description.Open(Message, CloseCallback, Arguments);
            // The popup is added only after Open returns, so if Open throws, openPopups never
            // gains this popup even though Description already refers to it.
            openPopups.Add(Description);
        }

        internal void ShowHelpUserPopup(PopupManager manager)
        {
            // Same sequence as every DescriptionState method: create, store in Description, open
            // with the shared state, then track.
            Description = InstantiatePopup<PopupDescription>("helpUserID", manager, true);
            Description.Open(Message, CloseCallback, Arguments);
            openPopups.Add(Description);
        }

        internal void ShowResultRewardPopup(PopupManager manager)
        {
            // Passes false as the third argument, as ShowBackDataPopup,
            // ShowEventStoryVoiceMenuPopup, ShowCoopRankingRankPopup, ShowInTimePopup and
            // ShowEventIdPopup do; the other twelve description methods pass true.
            Description = InstantiatePopup<PopupDescription>("result_reward_title_reward", manager, false);
            Description.Open(Message, CloseCallback, Arguments);
            openPopups.Add(Description);
        }

        internal void ShowMstCharaPopup(PopupManager manager)
        {
            Description = InstantiatePopup<PopupDescription>("mst_chara", manager, true);
            Description.Open(Message, CloseCallback, Arguments);
            openPopups.Add(Description);
        }

        internal void ShowRetryPopup(PopupManager manager)
        {
            // Each call overwrites Description, so afterwards it refers to this popup no matter
            // which description popup was opened before.
            Description = InstantiatePopup<PopupDescription>("リトライ", manager, true);
            Description.Open(Message, CloseCallback, Arguments);
            openPopups.Add(Description);
        }

        internal void ShowTypePopup(PopupManager manager)
        {
            // ShowTypeAreaPopup passes the same "type" string, but asks for a PopupAreaDetail with
            // false, so the two calls are not interchangeable.
            Description = InstantiatePopup<PopupDescription>("type", manager, true);
            Description.Open(Message, CloseCallback, Arguments);
            openPopups.Add(Description);
        }

        internal void ShowBackDataPopup(PopupManager manager)
        {
            Description = InstantiatePopup<PopupDescription>("backData", manager, false);
            Description.Open(Message, CloseCallback, Arguments);
            openPopups.Add(Description);
        }

        internal void ShowMstEventRaidPopup(PopupManager manager)
        {
            Description = InstantiatePopup<PopupDescription>("mstEventRaidID", manager, true);
            Description.Open(Message, CloseCallback, Arguments);
            openPopups.Add(Description);
        }

        internal void ShowEventStoryVoiceMenuPopup(PopupManager manager)
        {
            Description = InstantiatePopup<PopupDescription>("EventStoryVoiceMenu", manager, false);
            Description.Open(Message, CloseCallback, Arguments);
            openPopups.Add(Description);
        }

        internal void ShowLoginBonusPopup(PopupManager manager)
        {
            Description = InstantiatePopup<PopupDescription>("LoginBonus", manager, true);
            Description.Open(Message, CloseCallback, Arguments);
            openPopups.Add(Description);
        }

        internal void ShowTripleZeroPopup(PopupManager manager)
        {
            // "000" and the "00" used by ShowDoubleZeroPopup are different strings, so the two
            // methods make different InstantiatePopup calls.
            Description = InstantiatePopup<PopupDescription>("000", manager, true);
            Description.Open(Message, CloseCallback, Arguments);
            openPopups.Add(Description);
        }

        internal void ShowUserIdPopup(PopupManager manager)
        {
            Description = InstantiatePopup<PopupDescription>("userID", manager, true);
            Description.Open(Message, CloseCallback, Arguments);
            openPopups.Add(Description);
        }

        internal void ShowCoopRankingRankPopup(PopupManager manager)
        {
            Description = InstantiatePopup<PopupDescription>("coop_main_ranking_rank", manager, false);
            Description.Open(Message, CloseCallback, Arguments);
            openPopups.Add(Description);
        }

        internal void ShowInTimePopup(PopupManager manager)
        {
            Description = InstantiatePopup<PopupDescription>("in_time", manager, false);
            Description.Open(Message, CloseCallback, Arguments);
            openPopups.Add(Description);
        }

        internal void ShowEventIdPopup(PopupManager manager)
        {
            Description = InstantiatePopup<PopupDescription>("event_id", manager, false);
            Description.Open(Message, CloseCallback, Arguments);
            openPopups.Add(Description);
        }

        internal void ShowDoubleZeroPopup(PopupManager manager)
        {
            // ShowDoubleZeroAreaPopup also passes "00", but with PopupAreaDetail as the type and
            // false as the third argument.
            Description = InstantiatePopup<PopupDescription>("00", manager, true);
            Description.Open(Message, CloseCallback, Arguments);
            openPopups.Add(Description);
        }

        internal void ShowEmptyPreboxMenuPopup(PopupManager manager)
        {
            Description = InstantiatePopup<PopupDescription>("menu_prebox_recieved_empty", manager, true);
            Description.Open(Message, CloseCallback, Arguments);
            openPopups.Add(Description);
        }

        internal void ShowDescriptionPopup(PopupManager manager)
        {
            // The string equals the popup class name, as in ShowOptionHelpPopup and
            // ShowAreaDetailPopup for their own types.
            Description = InstantiatePopup<PopupDescription>("PopupDescription", manager, true);
            Description.Open(Message, CloseCallback, Arguments);
            openPopups.Add(Description);
        }
    }

    /// <summary>
    /// ゲーム内ヘルプ
    /// </summary>
    private sealed class OptionHelpState
    {
        /// <summary>
        /// Assigned before Open is called, so it refers to the newest help popup even if that
        /// popup's Open throws; each Show call replaces the previous reference.
        /// </summary>
        internal PopupOptionHelp Popup;

        /// <summary>
        /// Help popups take no message or callback: Open shows the help page.
        /// </summary>
        internal void ShowOptionHelpPopup(PopupManager manager)
        {
            // Passes false; ShowMissionCompletePopup, ShowMstEventIdPopup,
            // ShowCommaSeparatorPopup, ShowBattleEffectPopup and ShowStoryNamePopup pass true, and
            // the other five pass false.
            Popup = InstantiatePopup<PopupOptionHelp>("PopupOptionHelp", manager, false);
            Popup.Open();
            // OptionHelpState is not partial and uses openPopups and InstantiatePopup without an
            // instance, so both must be static members reachable from PopupManager.
            openPopups.Add(Popup);
        }

        internal void ShowBracketPopup(PopupManager manager)
        {
            // The one-character string is passed exactly as written; no trimming or lookup happens
            // here.
            Popup = InstantiatePopup<PopupOptionHelp>("]", manager, false);
            Popup.Open();
            openPopups.Add(Popup);
        }

        internal void ShowUserIdHelpPopup(PopupManager manager)
        {
            // "user_id" and the "userID" used by ShowUserIdDetailPopup are different strings,
            // differing in case and underscore.
            Popup = InstantiatePopup<PopupOptionHelp>("user_id", manager, false);
            Popup.Open();
            openPopups.Add(Popup);
        }

        internal void ShowMissionCompletePopup(PopupManager manager)
        {
            // Open takes no arguments, so this popup gets no completion callback from this
            // factory; anything it needs must come from the popup itself.
            Popup = InstantiatePopup<PopupOptionHelp>("mission_all_complete_title", manager, true);
            Popup.Open();
            openPopups.Add(Popup);
        }

        internal void ShowMstEventIdPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupOptionHelp>("mst_event_id", manager, true);
            // This opens like ShowBracketPopup, but with a different key and a true third argument.
            Popup.Open();
            openPopups.Add(Popup);
        }

        internal void ShowCommaSeparatorPopup(PopupManager manager)
        {
            // The string is a single non-ASCII punctuation character and is passed unchanged.
            Popup = InstantiatePopup<PopupOptionHelp>("、", manager, true);
            Popup.Open();
            openPopups.Add(Popup);
        }

        internal void ShowSkinshipCardListPopup(PopupManager manager)
        {
            // Same create, open, track sequence as every help method; only the string and the
            // false flag set it apart.
            Popup = InstantiatePopup<PopupOptionHelp>("skinshipCardList", manager, false);
            Popup.Open();
            openPopups.Add(Popup);
        }

        internal void ShowBattleEffectPopup(PopupManager manager)
        {
            // The trailing underscore is part of the string, and no suffix is appended before the
            // call.
            Popup = InstantiatePopup<PopupOptionHelp>("battle_effect/ef_battle_cardskill_", manager, true);
            Popup.Open();
            openPopups.Add(Popup);
        }

        internal void ShowStoryNamePopup(PopupManager manager)
        {
            // Passes true, like the other four help methods listed with ShowOptionHelpPopup.
            Popup = InstantiatePopup<PopupOptionHelp>("story_name", manager, true);
            Popup.Open();
            openPopups.Add(Popup);
        }

        internal void ShowNumberFormatPopup(PopupManager manager)
        {
            // Although the string looks like a numeric format pattern, it is only passed to
            // InstantiatePopup here; no number is formatted.
            Popup = InstantiatePopup<PopupOptionHelp>("#,0", manager, false);
            Popup.Open();
            openPopups.Add(Popup);
        }

        internal void ShowUserIdDetailPopup(PopupManager manager)
        {
            // "userID" is also used by ShowUserIdPopup and by two area-detail methods, each with a
            // different popup type.
            Popup = InstantiatePopup<PopupOptionHelp>("userID", manager, false);
            // Opening happens before tracking, so openPopups gains the popup only if Open returns
            // normally.
            Popup.Open();
            openPopups.Add(Popup);
        }
    }

    /// <summary>
    /// エリア選択
    /// </summary>
    private sealed partial class AreaDetailPopupFactory
    {
        /// <summary>
        /// Reassigned by each of the 37 Show methods, so it holds only the most recently created
        /// area-detail popup.
        /// </summary>
        internal PopupAreaDetail Popup;
        /// <summary>
        /// Must be set before any Show method is called, since each one passes its current value
        /// straight to Open; a null here reaches Open unchanged.
        /// </summary>
        internal ScreenModel AreaDetailData;
        /// <summary>
        /// Handed to each popup's Open as the last argument; this factory never invokes it itself.
        /// </summary>
        internal Action OnComplete;

        internal void ShowNullAreaPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupAreaDetail>("null", manager, false);
            // Every method in this factory calls Init before Open, so the popup is initialised
            // before it receives the area data.
            Popup.Init();
            // The first Open argument is string.Empty in every area-detail method; what varies
            // between opens comes only through the AreaDetailData and OnComplete fields.
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowMstCharaIdAreaPopup(PopupManager manager)
        {
            // Same Init, Open, Add sequence as every method here; only the string and flag differ.
            Popup = InstantiatePopup<PopupAreaDetail>("mst_chara_id", manager, false);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowFriendTypeAreaPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupAreaDetail>("friendType", manager, false);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowRewardCountAreaPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupAreaDetail>("reward_count", manager, false);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowAreaDetailPopup(PopupManager manager)
        {
            // The string matches the popup class name, and the flag is false.
            Popup = InstantiatePopup<PopupAreaDetail>("PopupAreaDetail", manager, false);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowDetailUrlAreaPopup(PopupManager manager)
        {
            // First method in this factory to pass true; 16 of the 37 area-detail methods do, the
            // remaining 21 pass false.
            Popup = InstantiatePopup<PopupAreaDetail>("detailUrl", manager, true);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowPercentAreaPopup(PopupManager manager)
        {
            // The percent sign is part of the string and is not treated as formatting here.
            Popup = InstantiatePopup<PopupAreaDetail>("0%", manager, true);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowSelectArmyAreaPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupAreaDetail>("select_army_id", manager, false);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowWaveAreaPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupAreaDetail>("waveID", manager, false);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowVsCharaAreaPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupAreaDetail>("vsChara", manager, true);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowDataTransferAreaPopup(PopupManager manager)
        {
            // The string is passed exactly as written.
            Popup = InstantiatePopup<PopupAreaDetail>("データ引き継ぎ", manager, false);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowWeekSaturdayAreaPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupAreaDetail>("common_week_saturday", manager, true);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowBattleDirectionAreaPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupAreaDetail>("バトル演出", manager, false);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowLoopTimeAreaPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupAreaDetail>("loop_time", manager, false);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowBossGeneratorAreaPopup(PopupManager manager)
        {
            // The slash is part of the single string argument; nothing is split or combined here.
            Popup = InstantiatePopup<PopupAreaDetail>("eventRaid/bossGenerator", manager, true);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowOptionHelpTitleAreaPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupAreaDetail>("option_help_title", manager, true);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowDoubleZeroAreaPopup(PopupManager manager)
        {
            // Same "00" string as ShowDoubleZeroPopup, but created as PopupAreaDetail.
            Popup = InstantiatePopup<PopupAreaDetail>("00", manager, false);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowGameOptionFastAreaPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupAreaDetail>("option_gameoption_button_fast", manager, true);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowIdAreaPopup(PopupManager manager)
        {
            // The short string goes to InstantiatePopup unchanged; false is passed as the flag.
            Popup = InstantiatePopup<PopupAreaDetail>("id", manager, false);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowBeforeLevelAreaPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupAreaDetail>("beforeLevel", manager, true);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowLeftButtonAreaPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupAreaDetail>("leftBtnName", manager, false);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowUserIdAreaPopup(PopupManager manager)
        {
            // ShowUserIdAreaInfoPopup passes identical arguments, so both methods produce the same
            // sequence of calls.
            Popup = InstantiatePopup<PopupAreaDetail>("userID", manager, false);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowBillingErrorAreaPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupAreaDetail>("billing_error_message", manager, true);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowMegabyteAreaPopup(PopupManager manager)
        {
            // The leading space is part of the string and is passed unchanged.
            Popup = InstantiatePopup<PopupAreaDetail>(" MB", manager, false);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowSkinshipTutorialAreaPopup(PopupManager manager)
        {
            // As with the other slash-containing strings, the path-like value is one argument and
            // is not built from parts.
            Popup = InstantiatePopup<PopupAreaDetail>("tutorial/skinshipProcess", manager, false);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowCorrelationListAreaPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupAreaDetail>("correlationList", manager, true);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowTypeAreaPopup(PopupManager manager)
        {
            // Same "type" string as ShowTypePopup, but creates a PopupAreaDetail with false.
            Popup = InstantiatePopup<PopupAreaDetail>("type", manager, false);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowChapterBackgroundAreaPopup(PopupManager manager)
        {
            // The trailing slash is part of the string; nothing is appended after it before the
            // call.
            Popup = InstantiatePopup<PopupAreaDetail>("chapter_bg/", manager, true);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowSubCharaListAreaPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupAreaDetail>("subCharaList", manager, true);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowCardDescriptionAreaPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupAreaDetail>("card_description", manager, true);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowUserIdAreaInfoPopup(PopupManager manager)
        {
            // Identical arguments and call order to ShowUserIdAreaPopup.
            Popup = InstantiatePopup<PopupAreaDetail>("userID", manager, false);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowSkillConditionAreaPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupAreaDetail>("skill_condition_type", manager, true);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowBattleDataAreaPopup(PopupManager manager)
        {
            // The AreaDetailData field must still hold the intended value here, since Open reads
            // the field at this moment.
            Popup = InstantiatePopup<PopupAreaDetail>("battleData", manager, false);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowSlashAreaPopup(PopupManager manager)
        {
            // The single slash is the whole string argument; true is passed as the flag.
            Popup = InstantiatePopup<PopupAreaDetail>("/", manager, true);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowEventMovieAreaPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupAreaDetail>("eventMovieData", manager, false);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowSkinshipStatusAreaPopup(PopupManager manager)
        {
            // Passes true as the flag, like the other fifteen area-detail methods that do.
            Popup = InstantiatePopup<PopupAreaDetail>("skinshipStatus", manager, true);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }

        internal void ShowCheckFilePathErrorAreaPopup(PopupManager manager)
        {
            // Add comes last, so openPopups gains this popup only after both Init and Open return
            // without throwing.
            Popup = InstantiatePopup<PopupAreaDetail>("CheckFilePathError", manager, false);
            Popup.Init();
            Popup.Open(string.Empty, AreaDetailData, OnComplete);
            openPopups.Add(Popup);
        }
    }
}
