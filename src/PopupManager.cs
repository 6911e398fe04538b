/*
 * Holds the static side of PopupManager that opens, tracks and closes popup windows. Most public
 * methods store their arguments in a small state object, pass one of that object's methods to
 * Access, and return the popup the state holds once Access returns. InstantiatePopup loads a
 * prefab from Resources by name, places it under one of the two serialized roots, initialises it
 * and hooks its Closing event to RemovePopup2. Open popups live in the shared static openPopups
 * list, which RemoveOpenPopup changes and the bulk-close methods walk, calling OnForcedClose on
 * each non-null entry. The size-taking overloads open a popup through another show method and then
 * resize it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
    const string CommonOkKey = "common_ok";
    const string StaminaLackTitleKey = "common_stamina_lack_title";

    /// <summary>
    /// プレハブ
    /// </summary>
    const string PopupPrefabPathFormat = "PopupPrefabs/{0}";

    /// <summary>
    /// 親オブジェ
    /// </summary>
    [SerializeField]
    [Header("--親オブジェ")]
    private Transform m_Root;

    /// <summary>
    /// 一番描画順の高い親オブジェ
    /// </summary>
    [Header("--一番描画順の高い親オブジェ")]
    [SerializeField]
    private Transform m_FrontRoot;

    /// <summary>
    /// Drops the popup from the shared openPopups list; a popup that is not in the list leaves it
    /// unchanged, because List.Remove then just returns false.
    /// </summary>
    private static void RemoveOpenPopup(PopupBase popup)
    {
        openPopups.Remove(popup);
    }

    /// <summary>
    /// Plays sound effect 1 through SoundManager and only then invokes the callback, so the sound
    /// is requested before any work the callback does; a null callback throws after the sound has
    /// been requested.
    /// </summary>
    private static void PlayConfirmSoundAndInvoke(Action callback)
    {
        SoundManager.PlaySE(1u, true);
        callback();
    }

    /// <summary>
    /// Same order as PlayConfirmSoundAndInvoke, but with sound effect 4.
    /// </summary>
    private static void PlayDecideSoundAndInvoke(Action callback)
    {
        SoundManager.PlaySE(4u, true);
        callback();
    }

    /// <summary>
    /// Force-closes each non-null popup in openPopups, walking from index 0 upward; the count is
    /// read again on every pass, so the bound follows the list as it changes.
    /// </summary>
    public static void OnPopupAllClose()
    {
        for (int i = 0; i < openPopups.Count; i++)
        {
            if (null != openPopups[i])
            {
                openPopups[i].OnForcedClose();
            }
        }
    }

    public static void CloseAllPopups()
    {
        // Walks the list from the end, so entries that OnForcedClose removes at once do not shift
        // the ones still to visit. Null entries are skipped, not removed.
        for (int i = openPopups.Count - 1; i >= 0; i = Math.Min(i, openPopups.Count) - 1)
        {
            // Math.Min in the loop step keeps the index inside a list that shrank during a close:
            // with 3 entries, closing index 2 and removing it leaves Count 2, so next i =
            // min(2,2)-1 = 1; if one close empties the list, i = min(2,0)-1 = -1 and the loop
            // ends.
            if (null != openPopups[i])
            {
                openPopups[i].OnForcedClose();
            }
        }
    }

    /// <summary>
    /// Starts at index 1, so the popup at index 0 stays open; with zero or one entries nothing is
    /// closed.
    /// </summary>
    public static void CloseAllPopupsExceptFirst()
    {
        for (int i = 1; i < openPopups.Count; i++)
        {
            if (null != openPopups[i])
            {
                openPopups[i].OnForcedClose();
            }
        }
    }

    #region 挙動系
    /// <summary>
    /// ポップアップ表示
    /// </summary>
    static private T InstantiatePopup<T>(string popupName, PopupManager manager, bool front = false) where T : PopupBase
    {
        // Resources.Load returns null when no matching asset exists at the path, and
        // GameObject.Instantiate then throws, so popupName must name a prefab under PopupPrefabs.
        T prefab = LoadPopupPrefab<T>(popupName);
        T popup = GameObject.Instantiate(prefab);
        // worldPositionStays false keeps the prefab's local position, rotation and scale relative
        // to the new parent; front selects m_FrontRoot, the root its header describes as highest
        // in draw order.
        popup.transform.SetParent(front ? manager.m_FrontRoot : manager.m_Root, false);
        popup.Init();
        // Init runs before Closing is hooked, and RemovePopup2 is attached once for each popup
        // this method creates.
        popup.Closing += RemovePopup2;
        // Making it the last child under its root puts it after its siblings, which Unity UI draws
        // on top, so a new popup covers those already under the same root.
        popup.transform.SetAsLastSibling();

        return popup;
    }

    private static bool IsPopupActive(PopupBase popup)
    {
        // activeInHierarchy is true only when the popup's GameObject and every parent are active,
        // so a popup under an inactive root counts as inactive.
        return popup.gameObject.activeInHierarchy;
    }

    private static T LoadPopupPrefab<T>(string popupName) where T : PopupBase
    {
        // For example popupName "PopupOptionHelp" becomes the path "PopupPrefabs/PopupOptionHelp",
        // relative to a Resources folder and given without a file extension.
        return Resources.Load<T>(string.Format(PopupPrefabPathFormat, popupName));
    }
    #endregion

    #region ポップアップ毎の表示メソッド

    /// <summary>
    /// お知らせ
    /// </summary>
    public static PopupCommonConfirmMessage ShowPopupCommonConfirmMessage2(string title, string message, string body = null, int layout = 1, Action onConfirm = null, Action onCancel = null, int layer = 1)
    {
        // All arguments go into the state so that ShowCriticalTypePopup, passed to Access as a
        // method group, can read them; layout and layer default to 1.
        var state = new CommonConfirmState2
        {
            Title = title,
            Message = message,
            Body = body,
            Layout = layout,
            OnConfirm = onConfirm,
            OnCancel = onCancel,
            Layer = layer
        };
        Access(state.ShowCriticalTypePopup);
        // The popup is read back after Access returns, so the caller gets whatever
        // ShowCriticalTypePopup stored by then; the show methods below follow the same build,
        // Access, read-back pattern.
        return state.Popup;
    }
    #endregion

    /// <summary>
    /// ポップアップを閉じる
    /// </summary>
    public static void ClosePopup(PopupBase popup)
    {
        // Closing is routed the same way as showing: the popup goes into a ClosePopupState and
        // that state's BringToFront method is handed to Access.
        var state = new ClosePopupState { Popup = popup };
        Access(state.BringToFront);
    }

    #region ポップアップ毎の表示メソッド
    /// <summary>
    /// ショップ確認ポップアップ
    /// </summary>
    /// <param name="text"></param>
    /// <param name="firstValue"></param>
    /// <param name="secondValue"></param>
    /// <param name="thirdValue"></param>
    /// <param name="onClose"></param>
    public static PopupShopStoneBreakDown ShowPopupShopStoneBreakDown2(string text, int firstValue, int secondValue, int thirdValue, Action onClose = null)
    {
        // The text, the three integers and the optional onClose are stored as given for
        // ShowWaitBreakDown to read; no check is made on the values here.
        var state = new StoneBreakDownOpener
        {
            text = text,
            firstValue = firstValue,
            secondValue = secondValue,
            thirdValue = thirdValue,
            onClose = onClose
        };
        Access(state.ShowWaitBreakDown);
        return state.popup;
    }

    /// <summary>
    /// 報酬獲得ポップアップ
    /// </summary>
    public static PopupRewardItem ShowPopupRewardItemDeferred(string title, string subtitle, GameDataRecord data)
    {
        // Builds the same RewardItemState and runs the same ShowReward as ShowPopupRewardItem; the
        // two methods differ only in name.
        var state = new RewardItemState { Title = title, Subtitle = subtitle, Data = data };
        Access(state.ShowReward);
        return state.Popup;
    }

    public static PopupRewardItem ShowPopupRewardItem(string title, string subtitle, GameDataRecord data)
    {
        var state = new RewardItemState { Title = title, Subtitle = subtitle, Data = data };
        Access(state.ShowReward);
        return state.Popup;
    }

    public static PopupEventRule ShowPopupEventRule2(List<string> keys)
    {
        // Both EventRule methods take the same keys list; this one opens through ShowTimeRule,
        // while ShowPopupEventRuleLate uses ShowUserInfoRule.
        var state = new EventRuleState { Keys = keys };
        Access(state.ShowTimeRule);
        return state.Rule;
    }

    public static PopupEventRule ShowPopupEventRuleLate(List<string> keys)
    {
        var state = new EventRuleState { Keys = keys };
        Access(state.ShowUserInfoRule);
        return state.Rule;
    }

    public static PopupAreaDetail ShowPopupAreaDetail(ScreenModel areaDetailData)
    {
        // OnComplete is set to null, so no completion callback is attached; this variant opens
        // through ShowAreaDetailPopup.
        var state = new AreaDetailPopupFactory { AreaDetailData = areaDetailData, OnComplete = null };
        Access(state.ShowAreaDetailPopup);
        return state.Popup;
    }

    public static PopupAreaDetail ShowPopupAreaDetailDeferred(ScreenModel areaDetailData)
    {
        var state = new AreaDetailPopupFactory { AreaDetailData = areaDetailData, OnComplete = null };
        // Same state as ShowPopupAreaDetail, but opened through ShowNullAreaPopup.
        Access(state.ShowNullAreaPopup);
        return state.Popup;
    }

    public static PopupOptionHelp ShowPopupOptionHelp()
    {
        // The three OptionHelp methods build an OptionHelpState with nothing set and differ only
        // in the method Access runs: ShowOptionHelpPopup, ShowMstEventIdPopup or
        // ShowBattleEffectPopup.
        var state = new OptionHelpState();
        Access(state.ShowOptionHelpPopup);
        return state.Popup;
    }

    public static PopupOptionHelp ShowPopupOptionHelpOverlay()
    {
        var state = new OptionHelpState();
        Access(state.ShowMstEventIdPopup);
        return state.Popup;
    }

    public static PopupOptionHelp ShowPopupOptionHelpSecondary()
    {
        var state = new OptionHelpState();
        Access(state.ShowBattleEffectPopup);
        return state.Popup;
    }

    public static PopupRecovery ShowPopupRecovery2(GameConfig.BattlePointType target, Action<int> onSelected)
    {
        // ShowPopupRecovery2 and ShowPopupLackStamina build the same RecoveryRequest and both open
        // it with ShowPopupRecoveryText; onSelected receives an int.
        var state = new RecoveryRequest { Target = target, OnSelected = onSelected };
        Access(state.ShowPopupRecoveryText);
        return state.RecoveryPopup;
    }

    public static PopupRecovery ShowPopupLackStamina(GameConfig.BattlePointType target, Action<int> onSelected)
    {
        var state = new RecoveryRequest { Target = target, OnSelected = onSelected };
        Access(state.ShowPopupRecoveryText);
        return state.RecoveryPopup;
    }

    public static PopupSelectPeriod ShowPopupSelectPeriod2(string label, List<PageLoader> periodItems, Action completeCallback)
    {
        // Label, period items and completion callback are handed to the state for
        // OpenChapterBackground to use.
        var state = new SelectPeriodState { Label = label, PeriodItems = periodItems, CompleteCallback = completeCallback };
        Access(state.OpenChapterBackground);
        return state.SelectPeriod;
    }

    public static PopupTransferPerfumeSlider ShowPopupTransferPerfumeSlider(string text, int level, int maxLevel, int step, Sprite[] icons, Action<int> onSelected)
    {
        // level, maxLevel and step are stored as given, with no range check in this method; icons
        // is passed on as the same array reference.
        var state = new PerfumeSliderState
        {
            Text = text,
            Level = level,
            MaxLevel = maxLevel,
            Step = step,
            Icons = icons,
            OnSelected = onSelected
        };
        Access(state.ShowMainColor);
        return state.Popup;
    }

    public static PopupBattleMenu ShowPopupBattleMenu(BattleManager.BattleType battleStart, Action onConfirm, Action onCancel)
    {
        // ShowPopupBattleMenu and ShowPopupBattleMenuDeferred build the same BattleMenuState and
        // both open it with ShowBattleMenu.
        var state = new BattleMenuState { BattleStart = battleStart, OnConfirm = onConfirm, OnCancel = onCancel };
        Access(state.ShowBattleMenu);
        return state.Menu;
    }

    public static PopupBattleMenu ShowPopupBattleMenuDeferred(BattleManager.BattleType battleStart, Action onConfirm, Action onCancel)
    {
        var state = new BattleMenuState { BattleStart = battleStart, OnConfirm = onConfirm, OnCancel = onCancel };
        Access(state.ShowBattleMenu);
        return state.Menu;
    }

    public static PopupNameList ShowPopupNameList(string message, Action<bool> callback)
    {
        // The two NameList methods share NameListState and differ only in the state method passed
        // to Access: AddReceivePopupNameList here, AddEvolutionStateNameList in the Alt variant.
        var state = new NameListState { Message = message, Callback = callback };
        Access(state.AddReceivePopupNameList);
        return state.CurrentPopup;
    }

    public static PopupNameList ShowPopupNameListAlt(string message, Action<bool> callback)
    {
        var state = new NameListState { Message = message, Callback = callback };
        Access(state.AddEvolutionStateNameList);
        return state.CurrentPopup;
    }

    public static PopupNameList ShowPopupNameListWithLimit(string message, int formatArgument, Action<bool> onResult)
    {
        // message becomes DefaultText and formatArgument is kept beside it for
        // ShowFormattedNameList; onResult receives a bool.
        var state = new LeaveMemberRequest { FormatArgument = formatArgument, DefaultText = message, OnResult = onResult };
        Access(state.ShowFormattedNameList);
        return state.NameList;
    }

    public static PopupOptionSns ShowPopupOptionSns(Action onClosed)
    {
        // Only the onClosed callback is stored before ShowOptionSnsDefault runs.
        var state = new OptionSnsOpener { OnClosed = onClosed };
        Access(state.ShowOptionSnsDefault);
        return state.OptionSns;
    }

    public static PopupCardSort ShowPopupCardSort(List<CardData3> cards, Action<List<CardData3>> onSorted)
    {
        // The cards list and the onSorted callback, which also takes a List<CardData3>, go to
        // OpenCardSort.
        var state = new CardSortOpener { Cards = cards, OnSorted = onSorted };
        Access(state.OpenCardSort);
        return state.Sort;
    }

    public static PopupGameOption ShowPopupGameOption(Action onSelected)
    {
        var state = new GameOptionPopupLauncher { onSelected = onSelected };
        Access(state.ShowGameOptionPopup);
        return state.gameOption;
    }

    public static PopupGachaConsumeConfirm ShowPopupGachaConsumeConfirm(string title, PopupGachaConsumeConfirm.ConfirmMode consumeType, uint cost, int itemCount, int rarity, int level, string description, int duration, Action onConfirm, string caption = null, int flags = 0)
    {
        // Eleven values are stored on the state; caption stays null and flags stays 0 when the
        // caller omits them.
        var state = new GachaConsumeState
        {
            Title = title,
            ConsumeType = consumeType,
            Cost = cost,
            ItemCount = itemCount,
            Rarity = rarity,
            Level = level,
            Description = description,
            Duration = duration,
            OnConfirm = onConfirm,
            Caption = caption,
            Flags = flags
        };
        Access(state.ShowGachaConsumeConfirmPopup);
        return state.ConfirmPopup;
    }

    public static PopupAutoUnitEdit ShowPopupAutoUnitEdit2(Action<List<CardData3>> onItemsChosen)
    {
        // ShowPopupAutoUnitEdit2 and ShowPopupAutoUnitEditDeferred build the same state and both
        // open it with ShowDefaultUnitEdit.
        var state = new AutoUnitEditState { onItemsChosen = onItemsChosen };
        Access(state.ShowDefaultUnitEdit);
        return state.popup;
    }

    public static PopupAutoUnitEdit ShowPopupAutoUnitEditDeferred(Action<List<CardData3>> onItemsChosen)
    {
        var state = new AutoUnitEditState { onItemsChosen = onItemsChosen };
        Access(state.ShowDefaultUnitEdit);
        return state.popup;
    }

    public static PopupShopList ShowPopupShopList2(string text, List<ShopItem2> items, Action<uint, int, string> onSelected, List<ShopBanner> entries, Action onClose = null)
    {
        // onSelected takes a uint, an int and a string; onClose is optional and stays null when
        // omitted.
        var state = new ShopListState
        {
            text = text,
            items = items,
            onSelected = onSelected,
            entries = entries,
            onClose = onClose
        };
        Access(state.ShowStandList);
        return state.popup;
    }

    public static PopupFriendListSort ShowPopupFriendListSort(string title, int index, Action<int> onSelected)
    {
        // index is stored with the title for ShowFriendListSort; onSelected receives an int.
        var state = new FriendListPopupState { Title = title, Index = index, OnSelected = onSelected };
        Access(state.ShowFriendListSort);
        return state.Popup;
    }

    public static PopupSkinShipBreakAwayList ShowPopupSkinShipBreakAwayList(string title, string message, Action onClose)
    {
        // Title, message and onClose are stored, and the popup is opened through
        // ShowAreaDisplayIcon.
        var state = new SkinShipBreakAwayListRequest { Title = title, Message = message, OnClose = onClose };
        Access(state.ShowAreaDisplayIcon);
        return state.SkinPopup;
    }

    public static PopupCardFilter ShowPopupCardFilter2(List<uint> ids, Action<List<uint>> onSelected)
    {
        // The ids list goes in as given; onSelected receives a List<uint>.
        var state = new CardFilterState { Ids = ids, OnSelected = onSelected };
        Access(state.ShowDefaultCardFilter);
        return state.Filter;
    }

    public static PopupUnionSelect ShowPopupUnionSelect2(string firstLabel, string secondLabel, Action onSelected)
    {
        // Both labels and the parameterless onSelected go to OpenPvpGeneratorSelect.
        var state = new UnionSelectState { FirstLabel = firstLabel, SecondLabel = secondLabel, OnSelected = onSelected };
        Access(state.OpenPvpGeneratorSelect);
        return state.Select;
    }

    public static PopupLackCube ShowPopupLackCube2(string message, int quantity)
    {
        // message and quantity are stored for ShowGameOptionCube; there is no callback.
        var state = new LackCubeOpener { Message = message, Quantity = quantity };
        Access(state.ShowGameOptionCube);
        return state.Cube;
    }

    public static PopupShopAgeCheck ShowPopupShopAgeCheck(string caption, Action<int> intCallback, Action callback = null)
    {
        // intCallback is required by the signature while callback is optional and stays null when
        // omitted.
        var state = new PopupShopAgeCheckOpener { Caption = caption, IntCallback = intCallback, Callback = callback };
        Access(state.OpenShopAgeCheckPopup);
        return state.CurrentPopup;
    }

    public static PopupFriendSearchResult ShowPopupFriendSearchResult(string caption, FriendListEntry condition, Sprite icon, Action<uint, string> onResult, Action onClose = null)
    {
        var state = new FriendSearchState
        {
            Caption = caption,
            Condition = condition,
            Icon = icon,
            OnResult = onResult,
            OnClose = onClose
        };
        // The two FriendSearchResult methods store the same five values and differ only in the
        // opener: ShowDefaultResult here, ShowBonusResult in the Deferred variant.
        Access(state.ShowDefaultResult);
        return state.Popup;
    }

    public static PopupFriendSearchResult ShowPopupFriendSearchResultDeferred(string caption, FriendListEntry condition, Sprite icon, Action<uint, string> onResult, Action onClose = null)
    {
        var state = new FriendSearchState
        {
            Caption = caption,
            Condition = condition,
            Icon = icon,
            OnResult = onResult,
            OnClose = onClose
        };
        Access(state.ShowBonusResult);
        return state.Popup;
    }

    public static PopupCorrelationRead ShowPopupCorreiationRead(DisplayRecord info, Action callback)
    {
        // Stores info and callback on the loader and opens the popup through OpenReadPopup.
        var state = new CorrelationReadPopupLoader { Info = info, Callback = callback };
        Access(state.OpenReadPopup);
        return state.CurrentPopup;
    }
    #endregion

    #region 共通の選択表示
    /// <summary>
    /// 共通の選択表示
    /// </summary>
    public static PopupMultiSelect ShowMultiSelectWithOptional(string title, string message, Action<Action> dispatcher, string defaultLabel = null)
    {
        // defaultLabel stays null when omitted; this variant opens through ShowMonthPopup.
        var state = new MultiSelectDefaultState
        {
            Title = title,
            Message = message,
            DefaultLabel = defaultLabel,
            Dispatcher = dispatcher
        };
        Access(state.ShowMonthPopup);
        return state.Popup;
    }

    /// <summary>
    /// 共通のメッセージ表示(キャンセルなしの単発確認)
    /// </summary>
    public static PopupMultiSelect ShowMessage(string title, string message, Action<Action> dispatcher, string defaultLabel = null)
    {
        // Same MultiSelectDefaultState as ShowMultiSelectWithOptional, but opened through
        // ShowSelectPopup.
        var state = new MultiSelectDefaultState
        {
            Title = title,
            Message = message,
            DefaultLabel = defaultLabel,
            Dispatcher = dispatcher
        };
        Access(state.ShowSelectPopup);

        return state.Popup;
    }

    public static PopupMultiSelect ShowMessage(Vector2 size, string title, string message, Action<Action> dispatcher)
    {
        // The null fills defaultLabel; the size is applied only after this call returns, so it
        // must hand back a non-null popup or SetWindowSize throws.
        var popup = ShowMessage(title, message, dispatcher, (string)null);

        // サイズを設定
        popup.SetWindowSize(size);

        return popup;
    }

    /// <summary>
    /// 共通の選択（サイズ変更付き）
    /// </summary>
    /// <param name="size">サイズ</param>
    /// <param name="title">タイトル</param>
    /// <param name="message">メッセージ</param>
    /// <param name="handler">コールバック</param>
    /// <returns>返り値（見せるだけで何もしないタイプは使えない）</returns>
    public static PopupMultiSelect ShowMultiSelectWithHandler(Vector2 size, string title, string message, Action<Action> handler)
    {
        // ShowMultiSelect4 is called with a null final argument; the resize that follows needs a
        // non-null popup back from it.
        var popup = ShowMultiSelect4(title, message, handler, null);

        // サイズを設定
        popup.SetWindowSize(size);

        return popup;
    }

    /// <summary>
    /// 共通の選択（選択肢が2つの場合）
    /// </summary>
    /// <param name="title">ウインドウのタイトル</param>
    /// <param name="message">メッセージ</param>
    /// <param name="callback">結果：左</param>
    /// <returns>返り値（見せるだけで何もしないタイプは使えない）</returns>
    public static PopupMultiSelect ShowTwoSelect(string title, string message, Action<bool, Action> callback)
    {
        // callback is kept as ConfirmCallback and Title and Message are stored with it.
        var state = new MultiSelectState { ConfirmCallback = callback, Title = title, Message = message };
        // OnSelect points at the state's own RelayPositiveResult4 and is set before Access, so it
        // is already in place when OpenImagePathPopup runs.
        state.OnSelect = state.RelayPositiveResult4;

        Access(state.OpenImagePathPopup);

        return state.Popup;
    }

    /// <summary>
    /// 共通の選択（選択肢が2つの場合）
    /// </summary>
    /// <param name="title">ウインドウのタイトル</param>
    /// <param name="message">メッセージ</param>
    /// <param name="callback">結果</param>
    /// <returns>返り値（見せるだけで何もしないタイプは使えない）</returns>
    public static PopupMultiSelect ShowTwoSelectDeferred(string title, string message, Action<bool, Action> callback)
    {
        var state = new MultiSelectState { ConfirmCallback = callback, Title = title, Message = message };
        // Same set-up as ShowTwoSelect, but with RelayPositiveResult11 as OnSelect and
        // OpenCharaDataListPopup as the opener.
        state.OnSelect = state.RelayPositiveResult11;

        Access(state.OpenCharaDataListPopup);

        return state.Popup;
    }

    /// <summary>
    /// 共通の選択（選択肢が3つ以上の場合）
    /// </summary>
    /// <param name="title">ウインドウのタイトル</param>
    /// <param name="message">メッセージ</param>
    /// <param name="callback">結果</param>
    /// <param name="choices">選択肢</param>
    public static PopupMultiSelect ShowMultiSelect(string title, string message, Action<int, Action> callback, params string[] choices)
    {
        // When no choices are passed, params makes choices an empty array rather than null; an
        // explicit null argument still arrives as null.
        var state = new ChoicePopupFactory
        {
            Title = title,
            Message = message,
            SelectionCallback = callback,
            Choices = choices
        };

        Access(state.OpenMultiSelectPopup);

        return state.Popup;
    }

    /// <summary>
    /// 共通の選択表示（選択肢が3つ以上の場合）
    /// </summary>
    public static PopupMultiSelect ShowMultiSelect(Vector2 size, string title, string message, Action<int, Action> callback, params string[] choices)
    {
        // This call resolves to the params overload without a size and forwards the same choices
        // array; the size is set afterwards, so that overload must return a non-null popup.
        var popup = ShowMultiSelect(title, message, callback, choices);

        // サイズを設定
        popup.SetWindowSize(size);

        return popup;
    }
    #endregion
}
