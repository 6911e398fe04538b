/*
 * Holds small state objects whose fields are filled in first and whose methods are then passed on
 * as callbacks. Each Open* method creates a popup through PopupManager.InstantiatePopup, opens it
 * with the stored fields, and records it in the static openPopups list. MultiSelectState opens
 * PopupMultiSelect in yes/no form, and its Relay* methods turn a selected index into a bool for
 * ConfirmCallback. ChoicePopupFactory opens the same popup type with a string array of choices
 * through one of four display methods, and PopupFactory does the same for PopupUnlockStory.
 * CompletionRelay turns a callback that takes a PopupBase into a call to a parameterless Completed
 * action. Every open method runs in the same order: instantiate, open, then register.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class MultiSelectState
	{
		/// <summary>
		/// Set by each Open* method to the instance it just created. A second call on the same
		/// object overwrites it, so it refers only to the most recent popup while earlier ones
		/// remain in openPopups.
		/// </summary>
		internal PopupMultiSelect Popup;
		/// <summary>
		/// Title and Message are read when an Open* method passes them to OpenYesNo. Assign them
		/// before the call, because reassigning the fields afterwards does not change the arguments
		/// already passed.
		/// </summary>
		internal string Title;
		internal string Message;
		/// <summary>
		/// Passed unchanged to OpenYesNo as its selection handler. Its signature matches the Relay*
		/// methods below, so one of those can be supplied here to turn the raw index into a bool
		/// for ConfirmCallback.
		/// </summary>
		internal System.Action<int, System.Action> OnSelect;
		/// <summary>
		/// Receives the bool from a Relay* method together with the close action. When this field
		/// is null, the Relay* methods do nothing, and the close action is not run through this
		/// path.
		/// </summary>
		internal System.Action<bool, System.Action> ConfirmCallback;

		/// <summary>
		/// Every Open*Popup method in this class has the same three-step body. They differ only in
		/// the string passed as the first argument to InstantiatePopup and the bool passed as the
		/// third; this one passes true.
		/// </summary>
		internal void OpenImagePathPopup(PopupManager manager)
		{
			// Instantiation comes first so that Popup is non-null before OpenYesNo is called on
			// it.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("image_path", manager, true);
			Popup.OpenYesNo(Title, Message, OnSelect);
			// Registration comes last, so if OpenYesNo throws, the created popup never enters
			// openPopups. That list is static and shared by every PopupManager.
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenDescriptionPopup(PopupManager manager)
		{
			// Same steps as OpenImagePathPopup, but false is passed as the third argument to
			// InstantiatePopup.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("description", manager, false);
			Popup.OpenYesNo(Title, Message, OnSelect);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenTargetIdPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("targetID", manager, false);
			Popup.OpenYesNo(Title, Message, OnSelect);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenNamePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("name", manager, true);
			Popup.OpenYesNo(Title, Message, OnSelect);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Maps the index to ConfirmCallback's bool with index == 1 as true. Index 1 gives true,
		/// index 0 gives false, and any other value, such as 2 or -1, also gives false. The close
		/// action is forwarded untouched, so closing is left to ConfirmCallback.
		/// </summary>
		internal void RelayPositiveResult(int index, System.Action close)
		{
			if (null != ConfirmCallback)
				ConfirmCallback.Invoke(index == 1, close);
		}

		/// <summary>
		/// Same body as RelayPositiveResult. Every RelayPositiveResult* variant in this class is
		/// identical, so any of them yields the same bool for the same index.
		/// </summary>
		internal void RelayPositiveResult2(int index, System.Action close)
		{
			if (null != ConfirmCallback)
				ConfirmCallback.Invoke(index == 1, close);
		}

		internal void RelayPositiveResult3(int index, System.Action close)
		{
			if (null != ConfirmCallback)
				ConfirmCallback.Invoke(index == 1, close);
		}

		/// <summary>
		/// Inverted mapping: index 0 gives true, while index 1 and any out-of-range value give
		/// false. Every RelayNegativeResult* variant in this class has this same body.
		/// </summary>
		internal void RelayNegativeResult(int index, System.Action close)
		{
			if (null != ConfirmCallback)
				ConfirmCallback.Invoke(index == 0, close);
		}

		internal void RelayPositiveResult4(int index, System.Action close)
		{
			if (null != ConfirmCallback)
				ConfirmCallback.Invoke(index == 1, close);
		}

		internal void OpenNotApplicablePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("not applicable", manager, false);
			Popup.OpenYesNo(Title, Message, OnSelect);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenCharaDataListPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("charaDataList", manager, true);
			Popup.OpenYesNo(Title, Message, OnSelect);
			PopupManager.openPopups.Add(Popup);
		}

		internal void RelayNegativeResult2(int index, System.Action close)
		{
			if (null != ConfirmCallback)
				ConfirmCallback.Invoke(index == 0, close);
		}

		internal void OpenTextPrefixPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("text/", manager, false);
			Popup.OpenYesNo(Title, Message, OnSelect);
			PopupManager.openPopups.Add(Popup);
		}

		internal void RelayPositiveResult5(int index, System.Action close)
		{
			if (null != ConfirmCallback)
				ConfirmCallback.Invoke(index == 1, close);
		}

		internal void RelayNegativeResult3(int index, System.Action close)
		{
			if (null != ConfirmCallback)
				ConfirmCallback.Invoke(index == 0, close);
		}

		internal void RelayPositiveResult6(int index, System.Action close)
		{
			if (null != ConfirmCallback)
				ConfirmCallback.Invoke(index == 1, close);
		}

		internal void OpenIdPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("id", manager, true);
			Popup.OpenYesNo(Title, Message, OnSelect);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenSrPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("SR", manager, true);
			Popup.OpenYesNo(Title, Message, OnSelect);
			PopupManager.openPopups.Add(Popup);
		}

		internal void RelayPositiveResult7(int index, System.Action close)
		{
			if (null != ConfirmCallback)
				ConfirmCallback.Invoke(index == 1, close);
		}

		internal void RelayNegativeResult4(int index, System.Action close)
		{
			if (null != ConfirmCallback)
				ConfirmCallback.Invoke(index == 0, close);
		}

		internal void RelayPositiveResult8(int index, System.Action close)
		{
			if (null != ConfirmCallback)
				ConfirmCallback.Invoke(index == 1, close);
		}

		internal void OpenBackgroundMissingPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("が背景配列に入っていません。", manager, true);
			Popup.OpenYesNo(Title, Message, OnSelect);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenHelpUserIdPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("helpUserID", manager, true);
			Popup.OpenYesNo(Title, Message, OnSelect);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenEndTimePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("end_time", manager, false);
			Popup.OpenYesNo(Title, Message, OnSelect);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Choosing a RelayPositiveResult* or a RelayNegativeResult* method as OnSelect decides
		/// whether index 1 or index 0 reaches ConfirmCallback as true. For index 0, the two kinds
		/// give false and true respectively.
		/// </summary>
		internal void RelayPositiveResult9(int index, System.Action close)
		{
			if (null != ConfirmCallback)
				ConfirmCallback.Invoke(index == 1, close);
		}

		internal void RelayPositiveResult10(int index, System.Action close)
		{
			if (null != ConfirmCallback)
				ConfirmCallback.Invoke(index == 1, close);
		}

		internal void RelayNegativeResult5(int index, System.Action close)
		{
			if (null != ConfirmCallback)
				ConfirmCallback.Invoke(index == 0, close);
		}

		internal void OpenArmyNamePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("common_army_name_5", manager, false);
			Popup.OpenYesNo(Title, Message, OnSelect);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenPathTemplatePopup(PopupManager manager)
		{
			// The string contains composite format placeholders, but no string.Format is applied,
			// so InstantiatePopup receives the braces literally.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("{0}/{1}/{2}/", manager, false);
			Popup.OpenYesNo(Title, Message, OnSelect);
			PopupManager.openPopups.Add(Popup);
		}

		internal void RelayPositiveResult11(int index, System.Action close)
		{
			if (null != ConfirmCallback)
				ConfirmCallback.Invoke(index == 1, close);
		}

		internal void RelayNegativeResult6(int index, System.Action close)
		{
			if (null != ConfirmCallback)
				ConfirmCallback.Invoke(index == 0, close);
		}

		internal void OpenSlashSeparatedPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("{0} / {1}", manager, false);
			Popup.OpenYesNo(Title, Message, OnSelect);
			PopupManager.openPopups.Add(Popup);
		}

		internal void RelayPositiveResult12(int index, System.Action close)
		{
			if (null != ConfirmCallback)
				ConfirmCallback.Invoke(index == 1, close);
		}

		internal void RelayNegativeResult7(int index, System.Action close)
		{
			if (null != ConfirmCallback)
				ConfirmCallback.Invoke(index == 0, close);
		}
	}

	/// <summary>
	/// Works like MultiSelectState, but it gives the popup an array of choices and passes
	/// SelectionCallback through with the raw index, with no bool conversion. The Open* methods
	/// differ in the InstantiatePopup string, its bool argument, and which of Open,
	/// ShowFourButtonMenu, ShowFourButtonMenuAlt or ShowEightButtonMenu they call, so choosing a
	/// method chooses the display form.
	/// </summary>
	private sealed class ChoicePopupFactory
	{
		internal PopupMultiSelect Popup;
		internal string Title;
		internal string Message;
		internal System.Action<int, System.Action> SelectionCallback;
		/// <summary>
		/// Passed on as the same array reference, with no null or length check in this class.
		/// Assign it, with Title, Message and SelectionCallback, before calling an Open* method.
		/// </summary>
		internal string[] Choices;

		/// <summary>
		/// Follows the instantiate, show, register order. OpenDefaultMenu uses the same "00" string
		/// but passes true and calls Open, whereas this method passes false and calls
		/// ShowEightButtonMenu.
		/// </summary>
		internal void OpenChoiceMenu(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("00", manager, false);
			Popup.ShowEightButtonMenu(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenMenuPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("open_menu", manager, true);
			Popup.Open(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenStoryReleasePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("status_story_release", manager, true);
			// ShowFourButtonMenu and ShowFourButtonMenuAlt take the same four arguments in the
			// same order, so swapping one for the other still compiles. Which one runs depends
			// only on which Open* method the caller picks.
			Popup.ShowFourButtonMenu(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenDefaultMenu(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("00", manager, true);
			Popup.Open(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenGachaResultPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("gacha_result_present_popup_title", manager, true);
			Popup.ShowEightButtonMenu(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenPercentPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("0%", manager, true);
			Popup.ShowEightButtonMenu(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenBattleGeneratorPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("battle/generator", manager, true);
			Popup.ShowFourButtonMenu(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenCharaEyePosPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("chara_eye_pos_x", manager, false);
			Popup.ShowFourButtonMenuAlt(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenMstDownloadPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("mst_dl_txt", manager, false);
			Popup.ShowFourButtonMenuAlt(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenMonoUsagePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("Mono Used:", manager, true);
			Popup.Open(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenBackDataPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("back_data", manager, true);
			Popup.ShowFourButtonMenu(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenMstGachaPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("mst_gacha_id", manager, false);
			Popup.ShowEightButtonMenu(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenKeyValuePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("h=", manager, true);
			Popup.ShowFourButtonMenuAlt(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenTutorialResultPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("tutorial/battleResult", manager, false);
			Popup.ShowFourButtonMenuAlt(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenEqualsMenu(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("=", manager, false);
			Popup.Open(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenNewFlagPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("new_flg", manager, true);
			Popup.ShowEightButtonMenu(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenRaidSpritePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("raid_spr", manager, false);
			Popup.ShowFourButtonMenu(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenDeckIdPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("deckID", manager, true);
			Popup.Open(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenIconTypePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("iconType", manager, false);
			Popup.ShowFourButtonMenuAlt(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenBreakawayCardsPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("breakawayCardIDs", manager, false);
			Popup.ShowFourButtonMenuAlt(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenLoopPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("loop", manager, false);
			Popup.ShowFourButtonMenu(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenIdListPopup(PopupManager manager)
		{
			// Uses the same "id" string as MultiSelectState.OpenIdPopup, but passes false instead
			// of true and shows the choices through ShowEightButtonMenu rather than OpenYesNo.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("id", manager, false);
			Popup.ShowEightButtonMenu(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenZeroPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("0", manager, false);
			Popup.Open(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenMultiSelectPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("PopupMultiSelect", manager, true);
			Popup.Open(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenMstItemPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("mstItemID", manager, true);
			Popup.ShowFourButtonMenu(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenNameListPopup(PopupManager manager)
		{
			// Shares the "name" string and the true flag with MultiSelectState.OpenNamePopup, but
			// opens a choice menu through ShowEightButtonMenu instead of a yes/no popup.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("name", manager, true);
			Popup.ShowEightButtonMenu(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenTargetsPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("targets", manager, true);
			Popup.ShowFourButtonMenuAlt(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenMenuPrefabMissingPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("menu prefab notfound", manager, true);
			Popup.Open(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenDeleteDirectoryPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("DeleteDirectory", manager, false);
			Popup.ShowEightButtonMenu(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenPersonalStatusPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("mst_personal_status", manager, false);
			Popup.ShowFourButtonMenuAlt(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenFilterListPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("filterList", manager, false);
			Popup.ShowEightButtonMenu(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenSelectEventPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("story/selectEvent", manager, false);
			Popup.ShowEightButtonMenu(Title, Message, SelectionCallback, Choices);
			PopupManager.openPopups.Add(Popup);
		}
	}

	/// <summary>
	/// Adapts a callback that takes a PopupBase to a parameterless action: the popup argument is
	/// ignored and Completed runs. Completed is invoked without a null check, so it must be
	/// assigned before any of these methods is called, or a NullReferenceException is thrown. All
	/// thirteen OnPopupCompleted* methods have the same body.
	/// </summary>
	private sealed class CompletionRelay
	{
		/// <summary>
		/// The only state in this class. None of the methods stores anything, so one instance can
		/// serve several popups, and each of them triggers the same action.
		/// </summary>
		internal System.Action Completed;

		internal void OnPopupCompleted(PopupBase popup)
		{
			Completed.Invoke();
		}

		internal void OnPopupCompleted2(PopupBase popup)
		{
			Completed.Invoke();
		}

		internal void OnPopupCompleted3(PopupBase popup)
		{
			Completed.Invoke();
		}

		internal void OnPopupCompleted4(PopupBase popup)
		{
			Completed.Invoke();
		}

		internal void OnPopupCompleted5(PopupBase popup)
		{
			Completed.Invoke();
		}

		internal void OnPopupCompleted6(PopupBase popup)
		{
			Completed.Invoke();
		}

		internal void OnPopupCompleted7(PopupBase popup)
		{
			Completed.Invoke();
		}

		internal void OnPopupCompleted8(PopupBase popup)
		{
			Completed.Invoke();
		}

		internal void OnPopupCompleted9(PopupBase popup)
		{
			Completed.Invoke();
		}

		internal void OnPopupCompleted10(PopupBase popup)
		{
			Completed.Invoke();
		}

		internal void OnPopupCompleted11(PopupBase popup)
		{
			Completed.Invoke();
		}

		internal void OnPopupCompleted12(PopupBase popup)
		{
			Completed.Invoke();
		}

		internal void OnPopupCompleted13(PopupBase popup)
		{
			Completed.Invoke();
		}
	}

	private sealed partial class PopupFactory
	{
		/// <summary>
		/// Set by OpenSortListPopup to the new PopupUnlockStory. Layer, Order, OnConfirm and
		/// OnCancel are read when that method runs and are passed to Open in that order, so assign
		/// them first.
		/// </summary>
		internal PopupUnlockStory Popup;
		internal int Layer;
		internal int Order;
		internal System.Action OnConfirm;
		internal System.Action OnCancel;

		/// <summary>
		/// The only open method in this class, with the same instantiate, open, register order as
		/// the others. The popup enters the static openPopups list only after Open returns without
		/// throwing.
		/// </summary>
		internal void OpenSortListPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnlockStory>("sortList", manager, true);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
	}
}
