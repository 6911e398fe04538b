/*
 * Opens popups inside PopupManager through four nested opener classes, each of which keeps the
 * arguments for its popup's Open call and offers many Show methods. Every Show method does the
 * same three steps in order: create the popup through the static PopupManager.InstantiatePopup
 * with a fixed string, the caller's manager and a fixed boolean; call Open with the opener's
 * current values; then add the popup to the static PopupManager.openPopups list that all openers
 * share. Within a class the methods differ only in that string and boolean. A caller sets an
 * opener's values first and then picks one Show method, because each method reads those values
 * when it runs.
 */
using System;
using System.Collections.Generic;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
    /// <summary>
    /// Opens the shop age check popup.
    /// </summary>
    private sealed partial class PopupShopAgeCheckOpener
    {
        /// <summary>
        /// Passes "item/item_thum_" and true, and reads Caption, IntCallback and Callback as they
        /// stand when the method runs.
        /// </summary>
        internal void ShowItemThumbnailAgeCheck(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("item/item_thum_", manager, true);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            // openPopups is reached through the type name rather than through manager, so this is
            // the one static list shared by every opener. Each Show call adds one more entry, and
            // calling the same method twice adds two.
            PopupManager.openPopups.Add(CurrentPopup);
        }

        /// <summary>
        /// The string holds a {0} placeholder and is passed to InstantiatePopup as written, because
        /// nothing in this method formats it.
        /// </summary>
        internal void ShowMissionStarAgeCheck(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("btl_icon_s_mission_star_{0}", manager, true);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void ShowCardAgeCheck(PopupManager manager)
        {
            // ShowCardAgeCheckAlt uses the same prefab name. These two methods differ only in the
            // boolean argument.
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("card/", manager, true);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        /// <summary>
        /// This method and ShowCardAgeCheckAlt are the only two of the nine in this class that pass
        /// false. The other seven pass true.
        /// </summary>
        internal void ShowDailyMissionAgeCheck(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("mst_daily_mission_detail_id", manager, false);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        /// <summary>
        /// Passes "1" and true. Apart from the string, this is the same as
        /// ShowItemThumbnailAgeCheck.
        /// </summary>
        internal void ShowDefaultAgeCheck(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("1", manager, true);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void ShowCardAgeCheckAlt(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("card/", manager, false);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        /// <summary>
        /// Passes "master/" and true, with the same three Open arguments as its siblings.
        /// </summary>
        internal void ShowMasterAgeCheck(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("master/", manager, true);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        internal void ShowEventMovieAgeCheck(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("eventMovieData", manager, true);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }

        /// <summary>
        /// Passes a run of seven zeros and true. ShowZeroesBreakDown further down passes a shorter
        /// run of zeros to a different popup type.
        /// </summary>
        internal void ShowZeroIdAgeCheck(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("0000000", manager, true);
            CurrentPopup.Open(Caption, IntCallback, Callback);
            PopupManager.openPopups.Add(CurrentPopup);
        }
    }

    /// <summary>
    /// 共通一覧表示
    /// </summary>
    private sealed class ShopListState
    {
        /// <summary>
        /// Holds the last list popup created by this instance. Each Show call overwrites it, so
        /// after two calls this field refers only to the second popup, and the first is still held
        /// by openPopups.
        /// </summary>
        internal PopupShopList popup;
        internal string text;
        /// <summary>
        /// The list reference goes to Open as is and is not copied, so later changes the caller
        /// makes to this list are made to the same object that Open received.
        /// </summary>
        internal List<ShopItem2> items;
        /// <summary>
        /// This class never invokes the callback. It only hands it to Open together with the other
        /// four values.
        /// </summary>
        internal Action<uint, int, string> onSelected;
        internal List<ShopBanner> entries;
        /// <summary>
        /// Like onSelected, this callback is only passed through to Open and is never called here.
        /// </summary>
        internal Action onClose;

        /// <summary>
        /// This is one of six methods in this class that pass false. The other eight pass true.
        /// </summary>
        internal void ShowPopupShopList3(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopList>("PopupShopList", manager, false);
            // The five arguments are passed in the same order to Open in every method. Reordering the fields at one call site would bind the wrong values
            // in silence.
            popup.Open(text, items, onSelected, entries, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// The Japanese-text string is passed with true in the same way as any other first
        /// argument.
        /// </summary>
        internal void ShowAreaMasterNotLoaded(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopList>("エリアマスタは読み込まれていない", manager, true);
            popup.Open(text, items, onSelected, entries, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Passes "next" and true. ShowNextList, ShowWaitList, ShowJsonList and ShowUnitSellList
        /// differ only in their string.
        /// </summary>
        internal void ShowNextList(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopList>("next", manager, true);
            popup.Open(text, items, onSelected, entries, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// ShowWaitBreakDown below passes the same "wait" string and true, so the two calls differ
        /// only in the popup type argument given to InstantiatePopup.
        /// </summary>
        internal void ShowWaitList(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopList>("wait", manager, true);
            popup.Open(text, items, onSelected, entries, onClose);
            PopupManager.openPopups.Add(popup);
        }

        internal void ShowBillingList(PopupManager manager)
        {
            // ShowBillingList and ShowDamageList both pass false. They differ
            // only in the prefab name.
            popup = PopupManager.InstantiatePopup<PopupShopList>("BillingManager", manager, false);
            popup.Open(text, items, onSelected, entries, onClose);
            PopupManager.openPopups.Add(popup);
        }

        internal void ShowJsonList(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopList>(".json", manager, true);
            popup.Open(text, items, onSelected, entries, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Passes "unitedit_sell_popup_title" and true.
        /// </summary>
        internal void ShowUnitSellList(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopList>("unitedit_sell_popup_title", manager, true);
            popup.Open(text, items, onSelected, entries, onClose);
            PopupManager.openPopups.Add(popup);
        }

        internal void ShowBackDataList(PopupManager manager)
        {
            // Passes false, as ShowBillingList and ShowDamageList do.
            popup = PopupManager.InstantiatePopup<PopupShopList>("backData", manager, false);
            popup.Open(text, items, onSelected, entries, onClose);
            PopupManager.openPopups.Add(popup);
        }

        internal void ShowDamageList(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopList>("damageList", manager, false);
            popup.Open(text, items, onSelected, entries, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Passes "voiceDownloadData" and false.
        /// </summary>
        internal void ShowVoiceDownloadList(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopList>("voiceDownloadData", manager, false);
            popup.Open(text, items, onSelected, entries, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Passes "stand/st_" with true. ShowCardStandList, whose string is similar, passes false.
        /// </summary>
        internal void ShowStandList(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopList>("stand/st_", manager, true);
            popup.Open(text, items, onSelected, entries, onClose);
            PopupManager.openPopups.Add(popup);
        }

        internal void ShowTotalPowerList(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopList>("totalPower", manager, true);
            popup.Open(text, items, onSelected, entries, onClose);
            PopupManager.openPopups.Add(popup);
        }

        internal void ShowCardStandList(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopList>("cardstand", manager, false);
            popup.Open(text, items, onSelected, entries, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// This is the last method of the class, and it passes true with "MenuEventAnnounce".
        /// </summary>
        internal void ShowMenuEventAnnounceList(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopList>("MenuEventAnnounce", manager, true);
            popup.Open(text, items, onSelected, entries, onClose);
            PopupManager.openPopups.Add(popup);
        }
    }

    /// <summary>
    /// Shows the popup shop stone break down.
    /// </summary>
    private sealed class StoneBreakDownOpener
    {
        /// <summary>
        /// Holds the last breakdown popup created by this instance. Each Show call replaces it, and
        /// earlier instances stay only in openPopups.
        /// </summary>
        internal PopupShopStoneBreakDown popup;
        /// <summary>
        /// Open receives this string first, as passed, with no null or empty check made here.
        /// </summary>
        internal string text;
        /// <summary>
        /// firstValue, secondValue and thirdValue go to Open in this order. All three are int, so
        /// assigning a value to the wrong field still compiles and shows the value in the wrong
        /// slot. No range check is done, so zero or negative values reach Open unchanged.
        /// </summary>
        internal int firstValue;
        internal int secondValue;
        internal int thirdValue;
        /// <summary>
        /// This is only handed to Open, and this class never invokes it.
        /// </summary>
        internal Action onClose;

        /// <summary>
        /// This class has thirty Show methods. Twenty pass true and ten pass false, and each one
        /// passes all five values in the same order.
        /// </summary>
        internal void ShowCoopPointBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("coop_point_28", manager, true);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        internal void ShowRaidMyunitSelectBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("raid_button_myunit_select", manager, true);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Same string and boolean as ShowWaitList, but the type argument here is
        /// PopupShopStoneBreakDown.
        /// </summary>
        internal void ShowWaitBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("wait", manager, true);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        internal void ShowCardStoryBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("cardstory_title", manager, true);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// This is the first method in the class to pass false. The next, ShowMainStoryIdBreakDown,
        /// also passes false.
        /// </summary>
        internal void ShowSingleBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("single", manager, false);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        internal void ShowMainStoryIdBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("mstMainStoryID", manager, false);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        internal void ShowRejectHealBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("rejectHealCallback", manager, true);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Passes "dllist/" and true. ShowDownloadBreakDown passes a different path-like string,
        /// also with true.
        /// </summary>
        internal void ShowDllistBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("dllist/", manager, true);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        internal void ShowKindBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("kind", manager, true);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        internal void ShowUserApBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("userAp", manager, true);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Passes "player_id" and false.
        /// </summary>
        internal void ShowPlayerIdBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("player_id", manager, false);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// The "{0} / {1}" string is passed as written. Neither placeholder is filled from
        /// firstValue, secondValue or any other value in this method.
        /// </summary>
        internal void ShowFormattedBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("{0} / {1}", manager, true);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Passes "unit/unitList" and false. ShowHelpUserBreakDown, which follows, also passes
        /// false.
        /// </summary>
        internal void ShowUnitListBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("unit/unitList", manager, false);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        internal void ShowHelpUserBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("helpUserData", manager, false);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Passes a single full-width opening parenthesis and true.
        /// </summary>
        internal void ShowParenBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("（", manager, true);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        internal void ShowNameBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("name", manager, true);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        internal void ShowDownloadBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("download/", manager, true);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Passes the class name of the popup type as the string, with false. This is the same
        /// pattern as ShowPopupShopList3 in ShopListState.
        /// </summary>
        internal void ShowStoneBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("PopupShopStoneBreakDown", manager, false);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        internal void ShowCardLvBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("card_lv", manager, true);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        internal void ShowTargetStatesBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("target_states", manager, true);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Passes "mst_main_story" and true, while ShowMainStoryIdBreakDown passes a similar string
        /// with false.
        /// </summary>
        internal void ShowMainStoryBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("mst_main_story", manager, true);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// ShowOnBreakDown and ShowServerTimeBreakDown both pass false.
        /// </summary>
        internal void ShowOnBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("on", manager, false);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        internal void ShowServerTimeBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("serverTime", manager, false);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Passes a run of five zeros and true.
        /// </summary>
        internal void ShowZeroesBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("00000", manager, true);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        internal void ShowCommonFilterBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("common_filter", manager, true);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Passes "PopupMultiSelect" and false, even though the popup created here is a
        /// PopupShopStoneBreakDown.
        /// </summary>
        internal void ShowMultiSelectBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("PopupMultiSelect", manager, false);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Passes "user_max_bp" and false.
        /// </summary>
        internal void ShowUserMaxBpBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("user_max_bp", manager, false);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        internal void ShowGrayButtonBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("com_btn_m_gray", manager, true);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Passes "access_token" and true.
        /// </summary>
        internal void ShowAccessTokenBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("access_token", manager, true);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// This is the last method of the class. It passes true, and like the others it adds the
        /// popup to openPopups only after Open returns.
        /// </summary>
        internal void ShowAddAlbumBreakDown(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("unitedit_addalbum_popup_title", manager, true);
            popup.Open(text, firstValue, secondValue, thirdValue, onClose);
            PopupManager.openPopups.Add(popup);
        }
    }

    /// <summary>
    /// Shows the popup common confirm message.
    /// </summary>
    private sealed partial class CommonConfirmOpener
    {
        /// <summary>
        /// Holds the last confirm popup created by this instance. Each Show call replaces it.
        /// </summary>
        internal PopupCommonConfirmMessage Popup;
        /// <summary>
        /// Title, Message and Caption are all strings and go to Open in this order, so swapping two
        /// of them at assignment still compiles and shows the text in the wrong place.
        /// </summary>
        internal string Title;
        internal string Message;
        internal string Caption;
        /// <summary>
        /// Layout and Priority are both int, and neither is range-checked here. Open receives
        /// Layout fourth and Priority seventh.
        /// </summary>
        internal int Layout;
        /// <summary>
        /// OnConfirm and OnCancel are both Action and reach Open in this order. Swapping them
        /// compiles, and each button then runs the other's callback.
        /// </summary>
        internal Action OnConfirm;
        internal Action OnCancel;
        internal int Priority;

        /// <summary>
        /// Three of the four methods here pass false. Only ShowCardConfirm passes true.
        /// </summary>
        internal void ShowBackMenuConfirm(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("back_menu", manager, false);
            Popup.Open(Title, Message, Caption, Layout, OnConfirm, OnCancel, Priority);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// Passes false and the same seven Open arguments as ShowBackMenuConfirm.
        /// </summary>
        internal void ShowServerUrlConfirm(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("https://dev-server.example", manager, false);
            Popup.Open(Title, Message, Caption, Layout, OnConfirm, OnCancel, Priority);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// Passes "off" and false.
        /// </summary>
        internal void ShowOffConfirm(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("off", manager, false);
            Popup.Open(Title, Message, Caption, Layout, OnConfirm, OnCancel, Priority);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// "card/" is also the string used by ShowCardAgeCheck and ShowCardAgeCheckAlt. Here it
        /// goes with the PopupCommonConfirmMessage type and true.
        /// </summary>
        internal void ShowCardConfirm(PopupManager manager)
        {
            // Popup is assigned before Open, so a failure inside Open leaves it set but keeps it
            // out of openPopups.
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("card/", manager, true);
            Popup.Open(Title, Message, Caption, Layout, OnConfirm, OnCancel, Priority);
            PopupManager.openPopups.Add(Popup);
        }
    }
}
