public partial class PopupManager : CommonBehaviour<PopupManager> {
	/// <summary>
	/// Every Show method here follows one pattern: fill a fresh state object, hand one of its
	/// instance methods to CommonBehaviour&lt;PopupManager&gt;.Access, and return the popup field
	/// that method sets. The field starts as null, so the caller gets a popup only if Access has
	/// run the callback before it returns; otherwise the result is null.
	/// </summary>
	public static PopupMultiSelect ShowMultiSelect4(string title, string message, System.Action<System.Action> onSelect, string defaultLabel = null) {
		MultiSelectDefaultState state = new MultiSelectDefaultState();
		state.Title = title;
		state.Message = message;
		state.DefaultLabel = defaultLabel;
		state.Dispatcher = onSelect;
		state.Popup = null;
		// The delegate captures this state instance, which is how Title, Message, DefaultLabel and
		// Dispatcher reach the builder and how its result gets back into state.Popup.
		CommonBehaviour<PopupManager>.Access(new System.Action<PopupManager>(state.ShowZeroPopup));
		return state.Popup;
	}

	/// <summary>
	/// Fills the same SkinShipBreakAwayListRequest as ShowSkinShipBreakAwayList, but Access runs
	/// ShowShopSubName instead of ShowSkinShipBreakAwayList3, so the two differ only in which
	/// builder on the state opens the popup.
	/// </summary>
	public static PopupSkinShipBreakAwayList ShowSkinShipBreakAwayListWithAction(string title, string message, System.Action onClose) {
		SkinShipBreakAwayListRequest state = new SkinShipBreakAwayListRequest();
		state.Title = title;
		state.Message = message;
		state.OnClose = onClose;
		state.SkinPopup = null;
		CommonBehaviour<PopupManager>.Access(new System.Action<PopupManager>(state.ShowShopSubName));
		return state.SkinPopup;
	}

	public static PopupSkinShipBreakAwayConfirm ShowSkinShipBreakAwayConfirm(string title, string message, System.Action onClose) {
		SkinShipBreakAwayConfirmRequest state = new SkinShipBreakAwayConfirmRequest();
		state.Title = title;
		state.Message = message;
		state.OnClose = onClose;
		state.Popup = null;
		CommonBehaviour<PopupManager>.Access(new System.Action<PopupManager>(state.ShowBreakAwayConfirmPopup));
		return state.Popup;
	}

	/// <summary>
	/// onClose defaults to null and is stored in Callback unchanged; the caption and both callbacks
	/// reach the popup only through ShowCardAgeCheckAlt.
	/// </summary>
	public static PopupShopAgeCheck ShowShopAgeCheck2(string caption, System.Action<int> onSelected, System.Action onClose = null) {
		PopupShopAgeCheckOpener state = new PopupShopAgeCheckOpener();
		state.Caption = caption;
		state.IntCallback = onSelected;
		state.Callback = onClose;
		state.CurrentPopup = null;
		CommonBehaviour<PopupManager>.Access(new System.Action<PopupManager>(state.ShowCardAgeCheckAlt));
		return state.CurrentPopup;
	}

	public static PopupNameList ShowPopupAddAlbum(string message, System.Action<bool> onResult) {
		NameListState state = new NameListState();
		state.Message = message;
		state.Callback = onResult;
		state.CurrentPopup = null;
		CommonBehaviour<PopupManager>.Access(new System.Action<PopupManager>(state.AddSimplePopup02));
		return state.CurrentPopup;
	}

	/// <summary>
	/// GameConfig.BattlePointType.SkillPoint has the same value as Stamina, so passing either gives
	/// the builder the same Target.
	/// </summary>
	public static PopupRecovery ShowRecovery(GameConfig.BattlePointType target, System.Action<int> onSelected) {
		RecoveryRequest state = new RecoveryRequest();
		state.Target = target;
		state.OnSelected = onSelected;
		state.RecoveryPopup = null;
		CommonBehaviour<PopupManager>.Access(new System.Action<PopupManager>(state.ShowCharaTypePopup));
		return state.RecoveryPopup;
	}

