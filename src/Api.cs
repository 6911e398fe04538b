/*
 * Sends game requests to a server through a singleton Unity component that persists across scenes,
 * and builds the coroutines that go with them. The static constructor creates the component if
 * none is registered, and Awake keeps it alive when scenes load. The public static Request*
 * methods pass fixed loading, post, error-popup and retry settings into one of three private
 * senders. Each sender fills a RequestContext, builds a URL from the current environment, adds
 * session and token fields to the parameter table, and hands everything to Server.Request. Other
 * private helpers return configured iterator objects for dialogs, waits and texture loads, and
 * LoadTextureAsync starts one on the singleton.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

/// <summary>
/// マスターサーバーとデータをやり取りするインターフェース
/// </summary>
public partial class Api : SingletonMonoBehaviour<Api>
{
    /// <summary>
    /// Backing field for AssetVersion and GetAssetVersion; written through SetAssetVersion or the
    /// property's private setter.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static uint assetVersion;
    /// <summary>
    /// Backing field shared by ResourceVersion, GetResourceVersion and both SetResourceVersion
    /// methods.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static uint resourceVersion;
    /// <summary>
    /// Backing field for BundleVersion, which GetWarmupVersion also returns.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static uint bundleVersion;
    /// <summary>
    /// Kept as object, so readers of LastResponse must cast it to whatever shape they expect.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static object lastResponse;

    /// <summary>
    /// サーバー時刻計算用
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static DateTime serverTime;

    /// <summary>
    /// Built from OnRequestFinished on the first send and then reused, so each request passes the
    /// same delegate instance instead of converting the method group again.
    /// </summary>
    private static Action<uint> requestCallback;
    /// <summary>
    /// Cached the same way as requestCallback; both confirm popups pass this delegate, so closing
    /// either one loads the title scene.
    /// </summary>
    private static Action returnToTitleAction;

    /// <summary>
    /// Public read, private write; returns the same value as GetAssetVersion.
    /// </summary>
    public static uint AssetVersion
    {
        get { return assetVersion; }
        private set { assetVersion = value; }
    }

    public static uint ResourceVersion
    {
        get { return resourceVersion; }
        private set { resourceVersion = value; }
    }

    /// <summary>
    /// Same value that GetWarmupVersion returns.
    /// </summary>
    public static uint BundleVersion
    {
        get { return bundleVersion; }
        private set { bundleVersion = value; }
    }

    public static object LastResponse
    {
        get { return lastResponse; }
        private set { lastResponse = value; }
    }

    /// <summary>
    /// Same value as GetServerTime; the setter is private, so outside code can only read it.
    /// </summary>
    public static DateTime ServerTime
    {
        get { return serverTime; }
        private set { serverTime = value; }
    }

    /// <summary>
    /// Evaluated on every access, so a change to UserSession.CurrentEnvironment takes effect on the
    /// next request. An environment with no case here returns the default literal.
    /// </summary>
    private static string BaseUrl
    {
        get
        {
            switch (UserSession.CurrentEnvironment)
            {
                case Elnotec.ServerEnvironment.Develop:
                    return "https://dev.game-server.example";
                case Elnotec.ServerEnvironment.Staging:
                    return "https://stg.game-server.example";
                case Elnotec.ServerEnvironment.Release:
                    return "https://game-server.example";
                case Elnotec.ServerEnvironment.InReview:
                    return "https://review.game-server.example";
                case Elnotec.ServerEnvironment.StressTest:
                    return "https://load.game-server.example";
                case Elnotec.ServerEnvironment.Dev_Stg:
                    return "https://dev2.game-server.example";
                default:
                    return "てんがのサーバーURLいれる";
            }
        }
    }

    /// <summary>
    /// Looked up through TextLocalizer on every read, so the text follows the active localization.
    /// </summary>
    private static string ConnectFailedMessage
    {
        get { return TextLocalizer.GetText(TextCategory.Menu, "error_connect_failed", "通信に失敗しました\nタイトルに戻ります。"); }
    }

    private static string ConnectRetryMessage
    {
        get { return TextLocalizer.GetText(TextCategory.Menu, "error_connect_retry_text", "通信に失敗しました。\n電波状況の良い場所でリトライしてください。"); }
    }

    private static string RetryTitle
    {
        get { return TextLocalizer.GetText(TextCategory.Menu, "error_connect_retry_title", "リトライ"); }
    }

    private static string AlertTitle
    {
        get { return TextLocalizer.GetText(TextCategory.Menu, "common_alert", "注意"); }
    }

    /// <summary>
    /// Runs once, before the type is first used. If the singleton base has no shared instance yet,
    /// it creates a GameObject named "Api" with this component, so the static request methods have
    /// an object to run on.
    /// </summary>
    static Api()
    {
        if (!SingletonMonoBehaviour<Api>.SharedInstanceSet) {
            var obj = new GameObject("Api");
            obj.AddComponent<Api>();
        }
    }

    /// <summary>
    /// base.Awake runs first so the singleton base finishes its setup. DontDestroyOnLoad then keeps
    /// this object, and any coroutines started on it, alive when ReturnToTitle and the other scene
    /// loads run.
    /// </summary>
    void Awake()
    {
        base.Awake();

        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Returns bundleVersion, the same field as BundleVersion.
    /// </summary>
    public static uint GetWarmupVersion()
    {
        return bundleVersion;
    }

    public static uint GetAssetVersion()
    {
        return assetVersion;
    }

    public static uint GetResourceVersion()
    {
        return resourceVersion;
    }

    public static DateTime GetServerTime()
    {
        return serverTime;
    }

    /// <summary>
    /// Writes assetVersion directly, with the same effect as the AssetVersion private setter.
    /// </summary>
    private static void SetAssetVersion(uint value)
    {
        assetVersion = value;
    }

    /// <summary>
    /// Has the same effect as SetResourceVersionValue below; both assign resourceVersion.
    /// </summary>
    private static void SetResourceVersion(uint value)
    {
        resourceVersion = value;
    }

    private static void SetResourceVersionValue(uint value)
    {
        resourceVersion = value;
    }

    /// <summary>
    /// Each of these text getters passes a fixed category and two fixed string literals to
    /// TextLocalizer.GetText and returns the result unchanged.
    /// </summary>
    private static string GetOptionButtonText()
    {
        return TextLocalizer.GetText(TextCategory.Menu, "option_gameoption_button_normal", "unitedit_sell_popup_text");
    }

    private static string GetSingleTutorialText()
    {
        return TextLocalizer.GetText(TextCategory.TutorialText, "00", "single");
    }

    private static string GetCardStoryNumberText()
    {
        return TextLocalizer.GetText(TextCategory.TutorialText, "0", "card_story_number");
    }

    private static string GetWhiteoutText()
    {
        return TextLocalizer.GetText(TextCategory.TutorialText, "WhiteoutStCb", "ukey : ");
    }

    private static string GetUserLevelText()
    {
        return TextLocalizer.GetText(TextCategory.TutorialText, "end_flag", "user_level");
    }

    private static string GetLoadFailedText()
    {
        return TextLocalizer.GetText(TextCategory.Menu, "#,0", "読み込み失敗");
    }

    private static string GetSkinshipPointText()
    {
        return TextLocalizer.GetText(TextCategory.TutorialText, "skinshipPoint2", "<|@.4mrW!>");
    }

    private static string GetCardDataListText()
    {
        return TextLocalizer.GetText(TextCategory.TutorialText, "cardDataList", "{0:#,0}");
    }

    private static string GetUserCardDataText()
    {
        return TextLocalizer.GetText(TextCategory.Menu, "*", "userCardData");
    }

    private static string GetEventIdText()
    {
        return TextLocalizer.GetText(TextCategory.TutorialText, "[{0}]", "mst_event_id");
    }

    /// <summary>
    /// Returns a different literal for each listed environment, like BaseUrl; any other environment
    /// gets the default.
    /// </summary>
    private static string GetKeyName()
    {
        switch (UserSession.CurrentEnvironment)
        {
            case Elnotec.ServerEnvironment.Develop:
                return "name";
            case Elnotec.ServerEnvironment.Staging:
                return "targetUserId";
            case Elnotec.ServerEnvironment.Release:
                return "coop_ranking_title";
            case Elnotec.ServerEnvironment.InReview:
                return "purchaseToken";
            case Elnotec.ServerEnvironment.StressTest:
                return "master/";
            case Elnotec.ServerEnvironment.Dev_Stg:
                return "common_symbol_slash";
            default:
                return "SETimeline";
        }
    }

    /// <summary>
    /// Supplies the start of the URL for the gacha and army-select senders. Dev_Stg has a case in
    /// BaseUrl but not here, so it falls through to the default "-".
    /// </summary>
    private static string GetRequestPrefix()
    {
        switch (UserSession.CurrentEnvironment)
        {
            case Elnotec.ServerEnvironment.Develop:
                return "/movie";
            case Elnotec.ServerEnvironment.Staging:
                return "result_reward_cammaformat";
            case Elnotec.ServerEnvironment.Release:
                return "user_bp";
            case Elnotec.ServerEnvironment.InReview:
                return "null";
            case Elnotec.ServerEnvironment.StressTest:
                return "rightBtnName";
            default:
                return "-";
        }
    }

    /// <summary>
    /// Returns BaseUrl as it stands, with no trailing slash added.
    /// </summary>
    public static string GetURL()
    {
        return BaseUrl;
    }

    public static string GetUrlWithId(string path)
    {
        return BaseUrl + "/id" + path;
    }

    public static string GetWebviewURL(string path)
    {
        return BaseUrl + "/" + path;
    }

    /// <summary>
    /// Stores isPost in ForceReload2 and isShowErrorPopup in ForceReload, so the flag names change
    /// between the parameters and the context. httpRetryMax becomes RetryCount.
    /// </summary>
    private void SendGachaRequest(string route, Hashtable data, Action<object> successed, Func<IEnumerator> coroutine, bool isLoading, bool isPost, bool isShowErrorPopup, int httpRetryMax = 3)
    {
        RequestContext context = new RequestContext();
        context.ShowLoading = isLoading;
        context.ForceReload2 = isPost;
        context.RetryCount = httpRetryMax;
        context.RetryRoutine = coroutine;
        context.Endpoint = route;
        context.RequestParams = data;
        context.OnSuccess = successed;
        context.ForceReload = isShowErrorPopup;
        context.Owner = this;

        // Joins three strings with no separator, so any slash must already be part of the route.
        string url = GetRequestPrefix() + "74014" + context.Endpoint;

        // When loading is shown, the gacha sender resets the loading progress, whereas the other
        // two senders increment the loading count.
        if (context.ShowLoading) ScreenManager.ResetLoadingProgress();
        // A null table is replaced so the key writes below cannot fail. A table passed in by the
        // caller is the same object, so the caller sees every key added here.
        if (context.RequestParams == null) context.RequestParams = new Hashtable();

        if (!context.RequestParams.ContainsKey("menu_prebox_name")) context.RequestParams["/"] = UserSession.CurrentSession;
        // The master version is sent only while a tutorial is pending.
        if (TutorialManager.IsTutorialPending) context.RequestParams["common_item_count_mai"] = UserSession.MasterVersion;
        PreferenceStore tokenInfo = UserSession.GetTokenInfo();
        // Token values are added only when they are non-empty; otherwise those keys stay as the
        // caller left them.
        if (!string.IsNullOrEmpty(tokenInfo.Footer)) context.RequestParams["OnAutoEditEnd : "] = tokenInfo.Footer;
        if (!string.IsNullOrEmpty(tokenInfo.Origin)) context.RequestParams["UseID={0}"] = tokenInfo.Origin;
        // Written on every request, replacing any value the caller put under this key.
        context.RequestParams["chara_thum/chara_thum_"] = UserSession.UserLevelHp;

        if (requestCallback == null) requestCallback = OnRequestFinished;
        // Gives Server.Request the context's gacha-specific response handler and companion start
        // callback, followed by trailing arguments that differ from the other two senders.
        Server.Request(url, context.RequestParams, requestCallback, context.HandleGachaResponse, context.BeginCompanionRequest, true, 1u, true, "PopupGachaConsumeConfirm");
    }

    /// <summary>
    /// Builds the same context and parameter table as SendGachaRequest. The differences are the URL
    /// segment, incrementing the loading count, and the handler, start callback and trailing
    /// arguments passed to Server.Request.
    /// </summary>
    private void SendArmySelectRequest(string route, Hashtable data, Action<object> successed, Func<IEnumerator> coroutine, bool isLoading, bool isPost, bool isShowErrorPopup, int httpRetryMax = 3)
    {
        RequestContext context = new RequestContext();
        context.ShowLoading = isLoading;
        context.ForceReload2 = isPost;
        context.RetryCount = httpRetryMax;
        context.RetryRoutine = coroutine;
        context.Endpoint = route;
        context.RequestParams = data;
        context.OnSuccess = successed;
        context.ForceReload = isShowErrorPopup;
        context.Owner = this;

        string url = GetRequestPrefix() + "ArmySelect" + context.Endpoint;

        if (context.ShowLoading) ScreenManager.LoadingAddCount();
        if (context.RequestParams == null) context.RequestParams = new Hashtable();

        if (!context.RequestParams.ContainsKey("option/getOptionSetting")) context.RequestParams["passHash"] = UserSession.CurrentSession;
        if (TutorialManager.IsTutorialPending) context.RequestParams["card_thum/ca_thum_"] = UserSession.MasterVersion;
        PreferenceStore tokenInfo = UserSession.GetTokenInfo();
        if (!string.IsNullOrEmpty(tokenInfo.Footer)) context.RequestParams["chara_form"] = tokenInfo.Footer;
        if (!string.IsNullOrEmpty(tokenInfo.Origin)) context.RequestParams["https://cdn.game-server.example"] = tokenInfo.Origin;
        context.RequestParams["battlemenu_troopselect_area"] = UserSession.UserLevelHp;

        if (requestCallback == null) requestCallback = OnRequestFinished;
        Server.Request(url, context.RequestParams, requestCallback, context.HandleResponse, context.BeginLoadingRequest, false, 0u, true, "item_oneday_used");
    }

    /// <summary>
    /// General sender used by Request, RefundInquiryRequest and RequestApiWithRetry. Its URL is
    /// based on BaseUrl instead of GetRequestPrefix.
    /// </summary>
    private void SendApiRequest(string route, Hashtable data, Action<object> successed, Func<IEnumerator> coroutine, bool isLoading, bool isPost, bool isShowErrorPopup, int httpRetryMax = 3)
    {
        RequestContext context = new RequestContext();
        context.ShowLoading = isLoading;
        context.ForceReload2 = isPost;
        context.RetryCount = httpRetryMax;
        context.RetryRoutine = coroutine;
        context.Endpoint = route;
        context.RequestParams = data;
        context.OnSuccess = successed;
        context.ForceReload = isShowErrorPopup;
        context.Owner = this;

        // data hashtable setting
        string url = BaseUrl + "/" + context.Endpoint;

        // Adds to the loading count that the shared loading screen tracks; the response side of
        // the context is expected to balance it.
        if (context.ShowLoading)
            ScreenManager.LoadingAddCount();

        if (context.RequestParams == null)
            context.RequestParams = new Hashtable() { };
        // A userID supplied by the caller is kept; the session value is only a default.
        if (!context.RequestParams.ContainsKey("userID"))
            context.RequestParams["userID"] = UserSession.CurrentSession;
        if (TutorialManager.IsTutorialPending)
            context.RequestParams["masterVersion"] = UserSession.MasterVersion;
        PreferenceStore tokenInfo = UserSession.GetTokenInfo();
        if (!string.IsNullOrEmpty(tokenInfo.Footer)) context.RequestParams["appAccessToken"] = tokenInfo.Footer;
        if (!string.IsNullOrEmpty(tokenInfo.Origin)) context.RequestParams["appIdToken"] = tokenInfo.Origin;
        // "ulh" is always overwritten with the session value, even if the caller set it.
        context.RequestParams["ulh"] = UserSession.UserLevelHp;

        if (requestCallback == null) requestCallback = OnRequestFinished;
        // Passes the context's general response handler with the sub-loading start callback.
        Server.Request(url, context.RequestParams, requestCallback, context.HandleResponse, context.BeginSubLoadingRequest, true, 1u, true, "api");
    }

    /// <summary>
    /// Same as Request with loading on, except that the caller chooses whether error popups are
    /// shown.
    /// </summary>
    public static void RefundInquiryRequest(string route, Hashtable data, Action<object> successed, Func<IEnumerator> coroutine, bool isShowErrorPopup = true)
    {
        SingletonMonoBehaviour<Api>.Instance.SendApiRequest(route, data, successed, coroutine, true, false, isShowErrorPopup, 3);
    }

    /// <summary>
    /// サーバーに情報を送信
    /// </summary>
    /// <param name="route">string : 通信先のルート</param>
    /// <param name="data">Hashtable : 受け取り手に渡す情報</param>
    /// <param name="successed">通信成功時に受け取り手に情報</param>
    /// <param name="coroutine">通信完了時に呼ばれる処理</param>
    /// <param name="isLoading"> ローディング数のカウントを増やすかどうか</param>
    public static void Request(string route, Hashtable data, Action<object> successed, Func<IEnumerator> coroutine, bool isLoading)
    {
        // Lets the caller turn off the loading count; error popups stay on and the retry count is
        // 3.
        SingletonMonoBehaviour<Api>.Instance.SendApiRequest(route, data, successed, coroutine, isLoading, false, true, 3);
    }

    /// <summary>
    /// サーバーに情報を送信
    /// </summary>
    /// <param name="route">string : 通信先のルート</param>
    /// <param name="data">Hashtable : 受け取り手に渡す情報</param>
    /// <param name="successed">通信成功時に受け取り手に情報</param>
    /// <param name="coroutine">通信完了時に呼ばれる処理</param>
    public static void Request(string route, Hashtable data, Action<object> successed, Func<IEnumerator> coroutine = null)
    {
        // The most common form: loading on, post off, error popups on, 3 retries.
        SingletonMonoBehaviour<Api>.Instance.SendApiRequest(route, data, successed, coroutine, true, false, true, 3);
    }

    public static void RequestApiWithRetry(string route, Hashtable data, Action<object> successed, Func<IEnumerator> coroutine)
    {
        // Sets the post flag, turns error popups off and raises the retry count to 7.
        SingletonMonoBehaviour<Api>.Instance.SendApiRequest(route, data, successed, coroutine, true, true, false, 7);
    }

    public static void RequestArmySelect(string route, Hashtable data, Action<object> successed, Func<IEnumerator> coroutine, bool isShowErrorPopup = true)
    {
        // The retry count is 0. With isShowErrorPopup left true, this matches
        // RequestArmySelectDefault exactly.
        SingletonMonoBehaviour<Api>.Instance.SendArmySelectRequest(route, data, successed, coroutine, true, false, isShowErrorPopup, 0);
    }

    public static void RequestArmySelectWithRetry(string route, Hashtable data, Action<object> successed, Func<IEnumerator> coroutine)
    {
        // Post on, error popups off, 6 retries.
        SingletonMonoBehaviour<Api>.Instance.SendArmySelectRequest(route, data, successed, coroutine, true, true, false, 6);
    }

    public static void RequestArmySelectCached(string route, Hashtable data, Action<object> successed, Func<IEnumerator> coroutine, bool isShowErrorPopup = true)
    {
        // Post on with 4 retries; the caller still controls error popups.
        SingletonMonoBehaviour<Api>.Instance.SendArmySelectRequest(route, data, successed, coroutine, true, true, isShowErrorPopup, 4);
    }

    public static void RequestArmySelectSilent(string route, Hashtable data, Action<object> successed, Func<IEnumerator> coroutine, bool isShowErrorPopup = true)
    {
        // Loading is off, so the loading count does not change; post is on and retries are 7.
        SingletonMonoBehaviour<Api>.Instance.SendArmySelectRequest(route, data, successed, coroutine, false, true, isShowErrorPopup, 7);
    }

    public static void RequestArmySelectDefault(string route, Hashtable data, Action<object> successed, Func<IEnumerator> coroutine)
    {
        // Fixed settings: loading on, post off, error popups on, 0 retries.
        SingletonMonoBehaviour<Api>.Instance.SendArmySelectRequest(route, data, successed, coroutine, true, false, true, 0);
    }

    public static void RequestGacha(string route, Hashtable data, Action<object> successed, Func<IEnumerator> coroutine, bool isShowErrorPopup = true)
    {
        // Both gacha wrappers pass false for loading, so ResetLoadingProgress is never reached
        // through them. This one sends post off with 6 retries.
        SingletonMonoBehaviour<Api>.Instance.SendGachaRequest(route, data, successed, coroutine, false, false, isShowErrorPopup, 6);
    }

    public static void RequestGachaSilent(string route, Hashtable data, Action<object> successed, Func<IEnumerator> coroutine, bool isShowErrorPopup = true)
    {
        // Post on with 3 retries.
        SingletonMonoBehaviour<Api>.Instance.SendGachaRequest(route, data, successed, coroutine, false, true, isShowErrorPopup, 3);
    }

    /// <summary>
    /// Used as requestCallback for every sender; it receives the status and does nothing with it.
    /// </summary>
    private static void OnRequestFinished(uint status)
    {
    }

    private static void OnResponseIgnored(uint status)
    {
    }

    /// <summary>
    /// Each Build* helper creates a new iterator object, sets its fields and returns it without
    /// starting it, so the caller must pass it to StartCoroutine. Here the iterator keeps this
    /// instance as Owner along with the mode, data, completion action and body factory.
    /// </summary>
    private IEnumerator BuildRetryRoutine(ulong mode, object sourceData, Action onComplete, Func<IEnumerator> bodyFactory)
    {
        ApiRequestEnumerator routine = new ApiRequestEnumerator();
        routine.SourceData = sourceData;
        routine.Mode = mode;
        routine.BodyFactory = bodyFactory;
        routine.OnComplete = onComplete;
        routine.Owner = this;
        return routine;
    }

    private IEnumerator BuildStringRoutine(string requestKey)
    {
        ApiRequestEnumerator2 routine = new ApiRequestEnumerator2();
        routine.requestKey = requestKey;
        routine.owner = this;
        return routine;
    }

    /// <summary>
    /// Creates a MarketUrlIterator that reads its parameters from the given SettingsReader.
    /// </summary>
    private IEnumerator BuildResultRoutine(ulong mode, string key, SettingsReader reader)
    {
        MarketUrlIterator routine = new MarketUrlIterator();
        routine.paramReader = reader;
        return routine;
    }

    /// <summary>
    /// Builds the same ErrorContext as BuildFailureRoutine: the given source object with this
    /// instance as owner.
    /// </summary>
    private IEnumerator BuildErrorRoutine(object paramSource)
    {
        ErrorContext routine = new ErrorContext();
        routine.paramSource = paramSource;
        routine.owner = this;
        return routine;
    }

    private IEnumerator BuildFailureRoutine(object paramSource)
    {
        ErrorContext routine = new ErrorContext();
        routine.paramSource = paramSource;
        routine.owner = this;
        return routine;
    }

    /// <summary>
    /// All three notice builders return a new ApiCoroutineIterator whose Owner is this instance.
    /// </summary>
    private IEnumerator BuildShowNoticeRoutine(string message)
    {
        ApiCoroutineIterator routine = new ApiCoroutineIterator();
        routine.Owner = this;
        return routine;
    }

    private IEnumerator BuildHideNoticeRoutine(string message)
    {
        ApiCoroutineIterator routine = new ApiCoroutineIterator();
        routine.Owner = this;
        return routine;
    }

    private IEnumerator BuildCloseNoticeRoutine(string message)
    {
        ApiCoroutineIterator routine = new ApiCoroutineIterator();
        routine.Owner = this;
        return routine;
    }

    /// <summary>
    /// Returns a new FadeWaitIterator on each call, as BuildWaitRoutine does, so two running waits
    /// never share state.
    /// </summary>
    private IEnumerator BuildIdleRoutine()
    {
        return new FadeWaitIterator();
    }

    private IEnumerator BuildWaitRoutine()
    {
        return new FadeWaitIterator();
    }

    /// <summary>
    /// Builds the same ConfirmContext as BuildMessageDialogRoutine. By default the first button is
    /// "OK" and the second label is empty; onSelected receives an int for the choice.
    /// </summary>
    private IEnumerator BuildConfirmDialogRoutine(string title, string message, Action<int> onSelected = null, string firstLabel = "OK", string secondLabel = "")
    {
        ConfirmContext routine = new ConfirmContext();
        routine.FirstLabel = firstLabel;
        routine.SecondLabel = secondLabel;
        routine.Title = title;
        routine.Message = message;
        routine.OnSelected = onSelected;
        return routine;
    }

    private IEnumerator BuildMessageDialogRoutine(string title, string message, Action<int> onSelected = null, string firstLabel = "OK", string secondLabel = "")
    {
        ConfirmContext routine = new ConfirmContext();
        routine.FirstLabel = firstLabel;
        routine.SecondLabel = secondLabel;
        routine.Title = title;
        routine.Message = message;
        routine.OnSelected = onSelected;
        return routine;
    }

    /// <summary>
    /// Builds the same TextureLoadContext as BuildImageLoadRoutine; AddBaseUrl tells the context
    /// whether url is relative.
    /// </summary>
    private static IEnumerator BuildTextureLoadRoutine(string url, Action<Texture2D> onLoaded, bool addBaseUrl)
    {
        TextureLoadContext routine = new TextureLoadContext();
        routine.AddBaseUrl = addBaseUrl;
        routine.Url = url;
        routine.OnLoaded = onLoaded;
        return routine;
    }

    private static IEnumerator BuildImageLoadRoutine(string url, Action<Texture2D> onLoaded, bool addBaseUrl)
    {
        TextureLoadContext routine = new TextureLoadContext();
        routine.AddBaseUrl = addBaseUrl;
        routine.Url = url;
        routine.OnLoaded = onLoaded;
        return routine;
    }

    /// <summary>
    /// Starts the load on the persistent singleton, so a scene change does not stop it. The
    /// returned Coroutine lets callers yield until it finishes; the texture itself is delivered
    /// through onLoaded.
    /// </summary>
    public static YieldInstruction LoadTextureAsync(string url, Action<Texture2D> onLoaded, bool addBaseUrl = true)
    {
        return SingletonMonoBehaviour<Api>.Instance.StartCoroutine(BuildImageLoadRoutine(url, onLoaded, addBaseUrl));
    }

    /// <summary>
    /// The three return-to-title helpers pass the same arguments to different UnitySceneManager
    /// methods: a plain load, a main-menu transition, and a load that also clears the back key.
    /// </summary>
    private static void ReturnToTitle()
    {
        UnitySceneManager.LoadScene(SceneName.Title, null, true);
    }

    private static void ReturnToTitleScene()
    {
        UnitySceneManager.BeginMainMenuTransition(SceneName.Title, null, true);
    }

    private static void ReturnToTitleNow()
    {
        UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Title, null, true);
    }

    /// <summary>
    /// Uses the alert title and moves the popup to the front of the hierarchy, so it appears above
    /// popups already open; confirming it loads the title scene.
    /// </summary>
    private void ShowConfirmPopupFront(string message)
    {
        string title = AlertTitle;
        if (returnToTitleAction == null) returnToTitleAction = ReturnToTitle;
        PopupCommonConfirmMessage popup = PopupManager.ShowPopupCommonConfirmMessage(title, message, returnToTitleAction);
        PopupManager.SetFrontHierarchy(popup);
    }

    /// <summary>
    /// Takes its title from GetSingleTutorialText and passes the popup to PopupManager.ClosePopup2
    /// straight after showing it. It shares the cached return-to-title action.
    /// </summary>
    private void ShowConfirmPopup(string message)
    {
        string title = GetSingleTutorialText();
        if (returnToTitleAction == null) returnToTitleAction = ReturnToTitle;
        PopupCommonConfirmMessage popup = PopupManager.ShowPopupCommonConfirmMessage(title, message, returnToTitleAction);
        PopupManager.ClosePopup2(popup);
    }
}
