/*
 * Runs an OpenID sign-in round trip. PageOpen builds an authorization URL with a fresh nonce and
 * opens it. The redirect URL that comes back is passed to RecieveDataConnect, which reads the
 * tokens from its query and calls one of two server APIs, chosen by the mode given to PageOpen.
 * The mode, the nonce and the completion callback are static fields, so PageOpen must run before
 * the redirect is handled, and a later PageOpen overwrites them. REGIST links the tokens to the
 * current account, while CONNECT moves server data onto this device and then returns to the title
 * scene.
 */
using System;
using System.Collections;
using Elnotec;
using UnityEngine;

/// <summary>
/// MarvelousConnect SDKのサンプル
/// </summary>
public class MarvelousConnect : MonoBehaviour
{
    static readonly string MARVELOUSE_CONNECT_RELEASE_URL = "https://auth.example/authorization";
    static readonly string MARVELOUSE_CONNECT_DEV_URL = "https://auth-dev.example/authorization";
    /// <summary>
    /// PageOpen fills {0} with GameConfig.SelectDebugFolder() and escapes the result before sending
    /// it as redirect_uri.
    /// </summary>
    static readonly string REDIRECT_URL_FORMAT = "{0}://connect";

    static readonly string APP_CLIENT_ID = "YOUR_CLIENT_ID";

    /// <summary>レスポンスタイプ固定文字列</summary>
    static readonly string RESPONSE_TYPE = "id_token%20token";

    static readonly string SCOPE = "openid";

    /// <summary>
    /// Set in PageOpen and read when the redirect arrives, to pick the API call and the cancel
    /// message.
    /// </summary>
    static MarvelousConnect.AuthorizeMode s_AuthorizeState;
    /// <summary>
    /// Resources path of the prefab that is instantiated once as the URL receiver and renamed to
    /// URL_RECEIVE_OBJ_NAME.
    /// </summary>
    static readonly string URL_RECEIVE_OBJ_PATH = "Util/MyUrlReceiver";
    static readonly string URL_RECEIVE_OBJ_NAME = "MyUrlReceiver";
    static readonly int NONCE_LENGTH = 10;

    /// <summary>URL受信用Object</summary>
    static GameObject m_URLReceiveObj;
    /// <summary>認可要求の際に端末から生成して送るNonce値</summary>
    static string s_Nonce;

    /// <summary>ページを開いて保存する時のコールバック</summary>
    static System.Action<PreferenceStore, Action> s_SaveEndCallback;

    public enum AuthorizeMode
    {
        /// <summary>
        /// In PageOpen, stored tokens are also sent for this mode when both of them exist.
        /// </summary>
        REGIST,
        CONNECT,
    }

    /// <summary>
    /// Any earlier callback is replaced. The callback receives the updated user data and an action
    /// it should call once it is done, and that action shows the success popup.
    /// </summary>
    public static void PageOpen(MarvelousConnect.AuthorizeMode state, Action<PreferenceStore, Action> _endCallback = null)
    {
        // 登録結果を配信するための終了コールバック
        s_SaveEndCallback = null;
        s_SaveEndCallback = _endCallback;

        // URL受信用Objectを生成
        if (m_URLReceiveObj == null)
        {
            // Created only when absent, so repeated calls reuse the same receiver object.
            m_URLReceiveObj = Instantiate(Resources.Load(URL_RECEIVE_OBJ_PATH)) as GameObject;
            m_URLReceiveObj.name = URL_RECEIVE_OBJ_NAME;
        }

        // Nonce生成
        s_Nonce = UserSession.GenerateRandomString(NONCE_LENGTH, string.Empty);

        // Each call makes a new nonce and mode, so a redirect from an earlier page is checked
        // against these newer values.
        s_AuthorizeState = state;

        // パラメータを格納
        var parameters = new Hashtable()
        {
            {"client_id", APP_CLIENT_ID},
			{"nonce", s_Nonce},
			{"redirect_uri", Uri.EscapeDataString(string.Format(REDIRECT_URL_FORMAT, GameConfig.SelectDebugFolder()))},
			{"response_type", RESPONSE_TYPE},
			{"scope", SCOPE},
        };

        // Both Label and Alias must be non-empty. If only one is set, neither token is added.
        if (s_AuthorizeState == MarvelousConnect.AuthorizeMode.REGIST)
        {
            var userData = UserSession.GetUserData();
            if (!string.IsNullOrEmpty(userData.Label)
            && !string.IsNullOrEmpty(userData.Alias))
            {
                parameters.Add("access_token", userData.Label);
                parameters.Add("id_token", userData.Alias);
            }
        }

        string url = string.Empty;

        // url作成
        if (UserSession.CurrentEnvironment == ServerEnvironment.Release)
        {
            url = MARVELOUSE_CONNECT_RELEASE_URL;
        }
        else
        {
            url = MARVELOUSE_CONNECT_DEV_URL;
        }
        // redirect_uri was escaped beforehand, and response_type is stored already in escaped
        // form.
        var authorizationUrl = Server.DirectParameterAdd(url, parameters);

        // WebViewを起動
        ApplicationHelper.OpenUrl(authorizationUrl);
    }

