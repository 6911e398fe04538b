/*
 * Handles finished server requests for a RequestContext and prepares the notice and retry steps
 * around them. Each Handle*Response method parses the reply text as a JSON object, logs it and
 * shows a popup when that fails, and otherwise writes five values into Api's static state, may
 * update and save the PreferenceStore, applies user data, and then picks one outcome: failure or
 * error routine, wait or idle routine, a retry, a failure popup, or OnSuccess. A retry routine is
 * handed one of the callbacks defined here, which read Api.LastResponse and may resend the request
 * through an Owner.Send*Request method with RetryCount lowered by one. The Begin*Request methods
 * touch the loading indicator when ShowLoading is set and return a notice routine from Owner for
 * the caller to run.
 */
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

// MEMO: サーバAPIアクセス用クラス
public partial class Api : SingletonMonoBehaviour<Api>
{
    private sealed partial class RequestContext
    {
        /// <summary>
        /// Follows the same order of steps as the other Handle*Response methods, so a change to
        /// that order may need to be repeated in each of them.
        /// </summary>
        internal void HandleRankingResponse(WWW www)
        {
            // Runs before parsing so that the early return for an unreadable reply also performs
            // the loading-indicator call.
            if (ShowLoading) {
                ScreenManager.ResetLoading();
            }

            /* 解析 */
            Dictionary<string, object> dict = null;
            // Any exception from Deserialize is swallowed, and a JSON root that is not an object
            // also yields null through the "as" cast, so both cases end in the same branch below.
            try {
                dict = MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>;
            } catch {
                dict = null;
            }
            // On this path none of Api's static values are touched, so they keep whatever the
            // previous response stored, and OnSuccess is not invoked.
            if (dict == null) {
                DebugLog.ReportErrorLine(www.text);
                Owner.ShowConfirmPopupFront(Api.GetSkinshipPointText());
                return;
            }

            // These static assignments overwrite the values left by any earlier response, so every
            // later reader, including the retry callbacks, sees only the reply handled most
            // recently.
            SettingsReader reader = new SettingsReader(dict);
            Api.SetResourceVersion(reader.ReadValue<uint>("rankingList"));
            Api.BundleVersion = reader.ReadValue<uint>("cardNo");
            Api.ServerTime = reader.ReadValue<DateTime>("storage");
            Api.AssetVersion = reader.ReadValue<uint>("mstCorrelationID");
            Api.LastResponse = reader.ReadValue<object>("MenuCoopAllReward");

            // Stored tokens are replaced only when the checked key is present and the stored
            // string differs; SaveQuery below runs whenever the outer test passes, even if neither
            // value changed.
            if (reader.HasKeyOrNull("enemyHP") || reader.HasKeyNonNull("クエストがありません。\n再度入りなおしてください。")) {
                PreferenceStore prefs = UserSession.GetPreferenceStore();
                if (reader.IsKeyPresent("type") && !string.Equals(prefs.Origin, reader.ReadValue<string>("deckID"))) {
                    prefs.Origin = reader.ReadValue<string>("#ffffffff");
                }
                if (reader.PresentOrUnset("back_menu") && !string.Equals(prefs.Footer, reader.ReadValue<string>("common_army_name_4"))) {
                    prefs.Footer = reader.ReadValue<string>("achieve_id");
                }
                prefs.SaveQuery(null);
            }

            // ApplyUserData is skipped for a null result, but the branch choice below still runs
            // with LastResponse null, so OnSuccess can receive null.
            if (Api.LastResponse != null) {
                Api.ApplyUserData(Api.LastResponse);
            }

            // In this handler the wait outcome is chosen when the value read equals 0; some
            // handlers below test for 1 instead.
            bool isMaintenance = (reader.ReadValue<uint>("_off") == 0);
            // The branches are exclusive and checked in order: a non-zero BundleVersion wins
            // unless ForceReload2 is set, then the wait or idle flag, then a non-zero
            // ResourceVersion; OnSuccess is reached only when all of these fail.
            if (Api.BundleVersion != 0 && !ForceReload2) {
                Owner.StartCoroutine(Owner.BuildFailureRoutine(Api.LastResponse));
            } else if (isMaintenance) {
                Owner.StartCoroutine(Owner.BuildIdleRoutine());
            } else if (Api.ResourceVersion != 0) {
                // With RetryCount 1 the retry routine is started and its callback resends with 0;
                // if that reply is an error as well, this test is true and only the popup is
                // shown.
                if (RetryCount <= 0) {
                    Owner.ShowConfirmPopupFront(Api.GetSkinshipPointText());
                } else {
                    // The retry routine receives the error code, the response and
                    // RetryIfRetryFlagSet; whether that callback runs, and when, is decided inside
                    // BuildRetryRoutine.
                    Owner.StartCoroutine(Owner.BuildRetryRoutine(Api.ResourceVersion, Api.LastResponse, RetryIfRetryFlagSet, RetryRoutine));
                }
            } else if (OnSuccess != null) {
                OnSuccess(Api.LastResponse);
            }
        }