	public static PopupSkinShipBreakAwayList ShowSkinShipBreakAwayList(string title, string message, System.Action onClose) {
		SkinShipBreakAwayListRequest state = new SkinShipBreakAwayListRequest();
		state.Title = title;
		state.Message = message;
		state.OnClose = onClose;
		state.SkinPopup = null;
		CommonBehaviour<PopupManager>.Access(new System.Action<PopupManager>(state.ShowSkinShipBreakAwayList3));
		return state.SkinPopup;
	}

	/// <summary>
	/// Force-closes every tracked popup except the one at index 0 of openPopups, which is left
	/// open.
	/// </summary>
	public static void ForceCloseAllPopupsSkipFirst() {
		for (int index = 1; index < openPopups.Count; ) {
			// count is taken before the close so the loop can tell whether OnForcedClose removed
			// an entry from openPopups.
			int count = openPopups.Count;
			if (null != openPopups[index]) {
				openPopups[index].OnForcedClose();
			}
			// Advance only when the list kept its size: if the close removed the entry, the next
			// one has shifted into index. Example with [A, B, C] and each close removing itself:
			// index 1 closes B, count goes from 3 to 2, index stays 1 and now holds C; C closes,
			// count is 1, and 1 < 1 ends the loop with A still open. A null entry, or a close that
			// leaves the list unchanged, just moves index on.
			if (openPopups.Count == count) {
				index++;
			}
		}
	}

	/// <summary>
	/// Opens the select through ShowMultiSelectWithOptional with no optional value, then resizes
	/// its window.
	/// </summary>
	public static PopupMultiSelect ShowMultiSelectAt(UnityEngine.Vector2 windowSize, string title, string message, System.Action<System.Action> onSelect) {
		PopupMultiSelect popup = ShowMultiSelectWithOptional(title, message, onSelect, null);
		// The result is dereferenced directly, so a null popup from ShowMultiSelectWithOptional
		// throws NullReferenceException here.
		popup.SetWindowSize(windowSize);
		return popup;
	}

	/// <summary>
	/// The caller's handler takes (bool, Action), while OnSelect takes (int, Action) and is bound
	/// to the state's own ForwardPositiveResult, which has the caller's OnConfirm available on the
	/// same state.
	/// </summary>
	public static PopupMultiSelect ShowTwoSelect(string title, string message, System.Action<bool, System.Action> onConfirm, string firstOption, string secondOption) {
		ChoicePopupState state = new ChoicePopupState();
		state.OnConfirm = onConfirm;
		state.Title = title;
		state.Message = message;
		state.FirstOption = firstOption;
		state.SecondOption = secondOption;
		state.Popup = null;
		// Set before Access so that the builder finds OnSelect already assigned; assigning it
		// after Access would leave it null if Access runs the builder at once.
		state.OnSelect = new System.Action<int, System.Action>(state.ForwardPositiveResult);
		CommonBehaviour<PopupManager>.Access(new System.Action<PopupManager>(state.ShowOpenPopup));
		return state.Popup;
	}

	/// <summary>
	/// ids is stored by reference, so any later change the caller makes to the list is visible
	/// through the filter state.
	/// </summary>
	public static PopupCardFilter ShowCardFilter2(System.Collections.Generic.List<uint> ids, System.Action<System.Collections.Generic.List<uint>> onSelected) {
		CardFilterState state = new CardFilterState();
		state.Ids = ids;
		state.OnSelected = onSelected;
		state.Filter = null;
		CommonBehaviour<PopupManager>.Access(new System.Action<PopupManager>(state.ShowDefaultCardFilter));
		return state.Filter;
	}

	public static PopupOptionMain ShowPopupOption(System.Action onConfirm) {
		OptionMainState state = new OptionMainState();
		state.OnConfirm = onConfirm;
		state.OptionPopup = null;
		CommonBehaviour<PopupManager>.Access(new System.Action<PopupManager>(state.ShowDefaultOption));
		return state.OptionPopup;
	}

