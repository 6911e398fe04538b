/*
 * Opens game popups through one repeated pattern. Each static opener hands a delegate to Access,
 * which gives it the PopupManager instance. The delegate calls InstantiatePopup with a fixed popup
 * type and a fixed name string, passes the caller's arguments to that popup's setup method, and
 * appends the popup to the static openPopups list. The openers differ only in the popup type, the
 * name string, whether a third argument goes to InstantiatePopup, and which setup method runs. The
 * popup comes back through a local that the delegate captures, so a caller gets it only if Access
 * runs the delegate before returning.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	/// <summary>
	/// BattleMenu詳細ポップアップを開く
	/// </summary>
	public static PopupBattleMenu OpenBattleMenu(BattleManager.BattleType battleStart, Action onConfirm = null, Action onCancel = null)
	{
		// Captured by the delegate below and returned afterwards. If Access returns without having
		// invoked the delegate, this is still null and the caller receives null.
		PopupBattleMenu popupBase = null;
		Access(delegate(PopupManager manager){
			// PopupBattleMenu is built only by this opener. Its Open takes the battle type first
			// and then the two callbacks, with no close callback.
			popupBase = InstantiatePopup<PopupBattleMenu>("PopupBattleMenu", manager);
			// Setup runs before registration in every opener here. If Open throws, the popup never
			// reaches openPopups, although the created popup already exists.
			popupBase.Open(battleStart, onConfirm, onCancel);
			// An unqualified member used inside a static method, so openPopups is static and one
			// list is shared by every opener. Nothing checks for an existing entry, so two calls
			// append two separate popups.
			openPopups.Add(popupBase);
		});
		
		// Returns whatever the delegate assigned to popupBase, or null if the delegate did not run
		// first.
		return  popupBase;
	}
	
	/// <summary>
	/// BattleRetire画面を開く
	/// </summary>
	public static PopupBattleRetireConf OpenBattleRetire(string message, Action onConfirm = null, Action onCancel = null, Action onClose = null)
	{
		PopupBattleRetireConf popupBase = null;
		Access(delegate(PopupManager manager){
			// Uses the two-argument form of InstantiatePopup, without the third argument that
			// several later openers pass.
			popupBase = InstantiatePopup<PopupBattleRetireConf>("option_news_date_format_close", manager);
			// Every opener returning PopupBattleRetireConf calls the same Open with onConfirm,
			// onCancel and onClose in that order. Callbacks the caller left out arrive as null.
			popupBase.Open(onConfirm, onCancel, onClose);
			openPopups.Add(popupBase);
		});
		
		return	popupBase;
	}

	/// <summary>
	/// Unlike OpenBattleRetire, this passes true as a third argument to InstantiatePopup. It still
	/// returns a PopupBattleRetireConf, so callers work with it only through that type's members.
	/// </summary>
	public static PopupBattleRetireConf OpenKnightCardList(Action onConfirm = null, Action onCancel = null, Action onClose = null)
    {
        PopupBattleRetireConf popupBase = null;
        Access(delegate (PopupManager manager) {
            popupBase = InstantiatePopup<PopupBattleRetireConf>("tutorial/cardList", manager, true);
            popupBase.Open(onConfirm, onCancel, onClose);
            // Appended only after Open has received all three callbacks, so anything walking
            // openPopups sees a popup whose setup has already returned.
            openPopups.Add(popupBase);
        });

        return popupBase;
    }

	/// <summary>
	/// Takes only optional callbacks. A call with no arguments opens the popup with onConfirm,
	/// onCancel and onClose all null.
	/// </summary>
	public static PopupBattleRetireConf OpenMapChangeConfirm(Action onConfirm = null, Action onCancel = null, Action onClose = null)
	{
		PopupBattleRetireConf popupBase = null;
		Access(delegate(PopupManager manager){
			// Two-argument InstantiatePopup form. The name string and the resulting component type
			// are the only inputs besides the manager.
			popupBase = InstantiatePopup<PopupBattleRetireConf>("skinship_personal_map_change_btn", manager);
			popupBase.Open(onConfirm, onCancel, onClose);
			openPopups.Add(popupBase);
		});

		return popupBase;
	}

	/// <summary>
	/// Passes true as the third InstantiatePopup argument. The message parameter goes neither to
	/// InstantiatePopup nor to Open, so the text shown does not depend on it here.
	/// </summary>
	public static PopupBattleRetireConf OpenUserTransferPassword(string message, Action onConfirm = null, Action onCancel = null, Action onClose = null)
	{
		PopupBattleRetireConf popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupBattleRetireConf>("userID", manager, true);
			// The callbacks are passed through unchanged. Which one fires on which user action is
			// decided by PopupBattleRetireConf, not here.
			popupBase.Open(onConfirm, onCancel, onClose);
			openPopups.Add(popupBase);
		});
		
		return	popupBase;
	}

	/// <summary>
	/// Takes no message argument. The long literal with embedded line breaks is passed to
	/// InstantiatePopup as the name argument, together with true, and is not passed to Open.
	/// </summary>
	public static PopupBattleRetireConf OpenExcutePurchaseError(Action onConfirm = null, Action onCancel = null, Action onClose = null)
	{
		PopupBattleRetireConf popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupBattleRetireConf>("決済処理が完了できませんでした。\n時間をおいて再度、同額の「購入」ボタンをタップしてください。\n※決済処理再開による新たな課金は発生いたしません。", manager, true);
			popupBase.Open(onConfirm, onCancel, onClose);

			// Registered in the same shared list as every other popup, after Open has returned.
			openPopups.Add(popupBase);
		});

		return	popupBase;
	}

	/// <summary>
	/// Same three-callback flow, through the two-argument InstantiatePopup form.
	/// </summary>
	public static PopupBattleRetireConf OpenPopupDescription(Action onConfirm = null, Action onCancel = null, Action onClose = null)
	{
		PopupBattleRetireConf popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupBattleRetireConf>("PopupDescription", manager);
			popupBase.Open(onConfirm, onCancel, onClose);
			openPopups.Add(popupBase);
		});
		
		return	popupBase;
	}
	
	/// <summary>
	/// Same three-callback flow and two-argument InstantiatePopup form as OpenPopupDescription.
	/// Only the name string differs.
	/// </summary>
	public static PopupBattleRetireConf OpenUnitEdit(Action onConfirm = null, Action onCancel = null, Action onClose = null)
	{
		PopupBattleRetireConf popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupBattleRetireConf>("UnitEdit", manager);
			popupBase.Open(onConfirm, onCancel, onClose);
			openPopups.Add(popupBase);
		});
		
		return	popupBase;
	}
	
	/// <summary>
	/// Same three-callback flow. Only the name string distinguishes it from the neighbouring
	/// openers.
	/// </summary>
	public static PopupBattleRetireConf OpenPopupParamsDown(Action onConfirm = null, Action onCancel = null, Action onClose = null)
	{
		PopupBattleRetireConf popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupBattleRetireConf>("open_menu", manager);
			popupBase.Open(onConfirm, onCancel, onClose);
			openPopups.Add(popupBase);
		});
		
		return	popupBase;
	}
	
	/// <summary>
	/// ストーリー選択ポップアップを開く
	/// </summary>
	public static PopupBattleRetireConf OpenMainStorySelect(Action onConfirm = null, Action onCancel = null, Action onClose = null)
	{
		PopupBattleRetireConf popupBase = null;
		Access(delegate(PopupManager manager){
			// Two-argument InstantiatePopup form. The callbacks follow the same path into Open as
			// in the other PopupBattleRetireConf openers.
			popupBase = InstantiatePopup<PopupBattleRetireConf>("MainStorySelect", manager);
			popupBase.Open(onConfirm, onCancel, onClose);
			openPopups.Add(popupBase);
		});
		return	popupBase;
	}
	
	/// <summary>
	/// Despite what its name suggests, this opens a popup like the others: it creates a
	/// PopupBattleRetireConf, passing true as the third InstantiatePopup argument, and registers it
	/// in openPopups.
	/// </summary>
	public static PopupBattleRetireConf DisplayOff(Action onConfirm = null, Action onCancel = null, Action onClose = null)
	{
		PopupBattleRetireConf popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupBattleRetireConf>("off", manager, true);
			popupBase.Open(onConfirm, onCancel, onClose);
			openPopups.Add(popupBase);
		});
		
		return	popupBase;
	}

	/// <summary>
	/// Same three-callback flow through the two-argument InstantiatePopup form.
	/// </summary>
	public static PopupBattleRetireConf OpenBackHome(Action onConfirm = null, Action onCancel = null, Action onClose = null)
	{
		PopupBattleRetireConf popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupBattleRetireConf>("back", manager);
			popupBase.Open(onConfirm, onCancel, onClose);
			openPopups.Add(popupBase);
		});
		
		return	popupBase;
	}
	
	/// <summary>
	/// Same three-callback flow. A caller that needs to react to the user's choice must supply the
	/// callbacks, because none are defaulted to behaviour here.
	/// </summary>
	public static PopupBattleRetireConf OpenBeforeMaxBp(Action onConfirm = null, Action onCancel = null, Action onClose = null)
	{
		PopupBattleRetireConf popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupBattleRetireConf>("beforeMaxBp", manager);
			popupBase.Open(onConfirm, onCancel, onClose);
			openPopups.Add(popupBase);
		});
		
		return	popupBase;
	}

	/**
	 * 	Battleリトライ画面表示
	 */
	public static PopupBattleRetireConf OpenReTryConf(string message, Action onConfirm = null, Action onCancel = null, Action onClose = null)
	{
		PopupBattleRetireConf popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupBattleRetireConf>("userID", manager, true);
			popupBase.Open(onConfirm, onCancel, onClose);
			openPopups.Add(popupBase);
		});

		return	popupBase;
	}

	/// <summary>
	/// データ引継ぎ移動先選択
	/// </summary>
	/// <returns>The transfer platform select.</returns>
	public static PopupBattleRetireConf OpenTransferPlatformSelect(Action onConfirm = null, Action onCancel = null, Action onClose = null)
	{
		PopupBattleRetireConf popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupBattleRetireConf>("option_menu_button_datatakeover", manager);
			popupBase.Open(onConfirm, onCancel, onClose);
			openPopups.Add(popupBase);
		});

		return	popupBase;
	}

	/// <summary>
	/// Like OpenReTryConf, this accepts a message that is not forwarded. It passes true as the
	/// third InstantiatePopup argument.
	/// </summary>
	public static PopupBattleRetireConf OpenBoarding(string message, Action onConfirm = null, Action onCancel = null, Action onClose = null)
	{
		PopupBattleRetireConf popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupBattleRetireConf>("param2_name", manager, true);
			popupBase.Open(onConfirm, onCancel, onClose);
			openPopups.Add(popupBase);
		});
		return	popupBase;
	}
	
	/// <summary>
	/// The name string passed here is the same text as the component type name, unlike most openers
	/// in this file.
	/// </summary>
	public static PopupBattleRetireConf OpenPopupRefuseBattle(Action onConfirm = null, Action onCancel = null, Action onClose = null)
	{
		PopupBattleRetireConf popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupBattleRetireConf>("PopupBattleRetireConf", manager);
			popupBase.Open(onConfirm, onCancel, onClose);
			openPopups.Add(popupBase);
		});
		return	popupBase;
	}

	/**
	 * 	カード詳細のカード詳細ポップアップ表示
	 */
	public static PopupBattleRetireConf OpenConfirmThisCard(Action onConfirm = null, Action onCancel = null, Action onClose = null)
	{
		PopupBattleRetireConf popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupBattleRetireConf>("name", manager);
			popupBase.Open(onConfirm, onCancel, onClose);
			openPopups.Add(popupBase);
		});
		
		return	popupBase;
	}
	
	/// <summary>
	/// 消費スタミナがない場合のポップアップ用
	/// </summary>
	public static PopupBattleRetireConf OpenNoStamina(Action onConfirm = null, Action onCancel = null, Action onClose = null)
	{
		PopupBattleRetireConf popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupBattleRetireConf>("0.00", manager);
			popupBase.Open(onConfirm, onCancel, onClose);
			openPopups.Add(popupBase);
		});
		
		return	popupBase;
	}
	
	/// <summary>
	/// Last of the PopupBattleRetireConf openers. Every one of them calls Open with the three
	/// callbacks and differs only in the name string and the third argument.
	/// </summary>
	public static PopupBattleRetireConf OpenPopupWithDrawalConfirm(Action onConfirm = null, Action onCancel = null, Action onClose = null)
	{
		PopupBattleRetireConf popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupBattleRetireConf>("area_no", manager);
			popupBase.Open(onConfirm, onCancel, onClose);
			openPopups.Add(popupBase);
		});
		
		return	popupBase;
	}

	/// <summary>
	/// PopupLackCube openers take a message and a quantity and no callbacks, so the returned popup
	/// is the caller's only handle on it. This is the only opener that uses
	/// ShowCountWithCloseHandler.
	/// </summary>
	public static PopupLackCube OpenLackCube(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("Story", manager);
			// Across the PopupLackCube openers the setup call is one of six: Init,
			// ShowCountWithCloseHandler, ShowCountWithConfirm, ShowCountWithDeclineOnClose,
			// ShowCountWithAcceptNow or ShowCountWithAccept. Here quantity is passed without any
			// range check, so zero or negative values reach the popup as given.
			popupBase.ShowCountWithCloseHandler(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	/// <summary>
	/// Calls Init instead of one of the ShowCount methods, after creating the popup with true as
	/// the third argument.
	/// </summary>
	public static PopupLackCube OpenLackCubePresent(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("present_text", manager, true);
			popupBase.Init(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	/// <summary>
	/// Uses ShowCountWithConfirm with true as the third argument. The message and quantity pass
	/// through unchanged.
	/// </summary>
	public static PopupLackCube OpenLackCubeAlert(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("max_hp", manager, true);
			popupBase.ShowCountWithConfirm(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	/// <summary>
	/// カード連れていけない時のポップアップ用
	/// </summary>
	public static PopupLackCube OpenPopupDecisionNg(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("ElnotecMV_00.acb", manager, true);
			popupBase.ShowCountWithDeclineOnClose(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	public static PopupLackCube OpenLackCubeFriend(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("option/getOptionSetting", manager, true);
			popupBase.ShowCountWithDeclineOnClose(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	/// <summary>
	/// Calls Init with true as the third InstantiatePopup argument, the same setup as
	/// OpenLackCubePresent but with a different name string.
	/// </summary>
	public static PopupLackCube OpenSaleConfirm(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("https://dev-cdn.example", manager, true);
			popupBase.Init(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	/// <summary>
	/// カード詳細のカード詳細ポップアップ表示
	/// </summary>
	public static PopupLackCube OpenPopupConfirmThisCard(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("helpCardID", manager);
			popupBase.ShowCountWithConfirm(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	/// <summary>
	/// Uses ShowCountWithDeclineOnClose without the third InstantiatePopup argument.
	/// </summary>
	public static PopupLackCube OpenConfirmCardHelp(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("option_menu_button_help", manager);
			popupBase.ShowCountWithDeclineOnClose(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	/// <summary>
	/// Uses ShowCountWithAcceptNow. OpenTutorialConfirm and OpenSkinShip also call it, and of those
	/// OpenTutorialConfirm alone omits the third argument.
	/// </summary>
	public static PopupLackCube OpenSkinshipStory(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("skinship_cardstory_btn", manager, true);
			popupBase.ShowCountWithAcceptNow(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	public static PopupLackCube OpenSkinshipAlert(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("id", manager);
			popupBase.Init(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}

	/// <summary>
	/// ポップアップ汎用Alert
	/// </summary>
	/// <returns>The common alert.</returns>
	public static PopupLackCube OpenCommonAlert(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("PopupLackCube", manager);
			popupBase.Init(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	/// <summary>
	/// Uses ShowCountWithAccept with true as the third argument. Compare ShowCountWithAcceptNow in
	/// OpenSkinShip, which is a separate setup method.
	/// </summary>
	public static PopupLackCube OpenPopupDeckMaxChara(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("Base Layer.Bushou", manager, true);
			popupBase.ShowCountWithAccept(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	public static PopupLackCube OpenDecisionConfirmEvent(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("OptionGameOption", manager, true);
			popupBase.ShowCountWithConfirm(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}

	/// <summary>
	/// The only ShowCountWithAcceptNow opener that calls InstantiatePopup without a third argument.
	/// </summary>
	public static PopupLackCube OpenTutorialConfirm(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("actorsTeamType", manager);
			popupBase.ShowCountWithAcceptNow(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	/// <summary>
	/// Uses ShowCountWithConfirm with true as the third argument, the same call shape as
	/// OpenDecisionConfirmEvent apart from the name string.
	/// </summary>
	public static PopupLackCube OpenDecisionConfirm(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("common/userRegist", manager, true);
			popupBase.ShowCountWithConfirm(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	public static PopupLackCube OpenConfirmOpenLetter(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("read count", manager);
			popupBase.ShowCountWithAccept(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	public static PopupLackCube OpenPopupDecisionNgEmission(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("decisionEmissions", manager, true);
			popupBase.ShowCountWithAccept(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	public static PopupLackCube OpenNextTutorialConfirm(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("multi_next", manager);
			popupBase.ShowCountWithDeclineOnClose(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	public static PopupLackCube OpenTakeOverCheck(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("battleComeBackID", manager, true);
			popupBase.ShowCountWithAccept(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	/// <summary>
	/// Uses ShowCountWithConfirm through the two-argument form. The name string, including its
	/// leading space, is passed exactly as written.
	/// </summary>
	public static PopupLackCube OpenPopupLackTotalStamina(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>(" MB", manager);
			popupBase.ShowCountWithConfirm(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	/// <summary>
	/// スキンシップ
	/// </summary>
	public static PopupLackCube OpenSkinShip(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("chara_name", manager, true);
			popupBase.ShowCountWithAcceptNow(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	public static PopupLackCube OpenCheerUpConfirm(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("common_symbol_cross", manager);
			popupBase.ShowCountWithAccept(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}

	public static PopupLackCube OpenFriendPresentCommonConfirm(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("size", manager, true);
			popupBase.ShowCountWithDeclineOnClose(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	/// <summary>
	/// The only opener in this file that passes false explicitly as the third InstantiatePopup
	/// argument. Every other opener either passes true or omits the argument.
	/// </summary>
	public static PopupLackCube OpenDecideCardToAlbumConfirm(string message, int quantity)
	{
		PopupLackCube popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupLackCube>("card_status_takeout_album_title", manager, false);
			popupBase.ShowCountWithDeclineOnClose(message, quantity);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}

	/// <summary>
	/// PopupEventRule openers take a list of string keys and no callbacks. Init receives the
	/// caller's own list object, which this method does not copy or null-check.
	/// </summary>
	public static PopupEventRule OpenPopupEventRule(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("coop_alert_gacha_message", manager);
			// Init is the single setup call for every PopupEventRule opener. After it returns the
			// popup is appended to openPopups.
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	public static PopupEventRule OpenEventRewardHelp(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("trn_event_raid_ranking_id", manager);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	/// <summary>
	/// Same keys-to-Init flow. The single-character name string is passed as written.
	/// </summary>
	public static PopupEventRule OpenPopupSlashN(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("/", manager);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	public static PopupEventRule OpenStartTimePopup(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("start_time", manager);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}

	/// <summary>
	/// The name string matches the component type name, the same as in the other openers that use a
	/// type-named string.
	/// </summary>
	public static PopupEventRule OpenNetworkErrorAlert(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("PopupEventRule", manager);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	/// <summary>
	/// Passes true as the third argument and then gives the keys to Init.
	/// </summary>
	public static PopupEventRule OpenPopupAskBuyPack(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("s", manager, true);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	public static PopupEventRule OpenAlertPrefab(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("option_menu_button_itemlist", manager);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	/// <summary>
	/// The braces in the name string are passed literally, because nothing here formats the string
	/// before InstantiatePopup receives it.
	/// </summary>
	public static PopupEventRule OpenPopupNN(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("{0}/{1}", manager, true);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}

	public static PopupEventRule OpenPopupRegisterId(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("Server_", manager, true);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	public static PopupEventRule OpenPopupDecisionGacha(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("gacha_discharge_popup_decision_rate", manager);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	public static PopupEventRule OpenAskUserHeaderImage(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("tutorial/userHeader", manager, true);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}

	public static PopupEventRule OpenSettlementError(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("TempBillingData_SettlementID", manager, true);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	/// <summary>
	/// As in OpenPopupNN, the placeholder in the name string is never filled in before the string
	/// reaches InstantiatePopup.
	/// </summary>
	public static PopupEventRule OpenPopupGoalCount(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("cad_ribbon_{0}", manager, true);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	public static PopupEventRule OpenPopupRecovery(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("PopupRecovery", manager);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	public static PopupEventRule OpenNoGetMoneyBreak(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("\t\t[null]", manager);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}

	public static PopupEventRule OpenPopupUserRegister(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("userInfo", manager);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	/// <summary>
	/// Passes the same name string and third argument as OpenUserTransferPassword and
	/// OpenReTryConf, but requests a PopupEventRule component instead of a PopupBattleRetireConf.
	/// </summary>
	public static PopupEventRule OpenPopupTakeOverPassword(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("userID", manager, true);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	/// <summary>
	/// Passes true as the third argument and then hands the keys to Init.
	/// </summary>
	public static PopupEventRule OpenGameSettingInfo(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("MCDAKIGMHKA", manager, true);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	public static PopupEventRule OpenPopupRecoveryAp(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("use_ap", manager, true);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	public static PopupEventRule OpenPopupUserLevel(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("mst_user_level", manager, true);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	public static PopupEventRule OpenGetItemAlert(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("getTime", manager);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	/// <summary>
	/// Last PopupEventRule opener. Its flow matches the others: create, Init with the caller's
	/// list, register.
	/// </summary>
	public static PopupEventRule OpenPopupUpdate(List<string> keys)
	{
		PopupEventRule popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupEventRule>("sr", manager, true);
			popupBase.Init(keys);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}

	/// <summary>
	/// PopupUnionSelect takes two labels and one onSelected action, with no separate action for
	/// each label. All three are forwarded to Open in the order received.
	/// </summary>
	public static PopupUnionSelect OpenUnionAreaChoice(string firstLabel, string secondLabel, Action onSelected)
	{
		PopupUnionSelect popupBase = null;
		Access(delegate(PopupManager manager){
			// The placeholder in the name string is passed unformatted, as in the other openers
			// whose names contain braces.
			popupBase = InstantiatePopup<PopupUnionSelect>("btl_btn_area_choice_{0}", manager);
			popupBase.Open(firstLabel, secondLabel, onSelected);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
	
	/// <summary>
	/// Same PopupUnionSelect flow as OpenUnionAreaChoice, but with true as the third
	/// InstantiatePopup argument. The popup is appended to openPopups after Open returns.
	/// </summary>
	public static PopupUnionSelect  OpenInformationStorePage(string firstLabel, string secondLabel, Action onSelected)
	{
		PopupUnionSelect popupBase = null;
		Access(delegate(PopupManager manager){
			popupBase = InstantiatePopup<PopupUnionSelect>("download_url", manager, true);
			popupBase.Open(firstLabel, secondLabel, onSelected);
			openPopups.Add(popupBase);
		});
		
		return popupBase;
	}
}
