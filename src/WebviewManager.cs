/*
 * Hosts a single embedded web view at a time and routes traffic between it and the game. The
 * Create* methods load a prefab, parent it under this object and keep it in webview. The Load*
 * methods build a URL, often adding session values as query parameters, and hand it to that view.
 * Each frame, Update polls WebMediator for one message and forwards it to ApplicationLayerManager
 * and then to the stored alert callback. The Destroy* methods and Delete send that callback a null
 * message before tearing the view down, so a new Create* call can build a fresh one.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Relies on SingletonMonoBehaviour for one shared instance; Awake below resets per-view state only
/// when this object becomes that instance.
/// </summary>
public class WebviewManager : SingletonMonoBehaviour<WebviewManager>
{
    public static bool webViewOpen = false;
    /// <summary>
    /// The one live view. Every Create* method builds a view only while this is null, and most
    /// Load*, title and close helpers dereference it without a null check, so they need a prior
    /// Create*.
    /// </summary>
    public UtilWebViewBase webview = null;
    /// <summary>
    /// Receives each forwarded message after ApplicationLayerManager, and a null message when a
    /// Destroy* method or Delete runs; each Create* call replaces it.
    /// </summary>
    private Action<WebMediatorMessage> onAlertAction = null;
	/// <summary>
	/// Passed to every view's setup call along with the position and size vectors.
	/// </summary>
	public Camera TestCamera;	

	/// <summary>
	/// Maps the current server environment to its CDN host; any environment not listed falls to the
	/// default and yields string.Empty, so callers get an empty base instead of an exception.
	/// </summary>
	public static string CdnBaseUrl {
		get {
			switch (UserSession.CurrentEnvironment) {
			case Elnotec.ServerEnvironment.Develop:
				return "https://dev-cdn.game.example";
			case Elnotec.ServerEnvironment.Dev_Stg:
				return "https://dev2-cdn.game.example";
			case Elnotec.ServerEnvironment.Staging:
				return "https://stg-cdn.game.example";
			case Elnotec.ServerEnvironment.Release:
				return "https://cdn.game.example";
			case Elnotec.ServerEnvironment.InReview:
				return "https://review-cdn.game.example";
			default:
				return string.Empty;
			}
		}
	}

#region WebViewビルドイン
    /// <summary>
    /// Fixed-geometry wrapper around CreateUserLevelBuiltIn, so it shares that method's prefab and
    /// its ConfigureAndOpenWebView path.
    /// </summary>
    public void CreateLargePopup(string url, Action<WebMediatorMessage> onAlertAction = null, Action onCloseAction = null)
    {
        Vector3 vec1 = new Vector3( 1382f, 1679f );
        Vector3 vec2 = new Vector3( 1919f+13f, 1534f+419f );
        string sUrl = url;
        CreateUserLevelBuiltIn(vec1, vec2, sUrl, onAlertAction, onCloseAction);
    }

    /// <summary>
    /// Fixed-geometry wrapper around the vector overload of CreateBuiltIn below.
    /// </summary>
    public void CreateBuiltIn(string url, Action<WebMediatorMessage> onAlertAction = null, Action onCloseAction = null)
    {
        Vector3 vec1 = new Vector3( -320f, 390f );
        Vector3 vec2 = new Vector3( 320f, -390f );
        string sUrl = url;
        CreateBuiltIn(vec1, vec2, sUrl, onAlertAction, onCloseAction);
    }

    /// <summary>
    /// If a view already exists, only the alert callback changes; the url, geometry and close
    /// callback are dropped because the else branch does nothing.
    /// </summary>
    public void CreateBuiltIn(Vector3 CPiD, Vector3 CPsizeD, string url, Action<WebMediatorMessage> onAlertAction = null, Action onCloseAction = null)
    {
        this.onAlertAction = onAlertAction;
		if (webview == null) {
			var prefab = Resources.Load ("MenuPrefabs/WebviewBuiltIn", typeof(UtilWebViewBuiltIn)) as UtilWebViewBuiltIn;
			var obj = GameObject.Instantiate (prefab) as UtilWebViewBuiltIn;
			// Parenting under the manager, then zeroing local position and resetting local scale,
			// makes the placement depend on CPiD and CPsizeD rather than on the prefab's saved
			// transform.
			obj.transform.SetParent(this.transform);
			CollectionUtil.SetLocalPosition(obj.transform, Vector3.zero);
			CollectionUtil.SetLocalScale(obj.transform, Vector3.one);

			obj.Initialize (TestCamera, CPiD, CPsizeD, onCloseAction, url);

			// Stored only after setup, so webview stays null during the Initialize call.
			webview = obj;
		} else {
		}
	}

	/// <summary>
	/// Same flow as CreateBuiltIn but with a different prefab, and it sets up through
	/// ConfigureAndOpenWebView instead of Initialize.
	/// </summary>
	public void CreateUserLevelBuiltIn(Vector3 CPiD, Vector3 CPsizeD, string url, Action<WebMediatorMessage> onAlertAction = null, Action onCloseAction = null)
	{
		this.onAlertAction = onAlertAction;
		if (webview == null) {
			var prefab = Resources.Load ("userLevel", typeof(UtilWebViewBuiltIn)) as UtilWebViewBuiltIn;
			var obj = GameObject.Instantiate (prefab) as UtilWebViewBuiltIn;
			obj.transform.SetParent(this.transform);
			CollectionUtil.SetLocalPosition(obj.transform, Vector3.zero);
			CollectionUtil.SetLocalScale(obj.transform, Vector3.one);

			obj.ConfigureAndOpenWebView (TestCamera, CPiD, CPsizeD, onCloseAction, url);

			webview = obj;
		} else {
		}
	}

	/// <summary>
	/// Same flow as CreateUserLevelBuiltIn, with a different resource path.
	/// </summary>
	public void CreateToonBuiltIn(Vector3 CPiD, Vector3 CPsizeD, string url, Action<WebMediatorMessage> onAlertAction = null, Action onCloseAction = null)
	{
		this.onAlertAction = onAlertAction;
		if (webview == null) {
			var prefab = Resources.Load ("Custom/ToonCharacter Lit", typeof(UtilWebViewBuiltIn)) as UtilWebViewBuiltIn;
			var obj = GameObject.Instantiate (prefab) as UtilWebViewBuiltIn;
			obj.transform.SetParent(this.transform);
			CollectionUtil.SetLocalPosition(obj.transform, Vector3.zero);
			CollectionUtil.SetLocalScale(obj.transform, Vector3.one);

			obj.ConfigureAndOpenWebView (TestCamera, CPiD, CPsizeD, onCloseAction, url);

			webview = obj;
		} else {
		}
	}

	/// <summary>
	/// Reads the singleton flag before base.Awake so it can tell whether this call is the one that
	/// claimed the shared instance.
	/// </summary>
	void Awake(){
		bool wasShared = SingletonMonoBehaviour<WebviewManager>.SharedInstanceSet;
		base.Awake ();
		// Example: the flag is false before and true after, so this object just became the
		// instance and starts with no view or callback; if the flag was already true, the fields
		// are left as they are.
		if (!wasShared && SingletonMonoBehaviour<WebviewManager>.SharedInstanceSet) {
			webview = null;
			onAlertAction = null;
		}
	}

	/// <summary>
	/// Passes the raw url as both arguments, with no session parameters and no API lookup;
	/// urlParams is ignored.
	/// </summary>
	public void DirectLoadUrl(string url, Hashtable urlParams = null){
		webview.LoadUrl (url, url);
	}

	/// <summary>
	/// Resolves url through Api.GetWebviewURL, appends userID and ulh unless the caller already set
	/// them, then loads; the original url goes as the first argument and the full one as the
	/// second.
	/// </summary>
	public void LoadUrl(string url, Hashtable urlParams = null){

		// A caller-supplied Hashtable is modified in place, so it keeps the added session keys
		// after the call.
		if(urlParams == null)
			urlParams = new Hashtable();
		// 値がなかったら
		if(!urlParams.ContainsKey ("userID")) {
			urlParams ["userID"] = UserSession.CurrentSession;
		}
		// 値がなかったら
		if(!urlParams.ContainsKey ("ulh")) {
			urlParams ["ulh"] = UserSession.UniqueLoginHash;
		}

		// The API lookup takes the bare url; the parameters are attached only afterwards by
		// Server.WebParameterAdd.
		string apiUrl = Api.GetWebviewURL (url);

		// パラメータつける
		string tmpUrl = Server.WebParameterAdd(apiUrl, urlParams);
		webview.LoadUrl (url, tmpUrl);
	}

	/// <summary>
	/// The exact type check means a null webview throws here, and a view of any other type,
	/// including a subclass or a popup, is left untouched.
	/// </summary>
	public void CloseBuiltIn()
    {
        if (webview.GetType() == typeof(UtilWebViewBuiltIn)) {
			((UtilWebViewBuiltIn)webview).Delete ();
		}
    }

	/// <summary>
	/// Uses the same exact type check as CloseBuiltIn and only acts when the view is exactly
	/// UtilWebViewBuiltIn.
	/// </summary>
	public void DestroyBuiltInA()
	{
		if (webview.GetType() == typeof(UtilWebViewBuiltIn)) {
			((UtilWebViewBuiltIn)webview).OpenWebViewWithCallback ();
		}
	}

	public void UpdateTitle(string title){
		webview.UpdateTitle (title);
	}

	public void SetWebviewTitleA(string title){
		webview.OnResourceLoaded (title);
	}
#endregion

#region GachaDirectingview
	/// <summary>
	/// Unlike LoadUrl, this skips the API lookup and appends parameters to url directly before
	/// calling LoadRemoteUrl.
	/// </summary>
	public void LoadUrlPopupA(string url, Hashtable urlParams = null){

		// パラメータを解析する
		if(urlParams == null)
			urlParams = new Hashtable();
		// 値がなかったら
		if(!urlParams.ContainsKey ("battle_wave_reward_title")) {
			urlParams ["MenuBattle"] = UserSession.CurrentSession;
		}
		// 値がなかったら
		if(!urlParams.ContainsKey ("skill_condition_type")) {
			urlParams ["_"] = UserSession.UniqueLoginHash;
		}

		// パラメータつける
		string tmpUrl = Server.WebParameterAdd(url, urlParams);

		webview.LoadRemoteUrl(url, tmpUrl);
	}

	public void SetWebviewTitleD(string gestureName){
		webview.OnFileChooser (gestureName);
	}
#endregion

#region インフォメーションビルドイン
	/// <summary>
	/// Same flow as CreateBuiltIn, including Initialize, with a different resource path.
	/// </summary>
	public void CreateUnionSelectBuiltIn(Vector3 CPiD, Vector3 CPsizeD, string url, Action<WebMediatorMessage> onAlertAction = null, Action onCloseAction = null)
	{
		this.onAlertAction = onAlertAction;
		if (webview == null) {
			var prefab = Resources.Load ("unionSelectIndex", typeof(UtilWebViewBuiltIn)) as UtilWebViewBuiltIn;
			var obj = GameObject.Instantiate (prefab) as UtilWebViewBuiltIn;
			obj.transform.SetParent(this.transform);
			CollectionUtil.SetLocalPosition(obj.transform, Vector3.zero);
			CollectionUtil.SetLocalScale(obj.transform, Vector3.one);

			obj.Initialize (TestCamera, CPiD, CPsizeD, onCloseAction, url);

			webview = obj;
		} else {
		}
	}
#endregion

#region リザルトビルドイン
	/// <summary>
	/// Same flow as CreateUserLevelBuiltIn, with a different resource path.
	/// </summary>
	public void CreateSettlementBuiltIn(Vector3 CPiD, Vector3 CPsizeD, string url, Action<WebMediatorMessage> onAlertAction = null, Action onCloseAction = null)
	{
		this.onAlertAction = onAlertAction;
		if (webview == null) {
			var prefab = Resources.Load ("settlementID", typeof(UtilWebViewBuiltIn)) as UtilWebViewBuiltIn;
			var obj = GameObject.Instantiate (prefab) as UtilWebViewBuiltIn;
			obj.transform.SetParent(this.transform);
			CollectionUtil.SetLocalPosition(obj.transform, Vector3.zero);
			CollectionUtil.SetLocalScale(obj.transform, Vector3.one);

			obj.ConfigureAndOpenWebView (TestCamera, CPiD, CPsizeD, onCloseAction, url);

			webview = obj;
		} else {
		}
	}
#endregion

#region モーダル
	/// <summary>
	/// Fixed-geometry wrapper around CreateRaidEventPopup.
	/// </summary>
	public void CreateSmallPopup (string url, Action<WebMediatorMessage> onAlertAction = null, Action onCloseAction = null)
	{
		Vector3 c = new Vector3 (964f, 1814f);
		Vector3 c2 = new Vector3 (296f, 830f);
		string c3 = url;

		CreateRaidEventPopup (c, c2, c3, onAlertAction, onCloseAction);
	}

    /// <summary>
    /// Same flow as CreateBuiltIn, with a different resource path.
    /// </summary>
    public void CreateRaidEventPopup(Vector3 CPiD, Vector3 CPsizeD, string url, Action<WebMediatorMessage> onAlertAction = null, Action onCloseAction = null)
    {
        this.onAlertAction = onAlertAction;
		if (webview == null) {
			var prefab = Resources.Load ("mstEventRaidID", typeof(UtilWebViewBuiltIn)) as UtilWebViewBuiltIn;
			var obj = GameObject.Instantiate (prefab) as UtilWebViewBuiltIn;
			obj.transform.SetParent(this.transform);
			CollectionUtil.SetLocalPosition(obj.transform, Vector3.zero);
			CollectionUtil.SetLocalScale(obj.transform, Vector3.one);

			obj.Initialize (TestCamera, CPiD, CPsizeD, onCloseAction, url);

			webview = obj;
		} else {
		}
	}

    /// <summary>
    /// The three string-only popup helpers differ only in the vectors they pass on; the prefab
    /// comes from the caller's resourcePath.
    /// </summary>
    public void CreatePopup(string url, string resourcePath, Action<WebMediatorMessage> onAlertAction = null, Action onCloseAction = null)
	{
        Vector3 c = new Vector3(-530f, 300f);
        Vector3 c2 = new Vector3(530f, -315f);
        string c3 = url;
        CreatePopup(c, c2, c3, resourcePath, onAlertAction, onCloseAction);
    }

    public void CreateDefaultPopup(string url, string resourcePath, Action<WebMediatorMessage> onAlertAction = null, Action onCloseAction = null)
	{
        Vector3 c = new Vector3(1893f, 84f);
        Vector3 c2 = new Vector3(1392f, 1761f);
        string c3 = url;
        CreatePopup(c, c2, c3, resourcePath, onAlertAction, onCloseAction);
    }

    public void CreateWidePopup(string url, string resourcePath, Action<WebMediatorMessage> onAlertAction = null, Action onCloseAction = null)
	{
        Vector3 c = new Vector3(1427f, 1818f);
        Vector3 c2 = new Vector3(113f, 1410f);
        string c3 = url;
        CreatePopup(c, c2, c3, resourcePath, onAlertAction, onCloseAction);
    }

    /// <summary>
    /// Loads the prefab as UtilWebViewPopup, so the exact-type helpers such as CloseBuiltIn and the
    /// ReloadBuiltIn methods do nothing for views made here.
    /// </summary>
    public void CreatePopup(Vector3 CPiD, Vector3 CPsizeD, string url, string resourcePath, Action<WebMediatorMessage> onAlertAction = null, Action onCloseAction = null)
    {
        this.onAlertAction = onAlertAction;
        if (webview == null) {
            var prefab = Resources.Load(resourcePath, typeof(UtilWebViewPopup)) as UtilWebViewPopup;
            var obj = GameObject.Instantiate(prefab) as UtilWebViewPopup;
            obj.transform.SetParent(this.transform);
            CollectionUtil.SetLocalPosition(obj.transform, Vector3.zero);
            CollectionUtil.SetLocalScale(obj.transform, Vector3.one);

            obj.Initialize(TestCamera, CPiD, CPsizeD, onCloseAction, url);

            webview = obj;
        }
        else
        {
        }
    }

    /// <summary>
    /// Run the callback first, with null, while the view still exists, then destroy it. The
    /// callback is kept, so each later call runs it again.
    /// </summary>
    public void DestroyWebviewB()
    {
        if (onAlertAction != null) {
			onAlertAction (null);
		}

        if(webview != null) {
			// Destroy removes the whole GameObject, and clearing the field lets the next Create*
			// call build a new view.
			GameObject.Destroy (webview.gameObject);
			webview = null;
		}
    }

    public void DestroyWebviewC()
    {
        if (onAlertAction != null) {
			onAlertAction (null);
		}

        if(webview != null) {
			GameObject.Destroy (webview.gameObject);
			webview = null;
		}
    }

    public void DestroyWebviewD()
    {
        if (onAlertAction != null) {
			onAlertAction (null);
		}

        if(webview != null) {
			GameObject.Destroy (webview.gameObject);
			webview = null;
		}
    }

    public void Delete()
    {
        if (onAlertAction != null) {
			onAlertAction (null);
		}

        if(webview != null) {
			GameObject.Destroy (webview.gameObject);
			webview = null;
		}
    }

	/// <summary>
	/// Each SendRaw* and SendMessage* entry point wraps the JSON in a WebMediatorMessage and
	/// forwards it. They differ only in the Hide argument used if forwarding throws.
	/// </summary>
	public void SendRawMessageCloseOnFault(string jsonData)
	{
		GachaResultPushProccess (new WebMediatorMessage (jsonData));
	}

	public void SendRawMessageCloseOnException(string jsonData)
	{
		GachaResultPushProccess (new WebMediatorMessage (jsonData));
	}

	public void SendRawMessageHideOnException(string jsonData)
	{
		ProcMovie (new WebMediatorMessage (jsonData));
	}

	public void SendMessageWKWeb(string jsonData)
	{
		ProcReceiveFromUnity (new WebMediatorMessage (jsonData));
	}

    public void SetWebviewTitleC(string gestureName){
		webview.OnCookiesUpdated (gestureName);
	}

	/// <summary>
	/// Same parameter handling as LoadUrl but without the API lookup, so url must already be a full
	/// address.
	/// </summary>
	public void DebugPageDirectLoadUrl(string url, Hashtable urlParams = null){

		if(urlParams == null)
			urlParams = new Hashtable();
		// 値がなかったら
		if(!urlParams.ContainsKey ("userID")) {
			urlParams ["userID"] = UserSession.CurrentSession;
		}
		// 値がなかったら
		if(!urlParams.ContainsKey ("ulh")) {
			urlParams ["ulh"] = UserSession.UniqueLoginHash;
		}

		// パラメータつける
		string tmpUrl = Server.WebParameterAdd(url, urlParams);
		webview.LoadUrl (url, tmpUrl);
	}
    /// <summary>
    /// Same body as ReloadBuiltInA.
    /// </summary>
    public void ReloadBuiltInB()
	{
		if (webview.GetType() == typeof(UtilWebViewBuiltIn)) {
			((UtilWebViewBuiltIn)webview).CloseWebViewWithCallback ();
		}
	}
#endregion

    /// <summary>
    /// Like DirectLoadUrl, passes the raw url twice and ignores urlParams.
    /// </summary>
    public void LoadUrlBuiltInA(string url, Hashtable urlParams = null){
        webview.OpenPageUrl(url, url);
	}

	/// <summary>
	/// Same steps as LoadUrl (API lookup, then parameters), finishing with StartPageLoad instead of
	/// LoadUrl.
	/// </summary>
	public void LoadUrlBuiltInE(string url, Hashtable urlParams = null) {

		// パラメータを解析する
		if(urlParams == null)
			urlParams = new Hashtable();
		// 値がなかったら
		if(!urlParams.ContainsKey ("mst_area_id")) {
			urlParams ["common_all_army"] = UserSession.CurrentSession;
		}
		// 値がなかったら
		if(!urlParams.ContainsKey ("battle_lose_title")) {
			urlParams ["battle/battleComeback"] = UserSession.UniqueLoginHash;
		}

		string apiUrl = Api.GetWebviewURL (url);

		// パラメータつける
		string tmpUrl = Server.WebParameterAdd(apiUrl, urlParams);

		webview.StartPageLoad(url, tmpUrl);
	}

	/// <summary>
	/// Same steps as LoadUrlBuiltInE, finishing with NavigateToPage.
	/// </summary>
	public void LoadUrlBuiltInD(string url, Hashtable urlParams = null) {

		// パラメータを解析する
		if(urlParams == null)
			urlParams = new Hashtable();
		// 値がなかったら
		if(!urlParams.ContainsKey ("_")) {
			urlParams ["tutorial/progress"] = UserSession.CurrentSession;
		}
		// 値がなかったら
		if(!urlParams.ContainsKey ("/data/data")) {
			urlParams ["cad_icon_type_{0}"] = UserSession.UniqueLoginHash;
		}

		string apiUrl = Api.GetWebviewURL (url);

		// パラメータつける
		string tmpUrl = Server.WebParameterAdd(apiUrl, urlParams);

		webview.NavigateToPage(url, tmpUrl);
	}

    /// <summary>
    /// Same teardown as Delete and the other Destroy* methods.
    /// </summary>
    public void DestroyWebviewA()
    {
        if (onAlertAction != null)
        {
            onAlertAction(null);
        }

        if (webview != null)
        {
            GameObject.Destroy(webview.gameObject);
            webview = null;
        }
    }
    /// <summary>
    /// Passes the raw url twice; urlParams is ignored.
    /// </summary>
    public void LoadUrlWithoutParams(string url, Hashtable urlParams = null)
    {
        webview.BeginUrlLoad(url, url);
    }

    /// <summary>
    /// Goes through ProcReceiveFromUnity2, the only path that calls Hide with false on failure.
    /// </summary>
    public void SendRawMessageCloseOnError(string jsonData)
    {
        ProcReceiveFromUnity2(new WebMediatorMessage(jsonData));
    }

	public void SetWebviewTitleB(string title){
		webview.OnAppPaused (title);
	}

	public void LoadUrlBuiltInB(string url, Hashtable urlParams = null){
		webview.LoadPageUrl (url, url);
	}
    public void ReloadBuiltInA()
    {
        if (webview.GetType() == typeof(UtilWebViewBuiltIn))
        {
            ((UtilWebViewBuiltIn)webview).CloseWebViewWithCallback();
        }
    }
	/// <summary>
	/// Resolves the url through Api.GetUrlWithId instead of Api.GetWebviewURL, then appends
	/// parameters and loads.
	/// </summary>
	public void LoadUrlBuiltInC(string url, Hashtable urlParams = null){

		// パラメータを解析する
		if(urlParams == null)
			urlParams = new Hashtable();
		// 値がなかったら
		if(!urlParams.ContainsKey ("\n")) {
			urlParams ["_"] = UserSession.CurrentSession;
		}
		// 値がなかったら
		if(!urlParams.ContainsKey ("union_description_")) {
			urlParams ["skinshipPoint1"] = UserSession.UniqueLoginHash;
		}

		string apiUrl = Api.GetUrlWithId (url);

		// パラメータつける
		string tmpUrl = Server.WebParameterAdd(apiUrl, urlParams);

		webview.LoadPageUrl(url, tmpUrl);
	}
				
	/// <summary>
	/// Polling is skipped while no view exists.
	/// </summary>
	void Update () {
		if (webview == null)
			return;

		// One message per frame at most, so queued messages drain across later frames.
		WebMediatorMessage webMMessage = WebMediator.PollMessage ();
		if (webMMessage == null)
			return;

        ProcReceiveFromUnity(webMMessage);
	}

	/// <summary>
	/// ApplicationLayerManager gets the message before the callback; if either throws, the
	/// exception is swallowed and WebMediator is hidden with true, so one bad message does not stop
	/// later polling.
	/// </summary>
	void ProcMovie(WebMediatorMessage webMMessage){

		try {
			ApplicationLayerManager.WebMediatorTransMessage(webMMessage);
			if(onAlertAction != null) {
				onAlertAction(webMMessage);
			}
		}catch{
			WebMediator.Hide(true);
			return;
		}
	}

	void ProcReceiveFromUnity(WebMediatorMessage webMMessage){
		try {
			ApplicationLayerManager.WebMediatorTransMessage(webMMessage);
			if(onAlertAction != null) {
				onAlertAction(webMMessage);
			}
		}catch{
			WebMediator.Hide(true);
			return;
		}
	}
	/// <summary>
	/// Identical to ProcReceiveFromUnity except that it calls Hide with false on failure.
	/// </summary>
	void ProcReceiveFromUnity2(WebMediatorMessage webMMessage){
		try {
			ApplicationLayerManager.WebMediatorTransMessage(webMMessage);
			if(onAlertAction != null) {
				onAlertAction(webMMessage);
			}
		}catch{
			WebMediator.Hide(false);
			return;
		}
	}

	/// <summary>
	/// Same forwarding and failure handling as ProcReceiveFromUnity.
	/// </summary>
	void GachaResultPushProccess(WebMediatorMessage webMMessage){
		try {
			ApplicationLayerManager.WebMediatorTransMessage(webMMessage);
			if(onAlertAction != null) {
				onAlertAction(webMMessage);
			}
		}catch{
			WebMediator.Hide(true);
			return;
		}
	}
}
