/*
 * Nested helper classes of PopupManager that each hold the inputs for one kind of popup, then
 * create, open and register it. A caller fills a state object's fields first, then calls one Show
 * method with the manager; that method passes a fixed name and a fixed bool to the static
 * PopupManager.InstantiatePopup, hands the stored fields to the new popup's Open (or
 * OpenWithBuildVisibility), and appends the popup to the static PopupManager.openPopups list.
 * Because openPopups is static, every state object and every manager instance share that one
 * collection. Within a class the Show methods differ only in that name, that bool and, for
 * options, which open call runs.
 */
using UnityEngine;
using System;

/// <summary>
/// ポップアップマネージャ
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager>
{
	/// <summary>
	/// フレンド検索結果ポップアップの表示処理
	/// </summary>
	private sealed partial class FriendSearchState
	{
		/// <summary>
		/// Each Show call overwrites this, so it refers only to the newest result popup; earlier
		/// instances remain reachable only through openPopups.
		/// </summary>
		internal PopupFriendSearchResult Popup;
		/// <summary>
		/// Caption and the fields below are read when a Show method runs, so they must be assigned
		/// before the call; reassigning one afterwards does not change the values already handed to
		/// Open.
		/// </summary>
		internal string Caption;
		/// <summary>
		/// Forwarded as is to Open; this class never inspects or checks it, so a null entry reaches
		/// the popup unchanged.
		/// </summary>
		internal FriendListEntry Condition;
		internal Sprite Icon;
		/// <summary>
		/// Callback taking a uint and a string; this class only forwards it, so when it fires and
		/// with what values is decided by PopupFriendSearchResult.
		/// </summary>
		internal Action<uint, string> OnResult;
		/// <summary>
		/// Forwarded unchanged like OnResult; leaving it null passes null to Open.
		/// </summary>
		internal Action OnClose;

		/// <summary>
		/// Every method in this class follows the same three steps: load a PopupFriendSearchResult
		/// by name, fill it from this state's Caption, Condition, Icon, OnResult and OnClose, then
		/// register it as open. The methods differ only in the name and the bool passed to
		/// InstantiatePopup.
		/// </summary>
		internal void ShowBonusResult(PopupManager manager)
		{
			// The manager argument goes only to InstantiatePopup; none of these methods use it
			// anywhere else.
			Popup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("personal_bonus_ids", manager, false);
			// Open runs before the list insertion, so if Open throws, the popup returned by
			// InstantiatePopup is never recorded in openPopups.
			Popup.Open(Caption, Condition, Icon, OnResult, OnClose);
			// Each call adds one entry with no check against what is already there, so calling a
			// Show method twice registers two popups.
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowIdTokenResult(PopupManager manager)
		{
			// Same as the bonus variant apart from the name, which is passed as written.
			Popup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("id_token", manager, false);
			Popup.Open(Caption, Condition, Icon, OnResult, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowRankingResult(PopupManager manager)
		{
			// Third argument false, as for the bonus and id-token variants.
			Popup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("coop_main_ranking_rank", manager, false);
			Popup.Open(Caption, Condition, Icon, OnResult, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowCardResult(PopupManager manager)
		{
			// Passes true as the third argument, unlike the three methods above; apart from the
			// name this bool is the only thing that changes.
			Popup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("mstCardID1", manager, true);
			Popup.Open(Caption, Condition, Icon, OnResult, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowDefaultResult(PopupManager manager)
		{
			// The name here is the one-character string "4", passed exactly as written.
			Popup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("4", manager, false);
			Popup.Open(Caption, Condition, Icon, OnResult, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowTypeResult(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("type", manager, false);
			Popup.Open(Caption, Condition, Icon, OnResult, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowAttackEffectResult(PopupManager manager)
		{
			// Another variant with true as the third argument, the same value the card variant
			// uses.
			Popup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("atkEff", manager, true);
			Popup.Open(Caption, Condition, Icon, OnResult, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowUserResult(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("userID", manager, false);
			Popup.Open(Caption, Condition, Icon, OnResult, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowSlashResult(PopupManager manager)
		{
			// The name is a single slash, passed as written like every other name in this class.
			Popup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("/", manager, false);
			Popup.Open(Caption, Condition, Icon, OnResult, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowRevievePopup(PopupManager manager)
		{
			// True again; after this call Popup points at this instance and no longer at any popup
			// opened earlier through this object.
			Popup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("common_revieve_popup_msg", manager, true);
			Popup.Open(Caption, Condition, Icon, OnResult, OnClose);
			PopupManager.openPopups.Add(Popup);
		}
	}

	/// <summary>
	/// オプションポップアップの表示処理
	/// </summary>
	private sealed class OptionMainState
	{
		/// <summary>
		/// Holds only the most recent option popup; each Show call replaces it, while the list
		/// keeps the earlier ones.
		/// </summary>
		internal PopupOptionMain OptionPopup;
		/// <summary>
		/// The single callback given to every option popup, whichever open method is used; it is
		/// read at call time, so set it first.
		/// </summary>
		internal System.Action OnConfirm;

		internal void ShowAchievementPopup(PopupManager manager)
		{
			// Uses OpenWithBuildVisibility instead of Open; both take only OnConfirm, so swapping
			// one for the other changes which popup method runs and nothing else here.
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("achieve_id", manager, true);
			OptionPopup.OpenWithBuildVisibility(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowDefaultOption(PopupManager manager)
		{
			// Plain Open with false as the third argument, matching the event raid variant that
			// follows.
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("PopupOptionMain", manager, false);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowEventRaidOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("mstEventRaidID", manager, false);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowTutorialOption(PopupManager manager)
		{
			// The name contains a slash and is passed whole; this method adds no path handling of
			// its own.
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("MenuPrefabs/TutorialManager", manager, true);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowDataTakeoverSuccessOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("data_takeover_regist_success_title", manager, true);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowGachaConsumeOption(PopupManager manager)
		{
			// OpenWithBuildVisibility paired with false, whereas the achievement variant pairs it
			// with true; the open method and the bool are chosen independently.
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("gacha_consume_confirm_popup_use_item", manager, false);
			OptionPopup.OpenWithBuildVisibility(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowUserIdOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("userID", manager, false);
			OptionPopup.OpenWithBuildVisibility(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowDeleteEffectOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("Delete Effect", manager, false);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowHelpUserDataOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("battle/getHelpUserDataList", manager, true);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowReleaseAlbumOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("album/releaseAlbum", manager, false);
			OptionPopup.OpenWithBuildVisibility(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowDataLinkConfirmOption(PopupManager manager)
		{
			// Multi-line text is passed as the name, escape sequences included, exactly as any
			// shorter name would be.
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("データの連携にはあらかじめ「データ登録」が必要です。\nデータを連携することによって登録していたデータを引き続き\nプレイすることが可能になります。\n\n「はい」を選択すると、MarvelousConnectの設定画面が表示されますので、\n「データ登録」を行ったSNSを選択後、画面の案内に従ってログインしてください。\n\nデータ連携を実行しますか？", manager, false);
			OptionPopup.OpenWithBuildVisibility(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowRefuseCountOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("refuseCounts", manager, true);
			OptionPopup.OpenWithBuildVisibility(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowAlbumMenuOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("album_menu_title", manager, false);
			OptionPopup.OpenWithBuildVisibility(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowSaveFileOption(PopupManager manager)
		{
			// The name includes a file extension and is still passed unchanged to
			// InstantiatePopup.
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("senbura_srv.sav", manager, false);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowEvolutionStatusOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("status_before_evolution", manager, true);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowAccessTokenOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("appAccessToken", manager, true);
			OptionPopup.OpenWithBuildVisibility(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowEventStoryOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("イベントストーリー", manager, true);
			OptionPopup.OpenWithBuildVisibility(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowBackgroundImageOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("background_image", manager, true);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowGachaDischargeOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("gacha_discharge_popup_normal_rate", manager, true);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowUnionSelectOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("unionSelectIndex", manager, false);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowVideoErrorOption(PopupManager manager)
		{
			// Again a long literal with embedded line breaks used as the name; Open then receives
			// only OnConfirm.
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("！！！動画再生エラー！！！\nコールバックを実行します", manager, true);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowUserNameOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("user_name", manager, false);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowQuestTitleOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("quest_title", manager, true);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowNewOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("new", manager, false);
			OptionPopup.OpenWithBuildVisibility(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowUserCardOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("userCardID", manager, false);
			OptionPopup.OpenWithBuildVisibility(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowRedOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("red", manager, true);
			OptionPopup.OpenWithBuildVisibility(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowMissionListOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("missionDataList", manager, false);
			OptionPopup.OpenWithBuildVisibility(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowOverlappingOption(PopupManager manager)
		{
			// The name keeps its trailing space, so it is not the same string as the one without
			// it.
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("overlapping ", manager, true);
			OptionPopup.OpenWithBuildVisibility(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowCardStatusOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("cardStatus", manager, true);
			OptionPopup.OpenWithBuildVisibility(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowUserLevelOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("mst_user_level", manager, true);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowEnemyHpOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("enemyHP", manager, false);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowRewardPackOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("mst_reward_pack_id", manager, false);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowBootOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("Boot", manager, false);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowCdnUrlOption(PopupManager manager)
		{
			// Passes true; the name goes to InstantiatePopup without any parsing in this class.
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("https://stg-cdn.studio.example", manager, true);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowMaxBpOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("beforeMaxBp", manager, true);
			OptionPopup.OpenWithBuildVisibility(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowCharaOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("charaID", manager, false);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowPaymentStoneOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("paymentStoneCount", manager, false);
			OptionPopup.OpenWithBuildVisibility(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowUnionOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("mstUnionID", manager, true);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowCharaIdOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("mst_chara_id", manager, true);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowEmissionsOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("emissions", manager, false);
			OptionPopup.OpenWithBuildVisibility(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowNotificationOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("jp.clinks.lib.notification.NotificationManager", manager, false);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowKamonOption(PopupManager manager)
		{
			// The "{0}" placeholder is part of the literal passed in; no formatting is applied to
			// it in this method.
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("kamon_{0}", manager, false);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowEnemyIdOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("mst_enemy_id", manager, false);
			OptionPopup.OpenWithBuildVisibility(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowCardSkillOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("mst_card_skill_id", manager, true);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowTabOffOption(PopupManager manager)
		{
			// Same as the method above: the placeholder is left in the name as written.
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("com_btn_tab_off_{0}", manager, false);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowDownloadVersionOption(PopupManager manager)
		{
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("downloadVersion", manager, false);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}

		internal void ShowDispLogOption(PopupManager manager)
		{
			// The name ends in a colon and a space, both passed through unchanged.
			OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("DispLog : ", manager, false);
			OptionPopup.Open(OnConfirm);
			PopupManager.openPopups.Add(OptionPopup);
		}
	}

	/// <summary>
	/// 引継ぎ確認ダイアログの表示処理
	/// </summary>
	private sealed partial class PopupTakeOverContext
	{
		/// <summary>
		/// Replaced by each Show call, so it holds only the latest take-over popup.
		/// </summary>
		internal PopupTakeOver TakeOverPopup;
		/// <summary>
		/// Caption and Message are forwarded together as the first two Open arguments and are not
		/// used by this class in any other way.
		/// </summary>
		internal string Caption;
		internal string Message;
		internal System.Action OnConfirm;
		/// <summary>
		/// OnCancel2 and OnCancel are separate fields passed to separate Open parameters; giving
		/// both the same delegate is allowed and simply means both slots invoke it.
		/// </summary>
		internal System.Action OnCancel2;
		internal System.Action OnCancel;

		internal void ShowBossAppearTakeOver(PopupManager manager)
		{
			// The name contains a slash and is passed whole, with true as the third argument.
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>("eventRaid/bossAppear", manager, true);
			// Argument order matches Open's parameters, with OnCancel2 placed before OnCancel;
			// swapping these in the call would move each callback into the other slot.
			TakeOverPopup.Open(Caption, Message, OnConfirm, OnCancel2, OnCancel);
			PopupManager.openPopups.Add(TakeOverPopup);
		}

		internal void ShowCardBattleThumbTakeOver(PopupManager manager)
		{
			// The name ends in an underscore and is passed as written, with false as the third
			// argument.
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>("card_btl_thum/ca_btl_thum_", manager, false);
			TakeOverPopup.Open(Caption, Message, OnConfirm, OnCancel2, OnCancel);
			PopupManager.openPopups.Add(TakeOverPopup);
		}

		internal void ShowMenuBattleTakeOver(PopupManager manager)
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>("MenuBattle", manager, true);
			TakeOverPopup.Open(Caption, Message, OnConfirm, OnCancel2, OnCancel);
			PopupManager.openPopups.Add(TakeOverPopup);
		}

		internal void ShowBackMenuTakeOver(PopupManager manager)
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>("back_menu", manager, false);
			TakeOverPopup.Open(Caption, Message, OnConfirm, OnCancel2, OnCancel);
			PopupManager.openPopups.Add(TakeOverPopup);
		}

		internal void ShowMissionRequirementTakeOver(PopupManager manager)
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>("mst_mission_requirement", manager, true);
			TakeOverPopup.Open(Caption, Message, OnConfirm, OnCancel2, OnCancel);
			PopupManager.openPopups.Add(TakeOverPopup);
		}

		internal void ShowVoiceActorTakeOver(PopupManager manager)
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>("chara_voice_actor", manager, true);
			TakeOverPopup.Open(Caption, Message, OnConfirm, OnCancel2, OnCancel);
			PopupManager.openPopups.Add(TakeOverPopup);
		}

		internal void ShowConnectionErrorTakeOver(PopupManager manager)
		{
			// A message-like literal is used as the name here; the Caption and Message fields
			// still supply the popup's text arguments to Open.
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>("通信に失敗しました\nタイトルに戻ります。", manager, true);
			TakeOverPopup.Open(Caption, Message, OnConfirm, OnCancel2, OnCancel);
			PopupManager.openPopups.Add(TakeOverPopup);
		}

		internal void ShowUserPointTakeOver(PopupManager manager)
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>("userPoint", manager, true);
			TakeOverPopup.Open(Caption, Message, OnConfirm, OnCancel2, OnCancel);
			PopupManager.openPopups.Add(TakeOverPopup);
		}

		internal void ShowToonShaderTakeOver(PopupManager manager)
		{
			// Name containing a slash and a space, passed verbatim with true.
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>("Custom/ToonCharacter Transparent", manager, true);
			TakeOverPopup.Open(Caption, Message, OnConfirm, OnCancel2, OnCancel);
			PopupManager.openPopups.Add(TakeOverPopup);
		}

		internal void ShowOpenMenuTakeOver(PopupManager manager)
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>("open_menu", manager, true);
			TakeOverPopup.Open(Caption, Message, OnConfirm, OnCancel2, OnCancel);
			PopupManager.openPopups.Add(TakeOverPopup);
		}

		internal void ShowDataLinkTakeOver(PopupManager manager)
		{
			// Reuses the same literal as the option class's data-link method, but builds a
			// PopupTakeOver with three callbacks where the option popup receives only OnConfirm.
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>("データの連携にはあらかじめ「データ登録」が必要です。\nデータを連携することによって登録していたデータを引き続き\nプレイすることが可能になります。\n\n「はい」を選択すると、MarvelousConnectの設定画面が表示されますので、\n「データ登録」を行ったSNSを選択後、画面の案内に従ってログインしてください。\n\nデータ連携を実行しますか？", manager, false);
			TakeOverPopup.Open(Caption, Message, OnConfirm, OnCancel2, OnCancel);
			// Registration comes last here as well, so a throwing Open leaves this popup out of
			// openPopups.
			PopupManager.openPopups.Add(TakeOverPopup);
		}
	}
}