        /// <summary>
        /// Holds no yield, so the ScreenManager call runs as soon as this method is called, not
        /// when the returned routine is first stepped.
        /// </summary>
        internal IEnumerator BeginPrimaryRequest(string message)
        {
            if (ShowLoading) {
                ScreenManager.ResetLoadingState();
            }
            return Owner.BuildCloseNoticeRoutine(message);
        }

        /// <summary>
        /// Unlike the ranking handler, this one uses ShowConfirmPopup rather than
        /// ShowConfirmPopupFront, and its wait outcome needs the flag to equal 1.
        /// </summary>
        internal void HandleRetryTitleResponse(WWW www)
        {
            if (ShowLoading) {
                ScreenManager.ResetLoadingState();
            }

            /* 解析 */
            Dictionary<string, object> dict = null;
            try {
                dict = MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>;
            } catch {
                dict = null;
            }
            if (dict == null) {
                DebugLog.ReportErrorText(www.text);
                Owner.ShowConfirmPopup(Api.GetUserLevelText());
                return;
            }

            SettingsReader reader = new SettingsReader(dict);
            // ResourceVersion is written through SetResourceVersion here and read back through
            // GetResourceVersion in the branch tests below.
            Api.SetResourceVersion(reader.ReadValue<uint>("error_connect_retry_title"));
            Api.BundleVersion = reader.ReadValue<uint>("000");
            Api.ServerTime = reader.ReadValue<DateTime>(" s (");
            Api.AssetVersion = reader.ReadValue<uint>("mstCardID");
            Api.LastResponse = reader.ReadValue<object>(" Object");

            if (reader.PresentOrUnset("bronze") || reader.HasKey("text")) {
                PreferenceStore prefs = UserSession.GetPreferenceStore();
                if (reader.KeyAbsentOrPresent("open_menu") && !string.Equals(prefs.Origin, reader.ReadValue<string>("hp_max"))) {
                    prefs.Origin = reader.ReadValue<string>("shop_age_confirm_billing_over_popup1_title");
                }
                if (reader.IsKeyPresent("Documents/") && !string.Equals(prefs.Footer, reader.ReadValue<string>("PopupMultiSelect"))) {
                    prefs.Footer = reader.ReadValue<string>("mstCardID");
                }
                prefs.SaveQuery(null);
            }

            if (Api.LastResponse != null) {
                Api.ApplyUserData(Api.LastResponse);
            }

            bool isMaintenance = (reader.ReadValue<uint>("option_menu_button_question") == 1);
            if (Api.BundleVersion != 0 && !ForceReload2) {
                Owner.StartCoroutine(Owner.BuildFailureRoutine(Api.LastResponse));
            } else if (isMaintenance) {
                Owner.StartCoroutine(Owner.BuildWaitRoutine());
            } else if (Api.GetResourceVersion() != 0) {
                if (RetryCount <= 0) {
                    Owner.ShowConfirmPopup(Api.GetEventIdText());
                } else {
                    Owner.StartCoroutine(Owner.BuildRetryRoutine(Api.GetResourceVersion(), Api.LastResponse, RetryIfRetryFlagSet, RetryRoutine));
                }
            } else if (OnSuccess != null) {
                OnSuccess(Api.LastResponse);
            }
        }

