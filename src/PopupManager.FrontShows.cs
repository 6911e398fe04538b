/*
 * Builds and opens one kind of dialog per static method, each on the front root, for callers
 * anywhere in the game. Most methods follow one path: inside Access they instantiate the prefab
 * whose name matches the type, fill it through Open (or Init or OpenPersonal), then add it to the
 * shared openPopups collection. OpenPopupCount reads that collection and RemovePopup shrinks it. A
 * few methods build on others instead: the reward-item helpers pick localized text and then defer
 * to ShowRewardItemDetail, while PopupDLStart and ShowTwoSelectWithSize start from ShowMessage and
 * ShowTwoSelect and then adjust the returned dialog.
 */
using UnityEngine;
using System.Collections.Generic;


public partial class PopupManager : CommonBehaviour<PopupManager>
{
	/// <summary>
	/// Opens a confirm dialog with a single positive "OK" button, handing onConfirm to Open rather
	/// than to the button. It passes null to SetNoAction, where ShowPopupCommonCustomeMessage
	/// passes its onCancel.
	/// </summary>
	public static PopupCommonConfirmMessage ShowPopupCommonConfirmMessage(string title, string message, 
        System.Action onConfirm = null)
	{
		// Only the Access callback assigns this. If that callback has not run by the time Access
		// returns, the method returns null, so callers should check before hooking Closing.
		PopupCommonConfirmMessage popup = null;
        Access((PopupManager manager) =>
        {
            // Every dialog here opens on the front root. Only the prefab name and the type
            // argument vary.
            popup = InstantiatePopup<PopupCommonConfirmMessage>("PopupCommonConfirmMessage", manager, true);
            popup.SetNoAction(null);
            // The button's ButtonAction is left unset, so the confirm action reaches the dialog
            // only through Open's last argument.
            ConfirmButtonData list = new ConfirmButtonData
            {
                CLAAEMFMFMN = "OK",
                IsShown = true,
                IsPositive = true,
            };
            popup.Open(title, message, new List<ConfirmButtonData> { list }, onConfirm);
            // Runs after the fill call, so the dialog is listed as open with its content already
            // set.
            openPopups.Add(popup);
        });
        // The returned reference is the same instance that was just listed in openPopups.
        return popup;
    }