    /// <summary>
    /// data must parse as an absolute URI for the Uri constructor to accept it.
    /// </summary>
    public static void RecieveDataConnect(string data)
    {
        // 受信URL
        var url = new Uri(data);
        // クエリを抽出
        var query = url.Query;

        // An empty query is treated as the user cancelling, and a cancel popup for the current
        // mode is shown.
        if (!string.IsNullOrEmpty(query))
        {
            // Both access_token and id_token must be present. A query that lacks either one is
            // ignored without any message.
            var queryDict = UserSession.ParseQuery(query);
            // 受信データチェック
            if (queryDict.ContainsKey("access_token")
            && queryDict.ContainsKey("id_token"))
            {
                string paccessTokenStr = queryDict["access_token"];
                string ptokenStr = queryDict["id_token"];

                if (s_AuthorizeState == AuthorizeMode.REGIST)
                {
                    // Sends the stored Prefix as the password, together with the received tokens
                    // and the nonce from PageOpen.
                    ApiUserRegist(new Hashtable()
                    {
                        {"userID", UserSession.CurrentSession},
                        {"accessToken", paccessTokenStr},
                        { "IDToken", ptokenStr},
                        {"password", UserSession.GetUserData().Prefix},
                        {"nonce", s_Nonce}
                    });
                }
                else
                {
                    // Besides the tokens and nonce, this sends the login hash plus app and device
                    // details.
                    ApiHandOverData(new Hashtable()
                    {
                        {"userID", UserSession.CurrentSession},
                        {"accessToken", paccessTokenStr},
                        { "IDToken", ptokenStr},
                        {"nonce", s_Nonce},
                        {"loginHash", UserSession.LoginHash},
						{"appVersion", GameConfig.GetVersionString()},
						{"deviceCode", NumberFormatter.GetDeviceCode()},
						{"deviceName", SystemInfoAccess.DeviceName},
						{"deviceVersion", SystemInfoAccess.OperatingSystem},
                    });
                }
            }
        }
        else
        {
            if (s_AuthorizeState == AuthorizeMode.REGIST)
            {
                // キャンセルの表示
                PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.RegistCancelTitle, string.Empty), TextLocalizer.GetText(TextKeys.RegistCancelMessage, string.Empty));
            }
            else
            {
                // キャンセルの表示
                PopupManager.ShowPopupCommonConfirmMessage(TextKeys.ConnectCancelTitle, TextKeys.ConnectCancelMessage);
            }
        }
    }


    /// <summary>
    /// ユーザー登録API通信
    /// </summary>
    /// <param name="hash">送信するパラメータ</param>
    static void ApiUserRegist(Hashtable hash)
    {
        // Only a non-null result changes anything. No error handler is passed.
        Api.Request("migration/userLink", hash, (result) =>
        {
            if (result != null)
            {
                var response = new SettingsReader(result);
                if (response != null)
                {
                    var userData = UserSession.GetUserData();
                    // The server's password and tokens replace the stored ones, so a later REGIST
                    // PageOpen sends these tokens.
                    userData.Prefix = response.ReadValue<string>("password");
                    userData.Label = response.ReadValue<string>("accessToken");
                    userData.Alias = response.ReadValue<string>("IDToken");

                    if (s_SaveEndCallback != null)
                    {
                        // The callback controls when the success popup appears by invoking the
                        // action. With no callback, the user data is changed in memory only.
                        s_SaveEndCallback.Invoke(userData, () =>
                        {
                            // リンク成功画面
                            PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.RegistSuccessTitle, string.Empty), TextLocalizer.GetText(TextKeys.RegistSuccessMessage, string.Empty));
                        });
                    }
                }
            }
        }, null);
    }

    /// <summary>
    /// ユーザーデータ引継ぎAPI通信
    /// </summary>
    /// <param name="hash">送信するパラメータ</param>
    static void ApiHandOverData(Hashtable hash)
    {
        Api.Request("migration/dataLink", hash, (result) =>
        {
            if (result != null)
            {
                var response = new SettingsReader(result);
                if (response != null)
                {
                    var userData = UserSession.GetUserData();
                    // Every identity field is overwritten with the server's values for the
                    // handed-over account.
                    userData.Revision = response.ReadValue<uint>("userID");
                    userData.Source = response.ReadValue<string>("playerID");
                    userData.Query = response.ReadValue<string>("userName");
                    userData.Tag = response.ReadValue<string>("userNickname");
                    userData.Key = response.ReadValue<string>("loginHash");
                    userData.Prefix = response.ReadValue<string>("password");
                    userData.Priority = response.ReadValue<int>("downloadVersion");
                    userData.Label = response.ReadValue<string>("accessToken");
                    userData.Alias = response.ReadValue<string>("IDToken");

                    // Prefs are cleared after the in-memory data is replaced and before the
                    // callback runs.
                    PlayerPrefsStore.DeleteAllPrefs();


                    if (s_SaveEndCallback != null)
                    {
                        s_SaveEndCallback.Invoke(userData,
                        () =>
                        {
                            // Saving happens only when the callback invokes this action. It is
                            // followed in order by the success popup, a fade-out once that popup
                            // closes, and a reload of the title scene.
                            UserSession.SaveUserData();
                            // リンク成功画面
                            PopupManager.ShowPopupCommonConfirmMessage(TextKeys.ConnectSuccessTitle, TextKeys.ConnectSuccessMessage, () =>
                            {
                                ScreenManager.FadeOut(
                                () =>
                                {
                                    UnitySceneManager.LoadScene(SceneName.Title);
                                });
                            });
                        });
                    }
                }
            }
        }, null);
    }
}
