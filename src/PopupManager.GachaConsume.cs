/*
 * Builds popup components, opens them with values held in two nested state objects, and records
 * them in a shared list. Every Show method follows the same path: it calls
 * PopupManager.InstantiatePopup with a fixed component type, a string literal and a boolean,
 * stores the instance in its state object's field, calls Open with the state's current values, and
 * adds the instance to the static openPopups list. The state fields must be filled before any Show
 * call, because Open reads them at that moment. A second Show call on the same state overwrites
 * the stored reference, and this code does not take the earlier popup out of openPopups.
 */
using UnityEngine;
using UnityEngine.UI;


//
// PopupManager
//
public partial class PopupManager : CommonBehaviour<PopupManager>
{
	//
	// Gacha consume confirm
	//
	private sealed partial class GachaConsumeState
	{
		//
		//
		internal void ShowBossAppearPopup( PopupManager manager )
		{
			// The key and the trailing false go to InstantiatePopup unchanged. The returned
			// instance replaces ConfirmPopup, so the field only ever reaches the most recent popup
			// built from this state.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "battle_bossappear_wave_", manager, false ) ;
			// Open takes all eleven state values in a fixed order, including the OnConfirm
			// delegate. Changing a field after this line does not call Open again, so the popup
			// keeps whatever values were read here.
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			// Registration comes after Open, so if Open throws, the popup is never added.
			// openPopups is a static member reached through the type name, so every caller in this
			// file shares the same list.
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowOnPopup( PopupManager manager )
		{
			// This is the same instantiate, open and register sequence as ShowBossAppearPopup.
			// Only the key and the third argument differ: true here instead of false.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "on", manager, true ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowOpenMenuPopup( PopupManager manager )
		{
			// The third argument is false, as in ShowBossAppearPopup. Apart from the key, this
			// method's call to InstantiatePopup matches that one exactly.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "open_menu", manager, false ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowUnitSkillPopup( PopupManager manager )
		{
			// The third argument is true. Because ConfirmPopup is assigned before Open, the field
			// already points to this instance if Open fails.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "mst_unit_skill_id", manager, true ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowAttackSePopup( PopupManager manager )
		{
			// The key reaches InstantiatePopup unchanged. No check is made on the returned
			// instance, so a null result would throw at the Open call on the next line.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "atkSeNo", manager, false ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowWeekFridayPopup( PopupManager manager )
		{
			// Each of these methods replaces ConfirmPopup without closing the previous one.
			// Calling two Show methods in a row leaves both popups in openPopups.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "common_week_friday", manager, false ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowNewlinePopup( PopupManager manager )
		{
			// The C# literal "\\n" is two characters, a backslash followed by the letter n, not a
			// line break. That exact two-character string is what InstantiatePopup receives.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "\\n", manager, true ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowSelectedCardPopup( PopupManager manager )
		{
			// The third argument is true. The state fields read by Open are the same ones every
			// other Show method on this object reads.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "selected_card_id", manager, true ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowSettlementPopup( PopupManager manager )
		{
			// The third argument is false. Apart from the key and this flag, the path is identical
			// to the methods above.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "settlementID", manager, false ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowTypePopup( PopupManager manager )
		{
			// The same "type" literal is also used by UserRegistCall.ShowTypeRegistPopup, but
			// there the generic type is PopupUserRegist and the third argument is false. The two
			// calls differ in both arguments.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "type", manager, true ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowGrayPopup( PopupManager manager )
		{
			// The third argument is true. Open and registration follow the same order as in every
			// other method here.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "gray", manager, true ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowVoicePopup( PopupManager manager )
		{
			// The key is a non-ASCII literal. It reaches InstantiatePopup exactly as written, with
			// no conversion in this code.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "ボイス", manager, false ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowUpPopup( PopupManager manager )
		{
			// This key starts with an uppercase letter, and the string is passed as written. The
			// third argument is true.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "Up", manager, true ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowWhiteButtonPopup( PopupManager manager )
		{
			// The third argument is false. The resulting instance goes into both ConfirmPopup and
			// openPopups.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "com_btn_m_off_white", manager, false ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowSortPopup( PopupManager manager )
		{
			// Open is called with the state's values as they stand when this method runs. It does
			// not see values from an earlier Show call.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "sort_no", manager, false ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowSePopup( PopupManager manager )
		{
			// The third argument is true. The same sequence applies: assign the field, then Open,
			// then Add.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "se_", manager, true ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowUserNamePopup( PopupManager manager )
		{
			// Only the key and the boolean vary among these methods. The eleven Open arguments are
			// always taken from the same fields.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "user_name", manager, true ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowEventRaidPopup( PopupManager manager )
		{
			// The third argument is true. Nothing here prevents adding another popup while one
			// from this state is still in openPopups.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "mstEventRaidID", manager, true ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowArmySelectPopup( PopupManager manager )
		{
			// The third argument is false. If InstantiatePopup throws, ConfirmPopup keeps its
			// previous value and nothing is added to the list.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "ArmySelect", manager, false ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowBackMenuPopup( PopupManager manager )
		{
			// The third argument is true. Registration in the static list is the last step, as in
			// every sibling method.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "back_menu", manager, true ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowGachaConsumeConfirmPopup( PopupManager manager )
		{
			// This key is spelled the same as the generic type name, PopupGachaConsumeConfirm. The
			// third argument is false.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "PopupGachaConsumeConfirm", manager, false ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowRewardDataPopup( PopupManager manager )
		{
			// The third argument is false. The instance is opened before it is added to
			// openPopups.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "rewardData", manager, false ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowUsmPopup( PopupManager manager )
		{
			// This key begins with a dot and is passed through unchanged. The third argument is
			// false.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( ".usm", manager, false ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowRaidBossPopup( PopupManager manager )
		{
			// The third argument is false. Repeated calls append one entry to openPopups per call.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "mst_raid_boss_id", manager, false ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowNextScenePopup( PopupManager manager )
		{
			// The third argument is true. All of OnConfirm, Caption and Flags are read from the
			// state at this point.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "nextScene", manager, true ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowNextDataPopup( PopupManager manager )
		{
			// The third argument is true. This is the same path as ShowNextScenePopup, with only a
			// different key.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "next_data", manager, true ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowStartTimePopup( PopupManager manager )
		{
			// The third argument is true. ConfirmPopup ends up holding this instance once the
			// method returns.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "start_time", manager, true ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowStoryScriptPopup( PopupManager manager )
		{
			// The third argument is false. The field assignment comes before Open, as in all the
			// other methods.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "story_script_name", manager, false ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowUserIdPopup( PopupManager manager )
		{
			// The third argument is false. This key and the one in ShowUserIdKeyPopup are distinct
			// strings passed to the same call.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "usrId", manager, false ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowUserIdKeyPopup( PopupManager manager )
		{
			// The third argument is false. Apart from the key, this matches ShowUserIdPopup
			// exactly.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "user_id", manager, false ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowParam1Popup( PopupManager manager )
		{
			// The third argument is true. The list addition happens only once Open has returned.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "param1", manager, true ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowDeleteFilePopup( PopupManager manager )
		{
			// The third argument is false. This code does not remove entries from openPopups.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "DeleteFile", manager, false ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowBillingFinishPopup( PopupManager manager )
		{
			// The key is a longer literal, passed as is. The third argument is false.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "billing_untreated_finish_message", manager, false ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowBeforeExpPopup( PopupManager manager )
		{
			// The third argument is true. The path is identical to the sibling methods.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "beforeExp", manager, true ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowSetFlagsPopup( PopupManager manager )
		{
			// The third argument is false. Flags is one of the values Open receives here;
			// reassigning it afterwards does not reach this popup.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "setFlags", manager, false ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
		//
		//
		internal void ShowPreboxSubtitlePopup( PopupManager manager )
		{
			// This is the last gacha state method. Its third argument is true, and it uses the
			// same instantiate, open and register order.
			ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>( "menu_prebox_recieved_subtitle", manager, true ) ;
			ConfirmPopup.Open( Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags ) ;
			PopupManager.openPopups.Add( ConfirmPopup ) ;
		}
	}

	//
	// User regist
	//
	private sealed partial class UserRegistCall
	{
		/// <summary>
		/// Holds the popup most recently created by any Show method on this object. Each call
		/// overwrites it without closing the previous popup.
		/// </summary>
		internal PopupUserRegist Popup ;
		/// <summary>
		/// Passed as the first argument to PopupUserRegist.Open. Nothing here checks it, so a null
		/// value goes through as is.
		/// </summary>
		internal string Message ;
		/// <summary>
		/// Handed to Open together with Message. This code never invokes it, so when it runs and
		/// with which three strings is decided by PopupUserRegist.
		/// </summary>
		internal System.Action<string, string, string> Callback ;

		//
		//
		internal void ShowBgmOptionPopup( PopupManager manager )
		{
			// This follows the same instantiate, open and register order as the gacha state. The
			// difference is that Open here takes only Message and Callback.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>( "option_gameoption_section_bgm", manager, false ) ;
			Popup.Open( Message, Callback ) ;
			PopupManager.openPopups.Add( Popup ) ;
		}
		//
		//
		internal void ShowIdPopup( PopupManager manager )
		{
			// The third argument is true. Popup is assigned before Open, so it points to this
			// instance even if Open throws.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>( "ID", manager, true ) ;
			Popup.Open( Message, Callback ) ;
			PopupManager.openPopups.Add( Popup ) ;
		}
		//
		//
		internal void ShowCreditButtonPopup( PopupManager manager )
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>( "option_menu_button_credit", manager, false ) ;
			Popup.Open( Message, Callback ) ;
			PopupManager.openPopups.Add( Popup ) ;
		}
		//
		//
		internal void ShowStoryMainPopup( PopupManager manager )
		{
			// The key contains a slash and is passed unchanged to InstantiatePopup.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>( "story/openMain", manager, false ) ;
			Popup.Open( Message, Callback ) ;
			PopupManager.openPopups.Add( Popup ) ;
		}
		//
		//
		internal void ShowCardThumbPopup( PopupManager manager )
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>( "card_thum/ca_thum_", manager, false ) ;
			Popup.Open( Message, Callback ) ;
			PopupManager.openPopups.Add( Popup ) ;
		}
		//
		//
		internal void ShowMissingCardPopup( PopupManager manager )
		{
			// Unlike the "\\n" key in ShowNewlinePopup, the \n escape in this literal is a real
			// line break character. The key is therefore a different string from any key that
			// spells the two characters.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>( "カードデータがありません！\nMasterId : ", manager, true ) ;
			Popup.Open( Message, Callback ) ;
			PopupManager.openPopups.Add( Popup ) ;
		}
		//
		//
		internal void ShowUnionIdPopup( PopupManager manager )
		{
			// The third argument is true. The instance is added to the same static openPopups list
			// the gacha state uses.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>( "mstUnionID", manager, true ) ;
			Popup.Open( Message, Callback ) ;
			PopupManager.openPopups.Add( Popup ) ;
		}
		//
		//
		internal void ShowSeOptionPopup( PopupManager manager )
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>( "option_gameoption_section_se", manager, true ) ;
			Popup.Open( Message, Callback ) ;
			PopupManager.openPopups.Add( Popup ) ;
		}
		//
		//
		internal void ShowMstUnionPopup( PopupManager manager )
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>( "mst_union_id", manager, false ) ;
			Popup.Open( Message, Callback ) ;
			PopupManager.openPopups.Add( Popup ) ;
		}
		//
		//
		internal void ShowTypeRegistPopup( PopupManager manager )
		{
			// Same key text as GachaConsumeState.ShowTypePopup, but here the generic type is
			// PopupUserRegist and the third argument is false.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>( "type", manager, false ) ;
			Popup.Open( Message, Callback ) ;
			PopupManager.openPopups.Add( Popup ) ;
		}
		//
		//
		internal void ShowCardStoryPopup( PopupManager manager )
		{
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>( "card_story_number", manager, true ) ;
			Popup.Open( Message, Callback ) ;
			PopupManager.openPopups.Add( Popup ) ;
		}
		//
		//
		internal void ShowOffRegistPopup( PopupManager manager )
		{
			// The third argument is true. Open runs before registration, as in every Show method.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>( "off", manager, true ) ;
			Popup.Open( Message, Callback ) ;
			PopupManager.openPopups.Add( Popup ) ;
		}
		//
		//
		internal void ShowCommaRegistPopup( PopupManager manager )
		{
			// This key is a single comma character. It follows the same path as the longer keys,
			// and InstantiatePopup receives it unchanged.
			Popup = PopupManager.InstantiatePopup<PopupUserRegist>( ",", manager, true ) ;
			Popup.Open( Message, Callback ) ;
			PopupManager.openPopups.Add( Popup ) ;
		}
	}
}
