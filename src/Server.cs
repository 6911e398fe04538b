/*
 * Queues HTTP requests on hidden, scene-persistent Unity objects and sends them one at a time from
 * a coroutine, retrying stalled or failed ones and reporting through caller callbacks. Request and
 * RequestDownload pick either the shared instance or a new per-call instance, enqueue a
 * PendingRequest, and start ProcessQueue if that instance is not already draining. ProcessQueue
 * peeks the head, sends it with WWW (a POST form or a GET) or with a UnityWebRequest GET, and
 * watches for stalls. It dequeues the head only once it finishes or fails without retry. When the
 * queue empties, the instance removes itself from the static registry and destroys its GameObject.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;

/// <summary>
/// 通信処理
/// </summary>
public class Server : MonoBehaviour {

    /// <summary>
    /// Salts the "h" form field that ProcessQueue posts next to "p"; SetHash changes only hashSalt,
    /// and nothing shown assigns this field.
    /// </summary>
    private static string formHashSalt = string.Empty;

    #region インスタンス

    //自分のインスタンス
    private static Server sharedInstance = null;
    //別インスタンスリスト
    private static List<Server> extraInstances = new List<Server>();

    #endregion

    /// <summary>
    /// Seconds without any change in download or upload progress, not total request time; any
    /// progress change restarts the count.
    /// </summary>
    private const float TimeoutSeconds = 15f;

    #region プロパティ

    /// <summary>
    /// 現在のキュー数を返す
    /// </summary>
    public static int PendingCount {
        // The request being sent stays at the head of its queue until it completes, so it is
        // included in this count.
        get {
            //自分のキューを数える
            int ownCount = sharedInstance == null ? 0 : sharedInstance.requestQueue.Count;
            //別インスタンスのキューを数える
            int otherCount = 0;
            // Each per-call instance has its own queue, so all of them are added to the shared
            // one; instances remove themselves from this list once drained.
            foreach (Server server in extraInstances) {
                otherCount += server.requestQueue.Count;
            }

            return ownCount + otherCount;
        }
    }

    #endregion

    /// <summary>
    /// Used by BuildEncryptedParameters and WebParameterNoEncryptAdd; because POST bodies are built
    /// inside ProcessQueue at send time, a SetHash call made after queueing still affects requests
    /// not yet sent.
    /// </summary>
    private static string hashSalt = "YOUR_HASH_SALT";

    /// <summary>
    /// WebのPOST通信処理
    /// キューに積んで順番に処理する。
    /// </summary>
    public static void Request(string url, Hashtable parameters, System.Action<uint> onSuccess, System.Action<WWW> onResponse, System.Func<string, IEnumerator> fallbackRoutine, bool retryOnFailure, uint successArgument, bool useSharedInstance = true, string instanceName = "") {
        // Same as the overload below with no progress callback.
        Request(url, parameters, onSuccess, onResponse, null, fallbackRoutine, retryOnFailure, successArgument, useSharedInstance, instanceName); 
    }
    public static void Request(string url, Hashtable parameters, System.Action<uint> onSuccess, System.Action<WWW> onResponse, System.Action<WWW> onProgress, System.Func<string, IEnumerator> fallbackRoutine, bool retryOnFailure, uint successArgument, bool useSharedInstance = true, string instanceName = "") {
        Server server = null;

        // The shared instance is created lazily and reused until its queue drains and it destroys
        // itself, after which the next call creates a new one.
        if (useSharedInstance) {

            if (null == sharedInstance ) {

                GameObject serverObject = new GameObject("Server");
                sharedInstance = serverObject.AddComponent<Server>();
            }

            server = sharedInstance;

        } else {
            // With useSharedInstance false, every call creates a new object with its own queue and
            // coroutine, so such requests run alongside the shared queue instead of waiting behind
            // it; instanceName only names the object.
            GameObject serverObject = new GameObject("Server_" + instanceName);
            server = serverObject.AddComponent<Server>();
            serverObject.hideFlags = HideFlags.HideInHierarchy;
            extraInstances.Add(server);
        }

        PendingRequest request = new PendingRequest();
        request.Url = url;
        // A null table becomes empty, which makes ProcessQueue send a plain GET instead of a form.
        request.Parameters = (parameters != null) ? parameters : new Hashtable();
        request.OnSuccess = onSuccess;
        request.OnWwwError = onResponse;
        request.OnWwwProgress = onProgress;
        request.FallbackRoutine = fallbackRoutine;
        request.RetryOnFailure = retryOnFailure;
        request.SuccessArgument = successArgument;
        request.UseWebRequest = false;
        // Enqueue works right after AddComponent because Awake runs during AddComponent and
        // creates the queue.
        server.requestQueue.Enqueue(request);

        // While the coroutine is running, its loop picks up newly queued items, so it is started
        // only once per instance.
        if (null == server.queueCoroutine) {
            //コルーチン開始
            server.queueCoroutine = server.StartCoroutine(server.ProcessQueue());
        }
    }

    /// <summary>
    /// パラメータ渡しを作る
    /// </summary>
    public static string WebParameterAdd(string baseUrl, Hashtable parameters) {

        // Parameter values must be non-null, since every value is turned into a string with
        // ToString.
        string encoded = BuildEncryptedParameters(parameters);
        string query = "?p=" + encoded;

        return baseUrl + query;
    }

    /// <summary>
    /// パラメータ渡しを作る(文字用)
    /// </summary>
    private static string BuildEncryptedParameters(Hashtable parameters) {

        string result = string.Empty;
        bool isFirst = true;
        string values = string.Empty;
        foreach (DictionaryEntry entry in parameters) {
            // Pairs are joined with the formatter's separators in Hashtable enumeration order, and
            // each value is also appended to values, the text that gets hashed.
            result += (isFirst ? string.Empty : NumberFormatter.ParamSeparator) + entry.Key.ToString() + NumberFormatter.KeyValueSeparator + entry.Value.ToString();
            values += entry.Value.ToString();
            isFirst = false;
        }
        // For {a=1, b=2} enumerated in that order, the hash input is "12" followed by hashSalt,
        // and an "h" pair carrying the result is appended before the whole string is encoded.
        result += (isFirst ? string.Empty : NumberFormatter.ParamSeparator) + "h" + NumberFormatter.KeyValueSeparator + NumberFormatter.ComputeRequestHash(values + hashSalt);
        return NumberFormatter.EncodeParameters(result);
    }

    /// <summary>
    /// パラメータ渡しを作る(暗号なし数字用)
    /// </summary>
    public static string WebParameterNoEncryptAdd(string baseUrl, Hashtable parameters) {

        string result = string.Empty;
        bool isFirst = true;
        string values = string.Empty;
        foreach (DictionaryEntry entry in parameters) {
            // The first pair gets "?" and later ones "&"; values are inserted as they are, with no
            // URL escaping.
            result += (isFirst ? "?" : "&") + entry.Key.ToString() + "=" + entry.Value.ToString();
            values += entry.Value.ToString();
            isFirst = false;
        }
        // With an empty table no "?" is written, so the result is the base URL followed directly
        // by "h=" and the hash of hashSalt alone.
        result += (isFirst ? string.Empty : "&") + "h" + "=" + NumberFormatter.ComputeRequestHash(values + hashSalt);

        return baseUrl + result;
    }

    /// <summary>
    /// パラメータ渡しを作る(暗号なし文字用)
    /// </summary>
    public static string DirectParameterAdd(string url, Hashtable parameters) {

        // Builds the same query as WebParameterNoEncryptAdd but adds no hash; an empty table
        // returns the URL unchanged.
        string result = string.Empty;
        bool isFirst = true;
        foreach (DictionaryEntry entry in parameters) {
            result += (isFirst ? "?" : "&") + entry.Key.ToString() + "=" + entry.Value.ToString();
            isFirst = false;
        }
        return url + result;
    }

    /// <summary>
    /// Webのダウンロード通信処理(GET)
    /// キューに積んで順番に処理する。
    /// </summary>
    public static void RequestDownload(string url, System.Action<uint> onSuccess, System.Action<UnityWebRequest> onResponse, System.Action<WWW> onProgress, System.Func<string, IEnumerator> fallbackRoutine, bool retryOnFailure, uint successArgument, bool useSharedInstance = true, string instanceName = "") {
        Server server = null;

        if (useSharedInstance) {

            if (null == sharedInstance) {

                GameObject serverObject = new GameObject("Server");
                sharedInstance = serverObject.AddComponent<Server>();
            }

            server = sharedInstance;

        } else {
            GameObject serverObject = new GameObject("Server_" + instanceName);
            server = serverObject.AddComponent<Server>();
            serverObject.hideFlags = HideFlags.HideInHierarchy;
            extraInstances.Add(server);
        }

        // Downloads never carry parameters; UseWebRequest routes this entry to the UnityWebRequest
        // branch of ProcessQueue.
        PendingRequest request = new PendingRequest();
        request.Url = url;
        request.Parameters = new Hashtable();
        request.OnSuccess = onSuccess;
        request.OnWebRequestError = onResponse;
        request.OnWwwProgress = onProgress;
        request.FallbackRoutine = fallbackRoutine;
        request.RetryOnFailure = retryOnFailure;
        request.SuccessArgument = successArgument;
        request.UseWebRequest = true;
        server.requestQueue.Enqueue(request);

        if (null == server.queueCoroutine) {
            //コルーチン開始
            server.queueCoroutine = server.StartCoroutine(server.ProcessQueue());
        }

    }

    /// <summary>
    /// Replaces the salt for all later hashes built by the helpers and for requests still waiting
    /// in any queue.
    /// </summary>
    public static void SetHash(string hash) {

        hashSalt = hash;
    }

    Queue<PendingRequest> requestQueue;
    Coroutine queueCoroutine;

    /// <summary>
    /// DontDestroyOnLoad keeps the object, and with it the queue and its running coroutine, alive
    /// across scene loads.
    /// </summary>
    private void Awake() {
        requestQueue = new Queue<PendingRequest>();
        queueCoroutine = null;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Called both on completion and on failure without retry, so OnSuccess marks that the request
    /// is finished rather than that it succeeded.
    /// </summary>
    private static void InvokeSuccess(PendingRequest request) {
        if (null != request.OnSuccess) {
            //成功
            request.OnSuccess(request.SuccessArgument);
        }
    }

    private IEnumerator ProcessQueue() {

        while (0 < requestQueue.Count) {

            // Declared outside the retry loop so the count carries over between attempts at the
            // same request.
            int retryCount = 0;
            // Peek, not Dequeue: the entry stays queued during every retry and is removed only
            // after its final outcome.
            PendingRequest request = requestQueue.Peek();

            while (true) {
                UnityWebRequest webRequest = null;
                if (false == request.UseWebRequest) {

                    WWW www = null;
                    // A non-empty table is posted as form fields "p" (the encoded string) and "h"
                    // (values hashed with formHashSalt); an empty table is sent as a GET.
                    if (0 < request.Parameters.Count) {
                        WWWForm form = new WWWForm();

                        string encoded = BuildEncryptedParameters(request.Parameters);

                        form.AddField("p", encoded);

                        string values = string.Empty;
                        foreach (DictionaryEntry entry in request.Parameters) {
                            values += entry.Value.ToString();
                        }
                        form.AddField("h", NumberFormatter.ComputeRequestHash(values + formHashSalt));

                        www = new WWW(request.Url, form);
                    } else {
                        //GET処理
                        www = new WWW(request.Url);
                    }

                    float lastProgress = 0;
                    float lastUploadProgress = 0;
                    float stallSeconds = 0;
                    while (false == www.isDone) {

                        // Time is added only in frames where both progress values are unchanged;
                        // after more than 15 such seconds the request is dropped and handled like
                        // an error.
                        if (lastProgress == www.progress && lastUploadProgress == www.uploadProgress) {
                            stallSeconds += Time.deltaTime;
                            if (stallSeconds > TimeoutSeconds) {
                                //timeOver
                                www.Dispose();
                                www = null;
                                break;
                            }
                        } else {
                            stallSeconds = 0;
                            lastProgress = www.progress;
                            lastUploadProgress = www.uploadProgress;
                            if (null != request.OnWwwProgress) {
                                request.OnWwwProgress(www);
                            }
                        }
                        yield return null;
                    }

                    //通信失敗文字列
                    string errorMessage = "Network error.";
                    // A timed-out request is already null here and keeps the generic message; a
                    // finished request with an error text is disposed and reported with that text.
                    if (null != www && !string.IsNullOrEmpty(www.error)) {
                        errorMessage = www.error;

                        //エラーなら開放
                        www.Dispose();
                        www = null;
                    }

                    if (null == www) {
                        ++retryCount;
                        // Attempts 1–4 run FallbackRoutine with the error text; the 5th waits one
                        // frame instead and resets the count, so the 6th runs the fallback again.
                        if (5 <= retryCount) {
                            retryCount = 0;
                            //1フレーム待つ
                            yield return StartCoroutine(WaitOneFrame());
                        } else if (null != request.FallbackRoutine) {
                            //エラーです・・・タイマー
                            yield return StartCoroutine(request.FallbackRoutine(errorMessage));
                        }
                        // continue repeats the inner loop with the same head entry and builds a
                        // new request; this repeats until an attempt succeeds.
                        if (request.RetryOnFailure) {
                            //リトライした場合は削除しない
                            continue;
                        }
                        // リトライしない場合 削除がないので自分で呼び出す
                        InvokeSuccess(request);
                    } else {
                        // The completed WWW goes to the callback stored as OnWwwError, after
                        // OnSuccess has run and before the object is disposed, so callers must
                        // read its data inside the callback.
                        InvokeSuccess(request);
                        if (null != request.OnWwwError) {
                            request.OnWwwError(www);
                        }

                        www.Dispose();
                        www = null;
                        // Called after every completed response; the returned operation is not
                        // waited for.
                        Resources.UnloadUnusedAssets();
                    }

                    //どちらにせよここにくればキューを削除
                    requestQueue.Dequeue();
                    
                } else {
                    // GET only; progress is tracked only for the stall timeout, and no progress
                    // callback is called in this branch.
                    webRequest = UnityWebRequest.Get(request.Url);
                    webRequest.Send();

                    float lastProgress = 0;
                    float lastUploadProgress = 0;
                    float stallSeconds = 0;
                    while (false == webRequest.isDone) {

                        if (lastProgress == webRequest.downloadProgress && lastUploadProgress == webRequest.uploadProgress) {
                            stallSeconds += Time.deltaTime;
                            if (stallSeconds > TimeoutSeconds) {
                                //timeOver
                                webRequest.Dispose();
                                webRequest = null;
                                break;
                            }
                        } else {
                            stallSeconds = 0;
                            lastProgress = webRequest.downloadProgress;
                            lastUploadProgress = webRequest.uploadProgress;
                        }
                        yield return null;
                    }

                    //通信失敗文字列
                    string errorMessage = "Network error.";
                    // Follows the same rules as the WWW branch: a timeout leaves the generic
                    // message, and an error text disposes the request.
                    if (null != webRequest && !string.IsNullOrEmpty(webRequest.error)) {
                        errorMessage = webRequest.error;

                        //エラーなら開放
                        webRequest.Dispose();
                        webRequest = null;
                    }
                    if (null == webRequest) {
                        ++retryCount;
                        if (5 <= retryCount) {
                            retryCount = 0;
                            //1フレーム待つ
                            yield return StartCoroutine(WaitOneFrame());
                        } else if (null != request.FallbackRoutine) {
                            //エラーです・・・タイマー
                            yield return StartCoroutine(request.FallbackRoutine(errorMessage));
                        }
                        if (request.RetryOnFailure) {
                            //リトライした場合は削除しない
                            continue;
                        }
                        // リトライしない場合 削除がないので自分で呼び出す
                        InvokeSuccess(request);
                    } else {
                        InvokeSuccess(request);
                        if (null != request.OnWebRequestError) {
                            // The callback gets the completed request before it is disposed.
                            request.OnWebRequestError(webRequest);
                        }

                        webRequest.Dispose();
                        webRequest = null;
                        Resources.UnloadUnusedAssets();
                    }

                    //どちらにせよここにくればキューを削除
                    requestQueue.Dequeue();
                }
                // Reached only after a dequeue, leaving the retry loop so the outer loop moves on
                // to the next head.
                break;
            }
        }

        //キューが空なので登録を外してインスタンスを破棄
        if (sharedInstance == this) {
            // Clearing the static reference first makes the next Request build a new instance
            // instead of queueing onto an object that is about to be destroyed.
            sharedInstance = null;
        } else {
            extraInstances.Remove(this);
        }

        Destroy(this.gameObject);

        yield break;
    }

    /// <summary>
    /// Started as a nested coroutine, it makes the caller wait one frame.
    /// </summary>
    private IEnumerator WaitOneFrame() {
        yield return null;
    }

    /// <summary>
    /// A value type: Peek returns a copy, which is fine because no field is changed after
    /// enqueueing.
    /// </summary>
    private struct PendingRequest {
        public string Url;
        public Hashtable Parameters;
        public System.Action<uint> OnSuccess;
        public System.Action<WWW> OnWwwError;
        public System.Action<WWW> OnWwwProgress;
        public System.Func<string, IEnumerator> FallbackRoutine;
        public bool RetryOnFailure;
        public uint SuccessArgument;
        public bool UseWebRequest;
        public System.Action<UnityWebRequest> OnWebRequestError;
    }
}