	public static PopupTermsOfService ShowPopupTermsOfService(System.Action callback) {
		PopupCreator state = new PopupCreator();
		state.Callback = callback;
		state.TermsPopup = null;
		CommonBehaviour<PopupManager>.Access(new System.Action<PopupManager>(state.OpenTermsOfServicePopup));
		return state.TermsPopup;
	}

	/// <summary>
	/// Creates nothing: ClosePopupState.AttachToFrontRoot moves the given popup under the manager's
	/// front root. popup must be non-null, since the callback reads its transform.
	/// </summary>
	public static void BringPopupToFront(PopupBase popup) {
		ClosePopupState state = new ClosePopupState();
		state.Popup = popup;
		CommonBehaviour<PopupManager>.Access(new System.Action<PopupManager>(state.AttachToFrontRoot));
	}

	public static PopupNameList ShowPopupLeaveMember(string defaultText, int formatArgument, System.Action<bool> onResult) {
		LeaveMemberRequest state = new LeaveMemberRequest();
		state.FormatArgument = formatArgument;
		state.DefaultText = defaultText;
		state.OnResult = onResult;
		state.NameList = null;
		CommonBehaviour<PopupManager>.Access(new System.Action<PopupManager>(state.OpenNameList));
		return state.NameList;
	}

	public static PopupBattleRetireConf ShowPopupBattleRetireConf(System.Action onConfirm, System.Action onCancel, System.Action onClose) {
		BattleRetireRequest state = new BattleRetireRequest();
		state.OnConfirm = onConfirm;
		state.OnCancel = onCancel;
		state.OnClose = onClose;
		state.Conf = null;
		CommonBehaviour<PopupManager>.Access(new System.Action<PopupManager>(state.ShowRetireConf));
		return state.Conf;
	}

	/// <summary>
	/// Same PopupCreator setup as ShowPopupTermsOfService; only the builder that Access runs
	/// differs, OpenComListBaseTerms instead of OpenTermsOfServicePopup.
	/// </summary>
	public static PopupTermsOfService ShowTermsOfServiceAlternate(System.Action callback) {
		PopupCreator state = new PopupCreator();
		state.Callback = callback;
		state.TermsPopup = null;
		CommonBehaviour<PopupManager>.Access(new System.Action<PopupManager>(state.OpenComListBaseTerms));
		return state.TermsPopup;
	}

	/// <summary>
	/// Same loop as ForceCloseAllPopupsSkipFirst, but starting at index 0, so the first popup is
	/// closed as well.
	/// </summary>
	public static void ForceCloseAllPopups() {
		for (int index = 0; index < openPopups.Count; ) {
			int count = openPopups.Count;
			if (null != openPopups[index]) {
				openPopups[index].OnForcedClose();
			}
			if (openPopups.Count == count) {
				index++;
			}
		}
	}

	public static PopupFriendListSort ShowFriendListSort(string title, int index, System.Action<int> onSelected) {
		FriendListPopupState state = new FriendListPopupState();
		state.Title = title;
		state.Index = index;
		state.OnSelected = onSelected;
		state.Popup = null;
		CommonBehaviour<PopupManager>.Access(new System.Action<PopupManager>(state.ShowFriendListShop));
		return state.Popup;
	}

	/// <summary>
	/// Carries the popup to move. Each of its methods has the same body, reparenting Popup to
	/// manager.m_FrontRoot and making it the last child there.
	/// </summary>
	private sealed class ClosePopupState {
		internal PopupBase Popup;

		internal void BringToFront(PopupManager manager) {
			// SetParent with one argument keeps the popup's world position, so it changes layer
			// without jumping on screen.
			Popup.transform.SetParent(manager.m_FrontRoot);
			// The last sibling draws after the other children of m_FrontRoot, so the popup appears
			// on top of them.
			Popup.transform.SetAsLastSibling();
		}

