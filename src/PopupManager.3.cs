using UnityEngine;
using System.Collections.Generic;


public partial class PopupManager : CommonBehaviour<PopupManager>
{
	public static PopupCommonConfirmMessage ShowPopupCommonConfirmMessage(string title, string message, 
        System.Action onConfirm = null)
	{
		// Stays null unless Access has run the callback by the time of return, so callers must
		// allow for a null result.
		PopupCommonConfirmMessage popup = null;
        Access((PopupManager manager) =>
        {
            // Every dialog here opens with the same mode and the same two flags. Only the prefab
            // path and the type argument vary.
            popup = manager.PopupWindowMetal<PopupCommonConfirmMessage>("AB_POPUP/POPUP_PREFAB_COMMON_CONFIRM_MESSAGE", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            // Passing null here gives this dialog no cancel action. Only the single OK button
            // below is set up.
            popup.MINFFOONBEG(null);
            // A single button entry, so the dialog has exactly one button and onConfirm goes to
            // the dialog as a whole rather than to the button.
            DBHFGHGKLDC list = new DBHFGHGKLDC
            {
                CLAAEMFMFMN = "OK",
                NFJMCNBKELC = true,
                HIPDIJMJENA = true,
            };
            popup.FAOPIAHGCDN(title, message, new List<DBHFGHGKLDC> { list }, onConfirm);
            // Runs after the fill call, so the dialog is brought to the front with its content
            // already set.
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

    public static PopupCardFilter ShowPopupCardFilter(List<uint> ids, System.Action<List<uint>> onSelected)
    {
        PopupCardFilter popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupCardFilter>("AB_POPUP/POPUP_CARD_FILTER", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(ids, onSelected);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	/// <summary>
	/// Picks the reward text from whether a target name is given, then hands off to the shared
	/// reward detail dialog.
	/// </summary>
	public static PopupRewardItem ShowGachaRewardItem(string title, GameDataRecord data, string targetName)
	{
		var text = string.Empty;
		// A null or empty targetName falls back to the fixed localized text instead of the
		// formatted one.
		if (!string.IsNullOrEmpty(targetName))
		{
			var format = TextLocalizer.GetText("00000", string.Empty);
			// The localized format gets three arguments. A format with more placeholders than that
			// throws FormatException.
			text = string.Format(format, targetName, "," , "userID");
		}
		else
		{
			text = TextLocalizer.GetText("menu_gacha", string.Empty);
		}
		return PopupManager.ShowRewardItemDetail(title, text, data);
	}

    public static PopupGachaDisChargeDetail ShowPopupGachaDisChargeDetail(string title, uint id, string message, string caption)
    {
        PopupGachaDisChargeDetail popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupGachaDisChargeDetail>("AB_POPUP/POPUP_GACHA_DISCHARGE_DETAIL", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(title, id, message, caption);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	public static PopupCharaFilter ShowPopupCharaFilter(System.Action<bool> onResult)
	{
		PopupCharaFilter popup = null;
		Access((PopupManager manager) =>
       {
           popup = manager.PopupWindowMetal<PopupCharaFilter>("AB_POPUP/POPUP_CHARA_FILTER", BNOELLDFPFD.EJPLKDGHHFO, true, false);
           popup.FAOPIAHGCDN(onResult);
           manager.EHHHAHFLOEL(popup);
       });
		return popup;
	}

    public static PopupCorrelationRead ShowCorrelationRead(DisplayRecord info, System.Action callback)
    {
        PopupCorrelationRead popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupCorrelationRead>("AB_POPUP/POPUP_CORRELATION_READ", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(info, callback);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	public static PopupRecovery ShowPopupRecovery(GameConfig.BattlePointType target, System.Action<int> onSelected)
	{
		PopupRecovery popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupRecovery>("AB_POPUP/POPUP_RECOVERY", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(target, onSelected);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

    public static PopupOptionHelp ShowHelpOptions()
{
        PopupOptionHelp popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupOptionHelp>("AB_POPUP/POPUP_OPTION_HELP", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN();
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	/// <summary>
	/// Two-button selector. confirmCallback receives true with no continuation from the confirm
	/// action, or false with the dialog's continuation when index 1 is chosen.
	/// </summary>
	public static PopupMultiSelect ShowMultiSelect2(string title, string message, System.Action<bool, System.Action> confirmCallback) 
	{
		PopupMultiSelect popup = null;
        Access(delegate(PopupManager manager)
        {
            popup = manager.PopupWindowMetal<PopupMultiSelect>("AB_POPUP/POPUP_MULTI_SELECT", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            // Hooked before the fill call, so the closing dialog is passed to EHHHAHFLOEL again
            // when it closes.
            popup.Closing += delegate(PopupBase closed)
            {
                manager.EHHHAHFLOEL(closed);
            };
            // The confirm path always passes null as the continuation. A receiver must not invoke
            // the second argument when the first is true.
            System.Action confirmAction = delegate()
            {
                confirmCallback(true, null);
            };
            System.Action<int, System.Action> onSelect = delegate(int index, System.Action next)
            {
                // Only index 1 is forwarded. Any other index is ignored here.
                if (index == 1)
                {
                    // This null check guards only the index path; confirmAction calls
                    // confirmCallback directly.
                    if (confirmCallback != null)
                    {
                        confirmCallback(false, next);
                    }
                }
            };
            DBKFJBDHDCC cb = new DBKFJBDHDCC
            {
                HNKJAMIGBLO = "OK",
                CLCJDJFBPCD = message,
                CLAAEMFMFMN = "CANCEL",
                FAIJAPAJIEN = onSelect,
                JBCBAPJIBPO = confirmAction,
            };
            popup.FAOPIAHGCDN(title, cb);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
	}

	/// <summary>
	/// The arguments array is passed through unchanged. With no extra arguments it is empty, not
	/// null.
	/// </summary>
	public static PopupDescription ShowDescription(string message, System.Action closeCallback, params string[] arguments)
	{
		PopupDescription popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupDescription>("AB_POPUP/POPUP_DISCRIPTION", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(message, closeCallback, arguments);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	/// <summary>
	/// Same shape as ShowGachaRewardItem, with a different localization key and format arguments.
	/// </summary>
	public static PopupRewardItem ShowSnsRewardItem(string title, GameDataRecord data, string targetName)
	{
		var text = string.Empty;
		// A null or empty targetName falls back to the plain localized text.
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
		return ShowRewardItemDetail(title, text, data);
	}

	/// <summary>
	/// Only reorders an already open dialog. It creates nothing and returns nothing.
	/// </summary>
	public static void SetFrontHierarchy(PopupBase popup)
	{
        Access((PopupManager manager) =>
        {
            manager.EHHHAHFLOEL(popup);
        });
    }

	public static PopupNews ShowNewsAlt(System.Action closeCallback = null)
	{
		PopupNews popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupNews>("AB_POPUP/POPUP_NEWS", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(closeCallback);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	public static PopupSkinShipBreakAwayConfirm ShowSkinShipBreakAwayConfirm2(string title, string message, System.Action onClose) 
	{
		PopupSkinShipBreakAwayConfirm popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupSkinShipBreakAwayConfirm>("AB_POPUP/POPUP_SKINSHIP_BREAKAWAY", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(title, message, onClose);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
	}

    public static PopupOptionHelp ShowHelpOptionsAlt()
    {
        PopupOptionHelp popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupOptionHelp>("AB_POPUP/POPUP_OPTION_HELP", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN();
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

    /// <summary>
    /// Download notice built on ShowMessage. completed runs on close, not on the button press.
    /// </summary>
    public static PopupMultiSelect PopupDLStart(System.Action completed)
    {
        var temp = ShowMessage("ダウンロード開始", "ダウンロードを開始します。\n\n通信環境によっては完了まで時間がかかります。\nWi-Fi環境での実行を推奨します。", (next) =>
        {
            // The sound plays before next(), so it starts before the dialog continues its own
            // handling.
            SoundManager.PlaySE(3u, false);
            // The continuation must be called, or the button press never finishes and Closing
            // never fires.
            next();
        }, "OK");

        // Subscribed after ShowMessage returns, so a dialog closing before this line would not run
        // completed.
        temp.Closing += delegate(PopupBase closed)
        {
            // completed is optional. A null value just closes the dialog.
            if (completed != null)
            {
                completed();
            }
        };

        return temp;
    }

	public static PopupNameList ShowNameList(string message, System.Action<bool> callback)
	{
		PopupNameList popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupNameList>("AB_POPUP/POPUP_NAMELIST", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(message, callback);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	public static PopupOptionSnsRecieved ShowPopupOptionSnsRecieved()
	{
		PopupOptionSnsRecieved popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupOptionSnsRecieved>("AB_POPUP/POPUP_OPTION_SNS_RECEIVED", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN();
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	public static PopupStillFilter ShowStillFilterAlt(List<StillData> filterItems, System.Action<List<StillData>> applyCallback)
    {
        PopupStillFilter popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupStillFilter>("AB_POPUP/POPUP_STILL_FILTER", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(filterItems, applyCallback);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	public static PopupAutoUnitEdit ShowPopupAutoUnitEdit(System.Action<List<CardData3>> onItemsChosen)
	{
		PopupAutoUnitEdit popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupAutoUnitEdit>("AB_POPUP/POPUP_AUTO_UNIT_EDIT", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(onItemsChosen);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	/// <summary>
	/// Uses activeInHierarchy, so a dialog whose parent is inactive counts as not active even when
	/// its own object is enabled.
	/// </summary>
	static bool IsPopupActive2(PopupBase popup)
	{
		return popup.gameObject.activeInHierarchy;
	}

	public static PopupRaidHelpSelect ShowPopupRaidHelpSelect(List<FriendUser> helpers, Dictionary<uint, Sprite> icons, System.Action<int> callback)
	{
		PopupRaidHelpSelect popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupRaidHelpSelect>("AB_POPUP/POPUP_RAID_HELP_SELECT", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(helpers, icons, callback);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

    /// <summary>
    /// Both branches make the same call, so formatArgument does not change the result.
    /// </summary>
    public static PopupNameList ShowNameListWithCount(string defaultText, int formatArgument, System.Action<bool> onResult)
    {
        PopupNameList popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupNameList>("AB_POPUP/POPUP_NAMELIST", BNOELLDFPFD.EJPLKDGHHFO, true, false);
             if(formatArgument == 5)
            {
             popup.FAOPIAHGCDN(defaultText, onResult);               
            }
            else
            {
             popup.FAOPIAHGCDN(defaultText, onResult);               
            }
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	/// <summary>
	/// Closing goes through LFMJKEFGFDD on the manager instead of touching the dialog directly.
	/// </summary>
	public static void ClosePopup2(PopupBase popup)
	{
        Access((PopupManager manager) =>
        {
            manager.LFMJKEFGFDD(popup);
        });
    }

	public static PopupRaidHelpSelect ShowRaidHelpSelectAlt(List<FriendUser> helpers, Dictionary<uint, Sprite> icons, System.Action<int> callback)
	{
		PopupRaidHelpSelect popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupRaidHelpSelect>("AB_POPUP/POPUP_RAID_HELP_SELECT", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(helpers, icons, callback);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

    public static PopupGachaUnionChange ShowPopupGachaUnionChange(string text, int index, List<RemoteDataRecord> items, System.Action<int> onSelected)
    {
        PopupGachaUnionChange popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupGachaUnionChange>("AB_POPUP/POPUP_GACHA_UNIONCHANGE", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(text, index, items, onSelected);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	public static PopupTakeOver ShowTakeOverWithCallbacks(string caption, string message, System.Action onConfirm, System.Action onCancel2, System.Action onCancel = null)
	{
		PopupTakeOver popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupTakeOver>("AB_POPUP/POPUP_TAKE_OVER", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(caption, message, onConfirm, onCancel2, onCancel);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	public static PopupGachaDisChargeList ShowPopupGachaDisChargeList(string message, ResponseParser info, int priority)
    {
        PopupGachaDisChargeList popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupGachaDisChargeList>("AB_POPUP/POPUP_GACHA_DISCHARGE_LIST", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(message, info,priority);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	public static PopupDataConfirm ShowPopupData(string title, string message, int firstCount, int secondCount, System.Action onConfirm, System.Action onCancel)
	{
		PopupDataConfirm popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupDataConfirm>("AB_POPUP/POPUP_DATA_CONFIRM_MESSAGE", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(title, message, firstCount, secondCount, onConfirm, onCancel);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

    public static PopupUnionSelect ShowPopupUnionSelect(string firstLabel, string secondLabel, System.Action onSelected)
    {
        PopupUnionSelect popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupUnionSelect>("AB_POPUP/POPUP_UNION_SELECT", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(firstLabel, secondLabel, onSelected);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	public static PopupSelectPeriod ShowPopupSelectPeriod(string label, List<PageLoader> periodItems, System.Action completeCallback)
	{
		PopupSelectPeriod popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupSelectPeriod>("AB_POPUP/POPUP_SELECT_PERIOD_MESSAGE", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(label, periodItems, completeCallback);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

    public static PopupBattleMissionDic ShowPopupMissionDic(string text, ScreenModel options)
    {
        PopupBattleMissionDic popup = null;
        Access(delegate(PopupManager manager)
        {
            popup = manager.PopupWindowMetal<PopupBattleMissionDic>("AB_POPUP/POPUP_BATTLE_MISSION_DIC", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(text, options);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

    public static PopupOptionMain ShowOptionMain(System.Action onConfirm)
{
        PopupOptionMain popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupOptionMain>("AB_POPUP/POPUP_OPTION_MAIN", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(onConfirm);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	public static PopupGachaUnionChange ShowGachaUnionChangeAlt(string text, int index, List<RemoteDataRecord> items, System.Action<int> onSelected)
    {
        PopupGachaUnionChange popup = null;
        Access(delegate(PopupManager manager)
        {
            popup = manager.PopupWindowMetal<PopupGachaUnionChange>("AB_POPUP/POPUP_GACHA_UNIONCHANGE", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(text, index, items, onSelected);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	public static PopupSkinShipParamUpResult ShowSkinShipParamUpResultAlt(string title, string message, System.Action onClose = null)
	{
		PopupSkinShipParamUpResult popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupSkinShipParamUpResult>("AB_POPUP/POPUP_SKINSHIP_PARAM_UP_RESULT", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(title, message, onClose);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
	}

	public static PopupCardFilter ShowCardFilterAlt(List<uint> ids, System.Action<List<uint>> onSelected)
	{
		PopupCardFilter popup = null;
		Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupCardFilter>("AB_POPUP/POPUP_CARD_FILTER", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(ids, onSelected);
            manager.EHHHAHFLOEL(popup);
        });
		return popup;
	}

    /// <summary>
    /// With layout above 1, onConfirm is tied to the button itself. With layout 1 or below it is
    /// passed to the dialog as a whole. For example, layout 2 gives a button that carries onConfirm
    /// and a dialog-level callback of null.
    /// </summary>
    public static PopupCommonConfirmMessage ShowPopupCommonCustomeMessage(string title, string message, string caption = null, int layout = 1, System.Action onConfirm = null, System.Action onCancel = null, int priority = 1)
    {
        PopupCommonConfirmMessage popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupCommonConfirmMessage>("AB_POPUP/POPUP_PREFAB_COMMON_CONFIRM_MESSAGE", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            // Unlike the fixed OK variant, the cancel action here is whatever the caller passes
            // in, and that may be null.
            popup.MINFFOONBEG(onCancel);
            // caption may be null by default, in which case the button label is left to the
            // dialog.
            DBHFGHGKLDC list = new DBHFGHGKLDC
            {
                CLAAEMFMFMN = caption,
                NFJMCNBKELC = true
            };
            // Only this branch sets HIPDIJMJENA, so the two layouts differ in that flag as well as
            // in where onConfirm goes.
            if(layout > 1)
            {
                list.HIPDIJMJENA = true;
                list.KBLEOCNNKLH = onConfirm;
                // Null here keeps onConfirm from being invoked twice, once by the button and once
                // by the dialog.
                popup.FAOPIAHGCDN(title, message, new List<DBHFGHGKLDC> { list }, null);
            } else
            {
                popup.FAOPIAHGCDN(title, message, new List<DBHFGHGKLDC> { list }, onConfirm);
            }
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	/// <summary>
	/// Opens the normal two-choice dialog, then resizes it. The size is applied after the content
	/// is filled in.
	/// </summary>
	public static PopupMultiSelect ShowTwoSelectWithSize(UnityEngine.Vector2 size, string title, string message, System.Action<bool, System.Action> onSelect, string secondOption, string firstOption)
	{
		// Relies on ShowTwoSelect returning a non-null dialog. A null result would throw at
		// SetWindowSize.
		PopupMultiSelect popup = ShowTwoSelect(title, message, onSelect, secondOption, firstOption);
		popup.SetWindowSize(size);
		return popup;
	}

	public static PopupHelpSelect ShowHelpSelect(int selectedIndex, System.Action<FriendUser> onSelected, System.Action onCancel)
    {
        PopupHelpSelect popup = null;
        Access(delegate(PopupManager manager)
        {
            popup = manager.PopupWindowMetal<PopupHelpSelect>("AB_POPUP/POPUP_FRIEND_SELECT", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(selectedIndex, onSelected, onCancel);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	public static PopupRecovery ShowRecoveryAlt(GameConfig.BattlePointType target, System.Action<int> onSelected)
	{
		PopupRecovery popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupRecovery>("AB_POPUP/POPUP_RECOVERY", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(target, onSelected);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	public static PopupNews ShowPopupNews(System.Action closeCallback = null)
	{
		PopupNews popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupNews>("AB_POPUP/POPUP_NEWS", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(closeCallback);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	public static PopupNameList ShowNameListAlt(string message, System.Action<bool> callback)
	{
		PopupNameList popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupNameList>("AB_POPUP/POPUP_NAMELIST", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(message, callback);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	public static PopupTakeOver ShowPopupTakeOver(string caption, string message, System.Action onConfirm, System.Action onCancel2, System.Action onCancel = null)
	{
		PopupTakeOver popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupTakeOver>("AB_POPUP/POPUP_TAKE_OVER", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(caption, message, onConfirm, onCancel2, onCancel);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	public static PopupEventRule ShowEventRule(List<string> keys)
	{
		PopupEventRule popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupEventRule>("AB_POPUP/POPUP_EVENT_RULE", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(keys);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	public static PopupTransferPerfumeSlider ShowTransferPerfumeSlider(string text, int level, int maxLevel, int step, Sprite[] icons, System.Action<int> onSelected)
	{
		PopupTransferPerfumeSlider popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupTransferPerfumeSlider>("AB_POPUP/POPUP_TRANSFER_PERFUME_SLIDER", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(text, level, maxLevel, step, icons, onSelected);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	/// <summary>
	/// Counts the openPopups collection. It stays correct only if every closed dialog passes
	/// through RemovePopup.
	/// </summary>
	public static int OpenPopupCount
    {
        get
        {
            return openPopups.Count;
        }
    }

	public static PopupRewardItem ShowRewardItemWithMessage(string title, string subtitle, GameDataRecord data)
    {
        PopupRewardItem popup = null;
        Access(delegate(PopupManager manager)
        {
            popup = manager.PopupWindowMetal<PopupRewardItem>("AB_POPUP/POPUP_REWARD_ITEM", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(title, subtitle, data);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

    /// <summary>
    /// Remove on a dialog that is not in the collection just returns false, so repeated removal
    /// does no harm.
    /// </summary>
    static void RemovePopup(PopupBase popup)
    {
        openPopups.Remove(popup);
    }

    public static PopupStillFilter ShowPopupStillFilter(List<StillData> filterItems, System.Action<List<StillData>> applyCallback)
    {
        PopupStillFilter popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupStillFilter>("AB_POPUP/POPUP_STILL_FILTER", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(filterItems, applyCallback);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	/// <summary>
	/// onClose is optional and goes to the dialog unchanged. The list and banner arguments are not
	/// checked here.
	/// </summary>
	public static PopupShopList ShowPopupShopList(string text, List<ShopItem2> items, System.Action<uint, int, string> onSelected, List<ShopBanner> entries, System.Action onClose = null)
    {
        PopupShopList popup = null;
        Access(delegate(PopupManager manager)
        {
            popup = manager.PopupWindowMetal<PopupShopList>("AB_POPUP/POPUP_SHOP_LIST", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(text, items, onSelected, entries, onClose);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

    public static PopupUnlockStory ShowUnlockStory(int layer, int order, System.Action onConfirm, System.Action onCancel)
    {
        PopupUnlockStory popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupUnlockStory>("AB_POPUP/POPUP_UNLOCK_STORY", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(layer, order, onConfirm, onCancel);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

    public static PopupSkinShipParamUpResult ShowSkinShipParamUpResult(string title, string message, System.Action onClose = null)
    {
        PopupSkinShipParamUpResult popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupSkinShipParamUpResult>("AB_POPUP/POPUP_SKINSHIP_PARAM_UP_RESULT", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(title, message, onClose);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }

	public static PopupShopAgeCheck ShowShopAgeCheck(string caption, System.Action<int> intCallback, System.Action callback = null)
    {
        PopupShopAgeCheck popup = null;
        Access((PopupManager manager) =>
        {
            popup = manager.PopupWindowMetal<PopupShopAgeCheck>("AB_POPUP/POPUP_SHOP_AGE_CHECK", BNOELLDFPFD.EJPLKDGHHFO, true, false);
            popup.FAOPIAHGCDN(caption, intCallback, callback);
            manager.EHHHAHFLOEL(popup);
        });
        return popup;
    }
}
