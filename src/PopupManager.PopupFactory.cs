/*
 * Builds popups from fixed string keys and records each one in the manager's shared open-popup
 * list. Each Show method calls PopupManager.InstantiatePopup with a key, the manager and a flag,
 * then calls Open on the new instance with arguments read from the enclosing object's fields, then
 * adds the instance to PopupManager.openPopups. Three holders share this pattern, each tied to one
 * component type: PopupFactory creates PopupUnlockStory, PerfumeSliderState creates
 * PopupTransferPerfumeSlider, and SkinShipParamUpState creates PopupSkinShipParamUpResult. Callers
 * fill the holder's fields first, because every Show method reads them at call time and nothing
 * here supplies defaults.
 */
using System;
using UnityEngine;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class PopupFactory
	{
		/// <summary>
		/// Reads Layer, Order, OnConfirm and OnCancel as they stand when called, so these must be
		/// set beforehand. Popup is overwritten on each call, so the holder keeps only the most
		/// recent instance while openPopups keeps them all.
		/// </summary>
		internal void ShowCommonMessage(PopupManager manager)
		{
			// Every method in PopupFactory requests PopupUnlockStory. Only the key string and the
			// boolean differ between them; here the boolean is false.
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("PopupCommonCustomeMessage", manager, false);
			// Open runs before the list add, so if Open throws, the instance already exists but is
			// never added to openPopups.
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			// openPopups is reached through the type name, so it is a static member shared by
			// every PopupManager and by all three holder classes in this file.
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowBannerImage(PopupManager manager)
		{
			// Same steps as ShowCommonMessage, but with true as the third argument. Callbacks go
			// to Open exactly as stored, null included, and nothing here checks them.
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("banner_image", manager, true);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowToonCharacter(PopupManager manager)
		{
			// The key contains a slash and a space and is passed unchanged, with no trimming or
			// path handling in this method.
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("Custom/ToonCharacter Lit", manager, true);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowOpenMenu(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("open_menu", manager, true);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowCorrelationCharaId(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("correlation_chara_id", manager, true);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowBattleRetry(PopupManager manager)
		{
			// Uses false as the flag, like ShowCommonMessage. Which methods pass true and which
			// pass false is fixed per method and cannot be chosen by the caller.
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("battle_retry_title", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowMstCardId(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("mstCardID", manager, true);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowSupport(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("Support", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowBlankTitle(PopupManager manager)
		{
			// The key is a single space, passed as is. InstantiatePopup gets it unchanged, since
			// this method does no trimming or validation.
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>(" ", manager, true);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowSilver(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("silver", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowMstCardLevel(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("mst_card_level", manager, true);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowDownload(PopupManager manager)
		{
			// The trailing slash is part of the literal and reaches InstantiatePopup untouched.
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("download/", manager, true);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowBracket(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("[", manager, true);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowOptionMenu(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("option_menu_popuptitel", manager, true);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowNumberFormat(PopupManager manager)
		{
			// The key is a literal string, and no formatting is applied to it here.
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("#,0", manager, true);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowCommonSymbolSlash(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("common_symbol_slash", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowServer(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("Server_", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowToonTransparent(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("Custom/ToonCharacter Transparent", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowFps(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("FPS:", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowEnemyName(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("enemy_name", manager, true);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowSkinshipEvolutionConfirm(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("skinship_evolution_confirm_popup_title", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowUnlockStory2(PopupManager manager)
		{
			// This key matches the name of the component type being requested. The flag is false.
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("PopupUnlockStory", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowWave(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("wave", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowMstCorrelationText(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("mst_correlation_txt_id", manager, true);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowAsterisk(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("*", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowNotificationManager(PopupManager manager)
		{
			// A dotted key is handled the same way as any other, passed straight through with the
			// flag set to true.
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("jp.clinks.lib.notification.NotificationManager", manager, true);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowGachaResultList(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("gachaResultList", manager, true);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowType(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("type", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowGold(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("gold", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowCoopRanking(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("coop_ranking_title", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowSkinshipCardList(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("skinshipCardList", manager, true);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowName(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("name", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowCharaMini(PopupManager manager)
		{
			// Ends in an underscore with nothing appended, so InstantiatePopup receives exactly
			// this string.
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("chara_mini/chara_mini_", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowIdToken(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("IDToken", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowTutorialBattleResult(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("tutorial/battleResult", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowCharaId(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("charaID", manager, true);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowCardStatusTitle(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("card_status_window_title", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowEnemyCardDataList(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("enemyCardDataList", manager, true);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowDecorView(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("getDecorView", manager, true);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowAppVersion(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("appVersion", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowSkillEffect(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupUnlockStory>("skill_effect2", manager, false);
			Popup.Open(Layer, Order, OnConfirm, OnCancel);
			// Last PopupFactory entry. Like the others, calling it twice opens two popups and adds
			// two entries to openPopups, because nothing checks for an existing one.
			PopupManager.openPopups.Add(Popup);
		}
	}

	/// <summary>
	/// Holds the arguments for PopupTransferPerfumeSlider.Open and the most recent instance it
	/// created. Each Show method passes the six argument fields in the same fixed order, so
	/// changing that signature means editing every method below.
	/// </summary>
	private sealed class PerfumeSliderState
	{
		/// <summary>
		/// Replaced on every Show call. Earlier instances stay reachable only through openPopups.
		/// </summary>
		internal PopupTransferPerfumeSlider	Popup;
		internal string						Text;
		/// <summary>
		/// Level, MaxLevel and Step go to Open without any check here. A Level above MaxLevel, or a
		/// Step of zero or less, reaches the popup unchanged.
		/// </summary>
		internal int						Level;
		internal int						MaxLevel;
		internal int						Step;
		/// <summary>
		/// The array reference is handed to Open as stored. A null here is not caught in this
		/// class.
		/// </summary>
		internal UnityEngine.Sprite[]		Icons;
		/// <summary>
		/// Receives an int from the popup. Leaving it null is not rejected here.
		/// </summary>
		internal System.Action<int>			OnSelected;

		/// <summary>
		/// Reads every argument field at call time, so all of them must be assigned before this
		/// call. The flag here is true.
		/// </summary>
		internal void ShowBeforeLevel(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("beforeLevel", manager, true);
			Popup.Open(Text, Level, MaxLevel, Step, Icons, OnSelected);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowUserBp(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("user_bp", manager, true);
			Popup.Open(Text, Level, MaxLevel, Step, Icons, OnSelected);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowSkinshipItemTransferError(PopupManager manager)
		{
			// Follows the same sequence: instantiate with flag true, open with the six stored
			// values, then register.
			Popup	= PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("SkinshipItemTransfer_Error", manager, true);
			Popup.Open(Text, Level, MaxLevel, Step, Icons, OnSelected);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowOkButton(PopupManager manager)
		{
			// The key is the literal "OK". The instance is still a PopupTransferPerfumeSlider and
			// gets the same six arguments as every sibling.
			Popup	= PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("OK", manager, true);
			Popup.Open(Text, Level, MaxLevel, Step, Icons, OnSelected);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowAdvLastContinue(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("adv_last_continue", manager, true);
			Popup.Open(Text, Level, MaxLevel, Step, Icons, OnSelected);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowCoopPoint(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("coop_point_28", manager, true);
			Popup.Open(Text, Level, MaxLevel, Step, Icons, OnSelected);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowPerfumeSlider(PopupManager manager)
		{
			// This key matches the component type name. The flag is false, unlike the methods
			// above it in this class.
			Popup	= PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("PopupTransferPerfumeSlider", manager, false);
			Popup.Open(Text, Level, MaxLevel, Step, Icons, OnSelected);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowBackButton(PopupManager manager)
		{
			// The flag is false here. Apart from the key, the steps match every other method in
			// this class.
			Popup	= PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("back", manager, false);
			Popup.Open(Text, Level, MaxLevel, Step, Icons, OnSelected);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowMaxLevel(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("max_level", manager, true);
			Popup.Open(Text, Level, MaxLevel, Step, Icons, OnSelected);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowMedalOffButton(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("com_btn_m_off_red", manager, false);
			Popup.Open(Text, Level, MaxLevel, Step, Icons, OnSelected);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowBattleContinueTitle(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("battle_continue_title", manager, false);
			Popup.Open(Text, Level, MaxLevel, Step, Icons, OnSelected);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowKamonSlot(PopupManager manager)
		{
			// The braces are part of the key literal. No string.Format call is made in this
			// method, so InstantiatePopup receives the text exactly as written.
			Popup	= PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("kamon_{0}", manager, false);
			Popup.Open(Text, Level, MaxLevel, Step, Icons, OnSelected);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowDeckEmptyTitle(PopupManager manager)
		{
			// Passes false. The popup gets Text, Level, MaxLevel, Step, Icons and OnSelected
			// exactly as the caller left them.
			Popup	= PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("unitedit_deck_empty_title", manager, false);
			Popup.Open(Text, Level, MaxLevel, Step, Icons, OnSelected);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowAtkType(PopupManager manager)
		{
			// Passes true. Open runs before registration, so a failure in Open leaves this
			// instance out of openPopups.
			Popup	= PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("atk_type", manager, true);
			Popup.Open(Text, Level, MaxLevel, Step, Icons, OnSelected);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowMainColor(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("main_color", manager, true);
			Popup.Open(Text, Level, MaxLevel, Step, Icons, OnSelected);
			PopupManager.openPopups.Add(Popup);
		}
		internal void ShowNameSelect(PopupManager manager)
		{
			// The key "name" is also used by ShowName in PopupFactory, but that call requests
			// PopupUnlockStory with flag false. This one requests PopupTransferPerfumeSlider with
			// flag true, so the two calls differ in type and flag.
			Popup	= PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("name", manager, true);
			Popup.Open(Text, Level, MaxLevel, Step, Icons, OnSelected);
			PopupManager.openPopups.Add(Popup);
		}
	}

	private sealed partial class SkinShipParamUpState
	{
		/// <summary>
		/// Overwritten by either Show method below, so only the latest popup of this kind stays
		/// reachable from the holder.
		/// </summary>
		internal PopupSkinShipParamUpResult	Popup;
		/// <summary>
		/// Title, Message and OnClose are forwarded in that order to whichever open method is
		/// called. Nothing here substitutes values for null or empty strings.
		/// </summary>
		internal string						Title;
		internal string						Message;
		internal System.Action				OnClose;

		/// <summary>
		/// Instantiates with flag false, opens through Open, then registers the instance in
		/// openPopups.
		/// </summary>
		internal void ShowChapterParamUp(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupSkinShipParamUpResult>("chapter_id", manager, false);
			Popup.Open(Title, Message, OnClose);
			PopupManager.openPopups.Add(Popup);
		}
		/// <summary>
		/// Also uses flag false, but opens through OpenShownPopupNjogCallback rather than Open. It
		/// passes the same three fields, so the two methods differ in key and opening call.
		/// </summary>
		internal void ShowSkillParamUp(PopupManager manager)
		{
			Popup	= PopupManager.InstantiatePopup<PopupSkinShipParamUpResult>("mst_skill", manager, false);
			// Receives the same Title, Message and OnClose as ShowChapterParamUp. Only the method
			// called on the popup changes.
			Popup.OpenShownPopupNjogCallback(Title, Message, OnClose);
			// Registers after opening, matching every other Show method in this file, so all
			// popups created here end up in the same static list.
			PopupManager.openPopups.Add(Popup);
		}
	}
}