        /// <summary>
        /// Reads Api.LastResponse as it stands when the callback runs and, if the value read is 1,
        /// resends through SendGachaRequest with the same endpoint, parameters and handlers and
        /// RetryCount lowered by one.
        /// </summary>
        internal void OpenHelpMenuIfSelected()
        {
            SettingsReader reader = new SettingsReader(Api.LastResponse);
            if (reader.ReadValue<int>("option_menu_button_help") == 1) {
                Owner.SendGachaRequest(Endpoint, RequestParams, OnSuccess, RetryRoutine, ShowLoading, ForceReload2, ForceReload, RetryCount - 1);
            }
        }

        /// <summary>
        /// As with the other Begin*Request methods, the loading call is immediate and the notice
        /// routine is only created here; the caller must start it for the notice to appear.
        /// </summary>
        internal IEnumerator BeginAlternateRequest(string message)
        {
            if (ShowLoading) {
                ScreenManager.ResetLoadingState();
            }
            return Owner.BuildHideNoticeRoutine(message);
        }

        /// <summary>
        /// Resends through SendArmySelectRequest only when the value read from the current
        /// LastResponse is 1; any other value, including one for a missing key as ReadValue returns
        /// it, ends the retry chain.
        /// </summary>
        internal void ReopenMenuOnMaxAp()
        {
            SettingsReader reader = new SettingsReader(Api.LastResponse);
            if (reader.ReadValue<int>("userMaxAp") == 1) {
                Owner.SendArmySelectRequest(Endpoint, RequestParams, OnSuccess, RetryRoutine, ShowLoading, ForceReload2, ForceReload, RetryCount - 1);
            }
        }

        /// <summary>
        /// Same shape as BeginPrimaryRequest but calls ScreenManager.ResetLoading instead of
        /// ResetLoadingState.
        /// </summary>
        internal IEnumerator BeginRankingRequest(string message)
        {
            if (ShowLoading) {
                ScreenManager.ResetLoading();
            }
            return Owner.BuildCloseNoticeRoutine(message);
        }

        /// <summary>
        /// Builds its first branch on GetWarmupVersion and hands ReturnToMenuIfSimple to the retry
        /// routine, so a retry from here resends through SendGachaRequest.
        /// </summary>
        internal void HandleFriendResponse(WWW www)
        {
            if (ShowLoading) {
                ScreenManager.ResetLoading();
            }

            /* 解析 */
            Dictionary<string, object> dict = null;
            try {
                dict = MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>;
            } catch {
                dict = null;
            }
            if (dict == null) {
                DebugLog.ReportErrorText(www.text);
                Owner.ShowConfirmPopup(Api.GetEventIdText());
                return;
            }

            SettingsReader reader = new SettingsReader(dict);
            Api.SetResourceVersion(reader.ReadValue<uint>(".acb"));
            Api.BundleVersion = reader.ReadValue<uint>("id");
            Api.ServerTime = reader.ReadValue<DateTime>("mstCardID3");
            Api.SetAssetVersion(reader.ReadValue<uint>("friend_sort_popup_title"));
            Api.LastResponse = reader.ReadValue<object>("targetUserId");

            if (reader.PresentOrUnset("Total Alloc Mem:") || reader.KeyAbsentOrPresent("kind")) {
                PreferenceStore prefs = UserSession.GetPreferenceStore();
                if (reader.HasKey("Base Layer.Bushou_Roop_A") && !string.Equals(prefs.Origin, reader.ReadValue<string>("start"))) {
                    prefs.Origin = reader.ReadValue<string>(" Object");
                }
                if (reader.HasKeyOrUnset("mst_union_id") && !string.Equals(prefs.Footer, reader.ReadValue<string>("common/checkInReview"))) {
                    prefs.SetFooter(reader.ReadValue<string>("0"));
                }
                prefs.SaveQuery(null);
            }

            if (Api.LastResponse != null) {
                Api.ApplyUserData(Api.LastResponse);
            }

            bool isMaintenance = (reader.ReadValue<uint>("common_revieve_popup_msg") == 0);
            // Tests GetWarmupVersion rather than the BundleVersion assigned above, so the failure
            // routine depends on whatever that getter returns.
            if (Api.GetWarmupVersion() != 0 && !ForceReload2) {
                Owner.StartCoroutine(Owner.BuildFailureRoutine(Api.LastResponse));
            } else if (isMaintenance) {
                Owner.StartCoroutine(Owner.BuildWaitRoutine());
            } else if (Api.GetResourceVersion() != 0) {
                if (RetryCount <= 0) {
                    Owner.ShowConfirmPopupFront(Api.ConnectFailedMessage);
                } else {
                    // The callback given here decides whether a resend happens once the retry
                    // routine has run.
                    Owner.StartCoroutine(Owner.BuildRetryRoutine(Api.GetResourceVersion(), Api.LastResponse, ReturnToMenuIfSimple, RetryRoutine));
                }
            } else if (OnSuccess != null) {
                OnSuccess(Api.LastResponse);
            }
        }

