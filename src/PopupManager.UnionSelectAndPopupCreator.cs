/*
 * Builds popups for PopupManager through two nested helper classes, each holding the inputs for a
 * popup and a reference to the popup it last created. Every Open method in UnionSelectState
 * follows the same three steps: create a PopupUnionSelect through PopupManager.InstantiatePopup
 * with a fixed string key, the manager and a boolean flag; open it with the stored labels and
 * callback; then add it to the static openPopups collection. PopupCreator repeats this pattern for
 * PopupTermsOfService, passing only its stored callback and calling one Open or Show variant
 * chosen per method. Callers must fill the input fields before calling an Open method, because
 * each method reads them at the moment it runs.
 */
using UnityEngine;

/// <summary>
/// ポップアップマネージャー.popupの生成を行います.
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager> {

	private sealed partial class UnionSelectState {
		/// <summary>
		/// Holds the popup made by the most recent Open call. Each Open method overwrites it, so
		/// after two calls only the second popup is reachable here, while both remain in
		/// openPopups.
		/// </summary>
		internal PopupUnionSelect Select;
		/// <summary>
		/// First label passed to PopupUnionSelect.Open. It is read when an Open method runs, so set
		/// it before the call; changing it afterwards does not affect a popup that is already open.
		/// </summary>
		internal string FirstLabel;
		/// <summary>
		/// Second label passed to PopupUnionSelect.Open, read at call time in the same way as
		/// FirstLabel.
		/// </summary>
		internal string SecondLabel;
		/// <summary>
		/// Callback forwarded unchanged to PopupUnionSelect.Open. This class only stores and hands
		/// it on and never invokes it itself.
		/// </summary>
		internal System.Action OnSelected;


		/// <summary>
		/// Creates the popup with the flag set to true, opens it, and only then registers it. If
		/// Open throws, the popup has already been assigned to Select but is never added to
		/// openPopups.
		/// </summary>
		internal void OpenFollowList (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("followList", manager, true);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		/// <summary>
		/// Same sequence as OpenFollowList but with the flag set to false. Methods in this class
		/// differ only in the key string and this flag.
		/// </summary>
		internal void OpenPasswordSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("password", manager, false);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		/// <summary>
		/// Uses the flag value true, like OpenFollowList; the stored labels and callback are passed
		/// exactly as in every other method.
		/// </summary>
		internal void OpenMstCardIdSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("mstCardID4", manager, true);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		internal void OpenPresentList (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("presentList", manager, false);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		/// <summary>
		/// The key is the literal string shown and is handed to InstantiatePopup without any
		/// conversion.
		/// </summary>
		internal void OpenPinCodeSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("0000", manager, false);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		/// <summary>
		/// The braces in the key are passed through literally. Nothing in this method fills the
		/// placeholder, so InstantiatePopup receives the raw text with "{0}" in it.
		/// </summary>
		internal void OpenButtonOffSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("com_btn_m_off_{0}", manager, true);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		internal void OpenMissionInfo (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("missionInfo", manager, false);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		/// <summary>
		/// Follows the same three steps as OpenPinCodeSelect, differing only in the key string.
		/// </summary>
		internal void OpenSixZeroSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("000000", manager, false);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		/// <summary>
		/// The key looks like a numeric format pattern but is passed only as a popup key, not used
		/// to format any number here.
		/// </summary>
		internal void OpenNumberFormatPopup (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("#,0", manager, false);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		internal void OpenCharaVoiceFileSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("chara_voice_file_name", manager, true);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		internal void OpenBattleSpawnInfoSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("battlemenu_ereainfo_spawninfo", manager, false);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		/// <summary>
		/// Uses the same key as PopupCreator.OpenSlashTerms, but here it creates a PopupUnionSelect
		/// rather than a PopupTermsOfService.
		/// </summary>
		internal void OpenSlashSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("/", manager, false);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		/// <summary>
		/// Shares its key with PopupCreator.OpenGetCardTerms; the two methods differ in the popup
		/// type requested and the flag (false here, true there).
		/// </summary>
		internal void OpenGetCardSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("getCard", manager, false);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		/// <summary>
		/// Shares its key with PopupCreator.OpenFollowResultTypeTerms, which requests the other
		/// popup type with the flag set to true.
		/// </summary>
		internal void OpenFollowResultTypeSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("followResultType", manager, false);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		internal void OpenTitleSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("title", manager, false);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		/// <summary>
		/// The key contains a slash and is passed whole; this method does not split it.
		/// </summary>
		internal void OpenTutorialCardListSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("tutorial/cardList", manager, true);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		internal void OpenCommonAlertSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("common_alert", manager, false);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		internal void OpenTakeOverSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("PopupTakeOver", manager, false);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		/// <summary>
		/// Makes the same three calls with the same key and flag as OpenNumberFormatPopup, so
		/// calling either one gives identical results.
		/// </summary>
		internal void OpenNumberFormatAltPopup (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("#,0", manager, false);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		internal void OpenStatusLevelSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("status_lvl2", manager, false);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		internal void OpenCardStandSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("card_stand/ca_stand_", manager, false);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		/// <summary>
		/// As in OpenButtonOffSelect, the "{0}" placeholder reaches InstantiatePopup unformatted.
		/// </summary>
		internal void OpenMenuPrefabSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("MenuPrefabs/{0}", manager, true);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		internal void OpenDotSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> (".", manager, true);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		internal void OpenTwitterUrlSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("option_sns_url_android_twitter", manager, false);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		internal void OpenPvpGeneratorSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("pvp/generator", manager, true);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		internal void OpenBannerDataListSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("bannerDataList", manager, true);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		/// <summary>
		/// The key is the same text as the popup's type name; otherwise the method behaves like
		/// every other false-flag method.
		/// </summary>
		internal void OpenUnionSelectDialog (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("PopupUnionSelect", manager, false);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		internal void OpenUserGameDataSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("common/getUserGameData", manager, false);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		internal void OpenCharaFaceSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("chara_face", manager, false);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		internal void OpenStorageSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("storage", manager, true);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}

		/// <summary>
		/// Last method of this class. Like the others, it leaves its new popup in Select and in
		/// openPopups; nothing here removes either one.
		/// </summary>
		internal void OpenProgressSelect (PopupManager manager) {
			Select = PopupManager.InstantiatePopup<PopupUnionSelect> ("progress", manager, true);
			Select.Open (FirstLabel, SecondLabel, OnSelected);
			PopupManager.openPopups.Add (Select);
		}
	}

	private sealed partial class PopupCreator {
		/// <summary>
		/// Holds the terms popup made by the most recent Open call. Each method overwrites it,
		/// while every popup that opened without throwing stays registered in openPopups.
		/// </summary>
		internal PopupTermsOfService TermsPopup;
		/// <summary>
		/// The only input PopupCreator forwards: each method passes it to exactly one Open or Show
		/// call. No labels are involved, unlike UnionSelectState.
		/// </summary>
		internal System.Action Callback;

		/// <summary>
		/// Calls ShowTermsCheckedOff rather than Open. Each method in this class chooses its own
		/// variant, and the variant does not follow from the key or the flag.
		/// </summary>
		internal void OpenBattleComeBackTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("battleComeBackID", manager, true);
			TermsPopup.ShowTermsCheckedOff (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		/// <summary>
		/// Uses the flag value false and ShowTermsAllOff. The same variant also appears in
		/// OpenWaveRewardTerms, OpenBackMenuTerms and OpenBattleNumTerms with different keys and
		/// flags.
		/// </summary>
		internal void OpenFreeStoneTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("freeStoneCount", manager, false);
			TermsPopup.ShowTermsAllOff (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenUserCardIdTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("userCardID", manager, false);
			TermsPopup.ShowTermsCheckedNoYesOn (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		/// <summary>
		/// Calls the plain Open method instead of a Show variant, as OpenBeginnerMissionRewardTerms
		/// and OpenTermsOfServicePopup also do.
		/// </summary>
		internal void OpenEvolutionFlagTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("evolutionFlg", manager, true);
			TermsPopup.Open (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenVoiceNameTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("voice_name", manager, false);
			TermsPopup.ShowTermsCheckedNoYesOn (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		/// <summary>
		/// Uses the same key as UnionSelectState.OpenSlashSelect, but requests a
		/// PopupTermsOfService and calls ShowTermsCheckedYesOff.
		/// </summary>
		internal void OpenSlashTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("/", manager, false);
			TermsPopup.ShowTermsCheckedYesOff (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		/// <summary>
		/// Shares the key "back" with OpenBackConfirmTerms. That method uses the flag value true
		/// and ShowTermsCheckedOff, whereas this one uses false and ShowTermsCheckedNoYesFallback.
		/// </summary>
		internal void OpenBackTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("back", manager, false);
			TermsPopup.ShowTermsCheckedNoYesFallback (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenComListBaseTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("com_list_base", manager, false);
			TermsPopup.ShowTermsCheckedOff (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenBreakawayCardListTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("skinship/breakawayCardList", manager, true);
			TermsPopup.ShowTermsBothOn (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenMasterVersionTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("masterVersion", manager, true);
			TermsPopup.ShowTermsCheckedNoYesOn (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		/// <summary>
		/// The key is passed as literal text; nothing here parses it as a number.
		/// </summary>
		internal void OpenZeroPointTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("0.00", manager, true);
			TermsPopup.ShowTermsCheckedYesOnHidden (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenWaveRewardTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("waveReward", manager, false);
			TermsPopup.ShowTermsAllOff (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		/// <summary>
		/// Uses ShowTermsCheckedYesNoLoad, a variant no other method in this class calls.
		/// </summary>
		internal void OpenBattleRetireTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("PopupBattleRetireConf", manager, false);
			TermsPopup.ShowTermsCheckedYesNoLoad (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		/// <summary>
		/// Same key as UnionSelectState.OpenGetCardSelect, but with the flag set to true and
		/// ShowTermsCheckedYesHidden, so the two calls differ in type, flag and display variant.
		/// </summary>
		internal void OpenGetCardTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("getCard", manager, true);
			TermsPopup.ShowTermsCheckedYesHidden (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenUserCardListTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("userCardList", manager, true);
			TermsPopup.ShowTermsCheckedNoYesFallback (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenCharaFormTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("chara_form", manager, false);
			TermsPopup.ShowTermsHiddenCheckOff (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenCommonSortTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("common_sort", manager, false);
			TermsPopup.ShowTermsCheckedYesOff (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenGcmManagerTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("jp.clinks.lib.gcm.GcmManager", manager, false);
			TermsPopup.ShowTermsHiddenAllOn (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenResourceReadCountTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("resource read count", manager, false);
			TermsPopup.ShowTermsCheckedOff (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		/// <summary>
		/// The composite format item "{0:D3}" is not applied to any value here; InstantiatePopup
		/// receives the braces as written.
		/// </summary>
		internal void OpenSymbolTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("com_symbol_{0:D3}", manager, true);
			TermsPopup.ShowTermsCheckedYesHidden (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenLimitTimeTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("limit_time", manager, true);
			TermsPopup.ShowTermsHiddenAllOn (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenBeginnerMissionRewardTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("mission/receiveBeginnerMissionReward", manager, true);
			TermsPopup.Open (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		/// <summary>
		/// Another key with an unfilled "{0}" placeholder, passed through as is, with
		/// ShowTermsCheckedYesFallbackAlt.
		/// </summary>
		internal void OpenCadRibbonTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("cad_ribbon_{0}", manager, true);
			TermsPopup.ShowTermsCheckedYesFallbackAlt (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		/// <summary>
		/// The key holds a placeholder followed by a percent sign. Neither is processed here; the
		/// whole string becomes the popup key.
		/// </summary>
		internal void OpenPercentTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("{0}%", manager, true);
			TermsPopup.ShowTermsCheckedNoYesOn (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenBackMenuTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("back_menu", manager, false);
			TermsPopup.ShowTermsAllOff (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenMainBgTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("main_bg/", manager, false);
			TermsPopup.ShowTermsCheckedYesFallbackAlt (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenBattleNumTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("battle_num", manager, true);
			TermsPopup.ShowTermsAllOff (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenSkinshipCardStatusTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("skinshipcardstatus", manager, false);
			TermsPopup.ShowTermsBothOn (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		/// <summary>
		/// Differs from OpenBackTerms only in flag and display variant. Callers choose between the
		/// two by method, not by key.
		/// </summary>
		internal void OpenBackConfirmTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("back", manager, true);
			TermsPopup.ShowTermsCheckedOff (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenLastLoginTimeTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("last_login_time", manager, false);
			TermsPopup.ShowTermsCheckedYesHidden (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenBattleHelpSelectTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("PopupBattleHelpSelect", manager, false);
			TermsPopup.ShowTermsHiddenAllOn (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		/// <summary>
		/// The key matches the popup's own type name, and the plain Open is called, as in
		/// OpenEvolutionFlagTerms.
		/// </summary>
		internal void OpenTermsOfServicePopup (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("PopupTermsOfService", manager, false);
			TermsPopup.Open (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenSingleTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("single", manager, true);
			TermsPopup.ShowTermsCheckedNoYesOn (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenStatFsTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("android.os.StatFs", manager, false);
			TermsPopup.ShowTermsCheckedNoYesOn (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenTutorialTextTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("tutorial/tul_text_", manager, false);
			TermsPopup.ShowTermsCheckedYesOff (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenFollowResultTypeTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("followResultType", manager, true);
			TermsPopup.ShowTermsHiddenAllOn (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenEnemyCardListTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("enemyCardDataList", manager, false);
			TermsPopup.ShowTermsHiddenCheckOff (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		/// <summary>
		/// Uses ShowTermsYesOnHiddenFallback, which only this method calls; the key ends with a
		/// slash and is passed unchanged.
		/// </summary>
		internal void OpenRaidEventTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("event/raid/", manager, true);
			TermsPopup.ShowTermsYesOnHiddenFallback (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		internal void OpenReceiptTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("receipt", manager, true);
			TermsPopup.ShowTermsCheckedYesOnHidden (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}

		/// <summary>
		/// Last method of this class. It calls ShowTermsCheckedYesEmptyUrl, used nowhere else here,
		/// and, as with every method, registers the popup only after that call returns.
		/// </summary>
		internal void OpenVoiceSectionOptionTerms (PopupManager manager) {
			TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService> ("option_gameoption_section_voice", manager, false);
			TermsPopup.ShowTermsCheckedYesEmptyUrl (Callback);
			PopupManager.openPopups.Add (TermsPopup);
		}
	}
}