		internal void AttachToFrontRoot(PopupManager manager) {
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}

		internal void RaiseToFront(PopupManager manager) {
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}

		internal void ReparentToFrontRoot(PopupManager manager) {
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}

		internal void PlaceOnFrontLayer(PopupManager manager) {
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
	}

	private sealed partial class MultiSelectDefaultState {
		internal PopupMultiSelect Popup;
		internal string Title;
		internal string Message;
		internal string DefaultLabel;
		/// <summary>
		/// The caller's handler, given only the continuation Action; the selected index is not
		/// forwarded to it.
		/// </summary>
		internal System.Action<System.Action> Dispatcher;
		/// <summary>
		/// Static, so it is shared by every instance: the first ForwardSelection call that finds
		/// Dispatcher null stores its own fallback here, and later calls reuse it even when they
		/// name a different one.
		/// </summary>
		private static System.Action<System.Action> cachedDispatcher;

		private static void IgnoreResult(System.Action next) {
		}

		/// <summary>
		/// Instantiates a PopupMultiSelect under the key, shows it with one button label, then
		/// records it in openPopups so that ForceCloseAllPopups can reach it.
		/// </summary>
		internal void BuildTypePopup(PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("type", manager, true);
			// Only a null DefaultLabel falls back to TextLocalizer.GetText(key, defaultText). That
			// call searches every loaded table for the first argument and returns the second if no
			// table holds the key or the tables are not loaded yet.
			Popup.ShowFourButtonMenu(Title, Message, ForwardSelectionTwelve, new string[] { DefaultLabel ?? TextLocalizer.GetText("gacha/gachaList", "story_name") });
			// Added after showing, so if ShowFourButtonMenu throws, the popup is not tracked.
			PopupManager.openPopups.Add(Popup);
		}

		internal void ForwardSelectionOne(int index, System.Action next) {
			// index is ignored. When Dispatcher is set, it is called with next; otherwise the
			// static fallback runs.
			System.Action<System.Action> dispatcher = Dispatcher ?? (cachedDispatcher ?? (cachedDispatcher = IgnoreBack));
			dispatcher(next);
		}

		internal void ForwardSelectionTwo(int index, System.Action next) {
			System.Action<System.Action> dispatcher = Dispatcher ?? (cachedDispatcher ?? (cachedDispatcher = IgnoreRetry));
			dispatcher(next);
		}

		internal void ForwardSelectionThree(int index, System.Action next) {
			System.Action<System.Action> dispatcher = Dispatcher ?? (cachedDispatcher ?? (cachedDispatcher = NoOpHandlerA));
			dispatcher(next);
		}

		internal void ForwardSelectionFour(int index, System.Action next) {
			// Example: with Dispatcher null and cachedDispatcher still null, this stores
			// IgnoreResult and calls it, and its empty body never runs next. A later
			// ForwardSelectionTwelve then also calls IgnoreResult, not IgnoreConfirmation.
			System.Action<System.Action> dispatcher = Dispatcher ?? (cachedDispatcher ?? (cachedDispatcher = IgnoreResult));
			dispatcher(next);
		}

		internal void ForwardSelectionFive(int index, System.Action next) {
			System.Action<System.Action> dispatcher = Dispatcher ?? (cachedDispatcher ?? (cachedDispatcher = NoOpHandlerP));
			dispatcher(next);
		}

		private static void IgnoreConfirmation(System.Action next) {
		}

		internal void ForwardSelectionSix(int index, System.Action next) {
			System.Action<System.Action> dispatcher = Dispatcher ?? (cachedDispatcher ?? (cachedDispatcher = NoOpHandlerH));
			dispatcher(next);
		}

		internal void ForwardSelectionSeven(int index, System.Action next) {
			System.Action<System.Action> dispatcher = Dispatcher ?? (cachedDispatcher ?? (cachedDispatcher = NoOpHandlerP));
			dispatcher(next);
		}

		private static void IgnoreCancellation(System.Action next) {
		}