        /// <summary>
        /// Its retry threshold is RetryCount &lt;= 1, so a context created with RetryCount 1 never
        /// starts the retry routine and shows the popup instead.
        /// </summary>
        internal void HandleVideoCallbackResponse(WWW www)
        {
            if (ShowLoading) {
                ScreenManager.ResetLoadingState();
            }

            /* 解析 */
            Dictionary<string, object> dict = null;
            try {
                dict = MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>;
            } catch {
                dict = null;
            }
            if (dict == null) {
                DebugLog.ReportErrorDetail(www.text);
                Owner.ShowConfirmPopupFront(Api.GetSkinshipPointText());
                return;
            }

            SettingsReader reader = new SettingsReader(dict);
            Api.ResourceVersion = reader.ReadValue<uint>("0");
            Api.BundleVersion = reader.ReadValue<uint>("！！！動画再生エラー！！！\nコールバックを実行します");
            Api.ServerTime = reader.ReadValue<DateTime>("データの引き継ぎが完了しました。一度タイトルへ戻ります。");
            Api.SetAssetVersion(reader.ReadValue<uint>("user_name"));
            Api.LastResponse = reader.ReadValue<object>("card_frame_name/");

            if (reader.HasKeyNonNull("back_menu") || reader.HasKey("gachaList")) {
                PreferenceStore prefs = UserSession.GetPreferenceStore();
                if (reader.HasKey("battle/battleComeback") && !string.Equals(prefs.Origin, reader.ReadValue<string>("com_btn_m_off_white"))) {
                    prefs.Origin = reader.ReadValue<string>("userCardDataList");
                }
                if (reader.IsKeyPresent("]") && !string.Equals(prefs.Footer, reader.ReadValue<string>("infoList"))) {
                    prefs.Footer = reader.ReadValue<string>("000000000");
                }
                prefs.SaveQuery(null);
            }

            if (Api.LastResponse != null) {
                Api.ApplyUserData(Api.LastResponse);
            }

            bool isMaintenance = (reader.ReadValue<uint>("app_version") == 0);
            if (Api.BundleVersion != 0 && !ForceReload2) {
                Owner.StartCoroutine(Owner.BuildErrorRoutine(Api.LastResponse));
            } else if (isMaintenance) {
                Owner.StartCoroutine(Owner.BuildWaitRoutine());
            } else if (Api.ResourceVersion != 0) {
                // Worked case: RetryCount 2 starts the retry routine, whose callback resends with
                // 1; a second error then meets this test and ends with the popup, so at most one
                // resend happens from 2.
                if (RetryCount <= 1) {
                    Owner.ShowConfirmPopupFront(Api.GetUserLevelText());
                } else {
                    Owner.StartCoroutine(Owner.BuildRetryRoutine(Api.GetResourceVersion(), Api.LastResponse, ReturnToMenuIfSimple, RetryRoutine));
                }
            } else if (OnSuccess != null) {
                OnSuccess(Api.LastResponse);
            }
        }

