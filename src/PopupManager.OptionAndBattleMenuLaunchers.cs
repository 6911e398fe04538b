/*
 * Each nested launcher stores the arguments for one popup, then its Show method creates that popup
 * by name through InstantiatePopup, opens it with the stored values and adds it to the shared
 * static openPopups list. Fields must be set before Show is called, because Open reads them at
 * that moment.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	/// <summary>
    /// 設定ポップアップ
    /// </summary> 
	private sealed class GameOptionPopupLauncher
	{
		internal PopupGameOption gameOption;
		internal Action onSelected;

		internal void ShowGameOptionPopup(PopupManager manager)
		{
			gameOption = PopupManager.InstantiatePopup<PopupGameOption>( "PopupGameOption", manager, false );
			gameOption.Open( onSelected );
			PopupManager.openPopups.Add( gameOption );
		}
	}

	/// <summary>
    /// シンプルな確認ダイアログ
    /// </summary>
	private sealed class DataConfirmPopupLauncher
	{
		/// <summary>
		/// Assigned by ShowDataConfirmPopup; each call replaces it with the newly created instance.
		/// </summary>
		internal PopupDataConfirm dataConfirm;
		internal string title;
		internal string message;
		internal int firstCount;
		internal int secondCount;
		internal Action onConfirm;
		internal Action onCancel;

		internal void ShowDataConfirmPopup(PopupManager manager)
		{
			dataConfirm = PopupManager.InstantiatePopup<PopupDataConfirm>( "PopupDataConfirm", manager, false );
			dataConfirm.Open( title, message, firstCount, secondCount, onConfirm, onCancel );
			PopupManager.openPopups.Add( dataConfirm );
		}
	}

	/// <summary>
	/// バトルメニュー
	/// </summary>
	private sealed partial class BattleMenuState
	{
		internal PopupBattleMenu Menu;
		internal BattleManager.BattleType BattleStart;
		internal Action OnConfirm;
		internal Action OnCancel;

		/// <summary>
		/// バトルメニューを開く：戦闘種別と決定・キャンセルの処理を渡して登録する。
		/// </summary>
		internal void ShowBattleMenu(PopupManager manager)
		{
			Menu = PopupManager.InstantiatePopup<PopupBattleMenu>("PopupBattleMenu", manager, false);
			Menu.Open(BattleStart, OnConfirm, OnCancel);
			// Added to openPopups only after Open returns, so the list receives popups that are
			// already open.
			PopupManager.openPopups.Add(Menu);
		}
	}
}