    /// <summary>
    /// Forwards the id list and the selection callback unchanged to Open. The callback's type says
    /// it receives a List&lt;uint&gt;.
    /// </summary>
    public static PopupCardFilter ShowPopupCardFilter(List<uint> ids, System.Action<List<uint>> onSelected)
    {
        PopupCardFilter popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupCardFilter>("PopupCardFilter", manager, true);
            popup.Open(ids, onSelected);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Picks the body text from targetName and lets ShowRewardItemDetail build and list the dialog.
	/// With a non-empty name, the localized format gets targetName as argument {0}. With a null or
	/// empty name, a fixed localized text is used instead.
	/// </summary>
	public static PopupRewardItem ShowGachaRewardItem(string title, GameDataRecord data, string targetName)
	{
		var text = string.Empty;
		// A whitespace-only name such as " " is neither null nor empty, so it still takes the
		// formatted branch.
		if (!string.IsNullOrEmpty(targetName))
		{
			var format = TextLocalizer.GetText("00000", string.Empty);
			text = string.Format(format, targetName, "," , "userID");
		}
		else
		{
			text = TextLocalizer.GetText("menu_gacha", string.Empty);
		}
		// Nothing is instantiated here, so the listing and the returned popup come entirely from
		// ShowRewardItemDetail.
		return PopupManager.ShowRewardItemDetail(title, text, data);
	}

    /// <summary>
    /// Forwards title, id, message and caption to Open in that order, with no checks of its own.
    /// </summary>
    public static PopupGachaDisChargeDetail ShowPopupGachaDisChargeDetail(string title, uint id, string message, string caption)
    {
        PopupGachaDisChargeDetail popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupGachaDisChargeDetail>("PopupGachaDisChargeDetail", manager, true);
            popup.Open(title, id, message, caption);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// The dialog gets only the bool result callback, so any filter state it shows comes from
	/// inside PopupCharaFilter.
	/// </summary>
	public static PopupCharaFilter ShowPopupCharaFilter(System.Action<bool> onResult)
	{
		PopupCharaFilter popup = null;
		Access((PopupManager manager) =>
       {
           popup = InstantiatePopup<PopupCharaFilter>("PopupCharaFilter", manager, true);
           popup.Open(onResult);
           openPopups.Add(popup);
       });
		return popup;
	}

    /// <summary>
    /// Passes the display record and the callback straight to Open.
    /// </summary>
    public static PopupCorrelationRead ShowCorrelationRead(DisplayRecord info, System.Action callback)
    {
        PopupCorrelationRead popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupCorrelationRead>("PopupCorrelationRead", manager, true);
            popup.Open(info, callback);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// The battle point type selects what the dialog offers. The chosen amount comes back through
	/// the int callback.
	/// </summary>
	public static PopupRecovery ShowPopupRecovery(GameConfig.BattlePointType target, System.Action<int> onSelected)
	{
		PopupRecovery popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupRecovery>("PopupRecovery", manager, true);
            popup.Open(target, onSelected);
            openPopups.Add(popup);
        });
        return popup;
    }

    /// <summary>
    /// Open takes no arguments here, so every call shows the same help content in a fresh instance.
    /// </summary>
    public static PopupOptionHelp ShowHelpOptions()
{
        PopupOptionHelp popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupOptionHelp>("PopupOptionHelp", manager, true);
            popup.Open();
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Builds a two-button select dialog that reports through one callback: true with a null
	/// continuation on confirm, or false with the dialog's own continuation on the other choice.
	/// This is the only method here that hooks RemovePopup to Closing, so its entry leaves
	/// openPopups when the dialog closes.
	/// </summary>
	public static PopupMultiSelect ShowMultiSelect2(string title, string message, System.Action<bool, System.Action> confirmCallback) 
	{
		PopupMultiSelect popup = null;
        Access(delegate(PopupManager manager)
        {
            popup = InstantiatePopup<PopupMultiSelect>("PopupMultiSelect", manager, true);
            // Hooked before the fill call, so the closing dialog leaves the open list when it
            // closes.
            popup.Closing += delegate(PopupBase closed)
            {
                RemovePopup(closed);
            };
            // This wraps confirmCallback into the no-argument shape that ConfirmAction expects,
            // fixing the flag to true and the continuation to null.
            System.Action confirmAction = delegate()
            {
                confirmCallback(true, null);
            };
            // Only index 1 reacts. For example, index 0 or 2 falls through and nothing is
            // reported. For index 1 the caller receives false plus next, so it decides when the
            // dialog's flow continues.
            System.Action<int, System.Action> onSelect = delegate(int index, System.Action next)
            {
                if (index == 1)
                {
                    // This null check covers only this path. The confirm path calls the callback
                    // directly.
                    if (confirmCallback != null)
                    {
                        confirmCallback(false, next);
                    }
                }
            };
            // The labels and both actions are gathered here and handed to Open in one object, so
            // the dialog reads them all at once when it is filled.
            SelectDialogData cb = new SelectDialogData
            {
                PositiveLabel = "OK",
                NegativeLabel = message,
                CLAAEMFMFMN = "CANCEL",
                OnButtonSelected = onSelect,
                ConfirmAction = confirmAction,
            };
            // Open runs after the Closing hook above, so a dialog that closes while it opens is
            // still removed from the list.
            popup.Open(title, cb);
            openPopups.Add(popup);
        });
        return popup;
	}

	/// <summary>
	/// With no extra arguments, C# passes an empty array to arguments rather than null, and Open
	/// receives it unchanged.
	/// </summary>
	public static PopupDescription ShowDescription(string message, System.Action closeCallback, params string[] arguments)
	{
		PopupDescription popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupDescription>("PopupDescription", manager, true);
            popup.Open(message, closeCallback, arguments);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Same flow as ShowGachaRewardItem with different localized keys. A non-empty targetName fills
	/// argument {0} of the format, and an empty or null one falls back to a fixed localized text.
	/// </summary>
	public static PopupRewardItem ShowSnsRewardItem(string title, GameDataRecord data, string targetName)
	{
		var text = string.Empty;
		if (!string.IsNullOrEmpty(targetName))
		{
			var format = TextLocalizer.GetText("skinship_transfer_popup_title", string.Empty);
			text = string.Format(format, targetName,"決済処理が完了できませんでした。\n時間をおいて再度、同額の「購入」ボタンをタップしてください。\n※決済処理再開による新たな課金は発生いたしません。","se_");
		}
		else
		{
			text = 
				
				TextLocalizer.GetText("PopupOptionSns", string.Empty);
		}
		// As in the gacha variant, creating and listing the dialog is left to
		// ShowRewardItemDetail.
		return ShowRewardItemDetail(title, text, data);
	}

	/// <summary>
	/// Wraps the given popup in a ClosePopupState and attaches it through the manager. Nothing is
	/// added to or removed from openPopups here.
	/// </summary>
	public static void SetFrontHierarchy(PopupBase popup)
	{
        Access((PopupManager manager) =>
        {
            new ClosePopupState { Popup = popup }.AttachToFrontRoot(manager);
        });
    }

	/// <summary>
	/// Shows the news dialog. closeCallback is tested when Closing fires, not when it is
	/// subscribed, so passing null simply means nothing extra runs on close.
	/// </summary>
	public static PopupNews ShowNewsAlt(System.Action closeCallback = null)
	{
		PopupNews popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupNews>("PopupNews", manager, true);
            // Closing is subscribed after Open, so the callback covers closes that happen after
            // filling.
            popup.Open(); popup.Closing += delegate(PopupBase closed) { if (closeCallback != null) closeCallback(); };
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Forwards title, message and onClose to Open unchanged.
	/// </summary>
	public static PopupSkinShipBreakAwayConfirm ShowSkinShipBreakAwayConfirm2(string title, string message, System.Action onClose) 
	{
		PopupSkinShipBreakAwayConfirm popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupSkinShipBreakAwayConfirm>("PopupSkinShipBreakAwayConfirm", manager, true);
            popup.Open(title, message, onClose);
            openPopups.Add(popup);
        });
        return popup;
	}

    /// <summary>
    /// Performs the same steps as ShowHelpOptions. Each call makes a new instance and a new
    /// openPopups entry, even if a help dialog is already open.
    /// </summary>
    public static PopupOptionHelp ShowHelpOptionsAlt()
    {
        PopupOptionHelp popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupOptionHelp>("PopupOptionHelp", manager, true);
            popup.Open();
            openPopups.Add(popup);
        });
        return popup;
    }