        /// <summary>
        /// Resends when the value read is 0, the opposite of the callbacks that test for 1, so here
        /// a missing or zero flag leads to another request.
        /// </summary>
        internal void ReturnToMenuIfSimple()
        {
            SettingsReader reader = new SettingsReader(Api.LastResponse);
            if (reader.ReadValue<int>("com_btn_s_simple_{0}") == 0) {
                Owner.SendGachaRequest(Endpoint, RequestParams, OnSuccess, RetryRoutine, ShowLoading, ForceReload2, ForceReload, RetryCount - 1);
            }
        }

        /// <summary>
        /// Uses LoadingSubCount, the same call the parsing handlers with it use, rather than one of
        /// the reset calls.
        /// </summary>
        internal IEnumerator BeginLoadingRequest(string message)
        {
            if (ShowLoading) {
                ScreenManager.LoadingSubCount();
            }
            return Owner.BuildCloseNoticeRoutine(message);
        }

        /// <summary>
        /// The only Begin method here that returns BuildShowNoticeRoutine; the others return the
        /// close or hide notice routines.
        /// </summary>
        internal IEnumerator BeginCompanionRequest(string message)
        {
            if (ShowLoading) {
                ScreenManager.ResetLoading();
            }
            return Owner.BuildShowNoticeRoutine(message);
        }

        /// <summary>
        /// Resends through SendArmySelectRequest when the value read from the current LastResponse
        /// is 1, passing ForceReload2 before ForceReload as the other callbacks do.
        /// </summary>
        internal void ReopenGachaListIfRequested()
        {
            SettingsReader reader = new SettingsReader(Api.LastResponse);
            if (reader.ReadValue<int>("gachaListParam") == 1) {
                Owner.SendArmySelectRequest(Endpoint, RequestParams, OnSuccess, RetryRoutine, ShowLoading, ForceReload2, ForceReload, RetryCount - 1);
            }
        }

        /// <summary>
        /// Calls ResetLoading and returns BuildHideNoticeRoutine; like the others it yields nothing
        /// itself.
        /// </summary>
        internal IEnumerator BeginBattleRequest(string message)
        {
            if (ShowLoading) {
                ScreenManager.ResetLoading();
            }
            return Owner.BuildHideNoticeRoutine(message);
        }

        /// <summary>
        /// Has the same body as BeginLoadingRequest: LoadingSubCount when ShowLoading is set, then
        /// BuildCloseNoticeRoutine.
        /// </summary>
        internal IEnumerator BeginSubLoadingRequest(string message)
        {
            if (ShowLoading) {
                ScreenManager.LoadingSubCount();
            }
            return Owner.BuildCloseNoticeRoutine(message);
        }

        /// <summary>
        /// Resends through SendGachaRequest when the value read is 0, lowering RetryCount by one
        /// each time, so a chain of errors still stops once a handler's threshold is reached.
        /// </summary>
        internal void ReturnToFriendMenu()
        {
            SettingsReader reader = new SettingsReader(Api.LastResponse);
            if (reader.ReadValue<int>("friend") == 0) {
                Owner.SendGachaRequest(Endpoint, RequestParams, OnSuccess, RetryRoutine, ShowLoading, ForceReload2, ForceReload, RetryCount - 1);
            }
        }

