/*
 * Opens three kinds of popup, PopupEvolutionConfirmation, PopupSkinShipBreakAwayList and
 * PopupADVReward, through small request objects nested in PopupManager. A caller fills a request's
 * fields and then calls one of its Show methods with the manager. The fields are a title, a
 * message or description, a close callback and, for the reward popup, a list of GameDataRecord
 * options. Each Show method asks PopupManager.InstantiatePopup for a popup of that request's type,
 * with a fixed key string and a fixed flag. It then calls Open on the popup with the stored fields
 * and appends the popup to the static openPopups list that every request shares. A request
 * remembers only the popup its latest Show call created, while openPopups keeps each popup whose
 * Open call returned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
    private sealed partial class EvolutionConfirmState
    {
        /// <summary>
        /// Reads Title, Message and OnClose at the moment of the call, so they must be assigned
        /// first. Strings and delegates are immutable references, so reassigning these fields
        /// afterwards does not change the values already handed to Open.
        /// </summary>
        internal void ShowBattleAttackConfirmation(PopupManager manager)
        {
            // The key keeps its {0}{1} placeholders because no string.Format is applied here, so
            // InstantiatePopup receives the literal text with the braces.
            this.Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("ef_battle_atk_op_{0}{1}", manager, true);
            // Open runs before registration, so if it throws, the new instance is still held in
            // Popup but never reaches openPopups.
            this.Popup.Open(this.Title, this.Message, this.OnClose);
            // openPopups is reached through the type name, so it is static and shared by every
            // PopupManager instance rather than owned by the manager argument.
            PopupManager.openPopups.Add(this.Popup);
        }

        /// <summary>
        /// Same three steps as ShowBattleAttackConfirmation with a different key. A second Show
        /// call on one state replaces Popup, and the earlier popup stays only in openPopups.
        /// </summary>
        internal void ShowEndScenarioConfirmation(PopupManager manager)
        {
            this.Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("end_scenario_id", manager, true);
            this.Popup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.Popup);
        }

        /// <summary>
        /// Passes false as the third InstantiatePopup argument. ShowGachaResultConfirmation and
        /// ShowPositionConfirmation also pass false, and the other six confirmation methods here
        /// pass true.
        /// </summary>
        internal void ShowUnionSelectConfirmation(PopupManager manager)
        {
            this.Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("unionSelectIndex", manager, false);
            this.Popup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.Popup);
        }

        /// <summary>
        /// Differs from ShowBattleAttackConfirmation only in its key string; the flag is true for
        /// both.
        /// </summary>
        internal void ShowCrossSymbolConfirmation(PopupManager manager)
        {
            this.Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("common_symbol_cross", manager, true);
            this.Popup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.Popup);
        }

        /// <summary>
        /// Same flow with true as the flag; Open receives the state's current Title, Message and
        /// OnClose.
        /// </summary>
        internal void ShowPriceCountConfirmation(PopupManager manager)
        {
            this.Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("price_count", manager, true);
            this.Popup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.Popup);
        }

        /// <summary>
        /// One of the three confirmation methods that pass false; otherwise identical to the
        /// others.
        /// </summary>
        internal void ShowGachaResultConfirmation(PopupManager manager)
        {
            this.Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("gachaResultList", manager, false);
            this.Popup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.Popup);
        }

        /// <summary>
        /// Passes false like ShowUnionSelectConfirmation; only the key string differs between the
        /// two.
        /// </summary>
        internal void ShowPositionConfirmation(PopupManager manager)
        {
            this.Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("position", manager, false);
            this.Popup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.Popup);
        }

        /// <summary>
        /// Key and flag differ from ShowPositionConfirmation, which passes false where this one
        /// passes true.
        /// </summary>
        internal void ShowAttackTypeConfirmation(PopupManager manager)
        {
            this.Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("atk_type", manager, true);
            this.Popup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.Popup);
        }

        /// <summary>
        /// Last of the confirmation openers; the popup ends up both in Popup and in the shared
        /// openPopups list.
        /// </summary>
        internal void ShowStoryConfirmation(PopupManager manager)
        {
            this.Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("story_id", manager, true);
            this.Popup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.Popup);
        }
    }

    /// <summary>
    /// Request for PopupSkinShipBreakAwayList: assign Title, Message and OnClose, then call a Show
    /// method. Every method performs the same instantiate, Open and register sequence, varying only
    /// the key string and the boolean flag.
    /// </summary>
    private sealed class SkinShipBreakAwayListRequest
    {
        /// <summary>
        /// Null until the first Show call, then replaced by each later call; earlier popups are
        /// reachable only through openPopups.
        /// </summary>
        internal PopupSkinShipBreakAwayList SkinPopup;

        /// <summary>
        /// Given to Open as its first argument; it stays null unless the caller assigns it.
        /// </summary>
        internal string Title;

        /// <summary>
        /// Given to Open as its second argument, after Title.
        /// </summary>
        internal string Message;

        /// <summary>
        /// Handed to Open unchanged; it is never invoked directly in this class.
        /// </summary>
        internal Action OnClose;

        /// <summary>
        /// The key is a single underscore, passed with false.
        /// </summary>
        internal void ShowUnderscoreText(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("_", manager, false);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// Same sequence, keyed by a different string and passing false.
        /// </summary>
        internal void ShowHpMax(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("hp_max", manager, false);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// The key contains a space and a dot and is passed exactly as written.
        /// </summary>
        internal void ShowBaseLayerInteract(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("Base Layer.Interact_02", manager, false);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// Uses the popup type's own name as the key, with false as the flag.
        /// </summary>
        internal void ShowSkinShipBreakAwayList3(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("PopupSkinShipBreakAwayList", manager, false);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// Passes false; apart from the key it matches ShowColor and ShowUserHp.
        /// </summary>
        internal void ShowCardSelectBase(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("cardSelectBase", manager, false);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        internal void ShowColor(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("color", manager, false);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// Reads the request's fields at call time, like every other Show method in this class.
        /// </summary>
        internal void ShowUserHp(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("userHP", manager, false);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// The same "Log Delete" key is also used by AdvRewardOpener.ShowLogDeleteReward, but there
        /// it instantiates a PopupADVReward instead.
        /// </summary>
        internal void ShowLogDelete(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("Log Delete", manager, false);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// The key is the one-character string "0", not a number, and false is passed as the flag.
        /// </summary>
        internal void ShowZero(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("0", manager, false);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        internal void ShowAreaDisplayIcon(PopupManager manager)
        {
            // Same sequence with false; the key contains only lowercase letters and underscores.
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("com_icon_areadisplay_other", manager, false);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        internal void ShowTermsAndPrivacy(PopupManager manager)
        {
            // The non-ASCII key is passed unchanged, and this is one of the skin-list methods that
            // pass true.
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("利用規約・プライバシーポリシー", manager, true);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        internal void ShowSnsUrlIosLine(PopupManager manager)
        {
            // Passes false; otherwise identical to the surrounding methods.
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("option_sns_url_ios_line", manager, false);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        internal void ShowCautionNotice(PopupManager manager)
        {
            // The non-ASCII key is passed unchanged, and unlike ShowTermsAndPrivacy the flag here
            // is false.
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("注意", manager, false);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        internal void ShowTypeEntry(PopupManager manager)
        {
            // Passes true; the key is a plain lowercase word.
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("type", manager, true);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        internal void ShowFormattedCount(PopupManager manager)
        {
            // The {0}×{1} placeholders are not formatted here, so the key arrives at
            // InstantiatePopup with the braces and the multiplication sign intact.
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("{0}×{1}", manager, true);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        internal void ShowCdfIconType(PopupManager manager)
        {
            // The trailing {0} stays unformatted, so the key is passed exactly as written.
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("cdf_icon_type_{0}", manager, true);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        internal void ShowShopSubName(PopupManager manager)
        {
            // Passes false and the same three fields as the other methods.
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("shop_sub_name", manager, false);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// Empty constructor. All four fields start as null, so a Show call made before assigning
        /// them passes nulls to Open.
        /// </summary>
        public SkinShipBreakAwayListRequest()
        {
        }

        /// <summary>
        /// The key contains a slash and is passed verbatim, with true as the flag.
        /// </summary>
        internal void ShowFriendFollowList(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("friend/followList", manager, true);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// Same flow with true as the flag.
        /// </summary>
        internal void ShowBackCardStatus(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("back_cardStatusFlg", manager, true);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// Passes true; Open receives the current Title, Message and OnClose.
        /// </summary>
        internal void ShowPvpBattleData(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("pvpBattleData", manager, true);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// Passes true. The key differs in case from the gachaResultList key used by
        /// ShowGachaResultConfirmation.
        /// </summary>
        internal void ShowGachaResult(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("GachaResult", manager, true);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// Passes false; otherwise the same sequence.
        /// </summary>
        internal void ShowCharaMessage(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("chara_message", manager, false);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// The key is the four-letter text "null", not a null reference, so InstantiatePopup
        /// receives a non-null string.
        /// </summary>
        internal void ShowNullValue(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("null", manager, false);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// Passes "mst_item_id" with true.
        /// </summary>
        internal void ShowMstItemId(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("mst_item_id", manager, true);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// The key includes a trailing colon and space, which are passed verbatim as part of the
        /// string.
        /// </summary>
        internal void ShowEffectResource(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("effectResouse : ", manager, true);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// Passes false; the popup replaces any earlier one held in SkinPopup.
        /// </summary>
        internal void ShowForm(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("form", manager, false);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// "00" is a two-character string, distinct from the "0" used by ShowZero and the "00000"
        /// used by ShowZeroRun.
        /// </summary>
        internal void ShowZeroCodeNotice(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("00", manager, false);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// Five-character string key passed with true, whereas ShowZero and ShowZeroCodeNotice pass
        /// false.
        /// </summary>
        internal void ShowZeroRun(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("00000", manager, true);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// Passes false; the key goes to InstantiatePopup as a literal, with no lookup here.
        /// </summary>
        internal void ShowLoginHash(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("login_hash", manager, false);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// Passes true; the key is a camel-case literal.
        /// </summary>
        internal void ShowEnemyCardDataList(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("enemyCardDataList", manager, true);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// Makes exactly the same InstantiatePopup call as ShowMstItemId, with the same key and
        /// true, so the two methods open equivalent popups.
        /// </summary>
        internal void ShowMstItemIdDetail(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("mst_item_id", manager, true);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// The single-letter key "R" is passed with true.
        /// </summary>
        internal void ShowRCode(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("R", manager, true);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// Passes true; same three-step sequence.
        /// </summary>
        internal void ShowEndFlag(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("end_flag", manager, true);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }

        /// <summary>
        /// Last skin-list opener, passing false; SkinPopup and openPopups both end up holding the
        /// new popup.
        /// </summary>
        internal void ShowStoryName(PopupManager manager)
        {
            this.SkinPopup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("story_name", manager, false);
            this.SkinPopup.Open(this.Title, this.Message, this.OnClose);
            PopupManager.openPopups.Add(this.SkinPopup);
        }
    }

    private sealed partial class AdvRewardOpener
    {
        /// <summary>
        /// Null until a Show method runs, then holds only the most recent PopupADVReward this
        /// opener created.
        /// </summary>
        internal PopupADVReward AdvRewardPopup;

        /// <summary>
        /// Given to Open as its first argument.
        /// </summary>
        internal string Title;

        /// <summary>
        /// Given to Open as its second argument, in the slot where the other requests pass Message.
        /// </summary>
        internal string Description;

        /// <summary>
        /// The list reference is given to Open as-is and is not copied here, so it is the same list
        /// object the caller assigned.
        /// </summary>
        internal List<GameDataRecord> Options;

        /// <summary>
        /// Given to Open as its fourth argument; unlike the other two requests, Open here takes
        /// four values.
        /// </summary>
        internal Action OnClose;

        /// <summary>
        /// Same instantiate, Open and register order as the other requests, with Options inserted
        /// between Description and OnClose.
        /// </summary>
        internal void ShowGachaListParam(PopupManager manager)
        {
            this.AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("gachaListParam", manager, false);
            this.AdvRewardPopup.Open(this.Title, this.Description, this.Options, this.OnClose);
            PopupManager.openPopups.Add(this.AdvRewardPopup);
        }

        /// <summary>
        /// The key contains a slash and is passed verbatim with false.
        /// </summary>
        internal void ShowPvpBattlePlayerList(PopupManager manager)
        {
            this.AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("pvp/battlePlayerList", manager, false);
            this.AdvRewardPopup.Open(this.Title, this.Description, this.Options, this.OnClose);
            PopupManager.openPopups.Add(this.AdvRewardPopup);
        }

        /// <summary>
        /// The key is a single space character, not an empty string, and is passed with true.
        /// </summary>
        internal void ShowBlankReward(PopupManager manager)
        {
            this.AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>(" ", manager, true);
            this.AdvRewardPopup.Open(this.Title, this.Description, this.Options, this.OnClose);
            PopupManager.openPopups.Add(this.AdvRewardPopup);
        }

        /// <summary>
        /// Shares its key with SkinShipBreakAwayListRequest.ShowLogDelete, but the generic type
        /// argument here is PopupADVReward.
        /// </summary>
        internal void ShowLogDeleteReward(PopupManager manager)
        {
            this.AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("Log Delete", manager, false);
            this.AdvRewardPopup.Open(this.Title, this.Description, this.Options, this.OnClose);
            PopupManager.openPopups.Add(this.AdvRewardPopup);
        }

        /// <summary>
        /// Passes true; only the key separates it from its neighbours.
        /// </summary>
        internal void ShowSymbolSlash(PopupManager manager)
        {
            this.AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("common_symbol_slash", manager, true);
            this.AdvRewardPopup.Open(this.Title, this.Description, this.Options, this.OnClose);
            PopupManager.openPopups.Add(this.AdvRewardPopup);
        }

        /// <summary>
        /// The single non-ASCII character key is passed with true.
        /// </summary>
        internal void ShowMonthReward(PopupManager manager)
        {
            this.AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("月", manager, true);
            this.AdvRewardPopup.Open(this.Title, this.Description, this.Options, this.OnClose);
            PopupManager.openPopups.Add(this.AdvRewardPopup);
        }

        /// <summary>
        /// Passes true; Open receives Title, Description, Options and OnClose.
        /// </summary>
        internal void ShowUniteditSellTitle(PopupManager manager)
        {
            this.AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("unitedit_sell_popup_title", manager, true);
            this.AdvRewardPopup.Open(this.Title, this.Description, this.Options, this.OnClose);
            PopupManager.openPopups.Add(this.AdvRewardPopup);
        }

        /// <summary>
        /// Passes false; the key is a camel-case literal.
        /// </summary>
        internal void ShowRankingList(PopupManager manager)
        {
            this.AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("rankingList", manager, false);
            this.AdvRewardPopup.Open(this.Title, this.Description, this.Options, this.OnClose);
            PopupManager.openPopups.Add(this.AdvRewardPopup);
        }

        /// <summary>
        /// Passes true; same four-field Open call.
        /// </summary>
        internal void ShowNextMenuReward(PopupManager manager)
        {
            this.AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("next_menu", manager, true);
            this.AdvRewardPopup.Open(this.Title, this.Description, this.Options, this.OnClose);
            PopupManager.openPopups.Add(this.AdvRewardPopup);
        }

        /// <summary>
        /// Passes false; otherwise unchanged from the other reward openers.
        /// </summary>
        internal void ShowUserCardData(PopupManager manager)
        {
            this.AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("userCardData", manager, false);
            this.AdvRewardPopup.Open(this.Title, this.Description, this.Options, this.OnClose);
            PopupManager.openPopups.Add(this.AdvRewardPopup);
        }

        /// <summary>
        /// Passes false; reads all four fields at call time.
        /// </summary>
        internal void ShowPresentText(PopupManager manager)
        {
            this.AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("present_text", manager, false);
            this.AdvRewardPopup.Open(this.Title, this.Description, this.Options, this.OnClose);
            PopupManager.openPopups.Add(this.AdvRewardPopup);
        }

        /// <summary>
        /// Passes false; same sequence.
        /// </summary>
        internal void ShowGachaType(PopupManager manager)
        {
            this.AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("gachaType", manager, false);
            this.AdvRewardPopup.Open(this.Title, this.Description, this.Options, this.OnClose);
            PopupManager.openPopups.Add(this.AdvRewardPopup);
        }

        /// <summary>
        /// Passes false; the key is a plain lowercase word.
        /// </summary>
        internal void ShowNameReward(PopupManager manager)
        {
            this.AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("name", manager, false);
            this.AdvRewardPopup.Open(this.Title, this.Description, this.Options, this.OnClose);
            PopupManager.openPopups.Add(this.AdvRewardPopup);
        }

        /// <summary>
        /// The key contains a space and a dot and is passed verbatim with true.
        /// </summary>
        internal void ShowBushouRoopReward(PopupManager manager)
        {
            this.AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("Base Layer.Bushou_Roop_B", manager, true);
            this.AdvRewardPopup.Open(this.Title, this.Description, this.Options, this.OnClose);
            PopupManager.openPopups.Add(this.AdvRewardPopup);
        }

        /// <summary>
        /// Uses the popup type's own name as the key, with false.
        /// </summary>
        internal void ShowAdvReward(PopupManager manager)
        {
            this.AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("PopupADVReward", manager, false);
            this.AdvRewardPopup.Open(this.Title, this.Description, this.Options, this.OnClose);
            PopupManager.openPopups.Add(this.AdvRewardPopup);
        }

        /// <summary>
        /// The key is treated only as a string here and is never parsed as a colour value.
        /// </summary>
        internal void ShowWhiteColorReward(PopupManager manager)
        {
            this.AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("#ffffffff", manager, false);
            this.AdvRewardPopup.Open(this.Title, this.Description, this.Options, this.OnClose);
            PopupManager.openPopups.Add(this.AdvRewardPopup);
        }

        /// <summary>
        /// Passes true; the key is a literal, not a value read at run time.
        /// </summary>
        internal void ShowFileVersion(PopupManager manager)
        {
            this.AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("file_version", manager, true);
            this.AdvRewardPopup.Open(this.Title, this.Description, this.Options, this.OnClose);
            PopupManager.openPopups.Add(this.AdvRewardPopup);
        }

        /// <summary>
        /// Empty constructor. Options starts as null along with the other fields, so Open receives
        /// null for it unless the caller assigns a list first.
        /// </summary>
        public AdvRewardOpener()
        {
        }

        /// <summary>
        /// Passes true; the popup is registered only after Open returns.
        /// </summary>
        internal void ShowBillingConfirmation(PopupManager manager)
        {
            this.AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("billing_Confirmation", manager, true);
            this.AdvRewardPopup.Open(this.Title, this.Description, this.Options, this.OnClose);
            PopupManager.openPopups.Add(this.AdvRewardPopup);
        }

        /// <summary>
        /// Passes false; the request's fields are read again on every call.
        /// </summary>
        internal void ShowAreaReward(PopupManager manager)
        {
            this.AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("areaReward", manager, false);
            this.AdvRewardPopup.Open(this.Title, this.Description, this.Options, this.OnClose);
            PopupManager.openPopups.Add(this.AdvRewardPopup);
        }

        /// <summary>
        /// Last reward opener, passing false; like every Show method it overwrites the request's
        /// popup field before registering the new popup in openPopups.
        /// </summary>
        internal void ShowMagicQuartzReward(PopupManager manager)
        {
            this.AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("skinship_magic_quartz_red", manager, false);
            this.AdvRewardPopup.Open(this.Title, this.Description, this.Options, this.OnClose);
            PopupManager.openPopups.Add(this.AdvRewardPopup);
        }
    }
}
