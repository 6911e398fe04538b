/*
 * Builds a debug menu with one button per DebugMenuItem entry and sends each click to a handler
 * chosen by the button's index. A click first loads an optional prefab from Resources under
 * DebugPrefabs, then runs the delegate stored for that index in buttonActions, which Start fills
 * through SetButtonActions. isMenuVisible mirrors the menu's active state and is changed only
 * through SetMenuActive. The enum order, PrefabNames and buttonActions all share the same integer
 * index, so they must stay aligned.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary> デバッグメニュー </summary>
public class DebugMenu : MonoBehaviour
{
	/// <summary> メニュー </summary>
	public enum DebugMenuItem
	{
		/// <summary>
		/// Each entry's position is the index used for its button, prefab name and delegate; Length
		/// sizes both arrays, so a new item needs an entry in each.
		/// </summary>
		WebView,
		AdvCheck,
        TestFPS,
        DeletePurchase,
		Length
	}

	/// <summary> Prefab定義 </summary>
	private static readonly string[] PrefabNames = new string[(int)DebugMenuItem.Length]
	{
        /* WebView */ string.Empty,
        /* AdvCheck */ "Debug_AdvCheck",
        /* TestFPS */ string.Empty,
        /* DeletePurchase */ string.Empty,
	};

	/// <summary> Prefabロードパス定義 </summary>
	private const string PrefabPathFormat = "DebugPrefabs/{0}";

	[SerializeField][Header("--メニューボタン(元オブジェ)")]
	private MenuButtonContents m_ButtonOrigin;

	[Header("--メニュー表示エリア")]
	[SerializeField]
	private MenuButtonGroup m_Menu;

	/// <summary> 現在表示中オブジェ </summary>
	private GameObject currentObject;

	/// <summary> メニュー表示フラグ </summary>
	private bool isMenuVisible = false;

    /// <summary>
    /// Toggled on every WebView click, so clicks alternate between opening the popup and deleting
    /// it.
    /// </summary>
    private bool isWebviewVisible = false;

	/// <summary> ボタンに設定されるメソッドリスト </summary>
    private System.Action[] buttonActions = new System.Action[(int)DebugMenuItem.Length];

	/// <summary> 初期化 </summary>
	private void Start()
	{
		m_Menu.onClickEvent += OnClickMenuButton;
		isMenuVisible = false;
		for( int i = 0, max = (int)DebugMenuItem.Length; i < max; i++ )
		{
			GameObject obj;
			// The first button reuses the origin object and the rest are clones, so four items
			// give the original plus three copies.
			if( i == 0 ){ obj = m_ButtonOrigin.gameObject; }
			else{ obj = Object.Instantiate( m_ButtonOrigin.gameObject ) as GameObject; }

			NumberFormatter.AddChild( m_Menu.gameObject, obj );

			MenuButtonContents c = obj.GetComponent<MenuButtonContents>();
			// The label is the enum name, so index 1 shows "AdvCheck".
			c.buttonText = ((DebugMenuItem)i).ToString();
		}

		// Runs only after every button has been added, so the group works on the full set.
		m_Menu.ResetChildReference();
		m_Menu.AutoSetContentsNum();

        // ボタンに設定するデリゲート
        SetButtonActions();

		UserSession.CDPOFADNIOD();
	}

	/// <summary> メインオブジェのアクティブ切り替え </summary>
	public void OnClickDebug()
	{
		SetMenuActive(!isMenuVisible);

		// SetMenuActive has just updated isMenuVisible, so this branch runs only when the menu is
		// opening.
		if( isMenuVisible )
		{
			// サウンドの音量を変更して変だったので、一度消す
			SoundManager.UninstallMusic();
            SoundManager.InstallMusic(false);
			SoundManager.SetVolume();
			UserSession.LoadMainSave(null);

			//オブジェを消す
			if (currentObject != null)
				Object.Destroy(currentObject);
		}

	}

	/// <summary> 起動シーンへ戻す </summary>
	public static bool ReturnBootScene(SceneId sceneId)
	{
		if (sceneId != SceneId.Boot)
			return false;

		ApplicationHelper.LoadScene("Boot");
		return true;
	}

    /// <summary> ボタンのイベント </summary>
    private void OnClickMenuButton(int index)
    {
        // 生成 基本的にここではDebug_を付けているコンテンツへ移植を
        GameObject all = Resources.Load<GameObject>(string.Format(PrefabPathFormat, PrefabNames[index]));
        // Only items whose prefab loads spawn an object, and currentObject keeps just the latest
        // one for OnClickDebug to destroy.
        if (all != null)
        {
            currentObject = Object.Instantiate(all) as GameObject;
            NumberFormatter.AddChild(this.gameObject, currentObject);
        }

        // The null check lets an index with no delegate still spawn its prefab without failing.
        if (buttonActions[index] != null)
            buttonActions[index]();
    }

    /// <summary> ボタンに設定するデリゲート </summary>
    private void SetButtonActions()
    {
        buttonActions[(int)DebugMenuItem.WebView] = DebugMenu_WebView;
        buttonActions[(int)DebugMenuItem.AdvCheck] = DebugMenu_AdvCheck;
        buttonActions[(int)DebugMenuItem.TestFPS] = DebugMenu_TestFPS;
        buttonActions[(int)DebugMenuItem.DeletePurchase] = DebugMenu_DeletePurchase;
    }

    #region デバッグメニュー用メソッド

    /// <summary> WebView </summary>
    private void DebugMenu_WebView()
    {
        uint id = UserSession.GetStore().Revision;
        string url = Api.GetWebviewURL("admin/debuglist");

        // 表示中ならば再表示せずに閉じる
        if (isWebviewVisible == false)
        {
            // The flag flips even when id is 0 and no popup is made, so the next click takes the
            // Delete branch.
            isWebviewVisible = !isWebviewVisible;

            if (id != 0)
            {
                System.Collections.Hashtable parm = new System.Collections.Hashtable();
                parm.Add("userID", id);

                UnityEngine.Vector3 first = new UnityEngine.Vector3(-667f, 425f, 0);
                UnityEngine.Vector3 last = new UnityEngine.Vector3(667f, -265f, 0);

                SingletonMonoBehaviour<WebviewManager>.Instance.CreatePopup(first, last, "Debug", "MenuPrefabs/Webview");
                SingletonMonoBehaviour<WebviewManager>.Instance.DebugPageDirectLoadUrl(url, parm);
            }
        }
        else
        {
            isWebviewVisible = !isWebviewVisible;
            SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
        }
    }

    /// <summary> AdvCheck </summary>
    private void DebugMenu_AdvCheck()
    {
		// AdvCheck's prefab has already been spawned by OnClickMenuButton, so this only hides the
		// menu.
		SetMenuActive(false);
    }

	/// <summary> FPS </summary>
    private void DebugMenu_TestFPS() 
    {
        UnityEngine.Debug.Log(string.Empty);
        DebugCheckFPS.ChangeActive();
    }

    /// <summary> 購入削除 </summary>
    private void DebugMenu_DeletePurchase()
    {
		System.Collections.Hashtable p = new System.Collections.Hashtable();
		p["userID"] = UserSession.GetStore().Revision;

		// Sends Revision under the "userID" key, and success only writes a log line.
		Api.Request("shop/deleteSettlement", p, OnDeletePurchaseSuccess, null);
    }

    #endregion // デバッグメニュー用メソッド

	private void SetMenuActive( bool active )
	{
		// Assigning inside the call keeps isMenuVisible and the menu's active state equal.
		m_Menu.gameObject.SetActive (isMenuVisible = active);
	}

    private static void OnDeletePurchaseSuccess(object response)
    {
        UnityEngine.Debug.logger.Log("DeletePurchase Success");
    }
}
