/*
 * Builds popups for four nested loader classes of PopupManager and registers each one in a shared
 * list. Every method follows the same three steps: it calls the static
 * PopupManager.InstantiatePopup with a string key, the manager and a boolean flag, and stores the
 * result in the loader's CurrentPopup field. It then shows the popup with values taken from the
 * loader's fields, and appends it to the static PopupManager.openPopups. A caller must assign a
 * loader's data fields before calling a method, because they are read at call time and handed to
 * the popup unchanged. Within one class, methods differ only in the key, the flag, any text keys
 * and which display call they make.
 */
using System;
using UnityEngine;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
    private sealed partial class NameListState
    {
        /// <summary>
        /// Looks up the second text into a local before instantiating, and looks up the first text
        /// inline inside the Open call. Open therefore receives (first text, second text, Message,
        /// Callback, flag), and every method in this class uses that argument order.
        /// </summary>
        internal void AddUserSpNameList(PopupManager manager)
        {
            string a = TextLocalizer.GetText("[war] ", string.Empty);
            // CurrentPopup is assigned before Open runs, so the field already refers to the new
            // popup while Open executes. The popup is added to openPopups only after Open returns,
            // so an exception thrown by Open leaves it unregistered.
            CurrentPopup = PopupManager.InstantiatePopup<PopupNameList>("user_sp", manager, false);
            // The final argument to Open is false here, matching the false passed to
            // InstantiatePopup. The two flags are separate values, and other methods below set
            // them differently.
            CurrentPopup.Open(TextLocalizer.GetText("0", string.Empty), a, Message, Callback, false);
            // openPopups keeps its own reference. When a later call on this same instance
            // overwrites CurrentPopup, earlier popups stay reachable only through that list.
            PopupManager.openPopups.Add(CurrentPopup);
        }

        /// <summary>
        /// Passes true both to InstantiatePopup and to Open, unlike AddUserSpNameList above, which
        /// passes false to both.
        /// </summary>
        internal void AddEvolutionStateNameList(PopupManager manager)
        {
            string a = TextLocalizer.GetText("eventLoginBonusDataList", string.Empty);
            CurrentPopup = PopupManager.InstantiatePopup<PopupNameList>("evolution_state", manager, true);
            CurrentPopup.Open(TextLocalizer.GetText("Debug_AdvCheck", string.Empty), a, Message, Callback, true);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        /// <summary>
        /// The same pattern with the key "{0}/{1}", which is passed to InstantiatePopup as it
        /// stands. No string.Format call fills its placeholders here.
        /// </summary>
        internal void AddHelpPointNameList(PopupManager manager)
        {
            string a = TextLocalizer.GetText("hp", string.Empty);
            CurrentPopup = PopupManager.InstantiatePopup<PopupNameList>("{0}/{1}", manager, false);
            CurrentPopup.Open(TextLocalizer.GetText("helpPoint", string.Empty), a, Message, Callback, false);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddBattleIconNameList(PopupManager manager)
        {
            string a = TextLocalizer.GetText("quest_title", string.Empty);
            // Like the key in AddHelpPointNameList, "btl_icon_tipe_{0}" reaches InstantiatePopup
            // with its placeholder unfilled.
            CurrentPopup = PopupManager.InstantiatePopup<PopupNameList>("btl_icon_tipe_{0}", manager, false);
            CurrentPopup.Open(TextLocalizer.GetText("storyID", string.Empty), a, Message, Callback, false);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        /// <summary>
        /// This is one of two methods in this class whose two flags disagree. InstantiatePopup gets
        /// false and Open gets true.
        /// </summary>
        internal void AddBillingNameList(PopupManager manager)
        {
            string a = TextLocalizer.GetText("friendUserID", string.Empty);
            CurrentPopup = PopupManager.InstantiatePopup<PopupNameList>("TempBillingData_ProductCode", manager, false);
            CurrentPopup.Open(TextLocalizer.GetText("stillstory_non_text", string.Empty), a, Message, Callback, true);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddStorageNameList(PopupManager manager)
        {
            string a = TextLocalizer.GetText("skinship/", string.Empty);
            // Storage passes true for both flags, as AddEvolutionStateNameList and AddIdNameList
            // do.
            CurrentPopup = PopupManager.InstantiatePopup<PopupNameList>("storage", manager, true);
            CurrentPopup.Open(TextLocalizer.GetText("userCardData", string.Empty), a, Message, Callback, true);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddIdNameList(PopupManager manager)
        {
            string a = TextLocalizer.GetText("file type invalid.", string.Empty);
            // The key "id" is also used by CorrelationReadPopupLoader.AddIdReadPopup, but there it
            // instantiates a PopupCorrelationRead. The generic type argument, not the key alone,
            // decides which popup type comes back.
            CurrentPopup = PopupManager.InstantiatePopup<PopupNameList>("id", manager, true);
            CurrentPopup.Open(TextLocalizer.GetText(".png", string.Empty), a, Message, Callback, true);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddReceivePopupNameList(PopupManager manager)
        {
            string a = TextLocalizer.GetText("menu prefab notfound", string.Empty);
            CurrentPopup = PopupManager.InstantiatePopup<PopupNameList>("common_recieve_popup_title", manager, false);
            CurrentPopup.Open(TextLocalizer.GetText("mst_card_story_id", string.Empty), a, Message, Callback, false);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        /// <summary>
        /// This is the mirror case of AddBillingNameList: InstantiatePopup gets true and Open gets
        /// false.
        /// </summary>
        internal void AddOverlappingNameList(PopupManager manager)
        {
            string a = TextLocalizer.GetText("]", string.Empty);
            CurrentPopup = PopupManager.InstantiatePopup<PopupNameList>("overlapping ", manager, true);
            CurrentPopup.Open(TextLocalizer.GetText("PopupNews", string.Empty), a, Message, Callback, false);
            PopupManager.openPopups.Add(CurrentPopup);
        }
    }

    /// <summary>
    /// Holds the inputs for a PopupCheckList. Each of its seven methods passes Caption and Message
    /// through unchanged, placing two localized texts between them, and uses one of three display
    /// calls. ShowWithFirstOption is used by the announce, voice-delete and mission methods. Open
    /// is used by the open and form methods, and ShowWithSecondConfirm by the user-card and
    /// chara-letter methods.
    /// </summary>
    private sealed class CheckListPopupLoader
    {
        /// <summary>
        /// Every method overwrites this field, so it holds only the popup from the most recent call
        /// on this instance.
        /// </summary>
        internal PopupCheckList CurrentPopup;
        /// <summary>
        /// Caption is the first argument and Message the fourth in every display call of this
        /// class. Neither is changed here, so every popup built from one loader shows the same pair
        /// until the caller reassigns them.
        /// </summary>
        internal string Caption;
        internal string Message;
        /// <summary>
        /// Handed to the popup as it is; this class never invokes it. When it fires and with which
        /// bool value is decided inside PopupCheckList.
        /// </summary>
        internal System.Action<bool> Callback;

        /// <summary>
        /// Uses ShowWithFirstOption rather than Open. The argument list is the same shape,
        /// (Caption, text, text, Message, Callback), so switching between the two display calls
        /// needs no other change.
        /// </summary>
        internal void AddAnnounceCheckList(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCheckList>("event/announce/", manager, false);
            // Both middle texts come from TextLocalizer.GetText with string.Empty as the second
            // argument. They are looked up on every call rather than cached.
            CurrentPopup.ShowWithFirstOption(Caption, TextLocalizer.GetText("event/rule/", string.Empty), TextLocalizer.GetText(" MB", string.Empty), Message, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddOpenCheckList(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCheckList>("PopupCheckList", manager, false);
            CurrentPopup.Open(Caption, TextLocalizer.GetText("unitedit_sell_rair_check_text_1", string.Empty), TextLocalizer.GetText("unitedit_sell_rair_check_text_2", string.Empty), Message, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddFormCheckList(PopupManager manager)
        {
            // The key passed to InstantiatePopup contains full-width brackets and is used exactly
            // as written. No substitution happens here.
            CurrentPopup = PopupManager.InstantiatePopup<PopupCheckList>("「param1」", manager, false);
            CurrentPopup.Open(Caption, TextLocalizer.GetText("form", string.Empty), TextLocalizer.GetText("chara_form", string.Empty), Message, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddUserCardCheckList(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCheckList>("userCardDataList", manager, false);
            // One of the two ShowWithSecondConfirm callers. The other is AddCharaLetterCheckList.
            CurrentPopup.ShowWithSecondConfirm(Caption, TextLocalizer.GetText("productID", string.Empty), TextLocalizer.GetText("type", string.Empty), Message, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddVoiceDeleteCheckList(PopupManager manager)
        {
            // This is the only method in this class that passes true to InstantiatePopup. The
            // other six pass false.
            CurrentPopup = PopupManager.InstantiatePopup<PopupCheckList>("voice_delete_ask", manager, true);
            CurrentPopup.ShowWithFirstOption(Caption, TextLocalizer.GetText("story/storyList", string.Empty), TextLocalizer.GetText("voice_delete_complete", string.Empty), Message, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddMissionCheckList(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCheckList>("missionInfo", manager, false);
            CurrentPopup.ShowWithFirstOption(Caption, TextLocalizer.GetText("multi", string.Empty), TextLocalizer.GetText("common_week_tuesday", string.Empty), Message, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddCharaLetterCheckList(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCheckList>("chara_letter/chara_letter_", manager, false);
            // The first localized text uses the same string that was just passed to
            // InstantiatePopup as the key, so one literal serves both purposes.
            CurrentPopup.ShowWithSecondConfirm(Caption, TextLocalizer.GetText("chara_letter/chara_letter_", string.Empty), TextLocalizer.GetText("mst_skill", string.Empty), Message, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }
    }

    /// <summary>
    /// Holds a DisplayRecord and a parameterless callback for PopupCorrelationRead. Unlike the
    /// other loaders, it looks up no text: every method passes just (Info, Callback) to one of
    /// twelve display calls.
    /// </summary>
    private sealed class CorrelationReadPopupLoader
    {
        /// <summary>
        /// Each method overwrites this field, so after a series of calls it refers only to the most
        /// recent popup. All of them remain in openPopups.
        /// </summary>
        internal PopupCorrelationRead CurrentPopup;
        /// <summary>
        /// Passed as the first argument to every display call in this class. The loader never reads
        /// or changes it, so one assignment serves any number of popups.
        /// </summary>
        internal DisplayRecord Info;
        /// <summary>
        /// A parameterless Action that is passed through and never invoked here.
        /// </summary>
        internal System.Action Callback;

        /// <summary>
        /// ShowWithScrollHeld is used only here. It is a different method from ShowWithScrollHold,
        /// which AddOutTimeReadPopup and AddIdReadPopup call, so keep the two names apart when
        /// editing.
        /// </summary>
        internal void AddAdvCheckReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("Debug_AdvCheck", manager, false);
            CurrentPopup.ShowWithScrollHeld(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        /// <summary>
        /// ShowWithScrollPulseAlt is shared by four methods: this one, AddMstCharaReadPopup,
        /// AddEnemySprReadPopup and AddMstCardIdReadPopup. Only the enemy_spr one passes true to
        /// InstantiatePopup.
        /// </summary>
        internal void AddWaitReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("wait", manager, false);
            CurrentPopup.ShowWithScrollPulseAlt(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddMstInfoReadPopup(PopupManager manager)
        {
            // ShowWithScrollLinked is shared by four methods: this one, AddCardStandReadPopup,
            // AddGroupRootReadPopup and AddItemIdReadPopup. Of these, only GroupRoot passes true
            // as the flag.
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("mstInfoID", manager, false);
            CurrentPopup.ShowWithScrollLinked(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddMstCharaReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("mst_chara", manager, false);
            CurrentPopup.ShowWithScrollPulseAlt(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddSkinshipPointReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("skinshipPoint4", manager, false);
            // ShowAndRestoreScroll is used only by this method.
            CurrentPopup.ShowAndRestoreScroll(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddOutTimeReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("out_time", manager, false);
            // Calls ShowWithScrollHold, not ShowWithScrollHeld. AddIdReadPopup is the other caller
            // of this variant.
            CurrentPopup.ShowWithScrollHold(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddCardStandReadPopup(PopupManager manager)
        {
            // The key ends in an underscore and is passed as it stands, with nothing appended.
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("card_stand/ca_stand_", manager, false);
            CurrentPopup.ShowWithScrollLinked(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddEnemySprReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("enemy_spr", manager, true);
            CurrentPopup.ShowWithScrollPulseAlt(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddUserIdReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("userID", manager, false);
            // ShowWithScrollArmed is used here with the flag false, and in
            // AddRankingDeliveryReadPopup with the flag true.
            CurrentPopup.ShowWithScrollArmed(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddGroupRootReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("GroupRoot", manager, true);
            CurrentPopup.ShowWithScrollLinked(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddDirectoryReadPopup(PopupManager manager)
        {
            // The key is used exactly as written, including its trailing bracket.
            // ShowWithScrollEnabled is shared with AddNumberFormatReadPopup.
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("Directory not Exists[", manager, true);
            CurrentPopup.ShowWithScrollEnabled(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddTutorialReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("tutorial/tul_text_", manager, false);
            // ShowWithScrollToggledOff is also used by AddStaminaRecoveryReadPopup, which passes
            // true to InstantiatePopup where this method passes false.
            CurrentPopup.ShowWithScrollToggledOff(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddDefaultReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("x", manager, true);
            // ShowWithScrollPulse, without the Alt suffix, is shared only with
            // AddAutoEditReadPopup. Both pass true to InstantiatePopup.
            CurrentPopup.ShowWithScrollPulse(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddMegabyteReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>(" MB", manager, false);
            // ShowWithScrollDisabled is shared with AddUseConfirmReadPopup. The two differ only in
            // key and flag.
            CurrentPopup.ShowWithScrollDisabled(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        /// <summary>
        /// This is one of five methods here that call the plain Open(Info, Callback) rather than a
        /// ShowWith variant. The others are OpenBattleSelectReadPopup, OpenSaveFileReadPopup,
        /// OpenZeroIdReadPopup and OpenBaseLayerReadPopup.
        /// </summary>
        internal void OpenReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("PopupCorrelationRead", manager, false);
            CurrentPopup.Open(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddItemIdReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("mst_item_id", manager, false);
            CurrentPopup.ShowWithScrollLinked(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddAutoEditReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("OnAutoEdit", manager, true);
            CurrentPopup.ShowWithScrollPulse(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddNumberFormatReadPopup(PopupManager manager)
        {
            // The key is a numeric format pattern, but here it is only a string handed to
            // InstantiatePopup; nothing is formatted with it.
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("#,0", manager, false);
            CurrentPopup.ShowWithScrollEnabled(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddMstCardIdReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("mstCardID4", manager, false);
            CurrentPopup.ShowWithScrollPulseAlt(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void OpenBattleSelectReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("battleselect_week", manager, false);
            CurrentPopup.Open(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        /// <summary>
        /// This method and OpenZeroIdReadPopup are the two plain-Open methods that pass true as the
        /// flag. The other three pass false.
        /// </summary>
        internal void OpenSaveFileReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("senbura_srv.sav", manager, true);
            CurrentPopup.Open(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void OpenZeroIdReadPopup(PopupManager manager)
        {
            // The key is a string of digits, passed as text; no number is parsed from it.
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("000000000", manager, true);
            CurrentPopup.Open(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddUseConfirmReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("common_ask_use_really", manager, true);
            CurrentPopup.ShowWithScrollDisabled(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void OpenBaseLayerReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("Base Layer.", manager, false);
            CurrentPopup.Open(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        /// <summary>
        /// ShowWithCoinOff is used only by this method.
        /// </summary>
        internal void AddUserGameDataReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("common/getUserGameData", manager, false);
            CurrentPopup.ShowWithCoinOff(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddStaminaRecoveryReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("common_stamina_recovery_title", manager, true);
            CurrentPopup.ShowWithScrollToggledOff(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        /// <summary>
        /// Shares the key "id" with NameListState.AddIdNameList. Each call produces the popup type
        /// named in its own generic argument.
        /// </summary>
        internal void AddIdReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("id", manager, false);
            CurrentPopup.ShowWithScrollHold(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddRankingDeliveryReadPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupCorrelationRead>("ranking_delivery_time", manager, true);
            CurrentPopup.ShowWithScrollArmed(Info, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }
    }

    private sealed partial class PopupShopAgeCheckOpener
    {
        /// <summary>
        /// CurrentPopup holds the popup from the latest call. Caption, IntCallback and Callback
        /// form the exact argument list of every Open call below, so all seventeen methods differ
        /// only in the key and the flag.
        /// </summary>
        internal PopupShopAgeCheck CurrentPopup;
        internal string Caption;
        /// <summary>
        /// Passed through beside Callback and never invoked by this class. Which of the two the
        /// popup calls, and with which int, is decided inside PopupShopAgeCheck.
        /// </summary>
        internal System.Action<int> IntCallback;
        internal System.Action Callback;

        /// <summary>
        /// As in the other loaders, the popup is stored, opened and then registered. An exception
        /// thrown by Open leaves it out of openPopups, though CurrentPopup already refers to it.
        /// </summary>
        internal void AddNameChangeSuccessPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("profile_name_change_popup_success", manager, true);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddCorrelationCharaPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("correlation_chara_id", manager, true);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddMasterDataPopup(PopupManager manager)
        {
            // "master/" is also instantiated by OpenMasterDataPopup, but with the flag true.
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("master/", manager, false);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddUserDeckPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("userDeckDataList", manager, true);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void OpenShopAgeCheckPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("PopupShopAgeCheck", manager, false);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void OpenAreaRewardPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("areaReward", manager, false);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        /// <summary>
        /// The key "hp" is also the text key that NameListState.AddHelpPointNameList passes to
        /// TextLocalizer.GetText. Here it is only a popup key.
        /// </summary>
        internal void AddHpPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("hp", manager, false);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddRaidBossPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("raidBossData", manager, true);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void OpenMasterDataPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("master/", manager, true);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddEnemyIdPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("mst_enemy_id", manager, true);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddBattleSelectTitlePopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("battleselect_title", manager, true);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddVoiceEventPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("voice/event/", manager, true);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddUserCardIdPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("user_card_id", manager, true);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddNullPopup(PopupManager manager)
        {
            // The key is the four-character string "null", not a null reference, so it goes
            // through InstantiatePopup like any other key.
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("null", manager, true);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddBgmPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("bgm", manager, false);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        /// <summary>
        /// Passes false as the flag, as AddBgmPopup and AddScriptNamePopup do. The methods between
        /// AddRaidBossPopup and AddNullPopup, OpenMasterDataPopup included, pass true.
        /// </summary>
        internal void AddShopStoneBreakdownPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("shop_stone_breakdown_popup_title", manager, false);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void AddScriptNamePopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("scriptName", manager, false);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }
    }
}