    /// <summary>
    /// Shows a download-start message through ShowMessage with a single "OK" button, and returns
    /// that dialog. completed runs once the dialog starts closing.
    /// </summary>
    public static PopupMultiSelect PopupDLStart(System.Action completed)
    {
        var temp = ShowMessage("ダウンロード開始", "ダウンロードを開始します。\n\n通信環境によっては完了まで時間がかかります。\nWi-Fi環境での実行を推奨します。", (next) =>
        {
            // The button handler plays a sound effect and then invokes the continuation it was
            // given, so the dialog's own flow goes on after the sound starts.
            SoundManager.PlaySE(3u, false);
            next();
        }, "OK");

        // The hook is added after ShowMessage returns. completed is null-checked only when Closing
        // fires.
        temp.Closing += delegate(PopupBase closed)
        {
            if (completed != null)
            {
                completed();
            }
        };

        return temp;
    }

	/// <summary>
	/// The message goes in Open's second position. The first and third text slots get empty strings
	/// and the flag gets false.
	/// </summary>
	public static PopupNameList ShowNameList(string message, System.Action<bool> callback)
	{
		PopupNameList popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupNameList>("PopupNameList", manager, true);
            popup.Open(string.Empty, message, string.Empty, callback, false);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Opens with no arguments, so all content comes from the dialog itself.
	/// </summary>
	public static PopupOptionSnsRecieved ShowPopupOptionSnsRecieved()
	{
		PopupOptionSnsRecieved popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupOptionSnsRecieved>("PopupOptionSnsRecieved", manager, true);
            popup.Open();
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Forwards the filter items and the apply callback. The callback's type says it receives a
	/// List&lt;StillData&gt;.
	/// </summary>
	public static PopupStillFilter ShowStillFilterAlt(List<StillData> filterItems, System.Action<List<StillData>> applyCallback)
    {
        PopupStillFilter popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupStillFilter>("PopupStillFilter", manager, true);
            popup.Open(filterItems, applyCallback);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// The chosen cards come back as a List&lt;CardData3&gt; through onItemsChosen.
	/// </summary>
	public static PopupAutoUnitEdit ShowPopupAutoUnitEdit(System.Action<List<CardData3>> onItemsChosen)
	{
		PopupAutoUnitEdit popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupAutoUnitEdit>("PopupAutoUnitEdit", manager, true);
            popup.Open(onItemsChosen);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// activeInHierarchy is false when the popup's object or any of its parents is inactive, so a
	/// popup under a disabled root reads as inactive.
	/// </summary>
	static bool IsPopupActive2(PopupBase popup)
	{
		return popup.gameObject.activeInHierarchy;
	}

	/// <summary>
	/// Helpers and the icon map keyed by uint go to Open together. The selection comes back as an
	/// int.
	/// </summary>
	public static PopupRaidHelpSelect ShowPopupRaidHelpSelect(List<FriendUser> helpers, Dictionary<uint, Sprite> icons, System.Action<int> callback)
	{
		PopupRaidHelpSelect popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupRaidHelpSelect>("PopupRaidHelpSelect", manager, true);
            popup.Open(helpers, icons, callback);
            openPopups.Add(popup);
        });
        return popup;
    }

    /// <summary>
    /// Both branches below make the same Open call, with defaultText in the message position as in
    /// ShowNameList.
    /// </summary>
    public static PopupNameList ShowNameListWithCount(string defaultText, int formatArgument, System.Action<bool> onResult)
    {
        PopupNameList popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupNameList>("PopupNameList", manager, true);
             if(formatArgument == 5)
            {
             popup.Open(string.Empty, defaultText, string.Empty, onResult, false);               
            }
            else
            {
             popup.Open(string.Empty, defaultText, string.Empty, onResult, false);               
            }
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Like ClosePopup, this runs through Access and moves the shown dialog onto the front root, above
	/// every other popup; the caller then waits for the dialog to close.
	/// </summary>
	public static void ClosePopup2(PopupBase popup)
	{
        // Same body as SetFrontHierarchy: the popup is wrapped in a ClosePopupState and attached
        // through the manager, and openPopups is not touched.
        Access((PopupManager manager) =>
        {
            new ClosePopupState { Popup = popup }.AttachToFrontRoot(manager);
        });
    }

	/// <summary>
	/// Same flow and arguments as ShowPopupRaidHelpSelect, with its own instance and list entry.
	/// </summary>
	public static PopupRaidHelpSelect ShowRaidHelpSelectAlt(List<FriendUser> helpers, Dictionary<uint, Sprite> icons, System.Action<int> callback)
	{
		PopupRaidHelpSelect popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupRaidHelpSelect>("PopupRaidHelpSelect", manager, true);
            popup.Open(helpers, icons, callback);
            openPopups.Add(popup);
        });
        return popup;
    }

    /// <summary>
    /// Text, index, items and callback reach Open in this order. Any meaning of index is left to
    /// PopupGachaUnionChange.
    /// </summary>
    public static PopupGachaUnionChange ShowPopupGachaUnionChange(string text, int index, List<RemoteDataRecord> items, System.Action<int> onSelected)
    {
        PopupGachaUnionChange popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupGachaUnionChange>("PopupGachaUnionChange", manager, true);
            popup.Open(text, index, items, onSelected);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Open receives the actions as onConfirm, onCancel2, onCancel. Only the last one is optional.
	/// </summary>
	public static PopupTakeOver ShowTakeOverWithCallbacks(string caption, string message, System.Action onConfirm, System.Action onCancel2, System.Action onCancel = null)
	{
		PopupTakeOver popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupTakeOver>("PopupTakeOver", manager, true);
            popup.Open(caption, message, onConfirm, onCancel2, onCancel);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Message, parsed response and priority are forwarded in order, with no checks of their own.
	/// </summary>
	public static PopupGachaDisChargeList ShowPopupGachaDisChargeList(string message, ResponseParser info, int priority)
    {
        PopupGachaDisChargeList popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupGachaDisChargeList>("PopupGachaDisChargeList", manager, true);
            popup.Open(message, info,priority);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Both counts and both actions go to Open. onCancel defaults to null.
	/// </summary>
	public static PopupDataConfirm ShowPopupData(string title, string message, int firstCount, int secondCount, System.Action onConfirm, System.Action onCancel = null)
	{
		PopupDataConfirm popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupDataConfirm>("PopupDataConfirm", manager, true);
            popup.Open(title, message, firstCount, secondCount, onConfirm, onCancel);
            openPopups.Add(popup);
        });
        return popup;
    }

    /// <summary>
    /// The two labels and a single callback are forwarded. Which label triggers onSelected is left
    /// to the dialog.
    /// </summary>
    public static PopupUnionSelect ShowPopupUnionSelect(string firstLabel, string secondLabel, System.Action onSelected)
    {
        PopupUnionSelect popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupUnionSelect>("PopupUnionSelect", manager, true);
            popup.Open(firstLabel, secondLabel, onSelected);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Forwards the label, the period items and the completion callback.
	/// </summary>
	public static PopupSelectPeriod ShowPopupSelectPeriod(string label, List<PageLoader> periodItems, System.Action completeCallback)
	{
		PopupSelectPeriod popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupSelectPeriod>("PopupSelectPeriod", manager, true);
            popup.Open(label, periodItems, completeCallback);
            openPopups.Add(popup);
        });
        return popup;
    }

    /// <summary>
    /// Text and the ScreenModel are passed through to Open.
    /// </summary>
    public static PopupBattleMissionDic ShowPopupMissionDic(string text, ScreenModel options)
    {
        PopupBattleMissionDic popup = null;
        Access(delegate(PopupManager manager)
        {
            popup = InstantiatePopup<PopupBattleMissionDic>("PopupBattleMissionDic", manager, true);
            popup.Open(text, options);
            openPopups.Add(popup);
        });
        return popup;
    }

    /// <summary>
    /// The settings dialog gets only onConfirm.
    /// </summary>
    public static PopupOptionMain ShowOptionMain(System.Action onConfirm)
{
        PopupOptionMain popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupOptionMain>("PopupOptionMain", manager, true);
            popup.Open(onConfirm);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Same steps as ShowPopupGachaUnionChange, with its own instance and list entry.
	/// </summary>
	public static PopupGachaUnionChange ShowGachaUnionChangeAlt(string text, int index, List<RemoteDataRecord> items, System.Action<int> onSelected)
    {
        PopupGachaUnionChange popup = null;
        Access(delegate(PopupManager manager)
        {
            popup = InstantiatePopup<PopupGachaUnionChange>("PopupGachaUnionChange", manager, true);
            popup.Open(text, index, items, onSelected);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Same steps as ShowSkinShipParamUpResult. onClose defaults to null.
	/// </summary>
	public static PopupSkinShipParamUpResult ShowSkinShipParamUpResultAlt(string title, string message, System.Action onClose = null)
	{
		PopupSkinShipParamUpResult popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupSkinShipParamUpResult>("PopupSkinShipParamUpResult", manager, true);
            popup.Open(title, message, onClose);
            openPopups.Add(popup);
        });
        return popup;
	}

	/// <summary>
	/// Same steps as ShowPopupCardFilter.
	/// </summary>
	public static PopupCardFilter ShowCardFilterAlt(List<uint> ids, System.Action<List<uint>> onSelected)
	{
		PopupCardFilter popup = null;
		Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupCardFilter>("PopupCardFilter", manager, true);
            popup.Open(ids, onSelected);
            openPopups.Add(popup);
        });
		return popup;
	}

    /// <summary>
    /// Builds a single-button confirm dialog whose routing of onConfirm depends on layout. With the
    /// default layout 1, or 0, or a negative value, onConfirm goes to Open. With 2 or more, it goes
    /// to the button and Open receives null. priority is not read in this method.
    /// </summary>
    public static PopupCommonConfirmMessage ShowPopupCommonCustomeMessage(string title, string message, string caption = null, int layout = 1, System.Action onConfirm = null, System.Action onCancel = null, int priority = 1)
    {
        PopupCommonConfirmMessage popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupCommonConfirmMessage>("PopupCommonConfirmMessage", manager, true);
            // onCancel may be null by default, and is handed to SetNoAction as is.
            popup.SetNoAction(onCancel);
            // With the default caption of null, the button's text field is null.
            ConfirmButtonData list = new ConfirmButtonData
            {
                CLAAEMFMFMN = caption,
                IsShown = true
            };
            // Only this branch sets IsPositive, so the two layouts differ in that flag as well as
            // in where onConfirm goes.
            if(layout > 1)
            {
                list.IsPositive = true;
                list.ButtonAction = onConfirm;
                popup.Open(title, message, new List<ConfirmButtonData> { list }, null);
            } else
            {
                popup.Open(title, message, new List<ConfirmButtonData> { list }, onConfirm);
            }
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Builds a two-choice dialog through ShowTwoSelect, then resizes its window. secondOption and
	/// firstOption are forwarded in the same order they arrive.
	/// </summary>
	public static PopupMultiSelect ShowTwoSelectWithSize(UnityEngine.Vector2 size, string title, string message, System.Action<bool, System.Action> onSelect, string secondOption, string firstOption)
	{
		PopupMultiSelect popup = ShowTwoSelect(title, message, onSelect, secondOption, firstOption);
		// The size is applied after ShowTwoSelect has returned, so it changes the dialog that was
		// already built and filled.
		popup.SetWindowSize(size);
		return popup;
	}

	/// <summary>
	/// This dialog is filled through OpenPersonal rather than Open. The chosen friend comes back as
	/// a FriendUser, and cancel is reported separately.
	/// </summary>
	public static PopupHelpSelect ShowHelpSelect(int selectedIndex, System.Action<FriendUser> onSelected, System.Action onCancel)
    {
        PopupHelpSelect popup = null;
        Access(delegate(PopupManager manager)
        {
            popup = InstantiatePopup<PopupHelpSelect>("PopupHelpSelect", manager, true);
            popup.OpenPersonal(selectedIndex, onSelected, onCancel);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Same steps as ShowPopupRecovery.
	/// </summary>
	public static PopupRecovery ShowRecoveryAlt(GameConfig.BattlePointType target, System.Action<int> onSelected)
	{
		PopupRecovery popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupRecovery>("PopupRecovery", manager, true);
            popup.Open(target, onSelected);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Same steps as ShowNewsAlt: Closing is hooked after Open, and closeCallback is null-checked
	/// on close.
	/// </summary>
	public static PopupNews ShowPopupNews(System.Action closeCallback = null)
	{
		PopupNews popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupNews>("PopupNews", manager, true);
            popup.Open(); popup.Closing += delegate(PopupBase closed) { if (closeCallback != null) closeCallback(); };
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Same Open arguments as ShowNameList.
	/// </summary>
	public static PopupNameList ShowNameListAlt(string message, System.Action<bool> callback)
	{
		PopupNameList popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupNameList>("PopupNameList", manager, true);
            popup.Open(string.Empty, message, string.Empty, callback, false);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Same steps and argument order as ShowTakeOverWithCallbacks.
	/// </summary>
	public static PopupTakeOver ShowPopupTakeOver(string caption, string message, System.Action onConfirm, System.Action onCancel2, System.Action onCancel = null)
	{
		PopupTakeOver popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupTakeOver>("PopupTakeOver", manager, true);
            popup.Open(caption, message, onConfirm, onCancel2, onCancel);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// The rule dialog is filled through Init with the key list instead of Open.
	/// </summary>
	public static PopupEventRule ShowEventRule(List<string> keys)
	{
		PopupEventRule popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupEventRule>("PopupEventRule", manager, true);
            popup.Init(keys);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Level, maxLevel, step and icons are passed through unchecked, so any range rules are up to
	/// PopupTransferPerfumeSlider.
	/// </summary>
	public static PopupTransferPerfumeSlider ShowTransferPerfumeSlider(string text, int level, int maxLevel, int step, Sprite[] icons, System.Action<int> onSelected)
	{
		PopupTransferPerfumeSlider popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupTransferPerfumeSlider>("PopupTransferPerfumeSlider", manager, true);
            popup.Open(text, level, maxLevel, step, icons, onSelected);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Counts entries added by the Show methods and not yet removed. Only the ShowMultiSelect2
	/// dialog removes itself through RemovePopup here.
	/// </summary>
	public static int OpenPopupCount
    {
        get
        {
            return openPopups.Count;
        }
    }

	/// <summary>
	/// Builds the reward dialog directly from title, subtitle and data, unlike the gacha and SNS
	/// helpers, which go through ShowRewardItemDetail.
	/// </summary>
	public static PopupRewardItem ShowRewardItemWithMessage(string title, string subtitle, GameDataRecord data)
    {
        PopupRewardItem popup = null;
        Access(delegate(PopupManager manager)
        {
            popup = InstantiatePopup<PopupRewardItem>("PopupRewardItem", manager, true);
            popup.Open(title, subtitle, data);
            openPopups.Add(popup);
        });
        return popup;
    }

    /// <summary>
    /// Removes the popup from the shared list and changes nothing else. In this file it is reached
    /// only from the Closing handler in ShowMultiSelect2.
    /// </summary>
    static void RemovePopup(PopupBase popup)
    {
        openPopups.Remove(popup);
    }

    /// <summary>
    /// Same steps as ShowStillFilterAlt.
    /// </summary>
    public static PopupStillFilter ShowPopupStillFilter(List<StillData> filterItems, System.Action<List<StillData>> applyCallback)
    {
        PopupStillFilter popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupStillFilter>("PopupStillFilter", manager, true);
            popup.Open(filterItems, applyCallback);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// Items, the selection callback and banner entries go to Open. The callback receives a uint,
	/// an int and a string, and onClose is optional.
	/// </summary>
	public static PopupShopList ShowPopupShopList(string text, List<ShopItem2> items, System.Action<uint, int, string> onSelected, List<ShopBanner> entries, System.Action onClose = null)
    {
        PopupShopList popup = null;
        Access(delegate(PopupManager manager)
        {
            popup = InstantiatePopup<PopupShopList>("PopupShopList", manager, true);
            popup.Open(text, items, onSelected, entries, onClose);
            openPopups.Add(popup);
        });
        return popup;
    }

    /// <summary>
    /// Layer and order are forwarded as given, along with the confirm and cancel actions.
    /// </summary>
    public static PopupUnlockStory ShowUnlockStory(int layer, int order, System.Action onConfirm, System.Action onCancel)
    {
        PopupUnlockStory popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupUnlockStory>("PopupUnlockStory", manager, true);
            popup.Open(layer, order, onConfirm, onCancel);
            openPopups.Add(popup);
        });
        return popup;
    }

    /// <summary>
    /// onClose defaults to null and goes to Open unchanged.
    /// </summary>
    public static PopupSkinShipParamUpResult ShowSkinShipParamUpResult(string title, string message, System.Action onClose = null)
    {
        PopupSkinShipParamUpResult popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupSkinShipParamUpResult>("PopupSkinShipParamUpResult", manager, true);
            popup.Open(title, message, onClose);
            openPopups.Add(popup);
        });
        return popup;
    }

	/// <summary>
	/// The int result goes to intCallback. The optional plain callback is passed alongside it.
	/// </summary>
	public static PopupShopAgeCheck ShowShopAgeCheck(string caption, System.Action<int> intCallback, System.Action callback = null)
    {
        PopupShopAgeCheck popup = null;
        Access((PopupManager manager) =>
        {
            popup = InstantiatePopup<PopupShopAgeCheck>("PopupShopAgeCheck", manager, true);
            popup.Open(caption, intCallback, callback);
            openPopups.Add(popup);
        });
        return popup;
    }
}
