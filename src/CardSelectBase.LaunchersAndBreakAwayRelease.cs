/*
 * Routes the card-select screen to other menus and sends card requests whose replies go to the
 * breakaway-release handlers. MenuSceneLaunchers makes exactly one UnitySceneManager call per
 * method and always passes SceneArgs. In each method name, Swap selects LoadMenuWithScreen, Reset
 * selects ShowMenuWithLoading, and every other method uses LoadMenu; the suffix Flagged passes
 * true and Plain passes false, while words such as Push, Direct, Back, Stack or Alt change
 * nothing. BreakAwayReleaseClosure carries a Card and its Owner: each Request method builds a
 * fresh Hashtable from the current session and one card id, then calls Api.Request with a success
 * callback and Owner.BreakAwayReleaseRequestFailed as the failure routine. Every Forward method
 * passes the response unchanged to Owner.BreakAwayReleaseRequestSuccess, so Card and Owner must
 * both be assigned before any request is sent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class CardSelectBase : CharaSelectBase {

  private sealed partial class MenuSceneLaunchers
  {
    /// <summary>
    /// Loads MenuCardStorySelect with the flag set. CardStorySelectAlphaFlagged and
    /// CardStorySelectAlphaFlaggedAlt make the identical call, so a change meant for every flagged
    /// route to this scene must be made in all three.
    /// </summary>
    internal void CardStorySelectMenuFlagged()
    {
      UnitySceneManager.LoadMenu (SceneId.MenuCardStorySelect, SceneArgs, true);
    }

    /// <summary>
    /// Loads StoryMenuSelect without the flag. The flagged route to this scene is
    /// StoryMenuSelectSwapFlagged, which goes through LoadMenuWithScreen instead of LoadMenu.
    /// </summary>
    internal void StoryMenuSelectDirectPlain()
    {
      UnitySceneManager.LoadMenu (SceneId.StoryMenuSelect, SceneArgs, false);
    }

    /// <summary>
    /// One of six SkinShipTransferPerfume launchers. This one and SkinShipTransferSwapPlain pass
    /// false, the other four pass true, and only the Swap variant switches to LoadMenuWithScreen.
    /// </summary>
    internal void SkinShipTransferBackPlain()
    {
      UnitySceneManager.LoadMenu (SceneId.SkinShipTransferPerfume, SceneArgs, false);
    }

    /// <summary>
    /// ArmySelect has seven launchers, and all of them use LoadMenu. Only this one and
    /// ArmySelectReplaceFlagged pass true; the other five pass false, so Direct, Replace, Stack and
    /// Menu do not alter the call.
    /// </summary>
    internal void ArmySelectDirectFlagged()
    {
      UnitySceneManager.LoadMenu (SceneId.ArmySelect, SceneArgs, true);
    }

    /// <summary>
    /// Plain counterpart of CardStorySelectMenuFlagged. CardStorySelectDirectPlain,
    /// CardStorySelectDirectPlainAlt and CardStorySelectPushPlain make exactly the same call.
    /// </summary>
    internal void CardStorySelectMenuPlain()
    {
      UnitySceneManager.LoadMenu (SceneId.MenuCardStorySelect, SceneArgs, false);
    }

    /// <summary>
    /// Among the SkinShipCardStatus launchers, this one and SkinShipCardStatusDirectFlagged pass
    /// true through LoadMenu. The Push, Menu and Swap plain variants pass false, and the Swap one
    /// uses LoadMenuWithScreen.
    /// </summary>
    internal void SkinShipCardStatusPushFlagged()
    {
      UnitySceneManager.LoadMenu (SceneId.SkinShipCardStatus, SceneArgs, true);
    }

    internal void ArmySelectReplaceFlagged()
    {
      UnitySceneManager.LoadMenu (SceneId.ArmySelect, SceneArgs, true);
    }

    internal void ArmySelectDirectPlain()
    {
      UnitySceneManager.LoadMenu (SceneId.ArmySelect, SceneArgs, false);
    }

    internal void SkinShipCardStatusDirectFlagged()
    {
      UnitySceneManager.LoadMenu (SceneId.SkinShipCardStatus, SceneArgs, true);
    }

    /// <summary>
    /// MenuStageBattleSelect has only this launcher, and it always sets the flag.
    /// </summary>
    internal void StageBattleSelectPushFlagged()
    {
      UnitySceneManager.LoadMenu (SceneId.MenuStageBattleSelect, SceneArgs, true);
    }

    /// <summary>
    /// MainMenu can be reached three ways: this plain LoadMenu, MainMenuStackFlagged with the flag
    /// set, or MainMenuResetFlagged through ShowMenuWithLoading.
    /// </summary>
    internal void MainMenuBackPlain()
    {
      UnitySceneManager.LoadMenu (SceneId.MainMenu, SceneArgs, false);
    }

    internal void ArmySelectReplacePlain()
    {
      UnitySceneManager.LoadMenu (SceneId.ArmySelect, SceneArgs, false);
    }

    /// <summary>
    /// Every LoginBonus launcher passes false. The seven that use LoadMenu are interchangeable;
    /// only LoginBonusSwapPlain and LoginBonusSwapPlainAlt use LoadMenuWithScreen instead.
    /// </summary>
    internal void LoginBonusAlphaPlain()
    {
      UnitySceneManager.LoadMenu (SceneId.LoginBonus, SceneArgs, false);
    }

    internal void SkinShipTransferPushFlagged()
    {
      UnitySceneManager.LoadMenu (SceneId.SkinShipTransferPerfume, SceneArgs, true);
    }

    /// <summary>
    /// All MainStorySelect launchers pass false. This one and MainStorySelectReplacePlain use
    /// LoadMenu, while MainStorySelectResetPlain uses ShowMenuWithLoading.
    /// </summary>
    internal void MainStorySelectPushPlain()
    {
      UnitySceneManager.LoadMenu (SceneId.MainStorySelect, SceneArgs, false);
    }

    internal void LoginBonusPushPlain()
    {
      UnitySceneManager.LoadMenu (SceneId.LoginBonus, SceneArgs, false);
    }

    internal void CardStorySelectAlphaFlagged()
    {
      UnitySceneManager.LoadMenu (SceneId.MenuCardStorySelect, SceneArgs, true);
    }

    internal void CardStorySelectAlphaFlaggedAlt()
    {
      UnitySceneManager.LoadMenu (SceneId.MenuCardStorySelect, SceneArgs, true);
    }

    internal void SkinShipTransferStackFlagged()
    {
      UnitySceneManager.LoadMenu (SceneId.SkinShipTransferPerfume, SceneArgs, true);
    }

    /// <summary>
    /// Three launchers use ShowMenuWithLoading, and this is the only one of them that passes true.
    /// </summary>
    internal void MainMenuResetFlagged()
    {
      UnitySceneManager.ShowMenuWithLoading (SceneId.MainMenu, SceneArgs, true);
    }

    internal void SkinShipCardStatusPushPlain()
    {
      UnitySceneManager.LoadMenu (SceneId.SkinShipCardStatus, SceneArgs, false);
    }

    internal void CardStorySelectDirectPlain()
    {
      UnitySceneManager.LoadMenu (SceneId.MenuCardStorySelect, SceneArgs, false);
    }

    internal void LoginBonusPushPlainAlt()
    {
      UnitySceneManager.LoadMenu (SceneId.LoginBonus, SceneArgs, false);
    }

    internal void ArmySelectReplacePlainAlt()
    {
      UnitySceneManager.LoadMenu (SceneId.ArmySelect, SceneArgs, false);
    }

    internal void SkinShipTransferDirectFlagged()
    {
      UnitySceneManager.LoadMenu (SceneId.SkinShipTransferPerfume, SceneArgs, true);
    }

    internal void LoginBonusDirectPlain()
    {
      UnitySceneManager.LoadMenu (SceneId.LoginBonus, SceneArgs, false);
    }

    /// <summary>
    /// Like the other Swap launchers, this calls LoadMenuWithScreen with the same argument order as
    /// LoadMenu: scene id, SceneArgs, then the flag.
    /// </summary>
    internal void SkinShipCardStatusSwapPlain()
    {
      UnitySceneManager.LoadMenuWithScreen (SceneId.SkinShipCardStatus, SceneArgs, false);
    }

    internal void MainMenuStackFlagged()
    {
      UnitySceneManager.LoadMenu (SceneId.MainMenu, SceneArgs, true);
    }

    /// <summary>
    /// UnitEdit has only this launcher, a plain LoadMenu with false.
    /// </summary>
    internal void UnitEditMenuPlain()
    {
      UnitySceneManager.LoadMenu (SceneId.UnitEdit, SceneArgs, false);
    }

    internal void ArmySelectStackPlain()
    {
      UnitySceneManager.LoadMenu (SceneId.ArmySelect, SceneArgs, false);
    }

    /// <summary>
    /// For PresentBox, this method and PresentBoxPushPlain are identical plain LoadMenu calls.
    /// PresentBoxAlphaFlagged sets the flag, and PresentBoxResetPlain goes through
    /// ShowMenuWithLoading.
    /// </summary>
    internal void PresentBoxMenuPlain()
    {
      UnitySceneManager.LoadMenu (SceneId.PresentBox, SceneArgs, false);
    }

    internal void PresentBoxAlphaFlagged()
    {
      UnitySceneManager.LoadMenu (SceneId.PresentBox, SceneArgs, true);
    }

    internal void MainStorySelectReplacePlain()
    {
      UnitySceneManager.LoadMenu (SceneId.MainStorySelect, SceneArgs, false);
    }

    internal void LoginBonusSwapPlain()
    {
      UnitySceneManager.LoadMenuWithScreen (SceneId.LoginBonus, SceneArgs, false);
    }

    internal void PresentBoxPushPlain()
    {
      UnitySceneManager.LoadMenu (SceneId.PresentBox, SceneArgs, false);
    }

    internal void ArmySelectMenuPlain()
    {
      UnitySceneManager.LoadMenu (SceneId.ArmySelect, SceneArgs, false);
    }

    internal void LoginBonusPushPlainRepeat()
    {
      UnitySceneManager.LoadMenu (SceneId.LoginBonus, SceneArgs, false);
    }

    internal void SkinShipCardStatusMenuPlain()
    {
      UnitySceneManager.LoadMenu (SceneId.SkinShipCardStatus, SceneArgs, false);
    }

    internal void MainStorySelectResetPlain()
    {
      UnitySceneManager.ShowMenuWithLoading (SceneId.MainStorySelect, SceneArgs, false);
    }

    /// <summary>
    /// The only Swap launcher that passes true to LoadMenuWithScreen.
    /// </summary>
    internal void StoryMenuSelectSwapFlagged()
    {
      UnitySceneManager.LoadMenuWithScreen (SceneId.StoryMenuSelect, SceneArgs, true);
    }

    /// <summary>
    /// TestIphone5MainMenu has only this launcher, and it always sets the flag.
    /// </summary>
    internal void TestIphone5MainMenuStackFlagged()
    {
      UnitySceneManager.LoadMenu (SceneId.TestIphone5MainMenu, SceneArgs, true);
    }

    internal void SkinShipTransferStackFlaggedAlt()
    {
      UnitySceneManager.LoadMenu (SceneId.SkinShipTransferPerfume, SceneArgs, true);
    }

    internal void LoginBonusSwapPlainAlt()
    {
      UnitySceneManager.LoadMenuWithScreen (SceneId.LoginBonus, SceneArgs, false);
    }

    internal void LoginBonusMenuPlain()
    {
      UnitySceneManager.LoadMenu (SceneId.LoginBonus, SceneArgs, false);
    }

    internal void CardStorySelectDirectPlainAlt()
    {
      UnitySceneManager.LoadMenu (SceneId.MenuCardStorySelect, SceneArgs, false);
    }

    internal void LoginBonusBackPlain()
    {
      UnitySceneManager.LoadMenu (SceneId.LoginBonus, SceneArgs, false);
    }

    internal void CardStorySelectPushPlain()
    {
      UnitySceneManager.LoadMenu (SceneId.MenuCardStorySelect, SceneArgs, false);
    }

    internal void SkinShipTransferSwapPlain()
    {
      UnitySceneManager.LoadMenuWithScreen (SceneId.SkinShipTransferPerfume, SceneArgs, false);
    }

    /// <summary>
    /// The last ShowMenuWithLoading launcher; like MainStorySelectResetPlain, it passes false.
    /// </summary>
    internal void PresentBoxResetPlain()
    {
      UnitySceneManager.ShowMenuWithLoading (SceneId.PresentBox, SceneArgs, false);
    }
  }

  private sealed partial class BreakAwayReleaseClosure
  {
    /// <summary>
    /// Card whose ids feed every Request method: some send UserCardId, others GetMasterCardId or
    /// GetMasterCardIdRaw. It must be set before any Request call, because each call reads it while
    /// building its parameters.
    /// </summary>
    internal CardData3 Card;
    /// <summary>
    /// Screen that receives every outcome. Each failure delegate is bound to it when a request is
    /// built, and each Forward method calls into it, so it must be assigned before either happens.
    /// </summary>
    internal CardSelectBase Owner;

    /// <summary>
    /// Every Forward method in this class has this same body. Which one a request wires as its
    /// success callback therefore does not change what the owner receives, and the response object
    /// is passed on untouched.
    /// </summary>
    internal void ForwardSettingsResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    /// <summary>
    /// Each Request method follows this shape. It creates a new Hashtable per call, so no
    /// parameters carry over between requests, puts the session under one key and a card id under
    /// another, then calls Api.Request with success, failure and a trailing flag. Here the id comes
    /// from GetMasterCardId and the flag is true.
    /// </summary>
    internal void RequestSoundReviewStatus()
    {
      var parameters = new Hashtable ();
      parameters ["sound"] = UserSession.CurrentSession;
      parameters ["in_review_status"] = Card.GetMasterCardId ();
      // The failure delegate is created from Owner at this point, so Owner has to be non-null
      // already when the request is built, not just when a reply comes back.
      Api.Request ("DoubleAttack_022", parameters, new Action<object> (ForwardSoundResponse), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), true);
    }

    internal void ForwardFriendTypeResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    /// <summary>
    /// Sends GetMasterCardIdRaw rather than GetMasterCardId. Success goes to
    /// ForwardGachaDisplayResponse, and the trailing flag is false.
    /// </summary>
    internal void RequestGachaDisplay()
    {
      var parameters = new Hashtable ();
      parameters ["option_menu_button_album"] = UserSession.CurrentSession;
      parameters ["wave_count"] = Card.GetMasterCardIdRaw ();
      Api.Request ("gachaDisplayId", parameters, new Action<object> (ForwardGachaDisplayResponse), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), false);
    }

    internal void ForwardDataResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardCardStandResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardFriendReleaseResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    /// <summary>
    /// Sends UserCardId with the flag set. Success goes to RelaySuccessSix rather than a Forward
    /// method, the same as in RequestShopPopupTitle.
    /// </summary>
    internal void RequestCardStand()
    {
      var parameters = new Hashtable ();
      parameters ["userID"] = UserSession.CurrentSession;
      parameters ["cardstand"] = Card.UserCardId;
      Api.Request ("_", parameters, new Action<object> (RelaySuccessSix), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), true);
    }

    internal void ForwardSkinShipResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardLoginBonusResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    /// <summary>
    /// Sends UserCardId with the flag false; ForwardDataResponse receives the reply.
    /// </summary>
    internal void RequestStatusUp()
    {
      var parameters = new Hashtable ();
      parameters ["月"] = UserSession.CurrentSession;
      parameters ["status_up"] = Card.UserCardId;
      Api.Request ("data", parameters, new Action<object> (ForwardDataResponse), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), false);
    }

    internal void ForwardTargetsResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardEventRaidResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    /// <summary>
    /// The reply goes to ForwardChapterResponse, the same callback RequestChapterFinish uses.
    /// Because all forwarders behave alike, both replies reach the owner in the same way.
    /// </summary>
    internal void RequestShopAgeTargets()
    {
      var parameters = new Hashtable ();
      parameters ["shop_age_confirm_billing_over_popup1_title"] = UserSession.CurrentSession;
      parameters ["targetsData"] = Card.UserCardId;
      Api.Request (".", parameters, new Action<object> (ForwardChapterResponse), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), false);
    }

    internal void ForwardPopupResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    /// <summary>
    /// Sends the raw master id with the flag false; success goes to ForwardBattleRetryResponse.
    /// </summary>
    internal void RequestBattleRetryMessage()
    {
      var parameters = new Hashtable ();
      parameters ["type"] = UserSession.CurrentSession;
      parameters ["scenario/"] = Card.GetMasterCardIdRaw ();
      Api.Request ("battle_retry_message", parameters, new Action<object> (ForwardBattleRetryResponse), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), false);
    }

    internal void ForwardOptionResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    /// <summary>
    /// Sends the master id with the flag false; the reply goes to ForwardStoryResponse.
    /// </summary>
    internal void RequestStoryPopup()
    {
      var parameters = new Hashtable ();
      parameters ["PopupBattleMenu"] = UserSession.CurrentSession;
      parameters ["overlapping "] = Card.GetMasterCardId ();
      Api.Request ("story_id", parameters, new Action<object> (ForwardStoryResponse), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), false);
    }

    internal void ForwardActivityResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardQuestResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardSoundResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardNicknameResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardBreakawayAckResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    /// <summary>
    /// Sends the master id with the flag true; the reply goes through ForwardAchievementResponse.
    /// </summary>
    internal void RequestAchievement()
    {
      var parameters = new Hashtable ();
      parameters ["achieve_id"] = UserSession.CurrentSession;
      parameters ["https://cdn.example"] = Card.GetMasterCardId ();
      Api.Request ("option_menu_button_opening", parameters, new Action<object> (ForwardAchievementResponse), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), true);
    }

    internal void ForwardWaveResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardCardStatusResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    /// <summary>
    /// The reply goes to ForwardActivityResponse. The forwarder's name need not match the request,
    /// since each forwarder calls the same owner method.
    /// </summary>
    internal void RequestGachaDischarge()
    {
      var parameters = new Hashtable ();
      parameters ["gacha_discharge"] = UserSession.CurrentSession;
      parameters ["mainImageList"] = Card.GetMasterCardId ();
      Api.Request ("currentActivity", parameters, new Action<object> (ForwardActivityResponse), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), false);
    }

    internal void ForwardMessageResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardBottleResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    /// <summary>
    /// Sends UserCardId with the flag true; the reply goes through ForwardCoopAlertResponse.
    /// </summary>
    internal void RequestCoopAlert()
    {
      var parameters = new Hashtable ();
      parameters ["coop_alert_event_message"] = UserSession.CurrentSession;
      parameters ["biteMarkFinish"] = Card.UserCardId;
      Api.Request ("userID", parameters, new Action<object> (ForwardCoopAlertResponse), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), true);
    }

    /// <summary>
    /// The reply goes to ForwardUserCardResponse, which RequestWaitCard also uses.
    /// </summary>
    internal void RequestUserCard()
    {
      var parameters = new Hashtable ();
      parameters ["userID"] = UserSession.CurrentSession;
      parameters ["userID"] = Card.GetMasterCardIdRaw ();
      Api.Request ("userCardID", parameters, new Action<object> (ForwardUserCardResponse), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), false);
    }

    internal void ForwardUserCardResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardLoginResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardStoryResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardCardStorySelectResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    /// <summary>
    /// Sends the master id with the flag true. Success goes to RelaySuccessTwo rather than a
    /// Forward method.
    /// </summary>
    internal void RequestCharaFilter()
    {
      var parameters = new Hashtable ();
      parameters ["chara_name"] = UserSession.CurrentSession;
      parameters ["mstCardId"] = Card.GetMasterCardId ();
      Api.Request ("common_filter", parameters, new Action<object> (RelaySuccessTwo), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), true);
    }

    internal void ForwardFilterResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardAchievementResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    /// <summary>
    /// Sends the raw master id with the flag true. Success goes to RelaySuccessSix, as in
    /// RequestCardStand.
    /// </summary>
    internal void RequestShopPopupTitle()
    {
      var parameters = new Hashtable ();
      parameters ["applicationLayer"] = UserSession.CurrentSession;
      parameters ["MainMenu_iPhone5"] = Card.GetMasterCardIdRaw ();
      Api.Request ("shop_specified_popup_title", parameters, new Action<object> (RelaySuccessSix), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), true);
    }

    internal void ForwardBottleTypeResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardPresentResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    /// <summary>
    /// Sends the master id with the flag false; the reply goes through ForwardQuestResponse.
    /// </summary>
    internal void RequestMstQuest()
    {
      var parameters = new Hashtable ();
      parameters ["gachaListParam"] = UserSession.CurrentSession;
      parameters ["deck index is out of range"] = Card.GetMasterCardId ();
      Api.Request ("mst_quest", parameters, new Action<object> (ForwardQuestResponse), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), false);
    }

    /// <summary>
    /// Sends the master id with the flag false; the reply goes through ForwardNicknameResponse.
    /// </summary>
    internal void RequestUserNickname()
    {
      var parameters = new Hashtable ();
      parameters ["type"] = UserSession.CurrentSession;
      parameters ["userNickname"] = Card.GetMasterCardId ();
      Api.Request ("#,0", parameters, new Action<object> (ForwardNicknameResponse), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), false);
    }

    internal void ForwardGachaDisplayResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardWaitResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardBattleRetryResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    /// <summary>
    /// Calls the skinship/releaseBreakaway endpoint with the card's UserCardId and the flag set.
    /// The reply goes to ForwardCardStorySelectResponse, which RequestCorrelationList shares.
    /// </summary>
    internal void RequestBreakawayRelease()
    {
      var parameters = new Hashtable ();
      parameters ["userID"] = UserSession.CurrentSession;
      parameters ["mstCardID"] = Card.UserCardId;
      Api.Request ("skinship/releaseBreakaway", parameters, new Action<object> (ForwardCardStorySelectResponse), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), true);
    }

    internal void ForwardShopResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardPopupTitleResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardGachaListResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardCoopAlertResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    /// <summary>
    /// Like RequestBreakawayRelease, this sends UserCardId with the flag true and shares its
    /// success callback.
    /// </summary>
    internal void RequestCorrelationList()
    {
      var parameters = new Hashtable ();
      parameters ["correlationList"] = UserSession.CurrentSession;
      parameters ["skp_label_number_{0}"] = Card.UserCardId;
      Api.Request ("cardSelectBase", parameters, new Action<object> (ForwardCardStorySelectResponse), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), true);
    }

    internal void ForwardCorrelationResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardSkinLabelResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    /// <summary>
    /// Sends the raw master id with the flag true; the reply goes to ForwardFriendTypeResponse.
    /// </summary>
    internal void RequestFriendType()
    {
      var parameters = new Hashtable ();
      parameters ["friendType"] = UserSession.CurrentSession;
      parameters ["Base Layer.Interact_02"] = Card.GetMasterCardIdRaw ();
      Api.Request ("利用規約・プライバシーポリシー", parameters, new Action<object> (ForwardFriendTypeResponse), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), true);
    }

    internal void ForwardMainStoryResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    /// <summary>
    /// Sends the raw master id with the flag false; the reply goes through
    /// ForwardBottleTypeResponse.
    /// </summary>
    internal void RequestBottleType()
    {
      var parameters = new Hashtable ();
      parameters ["bottleType"] = UserSession.CurrentSession;
      parameters ["btl_unit_icon_on"] = Card.GetMasterCardIdRaw ();
      Api.Request ("&", parameters, new Action<object> (ForwardBottleTypeResponse), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), false);
    }

    /// <summary>
    /// Sends the raw master id with the flag false, reusing ForwardUserCardResponse from
    /// RequestUserCard.
    /// </summary>
    internal void RequestWaitCard()
    {
      var parameters = new Hashtable ();
      parameters ["wait"] = UserSession.CurrentSession;
      parameters ["mstCardId"] = Card.GetMasterCardIdRaw ();
      Api.Request ("com_btn_l_special{0}", parameters, new Action<object> (ForwardUserCardResponse), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), false);
    }

    /// <summary>
    /// Sends the raw master id with the flag false; the reply goes through
    /// ForwardFriendReleaseResponse.
    /// </summary>
    internal void RequestFriendRelease()
    {
      var parameters = new Hashtable ();
      parameters ["はい"] = UserSession.CurrentSession;
      parameters ["friend_follower_release"] = Card.GetMasterCardIdRaw ();
      Api.Request ("open_menu", parameters, new Action<object> (ForwardFriendReleaseResponse), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), false);
    }

    /// <summary>
    /// Sends the master id with the flag true, sharing ForwardChapterResponse with
    /// RequestShopAgeTargets.
    /// </summary>
    internal void RequestChapterFinish()
    {
      var parameters = new Hashtable ();
      parameters ["data"] = UserSession.CurrentSession;
      parameters ["Finish  Transaction"] = Card.GetMasterCardId ();
      Api.Request ("chapter_id", parameters, new Action<object> (ForwardChapterResponse), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), true);
    }

    /// <summary>
    /// Calls the eventRaid/receiveReward endpoint with the master id and the flag true; the reply
    /// goes through ForwardEventRaidResponse.
    /// </summary>
    internal void RequestEventRaidReward()
    {
      var parameters = new Hashtable ();
      parameters ["com.unity3d.player.UnityPlayer"] = UserSession.CurrentSession;
      parameters ["followers"] = Card.GetMasterCardId ();
      Api.Request ("eventRaid/receiveReward", parameters, new Action<object> (ForwardEventRaidResponse), new Func<IEnumerator> (Owner.BreakAwayReleaseRequestFailed), true);
    }

    internal void ForwardTransactionResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardUnitResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardRaidRewardResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    internal void ForwardNotifyResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }

    /// <summary>
    /// Receives the replies of both RequestShopAgeTargets and RequestChapterFinish, and hands each
    /// to the owner unchanged.
    /// </summary>
    internal void ForwardChapterResponse(object response)
    {
      Owner.BreakAwayReleaseRequestSuccess (response);
    }
  }

}
