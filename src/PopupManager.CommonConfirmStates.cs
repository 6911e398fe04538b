/*
 * Opens confirmation popups of type PopupCommonConfirmMessage through three nested helper classes.
 * Each helper stores the arguments for a popup and has many Show methods that differ only in the
 * string key and bool passed to PopupManager.InstantiatePopup, and in CommonConfirmState also in
 * the two integers passed to Open. Every Show method runs the same three steps in the same order:
 * instantiate with the given manager, call Open with the helper's stored values, then append the
 * popup to the shared static PopupManager.openPopups list. The helper's values must be set before
 * a Show method runs, because Open reads them at that moment.
 */
using System;

using UnityEngine;

using Object = UnityEngine.Object;

public partial class PopupManager: CommonBehaviour<PopupManager> {
   private sealed partial class CommonConfirmOpener {
        /// <summary>
        /// Every argument to Open comes from this opener's members Title, Message, Caption, Layout,
        /// OnConfirm, OnCancel and Priority. The methods below repeat this body and change only the
        /// key string and the bool given to InstantiatePopup.
        /// </summary>
        internal void ShowFilesDirPopup(PopupManager manager) {
            // Assigning Popup replaces any popup from an earlier call on this opener; that earlier
            // popup then stays reachable only through openPopups.
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("getFilesDir", manager, true);
            Popup.Open(Title, Message, Caption, Layout, OnConfirm, OnCancel, Priority);
            // The popup is added only after Open returns. If InstantiatePopup or Open throws,
            // nothing is added, though Popup may already hold the new instance.
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// The key is a literal string handed to InstantiatePopup as is, like every key here;
        /// nothing in this class formats or checks it.
        /// </summary>
        internal void ShowFormattedCountPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("#,0", manager, true);
            Popup.Open(Title, Message, Caption, Layout, OnConfirm, OnCancel, Priority);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// Passes false as the bool, where ShowFilesDirPopup and ShowFormattedCountPopup pass true;
        /// the Open call is identical in all three.
        /// </summary>
        internal void ShowCustomMessagePopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("PopupCommonCustomeMessage", manager, false);
            Popup.Open(Title, Message, Caption, Layout, OnConfirm, OnCancel, Priority);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// The long key is one literal string, so changing, adding or removing any character gives
        /// InstantiatePopup a different key.
        /// </summary>
        internal void ShowSymbolKeyPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>(",)]｝、。）〕〉》」』】〙〗〟’”｠»ァィゥェォッャュョヮヵヶっぁぃぅぇぉっゃゅょゎ‐゠–〜ー?!！？‼⁇⁈⁉・:;。.", manager, false);
            Popup.Open(Title, Message, Caption, Layout, OnConfirm, OnCancel, Priority);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowCardNamePopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("card_frame_name/s_card/ca_name_s_", manager, false);
            Popup.Open(Title, Message, Caption, Layout, OnConfirm, OnCancel, Priority);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowCommonStartPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("common_start", manager, false);
            Popup.Open(Title, Message, Caption, Layout, OnConfirm, OnCancel, Priority);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// Keys may contain slashes, as here; this code does no splitting or path handling on them
        /// before the call.
        /// </summary>
        internal void ShowBattleComebackPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("pvp/battleComeback", manager, true);
            Popup.Open(Title, Message, Caption, Layout, OnConfirm, OnCancel, Priority);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowTutorialProgressPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("tutorialProgress", manager, true);
            Popup.Open(Title, Message, Caption, Layout, OnConfirm, OnCancel, Priority);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowGachaLimitResultPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("gacha_once_limit_result_popup_content", manager, true);
            Popup.Open(Title, Message, Caption, Layout, OnConfirm, OnCancel, Priority);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// This key starts with a space and ends with an equals sign. Both are part of the string
        /// InstantiatePopup receives, so trimming it would change the key.
        /// </summary>
        internal void ShowResTypePopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>(" resType=", manager, false);
            Popup.Open(Title, Message, Caption, Layout, OnConfirm, OnCancel, Priority);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowEnemyIdPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("mst_enemy_id", manager, false);
            Popup.Open(Title, Message, Caption, Layout, OnConfirm, OnCancel, Priority);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowAlphaSplitSpritePopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("Custom/AlphaSplit/Sprite", manager, false);
            Popup.Open(Title, Message, Caption, Layout, OnConfirm, OnCancel, Priority);
            PopupManager.openPopups.Add(Popup);
        }
    }
   /// <summary>
   /// Holds only a title, a message and a confirm callback. Its Show methods pass null for the
   /// third and sixth Open arguments and hard-code the fourth and seventh, so callers cannot choose
   /// those values through this class.
   /// </summary>
   private sealed class CommonConfirmState {
        /// <summary>
        /// Last popup created by a Show method on this instance; null until the first call, and
        /// overwritten by each later call.
        /// </summary>
        internal PopupCommonConfirmMessage Popup;
        internal string Title;
        internal string Message;
        /// <summary>
        /// Passed to Open as the confirm callback. No cancel callback can be set here, since every
        /// Open call in this class passes null in that slot.
        /// </summary>
        internal System.Action OnConfirm;
        /// <summary>
        /// In this class the fourth and seventh Open arguments are each 0 or 1, chosen per method;
        /// here both are 1.
        /// </summary>
        internal void ShowDeckNamePopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("deckName", manager, true);
            Popup.Open(Title, Message, null, 1, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowLabelPopup(PopupManager manager) {
            // The key mixes a hyphen, a space and non-ASCII text. Its exact characters must be
            // kept for InstantiatePopup to receive the same key.
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("- 敗北", manager, true);
            Popup.Open(Title, Message, null, 1, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// Differs from ShowDeckNamePopup only in its key and in passing 0 rather than 1 as the
        /// fourth Open argument.
        /// </summary>
        internal void ShowOptionTextPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("option_text", manager, true);
            Popup.Open(Title, Message, null, 0, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowCardThumbPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("card_thum/ca_thum_", manager, true);
            Popup.Open(Title, Message, null, 1, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// Passes false to InstantiatePopup and 0 as the last Open argument. These values are set
        /// per method; nothing else in this class ties them to the key.
        /// </summary>
        internal void ShowPvpIdPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("mstPvpID", manager, false);
            Popup.Open(Title, Message, null, 1, OnConfirm, null, 0);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowBgmOptionPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("option_gameoption_section_bgm", manager, false);
            Popup.Open(Title, Message, null, 1, OnConfirm, null, 0);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowWavySymbolPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("common_symbol_wavy_full", manager, false);
            Popup.Open(Title, Message, null, 1, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// One of the methods that pass 0 for both integer Open arguments, as do
        /// ShowCardSelectPopup, ShowCardStatusPopup and ShowAppIdTokenPopup.
        /// </summary>
        internal void ShowMainStoryMenuPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("mainstory_menu_title", manager, false);
            Popup.Open(Title, Message, null, 0, OnConfirm, null, 0);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowHelpUserPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("helpUserID", manager, true);
            Popup.Open(Title, Message, null, 1, OnConfirm, null, 0);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// The key gachaDisplayName is also used by ShowGachaDisplayNamePopup, which passes true
        /// instead of false and 0 instead of 1 as the last Open argument. Choosing one method over
        /// the other changes only those two values.
        /// </summary>
        internal void ShowGachaNamePopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("gachaDisplayName", manager, false);
            Popup.Open(Title, Message, null, 0, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowPresentListPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("presentList", manager, false);
            Popup.Open(Title, Message, null, 0, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// The key is the text 1011001, passed as a string and not a number, so leading zeros or
        /// formatting would matter if it were edited.
        /// </summary>
        internal void ShowNumericCodePopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("1011001", manager, true);
            Popup.Open(Title, Message, null, 1, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowCardSelectPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("cardSelectBase", manager, true);
            Popup.Open(Title, Message, null, 0, OnConfirm, null, 0);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowShopSubNamePopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("shop_sub_name", manager, false);
            Popup.Open(Title, Message, null, 1, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowCardStatusPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("back_cardStatusFlg", manager, false);
            Popup.Open(Title, Message, null, 0, OnConfirm, null, 0);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowTextPathPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("text/", manager, false);
            Popup.Open(Title, Message, null, 1, OnConfirm, null, 0);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowConfirmMessagePopup(PopupManager manager) {
            // The key matches the type argument's name, but the two are separate. The type
            // argument fixes the result type, while the string is only the first argument.
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("PopupCommonConfirmMessage", manager, false);
            Popup.Open(Title, Message, null, 1, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowUserIdPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("userID", manager, true);
            Popup.Open(Title, Message, null, 0, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// Like 1011001 above, 00 is a string key; as a string its two zeros are kept, which an
        /// integer would not do.
        /// </summary>
        internal void ShowZeroPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("00", manager, false);
            Popup.Open(Title, Message, null, 1, OnConfirm, null, 0);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowSkinTransferPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("SkinShipTransferPerfume", manager, true);
            Popup.Open(Title, Message, null, 0, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowOnPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("ON", manager, true);
            Popup.Open(Title, Message, null, 0, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowScriptNamePopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("scriptName", manager, true);
            Popup.Open(Title, Message, null, 1, OnConfirm, null, 0);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowUserLevelPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("mst_user_level", manager, false);
            Popup.Open(Title, Message, null, 1, OnConfirm, null, 0);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowCharaStandPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("chara_stand/chara_stand_", manager, false);
            Popup.Open(Title, Message, null, 1, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowRewardPackPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("mst_reward_pack_id", manager, false);
            Popup.Open(Title, Message, null, 1, OnConfirm, null, 0);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowUnionPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("mst_union", manager, false);
            Popup.Open(Title, Message, null, 0, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowFormatPairPopup(PopupManager manager) {
            // The braces are plain characters of the key; no string.Format call is applied to it
            // here.
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("{0}{1}", manager, true);
            Popup.Open(Title, Message, null, 1, OnConfirm, null, 0);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowFourPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("4", manager, false);
            Popup.Open(Title, Message, null, 0, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowCardStoryTitlePopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("cardstory_title", manager, false);
            Popup.Open(Title, Message, null, 1, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// Same key as ShowGachaNamePopup. With true as the bool and 0 for both integers, this pair
        /// is one case where a key alone does not pick the arguments.
        /// </summary>
        internal void ShowGachaDisplayNamePopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("gachaDisplayName", manager, true);
            Popup.Open(Title, Message, null, 0, OnConfirm, null, 0);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowUserCardParamPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("userCardParamData", manager, true);
            Popup.Open(Title, Message, null, 0, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowAppIdTokenPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("appIdToken", manager, false);
            Popup.Open(Title, Message, null, 0, OnConfirm, null, 0);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// Last method of CommonConfirmState. Like the rest, it leaves Title, Message and OnConfirm
        /// as the caller set them, so the same instance can open another popup with the same text.
        /// </summary>
        internal void ShowSnsOptionPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("PopupOptionSnsRecieved", manager, false);
            Popup.Open(Title, Message, null, 1, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Popup);
        }
    }
   private sealed partial class CommonConfirmState2 {
        /// <summary>
        /// Set by each Show method to the popup it just made; a second call on the same instance
        /// replaces it, as in the other helpers.
        /// </summary>
        internal PopupCommonConfirmMessage Popup;
        internal string Title;
        internal string Message;
        /// <summary>
        /// Passed as the third Open argument, the slot the other two helpers fill with Caption or
        /// null.
        /// </summary>
        internal string Body;
        /// <summary>
        /// Passed as the fourth Open argument, so the caller sets here what CommonConfirmState
        /// hard-codes per method as 0 or 1.
        /// </summary>
        internal int Layout;
        internal System.Action OnConfirm;
        /// <summary>
        /// Unlike CommonConfirmState, this class forwards a cancel callback to Open. It stays null
        /// unless the caller sets it, and then Open receives null, as in CommonConfirmState.
        /// </summary>
        internal System.Action OnCancel;
        /// <summary>
        /// Passed as the seventh and last Open argument, the slot filled by Priority in
        /// CommonConfirmOpener.
        /// </summary>
        internal int Layer;
        /// <summary>
        /// Every Show method in this class forwards all seven members unchanged, so two methods
        /// differ only in the key and the bool passed to InstantiatePopup.
        /// </summary>
        internal void ShowCriticalTypePopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("criticalType", manager, false);
            Popup.Open(Title, Message, Body, Layout, OnConfirm, OnCancel, Layer);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowMissionInfoPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("missionInfo", manager, true);
            Popup.Open(Title, Message, Body, Layout, OnConfirm, OnCancel, Layer);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowCommaPopup(PopupManager manager) {
            // A single comma is a complete key here; an empty or trimmed string would be a
            // different argument.
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>(",", manager, true);
            Popup.Open(Title, Message, Body, Layout, OnConfirm, OnCancel, Layer);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowSoundOptionPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("option_gameoption_section_sound", manager, true);
            Popup.Open(Title, Message, Body, Layout, OnConfirm, OnCancel, Layer);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowEventRankingPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("eventRaid/ranking", manager, false);
            Popup.Open(Title, Message, Body, Layout, OnConfirm, OnCancel, Layer);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowNewlinePopup(PopupManager manager) {
            // The key is a carriage return followed by a line feed, passed as is; normalising line
            // endings in this source would change it.
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("\r\n", manager, false);
            Popup.Open(Title, Message, Body, Layout, OnConfirm, OnCancel, Layer);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowStoryIdPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("storyID", manager, false);
            Popup.Open(Title, Message, Body, Layout, OnConfirm, OnCancel, Layer);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowAppExitPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("PopupAppExit", manager, false);
            Popup.Open(Title, Message, Body, Layout, OnConfirm, OnCancel, Layer);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowEventIdPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("event_id", manager, true);
            Popup.Open(Title, Message, Body, Layout, OnConfirm, OnCancel, Layer);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowWarningPopup(PopupManager manager) {
            // This key is a full sentence with a \n escape, which becomes a real line break in the
            // string InstantiatePopup receives.
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("- 戦刻石が不足しています。\nショップに移動して戦刻石を購入しますか？", manager, false);
            Popup.Open(Title, Message, Body, Layout, OnConfirm, OnCancel, Layer);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowAreaIdPopup(PopupManager manager) {
            // Same three steps as every other Show method, with true as the bool; the popup joins
            // openPopups after Open returns.
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("mst_area_id", manager, true);
            Popup.Open(Title, Message, Body, Layout, OnConfirm, OnCancel, Layer);
            PopupManager.openPopups.Add(Popup);
        }
    }
}
