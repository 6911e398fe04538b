/*
 * Opens filter, sort and name-list popups for the PopupManager singleton, each in the same three
 * steps: create the popup from a string key with PopupManager.InstantiatePopup, call its Open with
 * data and a callback held on the nested class, then append it to the shared static openPopups
 * list. The nested classes are small request objects. A caller fills their fields (ids, card list,
 * callback, format argument, default text) and then calls one Show, Apply or Open method, which
 * reads those fields at that moment. Within a class the methods differ only in the key and flag
 * given to InstantiatePopup, and for name lists also in the localized text keys and the last Open
 * flag. Each call overwrites the class's popup field, so the field refers only to the latest
 * popup, while each popup whose Open returns is also added to openPopups.
 */
using UnityEngine;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class CardFilterState
	{
		/// <summary>
		/// Reads Ids and OnSelected as they are when called, so set them first. The new
		/// PopupCardFilter replaces whatever Filter held. It is added to openPopups only after Open
		/// returns, so an exception from Open leaves it out of the list.
		/// </summary>
		internal void OpenCardFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCardFilter>("battlemenu_ereainfo_title", manager, true);
			Filter.Open(Ids, OnSelected);
			PopupManager.openPopups.Add(Filter);
		}
	}

	/// <summary>
	/// Holds one PopupCharaFilter reference and the callback that every Show method uses. Each
	/// method runs the same create, Open and register sequence; only the key string and the flag
	/// passed to InstantiatePopup vary between them.
	/// </summary>
	private sealed class CharaFilterOpener
	{
		/// <summary>
		/// Overwritten by every Show call, so after two calls it refers to the second popup only.
		/// The first popup's entry in openPopups is not touched by this class.
		/// </summary>
		internal PopupCharaFilter Filter;
		/// <summary>
		/// Delegates are immutable and the current field value is handed to Open. Assigning a new
		/// callback after a Show call therefore does not change the callback the already opened
		/// popup received.
		/// </summary>
		internal System.Action<bool> OnResult;

		internal void ShowFilterAllOption(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("menu_prebox_btn_filter_all", manager, false);
			Filter.Open(OnResult);
			// Registration comes after Open. If Open throws, the Add is skipped and this popup
			// never enters openPopups.
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowQuestTypeFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("quest_type", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowIdFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("id", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowZeroFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("0", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowHeapUsageFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("Used Prog Heap:", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowSeparatorFilter(PopupManager manager)
		{
			// Passes true as the InstantiatePopup flag, where ShowIdFilter and ShowZeroFilter pass
			// false. That flag and the key are the only inputs that make one Show method differ
			// from another.
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("、", manager, true);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowRetireMessageFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("battle_retire_message", manager, true);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowUserIdFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("userID", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowObjectFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>(" Object", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowStoryIdFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("storyID", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowItemPathFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("item/", manager, true);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowOkFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("OK", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowBackMenuFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("back_menu", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowEndFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("end", manager, true);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowStorageFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("storage", manager, true);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowRaidEventFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("mstEventRaidID", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowReceiveFlagFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("receiveFlg", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowCoopReceiveFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("coop_item_receive_notachieve", manager, true);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowDeviceCodeFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("deviceCode", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowVoiceManageFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("voice_manage_menu_title", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowCrossFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("× ", manager, true);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowSelfTypeFilter(PopupManager manager)
		{
			// Uses the popup's own type name as the key, the same pattern as OpenCardSort and
			// OpenNameList.
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("PopupCharaFilter", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowAttackEffectFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("atkEff", manager, true);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowUseConfirmFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("common_ask_use_really", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowUnitSkillFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("mst_unit_skill_id", manager, true);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowWaveFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("wave", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowRedirectUriFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("redirect_uri", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowStorySubTitleFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("story_sub_title", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowCardIdFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("mst_card_id", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowLogDeleteFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("Log Delete", manager, true);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowStartTimeFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("startTime", manager, true);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowLimitFlagFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("limitFlg", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowRareFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("rare", manager, true);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowBlankFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>(" ", manager, true);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowUserIdListFilter(PopupManager manager)
		{
			// Same key and same false flag as ShowUserIdFilter, so the two methods open popups
			// built from identical arguments.
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("userID", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowAnimationStateFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("Base Layer.Interact_02", manager, true);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowSkillIdFilter(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupCharaFilter>("mst_skill_id", manager, false);
			Filter.Open(OnResult);
			PopupManager.openPopups.Add(Filter);
		}
	}

	/// <summary>
	/// Request object for PopupCardSort. Set Cards and OnSorted first, then call one Apply method
	/// or OpenCardSort. Each of them creates the popup, opens it with those two fields and
	/// registers it.
	/// </summary>
	private sealed class CardSortOpener
	{
		/// <summary>
		/// Replaced on every Apply or Open call, so only the latest sort popup is reachable through
		/// this field.
		/// </summary>
		internal PopupCardSort Sort;
		/// <summary>
		/// List&lt;CardData3&gt; is a reference type, so Open receives the same list object the
		/// caller put here. No copy is made in this class.
		/// </summary>
		internal System.Collections.Generic.List<CardData3> Cards;
		/// <summary>
		/// Handed to PopupCardSort.Open together with Cards. Its List&lt;CardData3&gt; parameter
		/// matches the element type of Cards.
		/// </summary>
		internal System.Action<System.Collections.Generic.List<CardData3>> OnSorted;

		internal void ApplyDefaultSort(PopupManager manager)
		{
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("/", manager, false);
			// Cards and OnSorted are passed without a null check here, so whatever the caller left
			// in them, null included, reaches Open unchanged.
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByNumber(PopupManager manager)
		{
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("0.00", manager, false);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByPresentMessage(PopupManager manager)
		{
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("presentMsg", manager, false);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByRaidBossHp(PopupManager manager)
		{
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("raid_boss_hp_format", manager, false);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByEnemyWave(PopupManager manager)
		{
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("battle_enemyappear_wave_", manager, false);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByStorage(PopupManager manager)
		{
			// One of the Apply methods that pass true as the InstantiatePopup flag; most others in
			// this class pass false.
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("storage", manager, true);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void OpenCardSort(PopupManager manager)
		{
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("PopupCardSort", manager, false);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByCharaMessage(PopupManager manager)
		{
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("chara_message", manager, false);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByBattleDefeat(PopupManager manager)
		{
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("- バトルに敗北しました。\n今まで獲得した報酬は全て失われます。\n\n戦刻石を使用して続きから再開することが出来ます。\n再開しますか？", manager, false);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByEffectType(PopupManager manager)
		{
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("effectType", manager, false);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByBottleIcon(PopupManager manager)
		{
			// The key contains a {0} placeholder but goes to InstantiatePopup as written. Unlike
			// the LeaveMemberRequest methods, no string.Format call is applied here.
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("skp_icon_bottle_{0}", manager, false);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByMstCard(PopupManager manager)
		{
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("mst_card", manager, false);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByFileExists(PopupManager manager)
		{
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("File not Exists[", manager, true);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByMainTex(PopupManager manager)
		{
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("_MainTex", manager, true);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByAreaId(PopupManager manager)
		{
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("areaID", manager, false);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByUserBp(PopupManager manager)
		{
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("userBp", manager, false);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByTitle(PopupManager manager)
		{
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("title", manager, true);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByBillingError(PopupManager manager)
		{
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("billing_receipt_error", manager, true);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByMaxLevel(PopupManager manager)
		{
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("maxLevel", manager, true);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByItemPath(PopupManager manager)
		{
			// Uses the same "item/" key and true flag as ShowItemPathFilter. The generic type
			// argument differs, so this call asks InstantiatePopup for a PopupCardSort rather than
			// a PopupCharaFilter.
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("item/", manager, true);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByCharaName(PopupManager manager)
		{
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("chara_name", manager, false);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByBinaryCode(PopupManager manager)
		{
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("1011001", manager, false);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}

		internal void ApplySortByChara(PopupManager manager)
		{
			Sort = PopupManager.InstantiatePopup<PopupCardSort>("chara", manager, true);
			Sort.Open(Cards, OnSorted);
			PopupManager.openPopups.Add(Sort);
		}
	}

	private sealed partial class LeaveMemberRequest
	{
		/// <summary>
		/// Substituted into a localized template with string.Format. For example, a template "Sell
		/// {0}?" with FormatArgument 3 becomes "Sell 3?", and a template with no placeholder
		/// ignores the value.
		/// </summary>
		internal int FormatArgument;
		/// <summary>
		/// Overwritten by each method of this class, so it keeps only the most recently opened
		/// PopupNameList.
		/// </summary>
		internal PopupNameList NameList;
		/// <summary>
		/// Passed to Open as its third argument, unchanged. Nothing here replaces a null value.
		/// </summary>
		internal string DefaultText;
		/// <summary>
		/// Passed to Open as the fourth argument. As with the other callbacks, its value at call
		/// time is the one the popup keeps.
		/// </summary>
		internal System.Action<bool> OnResult;

		/// <summary>
		/// The message is built before the popup exists. If the localized template has a
		/// placeholder such as {1} or unbalanced braces, string.Format throws FormatException, and
		/// no popup is created or added to openPopups.
		/// </summary>
		internal void ShowNicknameList(PopupManager manager)
		{
			var message = string.Format(TextLocalizer.GetText("userID", string.Empty), FormatArgument);
			NameList = PopupManager.InstantiatePopup<PopupNameList>("user_nickname", manager, false);
			// GetText runs twice per method: once for the message template and once for the text
			// passed as Open's first argument. The trailing bool is false here and true in
			// ShowFormattedNameList.
			NameList.Open(TextLocalizer.GetText("charaList", string.Empty), message, DefaultText, OnResult, false);
			PopupManager.openPopups.Add(NameList);
		}

		internal void ShowFormattedNameList(PopupManager manager)
		{
			// The template comes from a different text key in each method, so FormatArgument lands
			// in a different sentence depending on which method is called.
			var message = string.Format(TextLocalizer.GetText("coop_ranking_title", string.Empty), FormatArgument);
			// The "{0}" key is passed to InstantiatePopup unformatted. Only the message text goes
			// through string.Format.
			NameList = PopupManager.InstantiatePopup<PopupNameList>("{0}", manager, false);
			NameList.Open(TextLocalizer.GetText("chapter_bg/", string.Empty), message, DefaultText, OnResult, true);
			PopupManager.openPopups.Add(NameList);
		}

		internal void ShowRewardNameList(PopupManager manager)
		{
			var message = string.Format(TextLocalizer.GetText("voice_delete_ask", string.Empty), FormatArgument);
			NameList = PopupManager.InstantiatePopup<PopupNameList>("result_reward_cammaformat", manager, false);
			NameList.Open(TextLocalizer.GetText(",", string.Empty), message, DefaultText, OnResult, false);
			PopupManager.openPopups.Add(NameList);
		}

		internal void ShowUserNameList(PopupManager manager)
		{
			var message = string.Format(TextLocalizer.GetText("criticalType", string.Empty), FormatArgument);
			// Passes true to InstantiatePopup and true as Open's last argument, a combination also
			// used by ShowReceiveNameList.
			NameList = PopupManager.InstantiatePopup<PopupNameList>("userID", manager, true);
			NameList.Open(TextLocalizer.GetText("back_cardStatusFlg", string.Empty), message, DefaultText, OnResult, true);
			PopupManager.openPopups.Add(NameList);
		}

		internal void ShowReceiveNameList(PopupManager manager)
		{
			var message = string.Format(TextLocalizer.GetText("common_symbol_cross", string.Empty), FormatArgument);
			NameList = PopupManager.InstantiatePopup<PopupNameList>("common_receive_already", manager, true);
			NameList.Open(TextLocalizer.GetText("event/raid/background_01", string.Empty), message, DefaultText, OnResult, true);
			PopupManager.openPopups.Add(NameList);
		}

		internal void OpenNameList(PopupManager manager)
		{
			// Formats the message and opens the popup whose key is the type's own name. As in the
			// other methods, registration in openPopups happens only after Open returns.
			var message = string.Format(TextLocalizer.GetText("unitedit_sell_popup_text", string.Empty), FormatArgument);
			NameList = PopupManager.InstantiatePopup<PopupNameList>("PopupNameList", manager, false);
			NameList.Open(TextLocalizer.GetText("unitedit_sell_popup_title", string.Empty), message, DefaultText, OnResult, false);
			PopupManager.openPopups.Add(NameList);
		}

		internal void ShowTroopNameList(PopupManager manager)
		{
			var message = string.Format(TextLocalizer.GetText("message_end_time", string.Empty), FormatArgument);
			// The key here is a path-like string, and the flag passed to InstantiatePopup is true
			// while Open's last argument is false. These differ from OpenNameList, which passes
			// false for both.
			NameList = PopupManager.InstantiatePopup<PopupNameList>("MenuPrefabs/TroopItemMiniPvp", manager, true);
			NameList.Open(TextLocalizer.GetText("rewardDataList", string.Empty), message, DefaultText, OnResult, false);
			PopupManager.openPopups.Add(NameList);
		}
	}
}
