/*
 * Builds and opens multi-select popups for two kinds of popup state, and supplies the button
 * callbacks those popups invoke. Each Show method instantiates a PopupMultiSelect from a name
 * string, then passes it the state's Title, Message, a callback and an array of button labels
 * through one of four open calls (Open, ShowFourButtonMenu, ShowFourButtonMenuAlt or
 * ShowEightButtonMenu), and finally adds it to openPopups. The state's fields are read at the
 * moment a Show method runs, so they must be set first. In MultiSelectDefaultState, every Dispatch
 * callback ignores the button index and hands the popup's close action to Dispatcher, or to a
 * cached fallback handler when Dispatcher is null. In ChoicePopupState, the labels come from
 * FirstOption and SecondOption, and the Forward methods turn a clicked index into a bool for
 * OnConfirm.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class MultiSelectDefaultState
	{
		/// <summary>
		/// Ignores index and hands popupClose to Dispatcher. When Dispatcher is null, it uses
		/// cachedDispatcher, filling it with NoOpHandlerN only if it is still empty. Every Dispatch
		/// method below reads and fills this same cachedDispatcher field, so the first one to run
		/// decides the fallback. For example, if DispatchConfirmCallback runs first, it stores
		/// IgnoreCancellation, and a later DispatchCancelCallback then reuses IgnoreCancellation
		/// instead of NoOpHandlerN.
		/// </summary>
		internal void DispatchCancelCallback(int index, Action popupClose)
		{
			Action<Action> action = Dispatcher;
			if (action == null)
			{
				if (cachedDispatcher == null)
				{
					cachedDispatcher = NoOpHandlerN;
				}
				action = cachedDispatcher;
			}
			// popupClose is only passed on, never called here, so closing the popup is up to the
			// chosen handler. The empty NoOp fallbacks never call it.
			action(popupClose);
		}

		/// <summary>
		/// Follows the same pattern as DispatchCancelCallback; the fallback it stores first is
		/// IgnoreCancellation.
		/// </summary>
		internal void DispatchConfirmCallback(int index, Action popupClose)
		{
			Action<Action> action = Dispatcher;
			if (action == null)
			{
				if (cachedDispatcher == null)
				{
					cachedDispatcher = IgnoreCancellation;
				}
				action = cachedDispatcher;
			}
			action(popupClose);
		}

		/// <summary>
		/// Follows the same pattern, with NoOpHandlerH as the fallback it stores first.
		/// </summary>
		internal void DispatchCloseCallback(int index, Action popupClose)
		{
			Action<Action> action = Dispatcher;
			if (action == null)
			{
				if (cachedDispatcher == null)
				{
					cachedDispatcher = NoOpHandlerH;
				}
				action = cachedDispatcher;
			}
			action(popupClose);
		}

		/// <summary>
		/// The NoOpHandler methods have empty bodies. Each one matches the Action&lt;Action&gt;
		/// shape so it can be stored in cachedDispatcher, and each one discards popupClose.
		/// </summary>
		private static void NoOpHandlerA(Action popupClose)
		{
		}

		private static void NoOpHandlerB(Action popupClose)
		{
		}

		private static void NoOpHandlerC(Action popupClose)
		{
		}

		private static void NoOpHandlerD(Action popupClose)
		{
		}

		/// <summary>
		/// Follows the same pattern with NoOpHandlerQ, the same fallback that DispatchBackCallback
		/// uses.
		/// </summary>
		internal void DispatchSkipCallback(int index, Action popupClose)
		{
			Action<Action> action = Dispatcher;
			if (action == null)
			{
				if (cachedDispatcher == null)
				{
					cachedDispatcher = NoOpHandlerQ;
				}
				action = cachedDispatcher;
			}
			action(popupClose);
		}

		private static void NoOpHandlerE(Action popupClose)
		{
		}

		private static void NoOpHandlerF(Action popupClose)
		{
		}

		/// <summary>
		/// Opens a four-button Alt menu whose presses go to DispatchOpenCallback.
		/// </summary>
		internal void ShowSkinshipPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("skinshipPoint4", p, true);
			// The label array has a single slot. DefaultLabel fills it when it is set; when it is
			// null, TextLocalizer.GetText supplies the text from the two strings passed here.
			// Every Show method in this state uses this same one-label rule.
			Popup.ShowFourButtonMenuAlt(Title, Message, DispatchOpenCallback, new string[1] { (DefaultLabel == null) ? TextLocalizer.GetText("0", "common_symbol_cross") : DefaultLabel });
			// Popup is overwritten by each Show call, so it refers only to the newest instance.
			// openPopups receives every instance that is shown.
			openPopups.Add(Popup);
		}

		private static void NoOpHandlerG(Action popupClose)
		{
		}

		/// <summary>
		/// Uses the plain Open call with ForwardSelectionSix as the button callback.
		/// </summary>
		internal void ShowDefaultPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("y", p, true);
			Popup.Open(Title, Message, ForwardSelectionSix, new string[1] { (DefaultLabel == null) ? TextLocalizer.GetText("mstCardStoryID", "path.Length > 256") : DefaultLabel });
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Falls back to NoOpHandlerO. ShowSelectPopup wires this method to its button.
		/// </summary>
		internal void DispatchRetryCallback(int index, Action popupClose)
		{
			Action<Action> action = Dispatcher;
			if (action == null)
			{
				if (cachedDispatcher == null)
				{
					cachedDispatcher = NoOpHandlerO;
				}
				action = cachedDispatcher;
			}
			action(popupClose);
		}

		private static void NoOpHandlerH(Action popupClose)
		{
		}

		private static void NoOpHandlerI(Action popupClose)
		{
		}

		private static void NoOpHandlerJ(Action popupClose)
		{
		}

		/// <summary>
		/// Falls back to NoOpHandlerD. ShowIdTokenPopup wires this method to its button.
		/// </summary>
		internal void DispatchNextCallback(int index, Action popupClose)
		{
			Action<Action> action = Dispatcher;
			if (action == null)
			{
				if (cachedDispatcher == null)
				{
					cachedDispatcher = NoOpHandlerD;
				}
				action = cachedDispatcher;
			}
			action(popupClose);
		}

		/// <summary>
		/// Uses the eight-button menu, but supplies only one label, with ForwardSelectionEighteen
		/// as the callback.
		/// </summary>
		internal void ShowUserIdPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("userID", p, true);
			Popup.ShowEightButtonMenu(Title, Message, ForwardSelectionEighteen, new string[1] { (DefaultLabel == null) ? TextLocalizer.GetText(".unity3d", "downloadList") : DefaultLabel });
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Falls back to NoOpHandlerQ, the same handler as DispatchSkipCallback.
		/// </summary>
		internal void DispatchBackCallback(int index, Action popupClose)
		{
			Action<Action> action = Dispatcher;
			if (action == null)
			{
				if (cachedDispatcher == null)
				{
					cachedDispatcher = NoOpHandlerQ;
				}
				action = cachedDispatcher;
			}
			action(popupClose);
		}

		/// <summary>
		/// Falls back to IgnoreDismissal when cachedDispatcher is still empty.
		/// </summary>
		internal void DispatchYesCallback(int index, Action popupClose)
		{
			Action<Action> action = Dispatcher;
			if (action == null)
			{
				if (cachedDispatcher == null)
				{
					cachedDispatcher = IgnoreDismissal;
				}
				action = cachedDispatcher;
			}
			action(popupClose);
		}

		private static void NoOpHandlerK(Action popupClose)
		{
		}

		/// <summary>
		/// Passes false as the third InstantiatePopup argument, unlike ShowUserIdPopup. Presses go
		/// to DispatchItemCallback.
		/// </summary>
		internal void ShowMonthPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("月", p, false);
			Popup.ShowEightButtonMenu(Title, Message, DispatchItemCallback, new string[1] { (DefaultLabel == null) ? TextLocalizer.GetText("mst_personal_status_id", "MoveFile") : DefaultLabel });
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Falls back to NoOpHandlerM, the same handler as DispatchSelectCallback.
		/// </summary>
		internal void DispatchNoCallback(int index, Action popupClose)
		{
			Action<Action> action = Dispatcher;
			if (action == null)
			{
				if (cachedDispatcher == null)
				{
					cachedDispatcher = NoOpHandlerM;
				}
				action = cachedDispatcher;
			}
			action(popupClose);
		}

		private static void NoOpHandlerL(Action popupClose)
		{
		}

		/// <summary>
		/// Uses the eight-button menu with a single label, routed to ForwardSelectionTwelve.
		/// </summary>
		internal void ShowDataTransferPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("データ引き継ぎ", p, true);
			Popup.ShowEightButtonMenu(Title, Message, ForwardSelectionTwelve, new string[1] { (DefaultLabel == null) ? TextLocalizer.GetText("startTime", "Documents/") : DefaultLabel });
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Uses the eight-button menu with a single label, routed to ForwardSelectionNineteen, and
		/// passes false to InstantiatePopup.
		/// </summary>
		internal void ShowShopAgeConfirmPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("shop_age_confirm_popup_content", p, false);
			Popup.ShowEightButtonMenu(Title, Message, ForwardSelectionNineteen, new string[1] { (DefaultLabel == null) ? TextLocalizer.GetText("script", "eventLoginBonusDataList") : DefaultLabel });
			openPopups.Add(Popup);
		}

		private static void NoOpHandlerM(Action popupClose)
		{
		}

		/// <summary>
		/// Presses go to DispatchSelectCallback, whose fallback is NoOpHandlerM.
		/// </summary>
		internal void ShowCurrentActivityPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("currentActivity", p, false);
			Popup.ShowEightButtonMenu(Title, Message, DispatchSelectCallback, new string[1] { (DefaultLabel == null) ? TextLocalizer.GetText("targetUserId", "status_total_power") : DefaultLabel });
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Uses the eight-button menu with a single label, routed to ForwardSelectionSixteen.
		/// </summary>
		internal void ShowAlbumMenuPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("album_menu_title", p, true);
			Popup.ShowEightButtonMenu(Title, Message, ForwardSelectionSixteen, new string[1] { (DefaultLabel == null) ? TextLocalizer.GetText("unionSelectIndex", "mstCardID") : DefaultLabel });
			openPopups.Add(Popup);
		}

		private static void NoOpHandlerN(Action popupClose)
		{
		}

		/// <summary>
		/// Uses the four-button menu; presses go to DispatchCancelCallback.
		/// </summary>
		internal void ShowRewardTitlePopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("result_reward_title_reward", p, false);
			Popup.ShowFourButtonMenu(Title, Message, DispatchCancelCallback, new string[1] { (DefaultLabel == null) ? TextLocalizer.GetText("/movie", "still/") : DefaultLabel });
			openPopups.Add(Popup);
		}

		private static void NoOpHandlerO(Action popupClose)
		{
		}

		private static void NoOpHandlerP(Action popupClose)
		{
		}

		/// <summary>
		/// Uses the four-button Alt menu with ForwardSelectionEight. ShowZeroPopup and
		/// ShowPlayPopup share the same callback.
		/// </summary>
		internal void ShowCharaListPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("mstCharaIdList", p, false);
			Popup.ShowFourButtonMenuAlt(Title, Message, ForwardSelectionEight, new string[1] { (DefaultLabel == null) ? TextLocalizer.GetText("/webview/tos/shikin.html", "× ") : DefaultLabel });
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Presses go to DispatchUpdateCallback, whose fallback is NoOpHandlerK.
		/// </summary>
		internal void ShowNumberFormatPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("#,0", p, false);
			Popup.ShowEightButtonMenu(Title, Message, DispatchUpdateCallback, new string[1] { (DefaultLabel == null) ? TextLocalizer.GetText("com_btn_m_off_green", "Util/RnderTextureCamera") : DefaultLabel });
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Same callback as ShowCharaListPopup, but through ShowFourButtonMenu and with true passed
		/// to InstantiatePopup.
		/// </summary>
		internal void ShowZeroPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("0", p, true);
			Popup.ShowFourButtonMenu(Title, Message, ForwardSelectionEight, new string[1] { (DefaultLabel == null) ? TextLocalizer.GetText("Custom/ToonCharacter", "option_sns_popuptitle") : DefaultLabel });
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Falls back to IgnoreResult when cachedDispatcher is still empty.
		/// </summary>
		internal void DispatchItemCallback(int index, Action popupClose)
		{
			Action<Action> action = Dispatcher;
			if (action == null)
			{
				if (cachedDispatcher == null)
				{
					cachedDispatcher = IgnoreResult;
				}
				action = cachedDispatcher;
			}
			action(popupClose);
		}

		/// <summary>
		/// Uses the plain Open call. The fallback label comes from CommonOkKey, and presses go to
		/// DispatchRetryCallback.
		/// </summary>
		internal void ShowSelectPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("PopupMultiSelect", p, true);
			Popup.Open(Title, Message, DispatchRetryCallback, new string[1] { (DefaultLabel == null) ? TextLocalizer.GetText(CommonOkKey, "OK") : DefaultLabel });
			openPopups.Add(Popup);
		}

		internal void DispatchSelectCallback(int index, Action popupClose)
		{
			Action<Action> action = Dispatcher;
			if (action == null)
			{
				if (cachedDispatcher == null)
				{
					cachedDispatcher = NoOpHandlerM;
				}
				action = cachedDispatcher;
			}
			action(popupClose);
		}

		/// <summary>
		/// Uses the eight-button menu with ForwardSelectionEight as the callback.
		/// </summary>
		internal void ShowPlayPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("Play", p, true);
			Popup.ShowEightButtonMenu(Title, Message, ForwardSelectionEight, new string[1] { (DefaultLabel == null) ? TextLocalizer.GetText("effect_show", "000") : DefaultLabel });
			openPopups.Add(Popup);
		}

		internal void DispatchUpdateCallback(int index, Action popupClose)
		{
			Action<Action> action = Dispatcher;
			if (action == null)
			{
				if (cachedDispatcher == null)
				{
					cachedDispatcher = NoOpHandlerK;
				}
				action = cachedDispatcher;
			}
			action(popupClose);
		}

		/// <summary>
		/// Falls back to NoOpHandlerJ. ShowQuestDetailsPopup is the caller that uses it.
		/// </summary>
		internal void DispatchReloadCallback(int index, Action popupClose)
		{
			Action<Action> action = Dispatcher;
			if (action == null)
			{
				if (cachedDispatcher == null)
				{
					cachedDispatcher = NoOpHandlerJ;
				}
				action = cachedDispatcher;
			}
			action(popupClose);
		}

		/// <summary>
		/// Falls back to NoOpHandlerR. No Show method here wires it to a popup.
		/// </summary>
		internal void DispatchRefreshCallback(int index, Action popupClose)
		{
			Action<Action> action = Dispatcher;
			if (action == null)
			{
				if (cachedDispatcher == null)
				{
					cachedDispatcher = NoOpHandlerR;
				}
				action = cachedDispatcher;
			}
			action(popupClose);
		}

		/// <summary>
		/// Uses the eight-button menu; presses go to DispatchNextCallback.
		/// </summary>
		internal void ShowIdTokenPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("id_token", p, false);
			Popup.ShowEightButtonMenu(Title, Message, DispatchNextCallback, new string[1] { (DefaultLabel == null) ? TextLocalizer.GetText("file_version", "userID") : DefaultLabel });
			openPopups.Add(Popup);
		}

		private static void NoOpHandlerQ(Action popupClose)
		{
		}

		private static void NoOpHandlerR(Action popupClose)
		{
		}

		/// <summary>
		/// Uses the four-button menu; presses go to DispatchReloadCallback.
		/// </summary>
		internal void ShowQuestDetailsPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("battlemenu_questselect_details", p, false);
			Popup.ShowFourButtonMenu(Title, Message, DispatchReloadCallback, new string[1] { (DefaultLabel == null) ? TextLocalizer.GetText("MenuPrefabs/RewardItem", "common_decision") : DefaultLabel });
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Falls back to NoOpHandlerI. ShowSkinshipPopup wires this method to its button.
		/// </summary>
		internal void DispatchOpenCallback(int index, Action popupClose)
		{
			Action<Action> action = Dispatcher;
			if (action == null)
			{
				if (cachedDispatcher == null)
				{
					cachedDispatcher = NoOpHandlerI;
				}
				action = cachedDispatcher;
			}
			action(popupClose);
		}

		private static void NoOpHandlerS(Action popupClose)
		{
		}
	}

	private sealed partial class ChoicePopupState
	{
		/// <summary>
		/// Receives a bool result and the popup's close action from the Forward methods. While it
		/// is null, those methods do nothing.
		/// </summary>
		public Action<bool, Action> OnConfirm;

		/// <summary>
		/// Holds the instance shown last; each Show method replaces it.
		/// </summary>
		public PopupMultiSelect Popup;

		public string Title;

		public string Message;

		/// <summary>
		/// Given directly to the popup as its button callback, so it receives the raw button index
		/// along with the close action. None of the Show methods here route through OnConfirm.
		/// </summary>
		public Action<int, Action> OnSelect;

		/// <summary>
		/// Goes into slot 0 of the label array in every Show method except ShowCoopPointPopup,
		/// which places it in slot 1.
		/// </summary>
		public string FirstOption;

		public string SecondOption;

		/// <summary>
		/// Builds an eight-slot label array in which only slots 0 and 1 carry options and slots 2
		/// to 7 are null. The array is passed to the eight-button menu.
		/// </summary>
		internal void ShowSelectOptionsPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("｛", p, true);
			Popup.ShowEightButtonMenu(Title, Message, OnSelect, new string[8] { FirstOption, SecondOption, null, null, null, null, null, null });
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Reports true only for index 1. Index 0 and every other value give false; for example,
		/// index 1 calls OnConfirm(true, close) and index 0 calls OnConfirm(false, close).
		/// </summary>
		internal void ForwardPositiveResult(int index, Action popupClose)
		{
			if (OnConfirm != null)
			{
				OnConfirm(index == 1, popupClose);
			}
		}

		/// <summary>
		/// The reverse of ForwardPositiveResult: index 0 gives true, while index 1 and any other
		/// index give false.
		/// </summary>
		internal void ForwardNegativeResult(int index, Action popupClose)
		{
			if (OnConfirm != null)
			{
				OnConfirm(index == 0, popupClose);
			}
		}

		/// <summary>
		/// The array holds two elements. Slot 0 holds FirstOption and slot 1 holds SecondOption
		/// when it is passed on.
		/// </summary>
		internal void ShowTextureOptionPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("_MainTex", p, true);
			string[] labels = new string[2] { FirstOption, null };
			labels[1] = SecondOption;
			Popup.ShowFourButtonMenu(Title, Message, OnSelect, labels);
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Builds a five-slot array: two options followed by three null slots, shown in the
		/// eight-button menu.
		/// </summary>
		internal void ShowUserCardPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("user_card_id", p, false);
			Popup.ShowEightButtonMenu(Title, Message, OnSelect, new string[5] { FirstOption, SecondOption, null, null, null });
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Builds an eight-slot array with two options, but uses the four-button Alt menu instead
		/// of the eight-button one.
		/// </summary>
		internal void ShowGachaResultPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("gachaResultList", p, true);
			Popup.ShowFourButtonMenuAlt(Title, Message, OnSelect, new string[8] { FirstOption, SecondOption, null, null, null, null, null, null });
			openPopups.Add(Popup);
		}

		/// <summary>
		/// In the three-slot array, slot 0 holds FirstOption and slot 1 holds SecondOption when the
		/// popup opens.
		/// </summary>
		internal void ShowKindPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("kind", p, false);
			string[] labels = new string[3] { FirstOption, null, null };
			labels[1] = SecondOption;
			Popup.ShowFourButtonMenuAlt(Title, Message, OnSelect, labels);
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Passes exactly two slots, one per option, through the plain Open call.
		/// </summary>
		internal void ShowOpenPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("PopupMultiSelect", p, true);
			Popup.Open(Title, Message, OnSelect, new string[2] { FirstOption, SecondOption });
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Same mapping as ForwardNegativeResult: index 0 gives true.
		/// </summary>
		internal void ForwardNegativeResultB(int index, Action popupClose)
		{
			if (OnConfirm != null)
			{
				OnConfirm(index == 0, popupClose);
			}
		}

		/// <summary>
		/// Builds a seven-slot array: two options followed by five null slots, opened with the
		/// plain Open call.
		/// </summary>
		internal void ShowBackMenuPopup2(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("back_menu", p, false);
			Popup.Open(Title, Message, OnSelect, new string[7] { FirstOption, SecondOption, null, null, null, null, null });
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Builds a six-slot array; slot 1 is filled after construction, so slots 2 to 5 stay null.
		/// </summary>
		internal void ShowVoiceDeletePopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("voice_delete_complete", p, true);
			string[] labels = new string[6] { FirstOption, null, null, null, null, null };
			labels[1] = SecondOption;
			Popup.Open(Title, Message, OnSelect, labels);
			openPopups.Add(Popup);
		}

		/// <summary>
		/// The seven-slot array starts all null, and only slots 0 and 1 receive values before it
		/// is passed on.
		/// </summary>
		internal void ShowOffPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("off", p, true);
			string[] labels = new string[7];
			labels[0] = FirstOption;
			labels[1] = SecondOption;
			Popup.Open(Title, Message, OnSelect, labels);
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Same mapping as ForwardNegativeResult: index 0 gives true.
		/// </summary>
		internal void ForwardNegativeResultC(int index, Action popupClose)
		{
			if (OnConfirm != null)
			{
				OnConfirm(index == 0, popupClose);
			}
		}

		/// <summary>
		/// Builds a two-slot array with slot 1 filled afterwards, giving the same labels as
		/// ShowOpenPopup.
		/// </summary>
		internal void ShowUserDeckPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("userDeckDataList", p, false);
			string[] labels = new string[2] { FirstOption, null };
			labels[1] = SecondOption;
			Popup.Open(Title, Message, OnSelect, labels);
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Same mapping as ForwardNegativeResult: index 0 gives true.
		/// </summary>
		internal void ForwardNegativeResultD(int index, Action popupClose)
		{
			if (OnConfirm != null)
			{
				OnConfirm(index == 0, popupClose);
			}
		}

		/// <summary>
		/// Same mapping as ForwardNegativeResult: index 0 gives true.
		/// </summary>
		internal void ForwardNegativeResultE(int index, Action popupClose)
		{
			if (OnConfirm != null)
			{
				OnConfirm(index == 0, popupClose);
			}
		}

		/// <summary>
		/// Same mapping as ForwardPositiveResult: index 1 gives true.
		/// </summary>
		internal void ForwardPositiveResultB(int index, Action popupClose)
		{
			if (OnConfirm != null)
			{
				OnConfirm(index == 1, popupClose);
			}
		}

		/// <summary>
		/// Same mapping as ForwardNegativeResult: index 0 gives true.
		/// </summary>
		internal void ForwardNegativeResultF(int index, Action popupClose)
		{
			if (OnConfirm != null)
			{
				OnConfirm(index == 0, popupClose);
			}
		}

		/// <summary>
		/// Same mapping as ForwardPositiveResult: index 1 gives true.
		/// </summary>
		internal void ForwardPositiveResultC(int index, Action popupClose)
		{
			if (OnConfirm != null)
			{
				OnConfirm(index == 1, popupClose);
			}
		}

		/// <summary>
		/// Builds two slots with FirstOption first, shown through ShowFourButtonMenu.
		/// </summary>
		internal void ShowFirstRewardsPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("first_rewards", p, true);
			string[] labels = new string[2] { FirstOption, null };
			labels[1] = SecondOption;
			Popup.ShowFourButtonMenu(Title, Message, OnSelect, labels);
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Reverses the usual order: slot 0 gets SecondOption and slot 1 gets FirstOption. An
		/// OnSelect handler therefore sees index 0 for SecondOption and index 1 for FirstOption.
		/// </summary>
		internal void ShowCoopPointPopup(PopupManager p)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("coop_allpoint_point_text", p, true);
			string[] labels = new string[2];
			labels[1] = FirstOption;
			labels[0] = SecondOption;
			Popup.Open(Title, Message, OnSelect, labels);
			openPopups.Add(Popup);
		}
	}
}
