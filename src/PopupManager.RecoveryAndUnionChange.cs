/*
 * Creates and opens popup windows through three nested helpers, each holding the state for one
 * family: news popups, recovery popups and gacha union-change popups. Every Show method follows
 * the same path. It asks PopupManager.InstantiatePopup for a popup of the needed type, passing a
 * resource key, the manager and a flag. It then opens or fills the popup from the helper's fields
 * and appends it to the shared static openPopups list. Callers must set a helper's fields before
 * calling Show, because each method reads them at call time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
 private sealed partial class NewsPopupOpener
 {
  /// <summary>
  /// Assigns the new popup to News, replacing the previous one, so News can reach only the latest
  /// popup; earlier instances stay in openPopups.
  /// </summary>
  internal void ShowDetailNews( PopupManager manager )
  {
   // The boolean third argument goes straight to InstantiatePopup; the Show methods in this class
   // differ only in this key and this flag.
   News = PopupManager.InstantiatePopup<PopupNews>( "detailUrl", manager, false );
   // The popup is opened before its Closing handler is attached, so a close raised from inside
   // Open itself would happen before OnNewsClosed12 is subscribed.
   News.Open();
   // The subscription stores a delegate bound to this opener, which keeps the opener reachable for
   // as long as the popup holds the handler; every Show method here hooks the same OnNewsClosed12.
   News.Closing += OnNewsClosed12;
   // Each call instantiates a fresh popup, so repeated calls add one distinct entry each to the
   // shared list rather than a duplicate of an earlier one.
   PopupManager.openPopups.Add( News );
  }
  internal void ShowPresentValueNews( PopupManager manager )
  {
   // Same sequence as ShowDetailNews, but with true as the flag.
   News = PopupManager.InstantiatePopup<PopupNews>( "present_value", manager, true );
   News.Open();
   News.Closing += OnNewsClosed12;
   PopupManager.openPopups.Add( News );
  }
  internal void ShowMissionReceiveNews( PopupManager manager )
  {
   News = PopupManager.InstantiatePopup<PopupNews>( "missionReceiveType", manager, false );
   News.Open();
   News.Closing += OnNewsClosed12;
   PopupManager.openPopups.Add( News );
  }
  /// <summary>
  /// Ignores its popup argument and only forwards to CloseCallback; the PopupBase parameter gives
  /// it the shape of a handler that receives the closing popup.
  /// </summary>
  internal void OnDetailNewsClosed( PopupBase popup )
  {
   // The null check makes the close a no-op when no callback was set, instead of throwing
   // NullReferenceException.
   if( CloseCallback != null )
   {
    CloseCallback();
   }
  }
  internal void ShowAlbumListNews( PopupManager manager )
  {
   News = PopupManager.InstantiatePopup<PopupNews>( "album/albumList", manager, false );
   News.Open();
   News.Closing += OnNewsClosed12;
   PopupManager.openPopups.Add( News );
  }
  internal void ShowSpeedNews( PopupManager manager )
  {
   News = PopupManager.InstantiatePopup<PopupNews>( "speed", manager, false );
   News.Open();
   News.Closing += OnNewsClosed12;
   PopupManager.openPopups.Add( News );
  }
  internal void ShowTotalPowerNews( PopupManager manager )
  {
   News = PopupManager.InstantiatePopup<PopupNews>( "totalPower", manager, false );
   News.Open();
   News.Closing += OnNewsClosed12;
   PopupManager.openPopups.Add( News );
  }
  internal void ShowOpenNews( PopupManager manager )
  {
   News = PopupManager.InstantiatePopup<PopupNews>( "000000000", manager, true );
   News.Open();
   News.Closing += OnNewsClosed12;
   PopupManager.openPopups.Add( News );
  }
  /// <summary>
  /// Same forwarding as the other close handlers in this class: the popup argument is not read, and
  /// a null CloseCallback is skipped.
  /// </summary>
  internal void OnOpenNewsClosed( PopupBase popup )
  {
   if( CloseCallback != null )
   {
    CloseCallback();
   }
  }
  internal void ShowBlankNews( PopupManager manager )
  {
   News = PopupManager.InstantiatePopup<PopupNews>( "\n", manager, true );
   News.Open();
   News.Closing += OnNewsClosed12;
   PopupManager.openPopups.Add( News );
  }
  internal void OnBlankNewsClosed( PopupBase popup )
  {
   if( CloseCallback != null )
   {
    CloseCallback();
   }
  }
  internal void ShowSelectArmyNews( PopupManager manager )
  {
   News = PopupManager.InstantiatePopup<PopupNews>( "select_army_id", manager, false );
   News.Open();
   News.Closing += OnNewsClosed12;
   PopupManager.openPopups.Add( News );
  }
  internal void OnSelectArmyNewsClosed( PopupBase popup )
  {
   if( CloseCallback != null )
   {
    CloseCallback();
   }
  }
  internal void OnTotalPowerNewsClosed( PopupBase popup )
  {
   if( CloseCallback != null )
   {
    CloseCallback();
   }
  }
  internal void OnSpeedNewsClosed( PopupBase popup )
  {
   if( CloseCallback != null )
   {
    CloseCallback();
   }
  }
  internal void OnAlbumNewsClosed( PopupBase popup )
  {
   if( CloseCallback != null )
   {
    CloseCallback();
   }
  }
 }

 /// <summary>
 /// Holds the inputs for one recovery popup. Target feeds both the title text and
 /// PopupRecovery.Open, and OnSelected is passed along for the user's choice. The Show methods
 /// differ only in the resource key, the flag and the localization key.
 /// </summary>
 private sealed class RecoveryPopupScope
 {
  /// <summary>
  /// Overwritten on every Show call, so it refers only to the most recently created recovery popup.
  /// </summary>
  internal PopupRecovery RecoveryPopup;
  /// <summary>
  /// If never set, this keeps the enum's zero value, which is then formatted into the title and
  /// passed to Open like any other value.
  /// </summary>
  internal GameConfig.BattlePointType Target;
  /// <summary>
  /// Passed unchanged to PopupRecovery.Open; this class never invokes it and does not check it for
  /// null.
  /// </summary>
  internal System.Action<int> OnSelected;

  internal void ShowCharaFacePopup( PopupManager manager )
  {
   RecoveryPopup = PopupManager.InstantiatePopup<PopupRecovery>( "chara_face", manager, false );
   // Localizes the key, then replaces {0} with the enum's name. A localized text of "Use {0}" with
   // a Target named A yields "Use A", and a value with no named member, such as 7, yields "Use 7".
   // Text without {0} leaves Target out, and a format item {1} or higher makes string.Format throw
   // FormatException because only one argument is supplied.
   string text = string.Format( TextLocalizer.GetText( "tips/", string.Empty ), Target.ToString() );
   // Open receives the formatted text together with the raw Target value and the callback.
   RecoveryPopup.Open( text, Target, OnSelected );
   // Registration comes only after formatting and Open succeed, so an exception in either leaves
   // the instantiated popup out of openPopups.
   PopupManager.openPopups.Add( RecoveryPopup );
  }
  internal void ShowAreaDisplayGachaPopup( PopupManager manager )
  {
   RecoveryPopup = PopupManager.InstantiatePopup<PopupRecovery>( "com_icon_areadisplay_gacha", manager, true );
   // Because Target is converted with ToString before formatting, any format specifier in the
   // localized item, such as {0:D}, has no effect and the name still prints.
   string text = string.Format( TextLocalizer.GetText( "userID", string.Empty ), Target.ToString() );
   RecoveryPopup.Open( text, Target, OnSelected );
   PopupManager.openPopups.Add( RecoveryPopup );
  }
  internal void ShowUserIdPopup( PopupManager manager )
  {
   RecoveryPopup = PopupManager.InstantiatePopup<PopupRecovery>( "userID", manager, true );
   string text = string.Format( TextLocalizer.GetText( "?", string.Empty ), Target.ToString() );
   RecoveryPopup.Open( text, Target, OnSelected );
   PopupManager.openPopups.Add( RecoveryPopup );
  }
  internal void ShowNotApplicablePopup( PopupManager manager )
  {
   RecoveryPopup = PopupManager.InstantiatePopup<PopupRecovery>( "not applicable", manager, false );
   string text = string.Format( TextLocalizer.GetText( "x", string.Empty ), Target.ToString() );
   RecoveryPopup.Open( text, Target, OnSelected );
   PopupManager.openPopups.Add( RecoveryPopup );
  }
  internal void ShowUtf8Popup( PopupManager manager )
  {
   RecoveryPopup = PopupManager.InstantiatePopup<PopupRecovery>( "UTF-8", manager, true );
   string text = string.Format( TextLocalizer.GetText( "file_name", string.Empty ), Target.ToString() );
   RecoveryPopup.Open( text, Target, OnSelected );
   PopupManager.openPopups.Add( RecoveryPopup );
  }
  internal void ShowGachaResultPopup( PopupManager manager )
  {
   RecoveryPopup = PopupManager.InstantiatePopup<PopupRecovery>( "gachaResultList", manager, false );
   string text = string.Format( TextLocalizer.GetText( "#,0", string.Empty ), Target.ToString() );
   RecoveryPopup.Open( text, Target, OnSelected );
   PopupManager.openPopups.Add( RecoveryPopup );
  }
  internal void ShowStaminaRecoveryPopup( PopupManager manager )
  {
   RecoveryPopup = PopupManager.InstantiatePopup<PopupRecovery>( "PopupRecovery", manager, false );
   // The popup is instantiated before its text is built, so a FormatException here leaves an
   // instance that was created but never opened or registered.
   string text = string.Format( TextLocalizer.GetText( "common_stamina_recovery_title", string.Empty ), Target.ToString() );
   RecoveryPopup.Open( text, Target, OnSelected );
   PopupManager.openPopups.Add( RecoveryPopup );
  }
  internal void ShowCardStandPopup( PopupManager manager )
  {
   RecoveryPopup = PopupManager.InstantiatePopup<PopupRecovery>( "userItemDataList", manager, true );
   string text = string.Format( TextLocalizer.GetText( "card_stand/ca_stand_", string.Empty ), Target.ToString() );
   RecoveryPopup.Open( text, Target, OnSelected );
   PopupManager.openPopups.Add( RecoveryPopup );
  }
 }

 /// <summary>
 /// Uses the same fields and Show pattern as RecoveryPopupScope, but gives string.Format the boxed
 /// Target instead of its string. A plain {0} prints the enum's name in both classes.
 /// </summary>
 private sealed class RecoveryRequest
 {
  internal PopupRecovery RecoveryPopup;
  internal GameConfig.BattlePointType Target;
  internal System.Action<int> OnSelected;

  internal void ShowEvolutionDetailPopup( PopupManager manager )
  {
   RecoveryPopup = PopupManager.InstantiatePopup<PopupRecovery>( "evolutionDetail", manager, true );
   // string.Format formats the boxed enum itself, so a localized item {0:D} prints the numeric
   // value, for example 3. The same item in RecoveryPopupScope would still print the name.
   string text = string.Format( TextLocalizer.GetText( "?", string.Empty ), Target );
   RecoveryPopup.Open( text, Target, OnSelected );
   PopupManager.openPopups.Add( RecoveryPopup );
  }
  internal void ShowPopupRecoveryText( PopupManager manager )
  {
   RecoveryPopup = PopupManager.InstantiatePopup<PopupRecovery>( "PopupRecovery", manager, false );
   // The localization key comes from the StaminaLackTitleKey member rather than a literal, so
   // changing that member changes this popup's title.
   string text = string.Format( TextLocalizer.GetText( StaminaLackTitleKey, string.Empty ), Target );
   RecoveryPopup.Open( text, Target, OnSelected );
   PopupManager.openPopups.Add( RecoveryPopup );
  }
  internal void ShowDownloadFlagPopup( PopupManager manager )
  {
   RecoveryPopup = PopupManager.InstantiatePopup<PopupRecovery>( "downloadFlg", manager, false );
   string text = string.Format( TextLocalizer.GetText( "000", string.Empty ), Target );
   RecoveryPopup.Open( text, Target, OnSelected );
   PopupManager.openPopups.Add( RecoveryPopup );
  }
  internal void ShowBillingPopup( PopupManager manager )
  {
   RecoveryPopup = PopupManager.InstantiatePopup<PopupRecovery>( "billing", manager, true );
   string text = string.Format( TextLocalizer.GetText( "skinship_window_title", string.Empty ), Target );
   RecoveryPopup.Open( text, Target, OnSelected );
   PopupManager.openPopups.Add( RecoveryPopup );
  }
  internal void ShowEndFlagPopup( PopupManager manager )
  {
   RecoveryPopup = PopupManager.InstantiatePopup<PopupRecovery>( "end_flag", manager, true );
   // As elsewhere in this class, the key's text must hold at most the single {0} item, or
   // string.Format throws before the popup is opened.
   string text = string.Format( TextLocalizer.GetText( "data_takeover_regist_faild_content", string.Empty ), Target );
   RecoveryPopup.Open( text, Target, OnSelected );
   PopupManager.openPopups.Add( RecoveryPopup );
  }
  internal void ShowStoryNoticePopup( PopupManager manager )
  {
   RecoveryPopup = PopupManager.InstantiatePopup<PopupRecovery>( "注意", manager, false );
   string text = string.Format( TextLocalizer.GetText( "mst_main_story", string.Empty ), Target );
   RecoveryPopup.Open( text, Target, OnSelected );
   PopupManager.openPopups.Add( RecoveryPopup );
  }
  internal void ShowShopPopup( PopupManager manager )
  {
   RecoveryPopup = PopupManager.InstantiatePopup<PopupRecovery>( "mst_shop_id", manager, false );
   string text = string.Format( TextLocalizer.GetText( "popupData", string.Empty ), Target );
   RecoveryPopup.Open( text, Target, OnSelected );
   PopupManager.openPopups.Add( RecoveryPopup );
  }
  internal void ShowCorrelationPopup( PopupManager manager )
  {
   RecoveryPopup = PopupManager.InstantiatePopup<PopupRecovery>( "FxnBywhS9Cy6HFaBy5SZxMxAWbQSaKz3", manager, false );
   string text = string.Format( TextLocalizer.GetText( "PopupCorrelationRead", string.Empty ), Target );
   RecoveryPopup.Open( text, Target, OnSelected );
   PopupManager.openPopups.Add( RecoveryPopup );
  }
  internal void ShowBackPopup( PopupManager manager )
  {
   RecoveryPopup = PopupManager.InstantiatePopup<PopupRecovery>( "back", manager, true );
   string text = string.Format( TextLocalizer.GetText( "wait", string.Empty ), Target );
   RecoveryPopup.Open( text, Target, OnSelected );
   PopupManager.openPopups.Add( RecoveryPopup );
  }
  internal void ShowTempBillingPopup( PopupManager manager )
  {
   RecoveryPopup = PopupManager.InstantiatePopup<PopupRecovery>( "TempBillingData_UserID", manager, false );
   string text = string.Format( TextLocalizer.GetText( "userID", string.Empty ), Target );
   RecoveryPopup.Open( text, Target, OnSelected );
   PopupManager.openPopups.Add( RecoveryPopup );
  }
  internal void ShowTypePopup( PopupManager manager )
  {
   RecoveryPopup = PopupManager.InstantiatePopup<PopupRecovery>( "type", manager, true );
   // The same string serves as both the resource key and the localization key; the two lookups are
   // separate, so changing one does not affect the other.
   string text = string.Format( TextLocalizer.GetText( "type", string.Empty ), Target );
   RecoveryPopup.Open( text, Target, OnSelected );
   PopupManager.openPopups.Add( RecoveryPopup );
  }
  internal void ShowCharaTypePopup( PopupManager manager )
  {
   RecoveryPopup = PopupManager.InstantiatePopup<PopupRecovery>( "chara_type", manager, true );
   string text = string.Format( TextLocalizer.GetText( "0.00", string.Empty ), Target );
   RecoveryPopup.Open( text, Target, OnSelected );
   PopupManager.openPopups.Add( RecoveryPopup );
  }
 }

 private sealed partial class GachaUnionChangeState
 {
  /// <summary>
  /// Replaced on every Show call, so it holds only the newest union-change popup.
  /// </summary>
  internal PopupGachaUnionChange UnionPopup;
  /// <summary>
  /// Text, Index, Items and OnSelected are forwarded unchanged to the display method each Show call
  /// picks. Nothing here checks Index against Items.Count or Items for null.
  /// </summary>
  internal string Text;
  internal int Index;
  internal List<RemoteDataRecord> Items;
  internal System.Action<int> OnSelected;

  /// <summary>
  /// Each Show method pairs one resource key and flag with one fixed PopupGachaUnionChange display
  /// method. Several keys share a display method; for example, this method and
  /// ShowLimitTimeUnionPopup both use ShowUnionChangeRemove.
  /// </summary>
  internal void ShowWaitUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "wait", manager, true );
   UnionPopup.ShowUnionChangeRemove( Text, Index, Items, OnSelected );
   // The popup enters openPopups only after the display call has returned, so an exception while
   // filling it keeps it out of the list.
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowFriendUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "friend", manager, true );
   UnionPopup.ShowUnionChangeAfterPurchase( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowWhiteUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "white", manager, true );
   UnionPopup.ShowUnionChangeAfterPurchase( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowOptionHelpUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "option_help_title", manager, false );
   UnionPopup.ShowUnionChangeFromGacha( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowLimitTimeUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "limit_time", manager, true );
   UnionPopup.ShowUnionChangeRemove( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowDownloadVersionUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "downloadVersion", manager, true );
   // Same field set as every other Show method here; only the chosen display method,
   // ShowUnionChangeReturnFromDetail, distinguishes what the popup is asked to do.
   UnionPopup.ShowUnionChangeReturnFromDetail( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowEndTimeUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "end_time", manager, true );
   UnionPopup.ShowUnionChangeWithSlot( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowSilverUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "silver", manager, false );
   UnionPopup.ShowUnionChangeWarning( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowYUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "y", manager, false );
   UnionPopup.ShowUnionChangeRefresh( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowFriendTypeUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "friendType", manager, false );
   UnionPopup.ShowUnionChangeRetry( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowHUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "h", manager, true );
   UnionPopup.ShowUnionChangeRefresh( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowUnionSelectPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "unionSelectIndex", manager, true );
   // ShowUnionChangeSwap is also used by ShowZeroUnionPopup; the two differ in key and in flag,
   // true here and false there.
   UnionPopup.ShowUnionChangeSwap( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowSecondUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "二", manager, false );
   UnionPopup.ShowUnionChangeRetry( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowPositionUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "position", manager, true );
   UnionPopup.ShowUnionChangeFromList( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowLoginHashUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "loginHash", manager, true );
   // Like ShowUnionChangePopup, this calls the popup's Open directly rather than a named
   // ShowUnionChange variant, with the same four arguments.
   UnionPopup.Open( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowCountUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "count", manager, false );
   UnionPopup.ShowUnionChangePreview( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowCoopBattleUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "coopBattleData", manager, false );
   UnionPopup.ShowUnionChangeEnd( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowBattleUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "battleData", manager, true );
   // Shares ShowUnionChangePreview with ShowCountUnionPopup but passes true as the flag where that
   // method passes false.
   UnionPopup.ShowUnionChangePreview( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowPvpBattleUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "pvpBattleData", manager, false );
   UnionPopup.ShowUnionChangeStart( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowCardStandUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "card_stand/ca_stand_", manager, true );
   UnionPopup.ShowUnionChangeNotice( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowUnionChangePopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "PopupGachaUnionChange", manager, false );
   UnionPopup.Open( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowZeroUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "00", manager, false );
   UnionPopup.ShowUnionChangeSwap( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowUseIdUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "UseID={0}", manager, false );
   // The key string is passed to InstantiatePopup as written; it is not run through string.Format,
   // so its braces reach the lookup unchanged.
   UnionPopup.ShowUnionChangeCancel( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowBeginnerMissionUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "BeginnerMissionMenu", manager, false );
   UnionPopup.ShowUnionChangeSummary( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowFavoriteCharaUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "favorite_chara_id", manager, true );
   UnionPopup.ShowUnionChangeHelp( Text, Index, Items, OnSelected );
   PopupManager.openPopups.Add( UnionPopup );
  }
  internal void ShowLackCubeUnionPopup( PopupManager manager )
  {
   UnionPopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>( "PopupLackCube", manager, false );
   UnionPopup.ShowUnionChangeFromGacha( Text, Index, Items, OnSelected );
   // Calls the same display method as ShowOptionHelpUnionPopup, ShowUnionChangeFromGacha, with the
   // same false flag; only the resource key that reaches InstantiatePopup differs.
   PopupManager.openPopups.Add( UnionPopup );
  }
 }
}
