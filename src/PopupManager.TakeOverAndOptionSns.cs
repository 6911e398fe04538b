/*
 * Opens popups for PopupManager through two nested helpers: PopupTakeOverContext creates
 * PopupTakeOver instances and OptionSnsOpener creates PopupOptionSns instances. Every Show method
 * runs the same three steps. It creates the popup with the static InstantiatePopup, passing a
 * fixed string key, the given manager and a bool flag. It then opens the popup with values already
 * stored on the helper and appends it to the static openPopups list, which both helpers share.
 * Those stored values are read only when a Show method runs, so a caller has to set them before
 * calling it. Within each helper, the methods differ only in the key and flag they pass.
 */
using UnityEngine;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	// ---------------------------------------------------------------------
	// TakeOver
	// ---------------------------------------------------------------------
	private sealed partial class PopupTakeOverContext
	{
		/// <summary>
		/// Opens a PopupTakeOver under the key "damageList" with the flag false. Every other Show
		/// method in this class repeats these same three statements with only the key and flag
		/// changed, so a change to the sequence has to be made in each method separately.
		/// </summary>
		internal void ShowDamageList( PopupManager manager )
		{
			// The new instance replaces whatever TakeOverPopup held before. A popup opened earlier
			// through this context stays in openPopups, but this field then refers only to the
			// newest one.
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "damageList", manager, false );
			// Caption, Message and the three callbacks are read here, at call time, so they must
			// be assigned before any Show method runs. OnConfirm, OnCancel2 and OnCancel are
			// passed positionally in this order by every method in the class, so swapping two
			// would bind a handler to a different parameter of Open.
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			// Registration happens after Open, so the popup joins the shared openPopups list only
			// once Open has returned. If Open throws, the instance is still stored in
			// TakeOverPopup but is never added to the list.
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowDamageList

		internal void ShowBanner( PopupManager manager )
		{
			// The key contains a path separator and is handed to InstantiatePopup unchanged; this
			// method does not split or rewrite it.
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "banner/banner_01", manager, false );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowBanner

		internal void ShowPlus( PopupManager manager )
		{
			// The flag is true here, unlike in ShowDamageList and ShowBanner. This class never
			// reads the flag itself and only forwards it to InstantiatePopup.
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "+", manager, true );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowPlus

		internal void ShowTakeOverByName( PopupManager manager )
		{
			// The key is the same text as the popup type's name. It is only a string literal, so
			// renaming the PopupTakeOver type would not change it.
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "PopupTakeOver", manager, false );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowTakeOverByName

		internal void ShowAttackEffect( PopupManager manager )
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "atkEff", manager, true );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowAttackEffect

		internal void ShowLoginHash( PopupManager manager )
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "loginHash", manager, false );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowLoginHash

		internal void ShowObjectLabel( PopupManager manager )
		{
			// The key begins with a space, and the space is passed along with it. Trimming the
			// literal would hand InstantiatePopup a different string.
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( " Object", manager, true );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowObjectLabel

		internal void ShowFormattedPair( PopupManager manager )
		{
			// The braces only look like format placeholders: no string.Format runs here, so
			// InstantiatePopup receives "{0} / {1}" exactly as written.
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "{0} / {1}", manager, false );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowFormattedPair

		internal void ShowCadIcon( PopupManager manager )
		{
			// As in ShowFormattedPair, the {0} in this key is not filled in before the call, so
			// the literal text including the braces is what gets passed.
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "cad_icon_{0}", manager, true );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowCadIcon

		internal void ShowAlbumMenu( PopupManager manager )
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "album_menu_title", manager, true );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowAlbumMenu

		internal void ShowVoiceDownload( PopupManager manager )
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "voiceDownloadData", manager, true );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowVoiceDownload

		internal void ShowResultData( PopupManager manager )
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "resultData", manager, false );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowResultData

		internal void ShowCharaFace( PopupManager manager )
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "chara_face", manager, false );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowCharaFace

		internal void ShowStillStoryTitle( PopupManager manager )
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "stillstory_title", manager, false );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowStillStoryTitle

		internal void ShowFour( PopupManager manager )
		{
			// The key is the one-character text "4". Like every other key here it is a string
			// literal, not a count or an index.
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "4", manager, true );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowFour

		internal void ShowTotalPower( PopupManager manager )
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "totalPower", manager, false );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowTotalPower

		internal void ShowGachaName( PopupManager manager )
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "gachaDisplayName", manager, false );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowGachaName

		internal void ShowSlash( PopupManager manager )
		{
			// The whole key is a single slash, with the flag false, passed without any joining or
			// path handling.
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "/", manager, false );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowSlash

		internal void ShowId( PopupManager manager )
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "id", manager, true );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowId

		internal void ShowSkinshipTransfer( PopupManager manager )
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "skinship_transfer_popup_title", manager, false );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowSkinshipTransfer

		internal void ShowCorrelationId( PopupManager manager )
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "mstCorrelationID", manager, true );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowCorrelationId

		internal void ShowUserItemList( PopupManager manager )
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "userItemList", manager, true );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowUserItemList

		internal void ShowSoundOptions( PopupManager manager )
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "option_gameoption_section_sound", manager, false );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowSoundOptions

		internal void ShowUseId( PopupManager manager )
		{
			// This key also reaches InstantiatePopup with its {0} placeholder unformatted, and
			// with the flag set to true.
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "UseID={0}", manager, true );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowUseId

		/// <summary>
		/// Although the method name ends in 3, the key it passes is "description" with no suffix.
		/// </summary>
		internal void ShowDescription3( PopupManager manager )
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "description", manager, false );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowDescription3

		internal void ShowMissionAchieveResult( PopupManager manager )
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "result_mission_title_achive", manager, false );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowMissionAchieveResult

		internal void ShowGetWindow( PopupManager manager )
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "getWindow", manager, false );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowGetWindow

		internal void ShowBackMenu( PopupManager manager )
		{
			// OptionSnsOpener.ShowBackMenuOption passes the same key, back_menu, with the same
			// flag, true. That method creates a PopupOptionSns instead, so the two calls produce
			// popups of different types.
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "back_menu", manager, true );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowBackMenu

		internal void ShowSkillInfo( PopupManager manager )
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "skill_info", manager, true );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowSkillInfo

		internal void ShowEventRaidId( PopupManager manager )
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "mstEventRaidID", manager, false );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowEventRaidId

		internal void ShowRightButton( PopupManager manager )
		{
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "rightBtnName", manager, true );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowRightButton

		internal void ShowAreaId( PopupManager manager )
		{
			// ShowAreaOption in OptionSnsOpener uses this same areaID key but passes the flag
			// true, while this method passes false.
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "areaID", manager, false );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowAreaId

		internal void ShowPercent( PopupManager manager )
		{
			// ShowPercentOption uses the same "%" key with the opposite flag, false, and creates a
			// PopupOptionSns instead of a PopupTakeOver.
			TakeOverPopup = PopupManager.InstantiatePopup<PopupTakeOver>( "%", manager, true );
			TakeOverPopup.Open( Caption, Message, OnConfirm, OnCancel2, OnCancel );
			PopupManager.openPopups.Add( TakeOverPopup );
		} // ShowPercent
	} // PopupTakeOverContext

	// ---------------------------------------------------------------------
	// OptionSns
	// ---------------------------------------------------------------------
	private sealed partial class OptionSnsOpener
	{
		/// <summary>
		/// Holds the most recently opened PopupOptionSns. Every Show method below overwrites it,
		/// and none of them clears it, so it keeps pointing at the last popup even after that popup
		/// has closed.
		/// </summary>
		internal PopupOptionSns OptionSns;
		/// <summary>
		/// The delegate is read when a Show method runs and passed to Open at that moment.
		/// Assigning a different delegate afterwards changes only popups opened later, not one that
		/// is already open.
		/// </summary>
		internal System.Action OnClosed;

		/// <summary>
		/// Follows the same three steps as the take-over methods, except that Open receives only
		/// OnClosed and no caption, message or confirm and cancel handlers. Here the key is a
		/// slash-separated path and the flag is true.
		/// </summary>
		internal void ShowRaidBackground( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "event/raid/background_01", manager, true );
			OptionSns.Open( OnClosed );
			// This is the same static openPopups list the take-over popups are added to, so the
			// list holds both PopupTakeOver and PopupOptionSns instances.
			PopupManager.openPopups.Add( OptionSns );
		} // ShowRaidBackground

		internal void ShowZero( PopupManager manager )
		{
			// The key is the two-character text "00". Because it is a string, the leading zero is
			// kept exactly as written.
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "00", manager, true );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowZero

		internal void ShowExp( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "exp", manager, false );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowExp

		internal void ShowOpenFlag( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "open_flg", manager, true );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowOpenFlag

		internal void ShowCharaId( PopupManager manager )
		{
			// ShowCharaIdOption passes this same key with the same flag, false, so the two methods
			// make identical calls.
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "charaID", manager, false );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowCharaId

		internal void ShowUniteditSell( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "unitedit_sell_popup_title", manager, true );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowUniteditSell

		internal void ShowDllList( PopupManager manager )
		{
			// The key includes a file extension and is passed verbatim. This method does not strip
			// or check it.
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "dllist.txt", manager, true );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowDllList

		internal void ShowEmptyMenu( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "MenuEmpty", manager, false );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowEmptyMenu

		internal void ShowCardLevel( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "cardLevel", manager, false );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowCardLevel

		internal void ShowUserName( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "userName", manager, true );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowUserName

		internal void ShowBattleLoseMessage( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "battle_lose_message", manager, false );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowBattleLoseMessage

		internal void ShowTipsType( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "tipsType", manager, false );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowTipsType

		internal void ShowBackMenuOption( PopupManager manager )
		{
			// Shares the key and flag with PopupTakeOverContext.ShowBackMenu. Only the generic
			// type argument differs between the two calls.
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "back_menu", manager, true );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowBackMenuOption

		internal void ShowCardRate( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "card_rate", manager, false );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowCardRate

		internal void ShowStoryEventList( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "story/eventList", manager, false );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowStoryEventList

		internal void ShowQueryPage( PopupManager manager )
		{
			// The key is the three-character literal "?p=" and is handed over unchanged, with
			// nothing appended to it.
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "?p=", manager, false );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowQueryPage

		internal void ShowAreaOption( PopupManager manager )
		{
			// The same areaID key is used by PopupTakeOverContext.ShowAreaId with the flag false.
			// Here the flag is true.
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "areaID", manager, true );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowAreaOption

		internal void ShowAlbumFlag( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "albumFlag", manager, false );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowAlbumFlag

		internal void ShowOpenBracket( PopupManager manager )
		{
			// The key is a lone opening bracket. No matching closing bracket is added anywhere in
			// this method.
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "[", manager, false );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowOpenBracket

		internal void ShowUnionSort( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "union_sort", manager, true );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowUnionSort

		internal void ShowResultReward( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "result_reward_cammaformat", manager, false );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowResultReward

		internal void ShowRaidBoss( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "raid_boss_image", manager, false );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowRaidBoss

		internal void ShowBattle( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "Battle", manager, true );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowBattle

		internal void ShowOptionSnsDefault( PopupManager manager )
		{
			// As with the take-over key named after its type, this literal matches the
			// PopupOptionSns type name but is not tied to that name.
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "PopupOptionSns", manager, false );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowOptionSnsDefault

		internal void ShowCharaHeight( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "chara_height", manager, true );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowCharaHeight

		internal void ShowPersonalBonusIds( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "getPersonalBonusIDs", manager, false );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowPersonalBonusIds

		internal void ShowCharaIdOption( PopupManager manager )
		{
			// Makes exactly the same calls as ShowCharaId: the same charaID key, the flag false,
			// and the same OnClosed callback. Calling either method has the same effect.
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "charaID", manager, false );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowCharaIdOption

		internal void ShowCardId( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "mstCardID", manager, true );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowCardId

		internal void ShowTroopSelect( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "battlemenu_troopselect_non_card", manager, false );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowTroopSelect

		internal void ShowComma( PopupManager manager )
		{
			// The key is a single comma, passed with the flag true.
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( ",", manager, true );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowComma

		internal void ShowPercentOption( PopupManager manager )
		{
			// The same "%" key opens a PopupTakeOver in ShowPercent with the flag true. Here it
			// opens a PopupOptionSns with the flag false.
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "%", manager, false );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowPercentOption

		internal void ShowLotsId( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "lotsID", manager, false );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowLotsId

		internal void ShowBushoPlusLevel( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "result_busho_plus_lv", manager, true );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowBushoPlusLevel

		internal void ShowNetworkError( PopupManager manager )
		{
			// The key contains a space and a trailing period and is passed exactly as written.
			// This method gives Open only OnClosed, so the text is never supplied to Open as a
			// message.
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "Network error.", manager, true );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowNetworkError

		internal void ShowMarketUrl( PopupManager manager )
		{
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "market_url", manager, false );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowMarketUrl

		internal void ShowUserNickname( PopupManager manager )
		{
			// Like ShowUserName, this passes the flag true. The two methods differ only in their
			// key.
			OptionSns = PopupManager.InstantiatePopup<PopupOptionSns>( "userNickname", manager, true );
			OptionSns.Open( OnClosed );
			PopupManager.openPopups.Add( OptionSns );
		} // ShowUserNickname
	} // OptionSnsOpener
}