		internal void BuildBackMenuPopup(PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("back_menu", manager, true);
			// Calls Open directly. ShowFourButtonMenu, ShowFourButtonMenuAlt and
			// ShowEightButtonMenu all forward to the same Open, so every builder here passes a
			// single label whichever method it uses.
			Popup.Open(Title, Message, DispatchUpdateCallback, new string[] { DefaultLabel ?? TextLocalizer.GetText("user_id", "open_menu") });
			PopupManager.openPopups.Add(Popup);
		}

		internal void ForwardSelectionEight(int index, System.Action next) {
			System.Action<System.Action> dispatcher = Dispatcher ?? (cachedDispatcher ?? (cachedDispatcher = NoOpHandlerP));
			dispatcher(next);
		}

		internal void ForwardSelectionNine(int index, System.Action next) {
			System.Action<System.Action> dispatcher = Dispatcher ?? (cachedDispatcher ?? (cachedDispatcher = IgnoreResult));
			dispatcher(next);
		}

		private static void IgnoreDismissal(System.Action next) {
		}

		internal void ForwardSelectionTen(int index, System.Action next) {
			System.Action<System.Action> dispatcher = Dispatcher ?? (cachedDispatcher ?? (cachedDispatcher = IgnoreResult));
			dispatcher(next);
		}

		internal void BuildChapterPopup(PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("chapter", manager, false);
			// Passes false as InstantiatePopup's third argument, unlike BuildTypePopup and
			// BuildBackMenuPopup.
			Popup.ShowEightButtonMenu(Title, Message, DispatchConfirmCallback, new string[] { DefaultLabel ?? TextLocalizer.GetText("skinshipPoint2", "selected_card_id") });
			PopupManager.openPopups.Add(Popup);
		}

		internal void ForwardSelectionEleven(int index, System.Action next) {
			System.Action<System.Action> dispatcher = Dispatcher ?? (cachedDispatcher ?? (cachedDispatcher = NoOpHandlerR));
			dispatcher(next);
		}

		private static void IgnoreSkip(System.Action next) {
		}

		internal void ForwardSelectionTwelve(int index, System.Action next) {
			System.Action<System.Action> dispatcher = Dispatcher ?? (cachedDispatcher ?? (cachedDispatcher = IgnoreConfirmation));
			dispatcher(next);
		}

		private static void IgnoreRetry(System.Action next) {
		}

		internal void BuildFriendListMenuPopup(PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("FriendListMenu", manager, true);
			// Uses ForwardSelectionEleven, the same handler that BuildAppIdTokenPopup passes.
			Popup.ShowFourButtonMenu(Title, Message, ForwardSelectionEleven, new string[] { DefaultLabel ?? TextLocalizer.GetText("MenuPrefabs/TutorialManager", "data_takeover_popup_title") });
			PopupManager.openPopups.Add(Popup);
		}

		internal void ForwardSelectionThirteen(int index, System.Action next) {
			System.Action<System.Action> dispatcher = Dispatcher ?? (cachedDispatcher ?? (cachedDispatcher = IgnoreBack));
			dispatcher(next);
		}

		internal void BuildAppIdTokenPopup(PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("appIdToken", manager, true);
			Popup.Open(Title, Message, ForwardSelectionEleven, new string[] { DefaultLabel ?? TextLocalizer.GetText("mainstory_unlock_key_lack", "userID") });
			PopupManager.openPopups.Add(Popup);
		}

		private static void IgnoreBack(System.Action next) {
		}

		internal void BuildQuestListPopup(PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("tutorial/questList", manager, false);
			// ForwardSelectionTen falls back to IgnoreResult, so with no Dispatcher a selection
			// here runs nothing unless cachedDispatcher already holds another fallback.
			Popup.Open(Title, Message, ForwardSelectionTen, new string[] { DefaultLabel ?? TextLocalizer.GetText("Allocation rate:", "image_path") });
			PopupManager.openPopups.Add(Popup);
		}

