/*
 * Shows an event's story list. Init reads the event type and master event ID from the transition
 * data and requests the story list from the server. On success the records fill the period text,
 * synopsis and scrolling list, then the screen fades in. A failed request or an empty list shows a
 * popup that returns to the main menu. Tapping an entry requests that story, then fades out and
 * opens the story scene, going through a voice download scene first when the voice data can be
 * downloaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// イベントストーリーメニュー
/// </summary>
public class MenuEventStory : BaseMenu
{
	/// <summary>
	/// 定数
	/// </summary>
	private enum EVENT_STORY
	{
		/// <summary>通常</summary>
		Normal = 1,
		/// <summary>協力</summary>
		Coop = 2,
		/// <summary>救助</summary>
		Support = 3,
		/// <summary>スキンシップ</summary>
		Skinship = 4
	}

	#region define

	/// <summary> 文言キー： タイトル </summary> 
	private const string TXT_KEY_TITLE = "eventstory_title";

	/// <summary> 文言キー： あらすじ </summary>
	private const string TXT_KEY_SYNOPSIS = "eventstory_synopsis";

	/// <summary> 文言キー： 開催期間(時刻) </summary>
	private const string TXT_KEY_TIME_FORMAT = "eventstory_time_format";

	/// <summary> 文言キー： 開催期間(日付) </summary>
	private const string TXT_KEY_DATE_FORMAT = "eventstory_date_format";

	/// <summary> 文言キー： エラー：タイトル </summary>
	private const string TXT_KEY_ERROR_TITLE = "eventstory_error_title";

	/// <summary> 文言キー： エラー：ストーリーなし </summary>
	private const string TXT_KEY_ERROR_STORY_NON = "eventstory_error_story_non";

	/// <summary> 文言キー： エラー：イベント取得エラー </summary>
	private const string TXT_KEY_ERROR_EVENT_GET = "eventstory_error_event_get";

	#endregion define

	#region serialize

	/// <summary> リスト </summary>
	[SerializeField][Header("--無限ストーリー")]
	private ItemListCreator m_List = null;

	/// <summary> リストアイテム </summary>
	[SerializeField][Header("--リスト表示アイテム")]
	private RectTransform m_ListItem = null;
	/// <summary> キービジュアル </summary>
	[SerializeField][Header("--キービジュアルイメージ")]
	private UnityEngine.UI.Image m_KeyImage = null;

	/// <summary>開催期間</summary>
	[Header("--開催期間")]
	[SerializeField]
	private Text m_PeriodText = null;

	/// <summary> あらすじ </summary>
	[SerializeField][Header("--あらすじ")]
	private Text m_DescText = null;

	/// <summary> ボタン管理 </summary>
	[SerializeField][Header("--ボタン管理")]
	private MenuButtonGroup m_ButtonGroup = null;

	#endregion serialize

	/// <summary> イベントデータ </summary>
	private List<StoryEventRecord> m_EventData = null;

	/// <summary>
	/// Key of the sprite loaded as the key visual. It is assigned only in the Coop branch of
	/// InitDisp and is passed to SpriteLoader.ReleaseResource in OnExit.
	/// </summary>
	private ulong m_uKey;

	/// <summary>
	/// Both values are read in Init and default to 0u when missing. They are sent with the list
	/// request and stored again as back_data for the story scene.
	/// </summary>
	private uint m_EventType;
	private uint m_EventID;

	/// <summary>
	/// 初期化
	/// </summary>
	void Start()
	{
	}

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="hash">画面遷移情報</param>
	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);

		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowTitle(CommonUI.TitleKind.Story, "イベントストーリー");
		CommonUI.ShowHome();

		var param = new Hashtable();
		m_EventType = ParamReader.GetValue<uint>(hash, "event_type", 0u);
		m_EventID = ParamReader.GetValue<uint>(hash, "mst_event_id", 0u);
		param["mstEventID"] = m_EventID;
		param["eventType"] = m_EventType;
		// The failure callback returns the Failed coroutine, which shows the error popup.
		Api.Request("story/eventStoryList", param, result => { APISuccsess(result); }, () => { return Failed(); });
	}

	/// <summary>
	/// APIリクエスト結果設定
	/// </summary>
	/// <param name="_result">API結果</param>
	public void APISuccsess(object _result)
	{
		// データの解析
		var result = new SettingsReader(_result);

		// イベントデータ
		m_EventData = result.ReadObjectList<StoryEventRecord>("eventList", null);

		// ストーリーデータがなければエラー遷移
		if (m_EventData.Count <= 0) 
		{
			// The popup callback calls end() to close the popup before loading the main menu.
			PopupManager.ShowMessage( TextLocalizer.GetText( TXT_KEY_ERROR_TITLE ), TextLocalizer.GetText( TXT_KEY_ERROR_STORY_NON ),
				( System.Action end ) => 
				{ 
					end(); 
					UnitySceneManager.LoadMenu( SceneId.MainMenu );
				} );
			return;
		}

		//	画面初期化
		InitDisp( () =>
		{
			//	フェードイン
			ScreenManager.FadeIn();
		} );
	}

	/// <summary>
	/// API通信失敗時の処理を行う
	/// </summary>
	private IEnumerator Failed()
	{
		// Same close-then-return flow as the empty-list case, but with the event-fetch error text.
		PopupManager.ShowMessage( TextLocalizer.GetText( TXT_KEY_ERROR_TITLE ), TextLocalizer.GetText( TXT_KEY_ERROR_EVENT_GET ),
			  ( System.Action end ) =>
			  {
				  end();
				  UnitySceneManager.LoadMenu( SceneId.MainMenu );
			  },
			  (string)null );
		// Yields once so the method is an iterator that Api.Request's failure callback can return.
		yield return null;
	}

	/// <summary>
	/// 画面初期化
	/// </summary>
	private void InitDisp(System.Action end = null)
	{
		// The first record supplies the synopsis and period. APISuccsess only calls this method
		// after confirming the list is not empty.
		StoryEventRecord initEvent = m_EventData[0];

		//	あらすじ
		m_DescText.text = initEvent.Description;

		// ストーリー期間
		string dateFormat = TextLocalizer.GetText( TXT_KEY_DATE_FORMAT );
		// The time-format text receives the start time and then the end time, each formatted with
		// the date-format text.
		m_PeriodText.text = string.Format( TextLocalizer.GetText( TXT_KEY_TIME_FORMAT ),
			initEvent.StartTime.ToString( dateFormat ),
			initEvent.EndTime.ToString( dateFormat ) );

		{
			// Only Coop loads a key visual. For every other value, including 0, the image is left
			// as it is.
			EVENT_STORY eventtype = (EVENT_STORY)m_EventType;
			switch(eventtype)
			{
				case EVENT_STORY.Coop:
					{
						base.StartCoroutine(SpriteLoader.LoadSpriteByFile(initEvent.BackgroundImage, (ulong key, ResourceHandle obj, Sprite sp) =>
					   {
						   // The key is kept so the loaded resource can be released on exit.
						   m_uKey = key;
						   m_KeyImage.sprite = sp;
					   }));
					}
					break;
			}
		}

		//	リスト生成
		m_List.Init(m_EventData.Count, m_ListItem, (index, obj) =>
		{
			//	更新
			OnUpdateItem(index, obj);
		}, () =>
		{
			//	ボタングループ初期化
			//	リスト生成後に押下情報を登録
			m_ButtonGroup.onClickEvent += OnClickStory;

			//	ボタンへの子供の参照再設定
			//	リスト更新によって子供が変わる可能性があるため
			m_ButtonGroup.ResetChildReference();
		}, true);

		// end runs as soon as m_List.Init returns. In APISuccsess, end is the fade-in.
		if(end != null)
		{
			end();
		}
	}

	//	リスト更新
	private void OnUpdateItem(int index, GameObject obj)
	{
		//	アイテム取得
		MenuEventStoryItem item = obj.GetComponent<MenuEventStoryItem>();

		//	アイテム初期化
		item.Init(index, m_EventData[index]);

	}

	/// <summary>
	/// ストーリー押下
	/// </summary>
	private void OnClickStory(int _num)
	{
		//	SE
		SoundManager.PlaySE(2u);

		//	パラメータ設定
		Hashtable requestBody = new Hashtable();
		// ストーリーそのもののID
		requestBody["mstEventStoryID"] = m_EventData[_num].EventStoryId;
		// The session's master version is sent along with the chosen story ID.
		requestBody["masterVersion"] = UserSession.MasterVersion;
		//	API通信
		Api.Request("story/selectEvent", requestBody,
			//	通信成功
			(object response) => {
				//	データ取得
				SettingsReader result = new SettingsReader(response);

				//	結果
				string scriptName = result.ReadValue<string>("scriptName");
				List<GameDataRecord> rewardDataList = result.ReadObjectList<GameDataRecord>("rewardDataList", null);
				// The voice download data is wrapped from the raw response value and checked
				// before changing scenes.
				DownloadManifest voiceDownloadData = new DownloadManifest(result.ReadValue<object>("voiceDownloadData"));

				//	ストーリー画面へ遷移
				Dictionary<string, object> hash = new Dictionary<string, object>();
				// These keys form the transition data for the story scene, including first-clear
				// rewards and the IDs of the story and the event.
				hash.Add("story_name", scriptName);
				hash.Add("type", StoryScene.StoryType.EVENT);
				hash.Add("back_menu", SceneId.MenuEventStorySelect);
				hash.Add("first_rewards", rewardDataList);
				hash.Add("story_id", m_EventData[_num].EventStoryId);
				hash.Add("id", m_EventID);
				// back_data repeats the same two keys Init reads, so a return can rebuild this
				// list for the same event.
				Dictionary<string, object> questBackHash = new Dictionary<string, object>();
				questBackHash["mst_event_id"] = m_EventID;
				questBackHash["event_type"] = m_EventType;
				hash["back_data"] = questBackHash;
				ScreenManager.FadeOut(() => VoiceFileUtility.CheckDownloadable(voiceDownloadData, (bool downloadable) =>
				{
					if (downloadable)
					{
						// When the voice data can be downloaded, the download scene runs first and
						// then opens Story with the same hash.
						VoiceFileUtility.LoadDownloadScene(voiceDownloadData, SceneName.Story, hash);
					}
					else
					{
						UnitySceneManager.LoadScene(SceneName.Story, hash, true);
					}
				}));
			},
			//	通信失敗
			() => { return null; }
		);
	}

	protected override void OnBack()
	{
		base.OnBack();
		// Back returns to the event select menu after the fade-out.
		ScreenManager.FadeOut(() => { UnitySceneManager.LoadMenu(SceneId.MenuEventSelect); });
	}

    public override void OnExit()
    {
        // Releases the key-visual sprite loaded in InitDisp.
        base.OnExit();
		// ロード終了時にバッファに入っているテクスチャを参照解除する
		SpriteLoader.ReleaseResource( m_uKey );
    }
}