        /// <summary>
        /// Hands ReturnToDownloadMenu to the retry routine, so a retry from here resends through
        /// SendArmySelectRequest when its flag is 1.
        /// </summary>
        internal void HandleSaveDataResponse(WWW www)
        {
            if (ShowLoading) {
                ScreenManager.LoadingSubCount();
            }

            /* 解析 */
            Dictionary<string, object> dict = null;
            try {
                dict = MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>;
            } catch {
                dict = null;
            }
            if (dict == null) {
                DebugLog.ReportErrorNote(www.text);
                Owner.ShowConfirmPopupFront(Api.GetUserLevelText());
                return;
            }

            SettingsReader reader = new SettingsReader(dict);
            Api.SetResourceVersion(reader.ReadValue<uint>("tutorial/main"));
            Api.BundleVersion = reader.ReadValue<uint>("unit/unitSave");
            Api.ServerTime = reader.ReadValue<DateTime>("enemyCardDataList");
            Api.SetAssetVersion(reader.ReadValue<uint>("end_time"));
            Api.LastResponse = reader.ReadValue<object>("com_btn_m_off_green");

            if (reader.IsKeyPresent(".acf") || reader.HasKeyStrict("/")) {
                PreferenceStore prefs = UserSession.GetPreferenceStore();
                if (reader.KeyAbsentOrPresent("セーブデータが壊れている可能性があります、\nバックアップファイルから読み込みが可能です。\n\n読み込みますか？") && !string.Equals(prefs.Origin, reader.ReadValue<string>("userID"))) {
                    prefs.Origin = reader.ReadValue<string>("point");
                }
                if (reader.HasKeyStrict("back") && !string.Equals(prefs.Footer, reader.ReadValue<string>("raid_popup_retreat_message"))) {
                    prefs.SetFooter(reader.ReadValue<string>("Read"));
                }
                prefs.SaveQuery(null);
            }

            if (Api.LastResponse != null) {
                Api.ApplyUserData(Api.LastResponse);
            }

            bool isMaintenance = (reader.ReadValue<uint>("target_states") == 1);
            // The error routine here is BuildErrorRoutine, chosen by GetWarmupVersion, while some
            // handlers use BuildFailureRoutine for the same branch.
            if (Api.GetWarmupVersion() != 0 && !ForceReload2) {
                Owner.StartCoroutine(Owner.BuildErrorRoutine(Api.LastResponse));
            } else if (isMaintenance) {
                Owner.StartCoroutine(Owner.BuildWaitRoutine());
            } else if (Api.ResourceVersion != 0) {
                if (RetryCount <= 1) {
                    Owner.ShowConfirmPopup(Api.GetUserLevelText());
                } else {
                    // The retry is given ResourceVersion read directly, which holds the value just
                    // written by SetResourceVersion above, assuming that setter stores into it.
                    Owner.StartCoroutine(Owner.BuildRetryRoutine(Api.ResourceVersion, Api.LastResponse, ReturnToDownloadMenu, RetryRoutine));
                }
            } else if (OnSuccess != null) {
                OnSuccess(Api.LastResponse);
            }
        }

