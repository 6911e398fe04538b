/*
 * Decodes the JSON reply to one API call and decides what happens next, using the endpoint,
 * parameters, callbacks and retry budget that the Send*Request methods set on a RequestContext.
 * HandleResponse records the reply's version codes, server time and "result" on Api, saves any
 * changed tokens, then either shows a maintenance error, waits for a download, retries, or calls
 * OnSuccess. RetryIfRetryFlagSet sends the same request again with one retry fewer.
 */
using MiniJSON;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Api : SingletonMonoBehaviour<Api> {
   private sealed partial class RequestContext {
      // What a request's handlers need, set by the Send*Request methods.
      internal Api Owner;
      internal string Endpoint;
      internal Hashtable RequestParams;
      internal Action<object> OnSuccess;
      internal Func<IEnumerator> RetryRoutine;
      internal bool ShowLoading;
      internal bool ForceReload;
      internal bool ForceReload2;
      internal int RetryCount;

      internal void HandleResponse(WWW queryData) {
         if (ShowLoading) {
            ScreenManager.LoadingSubCount();//изменение прелоадера
         }

         // dicResult stays null both when parsing throws and when the reply's root is not a JSON
         // object, so either case ends in the connection-failed popup.
         Dictionary<string, object> dicResult = null;
         try {
            dicResult = Json.Deserialize(queryData.text) as Dictionary<string, object>;
         }
         catch {
            dicResult = null;
         }
         if (dicResult == null) {
            DebugLog.ReportErrorLine(queryData.text);
            Owner.ShowConfirmPopupFront(ConnectFailedMessage);
            return;
         }

         var result = new SettingsReader(dicResult);
         ResourceVersion = result.ReadValue<uint>("code");
         BundleVersion = result.ReadValue<uint>("maintenance");
         ServerTime = result.ReadValue<DateTime>("serverTime");
         AssetVersion = result.ReadValue<uint>("masterVersion");
         LastResponse = result.ReadValue<object>("result");

         // SaveQuery runs whenever either token key is present, even if both values match what is
         // already stored.
         if (result.IsKeyPresent("appIdToken") || result.IsKeyPresent("appAccessToken")) {
            PreferenceStore data1 = UserSession.GetStore();
            if (result.IsKeyPresent("appIdToken") && !string.Equals(data1.Origin, result.ReadValue<string>("appIdToken"))) {
               data1.Origin = result.ReadValue<string>("appIdToken");
            }
            if (result.IsKeyPresent("appAccessToken") && !string.Equals(data1.Footer, result.ReadValue<string>("appAccessToken"))) {
               data1.Footer = result.ReadValue<string>("appAccessToken");
            }
            data1.SaveQuery(null);
         }

         // User data is applied before the checks below, so it is applied even when a maintenance,
         // download or retry branch is taken.
         if (LastResponse != null) {
            ApplyUserData(LastResponse);
         }

         var isDownloading = (result.ReadValue<uint>("downloadFlg") == 1u);

         // Maintenance is checked first and ForceReload2 skips it, so a nonzero "maintenance" with
         // ForceReload2 false wins over "downloadFlg" and "code".
         if (BundleVersion != 0u && !ForceReload2) {
            Owner.StartCoroutine(Owner.BuildErrorRoutine(LastResponse));
            return;
         }
         if (isDownloading) {
            Owner.StartCoroutine(Owner.BuildWaitRoutine());
            return;
         }
         // A nonzero "code" with RetryCount 1 starts the retry routine; a resend from it carries
         // RetryCount 0, so another nonzero code then shows only the popup.
         if (ResourceVersion != 0u) {
            if (RetryCount <= 0) {
               Owner.ShowConfirmPopupFront(ConnectFailedMessage);
            }
            else {
               Owner.StartCoroutine(Owner.BuildRetryRoutine(ResourceVersion, LastResponse, RetryIfRetryFlagSet, RetryRoutine));
            }
         }
         else {
            OnSuccess?.Invoke(LastResponse);
         }
      }

      /// <summary>
      /// After the dialog of a failed request: sends the request again when the server's answer
      /// asks for it ("retry" is 1), with one retry less.
      /// </summary>
      internal void RetryIfRetryFlagSet() {
         // Reads Api's static LastResponse, which holds whichever reply was handled most recently.
         SettingsReader reader = new SettingsReader(Api.LastResponse);
         if (reader.ReadValue<int>("retry") == 1) {
            Owner.SendApiRequest(Endpoint, RequestParams, OnSuccess, RetryRoutine, ShowLoading, ForceReload2, ForceReload, RetryCount - 1);
         }
      }

      /// <summary>
      /// This is not an iterator, so the loading reset happens as soon as the method is called,
      /// before the returned routine runs.
      /// </summary>
      internal IEnumerator CreateRequestRoutine(string message) {
         if (ShowLoading) {
            ScreenManager.ResetLoadingState();
         }
         return Owner.BuildShowNoticeRoutine(message);
      }

      internal IEnumerator CreateAltRequestRoutine(string message) {
         if (ShowLoading) {
            ScreenManager.ResetLoading();
         }
         return Owner.BuildHideNoticeRoutine(message);
      }
   }
}
