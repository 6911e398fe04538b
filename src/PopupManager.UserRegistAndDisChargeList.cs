/*
 * Builds two kinds of popup, PopupUserRegist and PopupGachaDisChargeList, each through a short
 * method that asks PopupManager.InstantiatePopup for an instance, opens it with state held on the
 * calling object, and records it in the shared PopupManager.openPopups collection. Each
 * InstantiatePopup call gets a string key, the manager passed in, and a true or false flag.
 * UserRegistCall opens its popup with Message and Callback, while GachaDisChargeListState opens
 * its popup with Message, Info and Priority. The fields must be set before a Create method runs,
 * because they are read only at the moment Open is called. Every method stores the new instance in
 * Popup, so a later call on the same object replaces that reference while nothing here removes the
 * earlier instance from openPopups.
 */
using System;
using UnityEngine;
public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class UserRegistCall
	{
		/// <summary>
		/// Every method in this class runs the same three steps in a fixed order: instantiate with
		/// a key and flag, open with Message and Callback, then register in openPopups. Popup has
		/// to be assigned first because Open is called on it. Registering last means an exception
		/// from InstantiatePopup or Open leaves openPopups unchanged, and a null result from
		/// InstantiatePopup throws at Open before anything is added.
		/// </summary>
		internal void CreateStatusUnionPopup(PopupManager manager)
		{
			// The flag here is true. Within this class the methods differ only in the key string
			// and in this flag, both of which are forwarded unchanged.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("status_union", manager, true);
			// Message and Callback are read at this moment, so whatever they hold now is what this
			// instance receives. Assigning them after the call does not reach this popup through
			// this method.
			Popup.Open(Message, Callback);
			// openPopups is reached through the type name, so one collection is shared by every
			// UserRegistCall and GachaDisChargeListState object. Each Create call adds one entry
			// to it.
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Same body as CreateStatusUnionPopup apart from the key string.
		/// </summary>
		internal void CreateUserInfoPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("userInfo", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// This method passes false as the flag, unlike the two methods above; nothing else in the
		/// body differs.
		/// </summary>
		internal void CreateVoiceManageMenuPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("VoiceManageMenu", manager, false);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// The flag is false here as well. Only the key changes from CreateVoiceManageMenuPopup.
		/// </summary>
		internal void CreateOptionMainPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("PopupOptionMain", manager, false);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreatePlaceholderPopup(PopupManager manager)
		{
			// The key is the literal "0", passed as-is. This method does no lookup or conversion
			// of it.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("0", manager, false);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateDownloadVersionPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("downloadVersion", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateMaxFollowPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("user_max_follow", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateFormatPopup(PopupManager manager)
		{
			// The key is passed verbatim to InstantiatePopup, and no formatting is applied to it
			// in this method.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("#,0", manager, false);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateTurnIdPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("turnID", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateEventRaidPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("mstEventRaidID", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateUnitListPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("unit/unitList", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateCommonFilterPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("common_filter", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateCardIdPopup(PopupManager manager)
		{
			// The key "mstCardID5" is distinct from the "mstCardID" key used by
			// GachaDisChargeListState.CreateCardPopup. The two calls also differ in flag (false
			// here, true there) and in the popup type requested.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("mstCardID5", manager, false);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateProfileWindowPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("profile_window_title", manager, false);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateMainStoryUnlockPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("mainstory_unlock_use", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateGachaDisplayPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("gachaDisplayId", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateSpecialSkillPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("specialSkillInfo", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateUserIdPopup(PopupManager manager)
		{
			// The flag is false, whereas CreateUserIdLookupPopup at the end of this class uses the
			// key "user_id" with true.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("userID", manager, false);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreatePathPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("path", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateBackMenuPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("back_menu", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateMenuMoviePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("MenuMovie", manager, false);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateOkPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("OK", manager, false);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateObjectPopup(PopupManager manager)
		{
			// The key keeps its leading space, so any edit to this literal changes what
			// InstantiatePopup receives.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>(" Object", manager, false);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateCorrelationTextPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("mst_correlation_txt_id", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateBonusDataListPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("bonusDataList", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateAttackEffectPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("atkEff", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateCharaIdPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("mst_chara_id", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateCommonButtonPopup(PopupManager manager)
		{
			// The braces in this key are not filled in here. The literal, placeholder included,
			// goes to InstantiatePopup exactly as written.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("com_btn_l_{0}", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateCharaTypePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("chara_type", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateSkillEffectPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("skillEff", manager, false);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateCharaPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("mst_chara", manager, false);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateBattleSelectPvpPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("battleselect_pvp", manager, false);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateNamePopup(PopupManager manager)
		{
			// Same key as GachaDisChargeListState.CreateNameGachaPopup. This call requests
			// PopupUserRegist with the flag false, while that one requests PopupGachaDisChargeList
			// with true.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("name", manager, false);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateWildcardPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("*", manager, false);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateElementIdPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("element_id", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateCdnUrlPopup(PopupManager manager)
		{
			// The key string is passed as it stands; like every key in this class it is only
			// forwarded, never checked.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("https://dev-cdn.example", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateEndFlagPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("end_flag", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateEnemyDataListPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("enemyDataList", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateUserRegistPopup(PopupManager manager)
		{
			// This key matches the PopupUserRegist type name, and the flag is false.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("PopupUserRegist", manager, false);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateUserIdLookupPopup(PopupManager manager)
		{
			// This is the last of the UserRegistCall builders. After it returns, Popup refers to
			// this instance until another Create method on the same object runs.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>("user_id", manager, true);
			Popup.Open(Message, Callback);
			PopupManager.openPopups.Add(Popup);
		}
	}

	private sealed partial class GachaDisChargeListState
	{
		/// <summary>
		/// Holds the instance built by the most recent Create call on this object. It starts as
		/// null, the C# default for a reference field, until a method assigns it.
		/// </summary>
		internal PopupGachaDisChargeList Popup;

		/// <summary>
		/// Forwarded as the first argument to Open in every method of this class.
		/// </summary>
		internal string Message;

		/// <summary>
		/// Passed to Open as given. These methods never read or check it, so a null value reaches
		/// the popup unchanged.
		/// </summary>
		internal ResponseParser Info;

		/// <summary>
		/// Third argument to Open. No range or sign check happens here, so zero or negative values
		/// are forwarded as they are.
		/// </summary>
		internal int Priority;

		/// <summary>
		/// Follows the same instantiate, open, register order as the UserRegistCall methods, but
		/// Open receives Message, Info and Priority instead of a callback. Every method in this
		/// class has this shape and varies only in key and flag.
		/// </summary>
		internal void CreateSkinshipWindowPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("skinship_window_title", manager, false);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateGachaZeroPopup(PopupManager manager)
		{
			// CreateGachaZeroFallbackPopup uses this same "00" key with false; the flag is the
			// only difference between the two bodies.
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("00", manager, true);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateCharaLetterPopup(PopupManager manager)
		{
			// The key ends with an underscore and is used exactly as written, with nothing
			// appended before the call.
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("chara_letter/chara_letter_", manager, false);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreatePresentBoxPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("PresentBox", manager, false);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateCardPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("mstCardID", manager, true);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateAndPathPopup(PopupManager manager)
		{
			// The flag is true here, while CreateStoryPopup below passes false with a key of
			// similar shape.
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("/and", manager, true);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateStoryPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("story/", manager, false);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateMainStoryVoiceMenuPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("MainStoryVoiceMenu", manager, false);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateFavoriteCharaPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("correlation/favoriteChara", manager, true);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateCardPathPopup(PopupManager manager)
		{
			// The key ends with a slash and is forwarded untouched, with the flag true.
			// CreateBattlePathPopup uses a similar key with false.
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("card/", manager, true);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateSelectArmyPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("select_army_id", manager, true);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateGachaZeroFallbackPopup(PopupManager manager)
		{
			// Differs from CreateGachaZeroPopup only in passing false, so both produce
			// PopupGachaDisChargeList instances from the same key.
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("00", manager, false);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateNameGachaPopup(PopupManager manager)
		{
			// The "name" key also appears in UserRegistCall.CreateNamePopup. Here the flag is true
			// and the popup type is PopupGachaDisChargeList.
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("name", manager, true);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateGrayPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("gray", manager, false);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateTypePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("type", manager, true);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateBattlePathPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("battle/", manager, false);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateEnemyIdPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("mst_enemy_id", manager, false);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateStillStoryMenuPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("MenuStillStory", manager, true);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateAdvSkipConfirmPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("adv_skip_conf_message", manager, true);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateColorWhitePopup(PopupManager manager)
		{
			// The key is handed to InstantiatePopup untouched. This method does not interpret it.
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("#ffffffff", manager, true);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateGachaConsumeConfirmPopup(PopupManager manager)
		{
			// The flag is true. Message, Info and Priority are read at this moment, as in every
			// other method here.
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("gacha_consume_confirm_popup_get_battle", manager, true);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateNewFlagPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("newflag", manager, false);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateTimelinePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("SETimeline", manager, false);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateScriptNamePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("scriptName", manager, false);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateGachaDisChargeListPopup(PopupManager manager)
		{
			// The key matches the PopupGachaDisChargeList type name, with the flag false.
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("PopupGachaDisChargeList", manager, false);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateReadFilePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("ReadFile", manager, true);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateBattleStatePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("battleState", manager, false);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateFailedIdPopup(PopupManager manager)
		{
			// The key contains spaces and is passed as a single literal.
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("Failed to ID", manager, false);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateWaitPopup(PopupManager manager)
		{
			// This is the final builder. As with every method here, a second call on the same
			// object overwrites Popup, and openPopups then holds both instances unless other code
			// removes one.
			Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("wait", manager, false);
			Popup.Open(Message, Info, Priority);
			PopupManager.openPopups.Add(Popup);
		}
	}
}