        /// <summary>
        /// Uses ConnectFailedMessage for unreadable replies but GetEventIdText for the popup once
        /// retries run out.
        /// </summary>
        internal void HandleEffectResponse2(WWW www)
        {
            if (ShowLoading) {
                ScreenManager.ResetLoading();
            }

            /* 解析 */
            Dictionary<string, object> dict = null;
            try {
                dict = MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>;
            } catch {
                dict = null;
            }
            if (dict == null) {
                DebugLog.ReportErrorDetail(www.text);
                Owner.ShowConfirmPopupFront(Api.ConnectFailedMessage);
                return;
            }

            SettingsReader reader = new SettingsReader(dict);
            Api.ResourceVersion = reader.ReadValue<uint>("キャッシュの消去");
            Api.BundleVersion = reader.ReadValue<uint>("mst_user_level");
            Api.ServerTime = reader.ReadValue<DateTime>("start_time");
            Api.SetAssetVersion(reader.ReadValue<uint>("effect_time"));
            Api.LastResponse = reader.ReadValue<object>("twitter_text");

            if (reader.HasKeyOrUnset("0000000") || reader.HasKeyOrNull("card_stand/ca_stand_")) {
                PreferenceStore prefs = UserSession.GetPreferenceStore();
                if (reader.KeyAbsentOrPresent("friend_follow_success") && !string.Equals(prefs.Origin, reader.ReadValue<string>("注意"))) {
                    prefs.Origin = reader.ReadValue<string>("detailUrl");
                }
                if (reader.HasKeyOrUnset("chara_spr") && !string.Equals(prefs.Footer, reader.ReadValue<string>("image_file_name"))) {
                    prefs.SetFooter(reader.ReadValue<string>("story_id"));
                }
                prefs.SaveQuery(null);
            }

            if (Api.LastResponse != null) {
                Api.ApplyUserData(Api.LastResponse);
            }

            bool isMaintenance = (reader.ReadValue<uint>("helpUserID") == 1);
            if (Api.GetWarmupVersion() != 0 && !ForceReload2) {
                Owner.StartCoroutine(Owner.BuildErrorRoutine(Api.LastResponse));
            } else if (isMaintenance) {
                Owner.StartCoroutine(Owner.BuildWaitRoutine());
            } else if (Api.GetResourceVersion() != 0) {
                if (RetryCount <= 1) {
                    Owner.ShowConfirmPopup(Api.GetEventIdText());
                } else {
                    Owner.StartCoroutine(Owner.BuildRetryRoutine(Api.GetResourceVersion(), Api.LastResponse, RetryIfRetryFlagSet, RetryRoutine));
                }
            } else if (OnSuccess != null) {
                OnSuccess(Api.LastResponse);
            }
        }

        /// <summary>
        /// Begins with LoadingSubCount and, like the ranking handler, chooses BuildIdleRoutine
        /// rather than BuildWaitRoutine for its wait outcome, tested as the value being 0.
        /// </summary>
        internal void HandlePushTokenResponse(WWW www)
        {
            if (ShowLoading) {
                ScreenManager.LoadingSubCount();
            }

            /* 解析 */
            Dictionary<string, object> dict = null;
            try {
                dict = MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>;
            } catch {
                dict = null;
            }
            if (dict == null) {
                DebugLog.ReportErrorTrace(www.text);
                Owner.ShowConfirmPopupFront(Api.GetEventIdText());
                return;
            }

            SettingsReader reader = new SettingsReader(dict);
            Api.SetResourceVersion(reader.ReadValue<uint>("common/registPushToken"));
            Api.BundleVersion = reader.ReadValue<uint>("tutorial/battleGenerator");
            Api.ServerTime = reader.ReadValue<DateTime>("In");
            Api.SetAssetVersion(reader.ReadValue<uint>("option_credit_title"));
            Api.LastResponse = reader.ReadValue<object>("raid_help_select_totalpowar");

            if (reader.PresentOrUnset("cai_icon_key_lock") || reader.HasKey("mstMainStoryID")) {
                PreferenceStore prefs = UserSession.GetPreferenceStore();
                if (reader.KeyAbsentOrPresent("en_thum/en_btl_thum_") && !string.Equals(prefs.Origin, reader.ReadValue<string>("PopupShopList"))) {
                    prefs.Origin = reader.ReadValue<string>("element_id");
                }
                if (reader.HasKeyOrNull("personal_status_value") && !string.Equals(prefs.Footer, reader.ReadValue<string>(""))) {
                    prefs.SetFooter(reader.ReadValue<string>(""));
                }
                prefs.SaveQuery(null);
            }

            if (Api.LastResponse != null) {
                Api.ApplyUserData(Api.LastResponse);
            }

            bool isMaintenance = (reader.ReadValue<uint>("chara_form") == 0);
            if (Api.BundleVersion != 0 && !ForceReload2) {
                Owner.StartCoroutine(Owner.BuildFailureRoutine(Api.LastResponse));
            } else if (isMaintenance) {
                Owner.StartCoroutine(Owner.BuildIdleRoutine());
            } else if (Api.ResourceVersion != 0) {
                if (RetryCount <= 0) {
                    Owner.ShowConfirmPopupFront(Api.GetUserLevelText());
                } else {
                    Owner.StartCoroutine(Owner.BuildRetryRoutine(Api.GetResourceVersion(), Api.LastResponse, RetryIfRetryFlagSet, RetryRoutine));
                }
            } else if (OnSuccess != null) {
                OnSuccess(Api.LastResponse);
            }
        }

