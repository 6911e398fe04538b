/*
 * Holds the arguments for several popup types inside PopupManager and opens them. ShowDetail,
 * ShowReward and ShowRanking each create their popup from a named prefab with the manager as
 * parent, pass the stored fields to the popup's Open, and then add it to the static openPopups
 * list that all of them share. Set the fields before calling the Show method, because their values
 * are read at that moment.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ポップアップ管理クラスです.
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager>
{
	/// <summary>
	/// カードプレゼント詳細ポップアップを開くための情報.
	/// </summary>
	private sealed class DetailPopupLauncher
	{
		/// <summary>
		/// This stays null until ShowDetail runs, and afterwards it refers to the created instance.
		/// </summary>
		internal PopupGachaDisChargeDetail Popup;
		internal string Title;
		internal uint Id;
		internal string Message;
		internal string Caption;

		/// <summary>
		/// カードプレゼント詳細ポップアップを生成して開く.
		/// </summary>
		/// <param name="manager">親となるポップアップ管理.</param>
		internal void ShowDetail(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("PopupGachaDisChargeDetail", manager, false);
			Popup.Open(Title, Id, Message, Caption);
			// The popup is added to openPopups only after Open has run, so the list never holds
			// one that was not opened.
			PopupManager.openPopups.Add(Popup);
		}
	}

	/// <summary>
	/// 報酬アイテムポップアップを開くための情報.
	/// </summary>
	private sealed class RewardItemState
	{
		internal PopupRewardItem Popup;
		internal string Title;
		internal string Subtitle;
		internal GameDataRecord Data;

		/// <summary>
		/// 報酬アイテムポップアップを生成して開く.
		/// </summary>
		/// <param name="manager">親となるポップアップ管理.</param>
		internal void ShowReward(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRewardItem>("PopupRewardItem", manager, false);
			Popup.Open(Title, Subtitle, Data);
			PopupManager.openPopups.Add(Popup);
		}
	}

	/// <summary>
	/// ランキングソートポップアップを開くための情報.
	/// </summary>
	private sealed class RankingPopupLauncher
	{
		internal PopupRankingSort Popup;
		internal RankingListPage Sort;
		internal int SortIndex;
		/// <summary>
		/// This is passed to PopupRankingSort.Open unchanged, together with SortIndex.
		/// </summary>
		internal System.Action<int> Callback;

		/// <summary>
		/// ランキングソートポップアップを生成して開く.
		/// </summary>
		/// <param name="manager">親となるポップアップ管理.</param>
		internal void ShowRanking(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRankingSort>("PopupRankingSort", manager, false);
			Popup.Open(Sort, SortIndex, Callback);
			PopupManager.openPopups.Add(Popup);
		}
	}

	/// <summary>
	/// レイド助っ人選択ポップアップを開くための情報.
	/// </summary>
	private sealed partial class RaidHelpSelectState
	{
		/// <summary>
		/// The fields shown here have no opening method alongside them.
		/// </summary>
		internal PopupRaidHelpSelect Popup;
		internal System.Collections.Generic.List<FriendUser> Helpers;
		internal System.Collections.Generic.Dictionary<uint, UnityEngine.Sprite> Icons;
		internal System.Action<int> Callback;
	}
}
