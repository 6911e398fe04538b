/*
 * Opens three kinds of popup: a confirmation message, a friend-list sort and a friend search
 * result. Each opener creates its popup by name through InstantiatePopup, passes the caller's
 * arguments and callbacks to that popup's Open, and then adds it to the shared openPopups list.
 */
using System;
using UnityEngine;

/// <summary>
/// ポップアップ・マネージャー
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager>
{
	/// <summary>
	/// 確認メッセージを開く.
	/// </summary>
	/// <param name="message">表示したいメッセージ</param>
	/// <param name="description">選択肢の説明（確認メッセージを出す内容を説明するのもOK）</param>
	/// <param name="option">選択肢</param>
	/// <param name="size">サイズ</param>
	/// <param name="okCallback">「OK」コールバック</param>
	public void PopupCommonConfirmMessage(string message, string description, string option, int size, System.Action okCallback, System.Action cancelCallback = null, int buttonType = 0)
	{
		// The name string matches the popup type, so InstantiatePopup gets the same identifier as
		// its type argument.
		PopupCommonConfirmMessage popup = InstantiatePopup<PopupCommonConfirmMessage>("PopupCommonConfirmMessage", this, false);

		// When the caller omits cancelCallback and buttonType, their defaults of null and 0 are
		// passed on as they are.
		popup.Open(message, description, option, size, okCallback,cancelCallback, buttonType);

		// The popup is added only after Open, so openPopups holds popups that already have their
		// content and callbacks.
		openPopups.Add(popup);
	}

	/// <summary>フレンド・リスト・ソートの開く.</summary>
	/// <param name="title">タイトル.</param>
	/// <param name="playerType">プレイヤータイプ.</param>
	/// <param name="completeCallback">確定コールバック.</param>
	public void PopupFriendListSort(string title, int playerType, Action<int> completeCallback)
	{
		PopupFriendListSort popup = InstantiatePopup<PopupFriendListSort>("PopupFriendListSort", this, false);

		// The chosen value reaches the caller through the int argument of completeCallback, since
		// this method returns nothing.
		popup.Open(title, playerType, completeCallback);

		openPopups.Add(popup);
	}

	/// <summary>フレンド・サーチ・結果.</summary>
	/// <param name="message">メッセージ</param>
	/// <param name="friendSearchData">友達検索データ</param>
	/// <param name="icon">アイコン</param>
	/// <param name="completeCallback">おくるcallback</param>
	public void PopupFriendSearchResult(string message, FriendListEntry friendSearchData, Sprite icon, Action<uint,string> completeCallback, Action callBackAction)
	{
		PopupFriendSearchResult popup = InstantiatePopup<PopupFriendSearchResult>("PopupFriendSearchResult", this, false);

		// Two callbacks are forwarded: completeCallback takes a uint and a string, and
		// callBackAction takes no arguments.
		popup.Open(message, friendSearchData, icon, completeCallback, callBackAction);

		// This is the same step as in the other openers, so every popup opened here ends up in
		// openPopups.
		openPopups.Add(popup);
	}
}