        /// <summary>
        /// Reads Api.LastResponse when called, not the response that started the retry, and resends
        /// through SendArmySelectRequest only when the value read is 1.
        /// </summary>
        internal void ReturnToDownloadMenu()
        {
            SettingsReader reader = new SettingsReader(Api.LastResponse);
            if (reader.ReadValue<int>("download/") == 1) {
                Owner.SendArmySelectRequest(Endpoint, RequestParams, OnSuccess, RetryRoutine, ShowLoading, ForceReload2, ForceReload, RetryCount - 1);
            }
        }

        /// <summary>
        /// Uses ShowConfirmPopup for both popups and retries with RetryIfRetryFlagSet, so a resend
        /// from here goes through SendApiRequest.
        /// </summary>
        internal void HandleGachaResponse(WWW www)
        {
            if (ShowLoading) {
                ScreenManager.LoadingSubCount();
            }

            /* 解析 */
            Dictionary<string, object> dict = null;
            try {
                dict = MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>;
            } catch {
                dict = null;
            }
            if (dict == null) {
                DebugLog.ReportErrorSummary(www.text);
                Owner.ShowConfirmPopup(Api.GetEventIdText());
                return;
            }

            SettingsReader reader = new SettingsReader(dict);
            Api.SetResourceVersion(reader.ReadValue<uint>("criticalType"));
            Api.BundleVersion = reader.ReadValue<uint>("last_login_time");
            Api.ServerTime = reader.ReadValue<DateTime>("gacha/gachaExec");
            Api.SetAssetVersion(reader.ReadValue<uint>("mst_personal_bonus_id"));
            Api.LastResponse = reader.ReadValue<object>("0");

            if (reader.PresentOrUnset("OptionUserProfile") || reader.HasKey("select_army_id")) {
                PreferenceStore prefs = UserSession.GetPreferenceStore();
                if (reader.HasKeyNonNull("blue") && !string.Equals(prefs.Origin, reader.ReadValue<string>("cad_icon_type_{0}"))) {
                    prefs.Origin = reader.ReadValue<string>("story/selectEvent");
                }
                if (reader.HasKeyOrUnset("back_menu") && !string.Equals(prefs.Footer, reader.ReadValue<string>("mstCardID2"))) {
                    prefs.SetFooter(reader.ReadValue<string>("time"));
                }
                prefs.SaveQuery(null);
            }

            if (Api.LastResponse != null) {
                Api.ApplyUserData(Api.LastResponse);
            }

            // The idle outcome here needs the value read to equal 1.
            bool isMaintenance = (reader.ReadValue<uint>("effectResouse : ") == 1);
            // The failure routine runs only when GetWarmupVersion is non-zero and ForceReload2 is
            // false; with ForceReload2 set, an error code can still reach the retry branch.
            if (Api.GetWarmupVersion() != 0 && !ForceReload2) {
                Owner.StartCoroutine(Owner.BuildFailureRoutine(Api.LastResponse));
            } else if (isMaintenance) {
                Owner.StartCoroutine(Owner.BuildIdleRoutine());
            } else if (Api.GetResourceVersion() != 0) {
                if (RetryCount <= 1) {
                    Owner.ShowConfirmPopup(Api.GetSkinshipPointText());
                } else {
                    // Reached only when RetryCount is at least 2; RetryIfRetryFlagSet then resends
                    // with RetryCount lowered by one if the retry flag is 1.
                    Owner.StartCoroutine(Owner.BuildRetryRoutine(Api.ResourceVersion, Api.LastResponse, RetryIfRetryFlagSet, RetryRoutine));
                }
            } else if (OnSuccess != null) {
                OnSuccess(Api.LastResponse);
            }
        }
    }
}