		internal void BuildSkipPopup(PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("skip", manager, true);
			Popup.ShowFourButtonMenuAlt(Title, Message, DispatchNoCallback, new string[] { DefaultLabel ?? TextLocalizer.GetText("reward_type_value", "_") });
			PopupManager.openPopups.Add(Popup);
		}

		internal void BuildBattleRetryPopup(PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("battle_retry_title", manager, true);
			Popup.ShowFourButtonMenuAlt(Title, Message, DispatchCancelCallback, new string[] { DefaultLabel ?? TextLocalizer.GetText("File Not Found.", "followList") });
			PopupManager.openPopups.Add(Popup);
		}

		internal void BuildOpenMenuPopup(PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("open_menu", manager, false);
			// ForwardSelectionFour is the handler, and it falls back to IgnoreResult like
			// ForwardSelectionTen.
			Popup.ShowFourButtonMenu(Title, Message, ForwardSelectionFour, new string[] { DefaultLabel ?? TextLocalizer.GetText("ulh", "0.0") });
			PopupManager.openPopups.Add(Popup);
		}

		internal void ForwardSelectionFourteen(int index, System.Action next) {
			System.Action<System.Action> dispatcher = Dispatcher ?? (cachedDispatcher ?? (cachedDispatcher = NoOpHandlerA));
			dispatcher(next);
		}

		internal void ForwardSelectionFifteen(int index, System.Action next) {
			System.Action<System.Action> dispatcher = Dispatcher ?? (cachedDispatcher ?? (cachedDispatcher = NoOpHandlerL));
			dispatcher(next);
		}

		internal void ForwardSelectionSixteen(int index, System.Action next) {
			System.Action<System.Action> dispatcher = Dispatcher ?? (cachedDispatcher ?? (cachedDispatcher = NoOpHandlerQ));
			dispatcher(next);
		}

		internal void ForwardSelectionSeventeen(int index, System.Action next) {
			System.Action<System.Action> dispatcher = Dispatcher ?? (cachedDispatcher ?? (cachedDispatcher = NoOpHandlerD));
			dispatcher(next);
		}

		internal void BuildComSymbolPopup(PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("com_symbol_{0}", manager, false);
			Popup.Open(Title, Message, ForwardSelectionTwelve, new string[] { DefaultLabel ?? TextLocalizer.GetText("ElnotecToitu.awb", "common_filter") });
			PopupManager.openPopups.Add(Popup);
		}

		internal void BuildStoryNumFormatPopup(PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("mainstory_story_num_format", manager, true);
			// ForwardSelectionFive's fallback is NoOpHandlerP, the same one that
			// ForwardSelectionSeven and ForwardSelectionEight name.
			Popup.ShowEightButtonMenu(Title, Message, ForwardSelectionFive, new string[] { DefaultLabel ?? TextLocalizer.GetText("count", "skp_btn_skpmap_{0}_on") });
			PopupManager.openPopups.Add(Popup);
		}

		internal void ForwardSelectionEighteen(int index, System.Action next) {
			System.Action<System.Action> dispatcher = Dispatcher ?? (cachedDispatcher ?? (cachedDispatcher = NoOpHandlerJ));
			dispatcher(next);
		}

		internal void ForwardSelectionNineteen(int index, System.Action next) {
			System.Action<System.Action> dispatcher = Dispatcher ?? (cachedDispatcher ?? (cachedDispatcher = IgnoreResult));
			dispatcher(next);
		}

		internal void BuildCharaStandPopup(PopupManager manager) {
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("chara_stand/chara_al_", manager, false);
			// Selections go to DispatchReloadCallback rather than to a ForwardSelection method.
			Popup.ShowEightButtonMenu(Title, Message, DispatchReloadCallback, new string[] { DefaultLabel ?? TextLocalizer.GetText("personal_status_value", "/") });
			PopupManager.openPopups.Add(Popup);
		}

		private static void IgnoreSelection(System.Action next) {
		}
	}
}
