/*
 * Drives the home menu screen: when the scene is initialised it asks the server for the menu state
 * and then either leaves for an event announcement, login bonus or bite mark story, or fills in
 * badges, banners, leader characters, background and header before fading in. Init starts
 * InitCoroutine, which waits on one or two requests in turn; each request turns a callback-based
 * Api call into a CustomYieldInstruction by polling a captured flag. A successful reply hands off
 * to MainMenuCoroutine, which runs as its own coroutine. Button groups report a clicked index that
 * the handlers map through the two enums to a sound effect and a scene change or popup. The
 * background resource key stored during setup is released again in OnExit.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System;
using UnityEngine.UI;

public class MainMenu : BaseMenu
{
	/// <summary>
	/// Bottom banner height used when the cheer banner row is also shown, so that both rows fit.
	/// </summary>
	private const int SMALL_BANNER_HEIGHT = 148;
	/// <summary>
	/// Bottom banner height used when there is no cheer banner and the bottom row gets the freed
	/// space.
	/// </summary>
	private const int LARGE_BANNER_HEIGHT = 248;

	[Header("--メインメニューボタングループ")]
	[SerializeField]
	private MenuButtonGroup m_MainMenuGroup = null;              //!< メインメニューボタングループ
    [Header("--インフォボタングループ")]
	[SerializeField]
	private MenuButtonGroup	m_InfoButtonGroup = null;            //!< インフォボタングループ
    [SerializeField, Header("--表示するリーダー武将のセット")]
    private MainMenuCommanderSet m_CommanderSet = null;         //!< リーダー武将のセット
    [Header("--バナーのページ")]
    [SerializeField]
    private PagingGrid m_BannerPage = null;                     //!< バナーのページ
    [Header("--バナーRectTransform")]
    [SerializeField]
    private RectTransform m_BannerTrans = null;
    [SerializeField, Header("--応援バナーRectTransform")]
    private RectTransform m_CheerBannerTrans = null;
	[Header("--メインメニューボタンのエフェクト生成コンポーネント")]
	[SerializeField]
	private InstantiatePrefab[] m_MainButtonEffects = null;		//!< メインメニューボタンのエフェクト生成コンポーネント
	[SerializeField, Header("--ミッションボタン切り替え用")]
	SwitchObject m_MissionButttonSwitch = null;                 //!< ミッションボタン切り替え
	[SerializeField, Header("--ミッションボタンバッジオブジェ")]
	private GameObject m_MissionBadge = null;                   //!< ミッションボタンバッジ
	[SerializeField, Header("--ミッションボタンバッジ数")]
	private Text m_MissionBadgeNum = null;                      //!< ミッションボタンバッジ数
	[SerializeField]
	private GameObject[] m_ButtonObj = null;                    //!< ボタンオブジェクト配列
    [SerializeField, Header("--プレゼント未受取アイコン")]
	private GameObject m_PresentBadge = null;                   //!< プレゼント未受取アイコン
    [SerializeField, Header("--お知らせアイコン")]
    private GameObject m_NewsIcon = null;                       //!< お知らせアイコン
    [SerializeField, Header("--拠点ヘッダー")]
    MainMenuHeader m_MainMenuHeader = null;                     //!< 拠点ヘッダー
    [Header("--上段バナーリスト")]
    [SerializeField]
    private MenuBannerList m_TopBannerList = null;              //!< 上段バナーリスト
    [SerializeField, Header("--下段バナーリスト")]
    private MenuBannerList m_BottomBannerList = null;           //!< 下段バナーリスト
    [SerializeField, Header("--背景")]
    private Image m_BackGroundImg = null;                       //!< 背景
    [SerializeField, Header("--下段バナーレイアウト")]
    private GridLayoutGroup m_BottomBannerGridLayout = null;    //!< 下段バナーレイアウト
    [SerializeField, Header("--物語アイコン")]
    private GameObject m_StoryBadge = null;                     //!< 物語アイコン
    [SerializeField, Header("--交流アイコン")]
    private GameObject m_SkinShipBadge = null;                  //!< 交流アイコン

	/// <summary>
	/// Key returned by SpriteLoader when the background sprite loads; OnExit passes it back to
	/// release that resource.
	/// </summary>
	private ulong m_MainMenuBackgroundResourceKey;     //!< メインメニュー背景リソースキー

	/// <summary>
	/// Values are cast to int and compared with the index reported by m_MainMenuGroup, so their
	/// order must match the order of the buttons in that group.
	/// </summary>
	enum MainMenuButtonKind													//メインメニュー内ボタンの並び順
	{
		Story,
		Gacha,
		SkinShip,
		Battle,
	}

	/// <summary>
	/// Same index contract as MainMenuButtonKind, but for m_InfoButtonGroup; Option is also used to
	/// find the button the credit tutorial step highlights.
	/// </summary>
	enum InfoButtonKind													//インフォボタンの並び順
	{
		Edit,
		Option,
		Present,
		Mission,
        News,
        Correlation,
	}

	void Start()
	{	//ボタンイベント登録
		// Handlers are added here rather than in Init, so a click arriving before the server reply
		// still reaches the switch handlers.
		m_MainMenuGroup.onClickEvent += OnClickMainMenu;
		m_InfoButtonGroup.onClickEvent += OnClickInfoButton;

		//バナーページの自動スクロールをOffにしておく
		m_BottomBannerList.GetPagingGrid.m_AutoScroll	= false;
	}

	/// <summary>
	/// Runs base initialisation first, then hands the server work to a coroutine so Init itself
	/// returns at once.
	/// </summary>
	public override void Init( Dictionary<string, object> hash )
	{
		base.Init( hash );

		//実際の処理はコルーチンに回す
		StartCoroutine( InitCoroutine( hash ) );
	}

	/// <summary>
	/// Inits the coroutine.
	/// </summary>
	/// <returns>The coroutine.</returns>
	private IEnumerator InitCoroutine( Dictionary<string, object> hash )
	{
        // The key is only checked for presence; BiteMarkScenario puts it, with a null value, into
        // the back data the story scene is given, so coming back from that story reports
        // completion before the menu loads.
        if ( hash.ContainsKey("biteMarkFinish") )
        {
            yield return ReqBiteMarkFinish();
        }
        // Only one of the two menu requests is sent: the tutorial endpoint while a tutorial is
        // pending, the regular one otherwise; both replies go to the same success handler.
        if ( TutorialManager.IsTutorialPending )
        {
            yield return ReqTutorialAPI();
        }
        else
        {
            yield return ReqMainMenuAPI();
        }
     }

    /// <summary>
    /// バイトマーク完了のリクエスト
    /// </summary>
    /// <returns>The bite mark finished.</returns>
    CustomYieldInstruction ReqBiteMarkFinish()
    {
        //フラグを立てる
        bool flag = true;
        // Posts only the current session as the user ID and waits until either callback has
        // cleared the flag.
        Hashtable postData = new Hashtable();
        postData[ "userID" ] = UserSession.CurrentSession;
        Api.Request
        (
            // リクエスト先
            "bitemark/userUpdate",
            postData,
            // 通信成功時コールバック
            delegate(object result)
            {
                // The handler does nothing with the reply; the request is sent only for its effect
                // on the server.
                OnSuccessBiteMarkFinished( result );
                flag = false;
            },
            //通信失敗(Finish通知が来ない場合のことも考えて終わらせておく)
            () => { flag = false; return null; }
        );
        // WaitWhile re-checks the captured local each frame, so the caller resumes on the first
        // frame after either callback sets it to false.
        return new WaitWhile(() => ( flag ));
    }

    /// <summary>
    /// バイトマーク完了通信成功時の処理
    /// </summary>
    /// <param name="result">Result.</param>
    private void OnSuccessBiteMarkFinished( object result )
    {

    }

    /// <summary>
    /// チュートリアルに飛んだ場合のAPIリクエスト
    /// </summary>
    /// <returns></returns>
    CustomYieldInstruction ReqTutorialAPI()
    {
        //フラグを立てる
        bool flag = true;
        Hashtable postData = new Hashtable();
        postData[ "userID" ] = UserSession.CurrentSession;
        Api.Request
        (
            // リクエスト先
            "tutorial/main",
            postData,
            // 通信成功時コールバック
            delegate(object result)
            {
                // Handles the tutorial reply the same way as the regular menu reply.
                OnSuccessMainMenuAPI( result );
                flag = false;
            },
            //通信失敗(Finish通知が来ない場合のことも考えて終わらせておく)
            () => { flag = false; return null; }
        );
        return new WaitWhile(() => (flag ));
    }

    /// <summary>
    /// メインメニューAPIのリクエスト
    /// </summary>
    /// <returns></returns>
    CustomYieldInstruction ReqMainMenuAPI()
    {
        //フラグを立てる
        bool flag = true;
        Hashtable postData = new Hashtable();
        postData[ "userID" ] = UserSession.CurrentSession;
        Api.Request
        (
            // リクエスト先
            "main/alwaysProcess",
            postData,
            // 通信成功時コールバック
            delegate(object result)
            {
                // Only starts MainMenuCoroutine; the flag is cleared straight after, so
                // InitCoroutine ends before menu setup has finished. On failure the flag is
                // cleared without any setup.
                OnSuccessMainMenuAPI( result );
                flag = false;
            },
            //通信失敗(Finish通知が来ない場合のことも考えて終わらせておく)
            () => { flag = false; return null; }
        );
        return new WaitWhile(() => (flag) );
    }

	/// <summary>
	/// Runs setup as a separate coroutine because it has its own yields (leader set and background
	/// loading) that must not block the request callback.
	/// </summary>
	private void OnSuccessMainMenuAPI( object result )
	{
		StartCoroutine( MainMenuCoroutine( result ) );
	}

	/// <summary>
	/// Branches are checked in priority order: an event movie wins over a login bonus, which wins
	/// over a bite mark script; only when none apply is the menu itself set up and faded in.
	/// </summary>
	private IEnumerator MainMenuCoroutine( object result )
	{
		ScreenResponse resultData = new ScreenResponse( result );

		//イベントムービーデータがあれば告知画面へ遷移させる
		if ( resultData.EventMovieData != null )
		{
			// The movie data is carried to the announcement scene under this key.
			var hash = new Dictionary<string, object>();
			hash[ "eventMovieData" ] = resultData.EventMovieData;
			ScreenManager.FadeOut( 
				0.0f,
				Color.black,
				() =>
				{
					UnitySceneManager.LoadMenu(SceneId.MenuEventAnnounce, hash, true);
				} 
			);
		}	
		//ログインボーナスがあるなら
		else if ( resultData != null && resultData.LoginBonusFlag )
		{
			ScreenManager.FadeOut( 
				0.0f,
				Color.black,
				delegate {
                    UnitySceneManager.LoadMenu( SceneId.LoginBonus, null, false );
				}
			);
		}	
        else if( resultData != null && !string.IsNullOrEmpty( resultData.BiteMarkScript ) )
        {
            BiteMarkScenario(resultData.BiteMarkScript);
        }
        else
        {
            //メニューボタンを挙動設定
            MissionButtonSet(resultData.MissionData.TypeCode, resultData.MissionData.CountValue);
            // Present badge comes straight from the reply flag; the option popup's callback may
            // later turn it on again through SetPresentIconDisp.
            m_PresentBadge.SetActive(resultData.PresentFlag);
            List<Banner2> benefitBanner = new List<Banner2>();
            List<Banner2> topBanner = new List<Banner2>();
            // Banners of type 1 go to the bottom paged list, every other type to the top cheer
            // list. Example: types [1, 3, 1] give two bottom banners and one top banner, so the
            // layout switches to the 148-high bottom row.
            for (int i = 0; i < resultData.BannerList.Count; i++)
            {
                if (resultData.BannerList[i].BannerType == 1)
                {
                    benefitBanner.Add(resultData.BannerList[i]);
                }
                else
                {
                    topBanner.Add(resultData.BannerList[i]);
                }
            }

            if (benefitBanner.Count != 0)
            {
                // The bottom list is only initialised when it has banners; clicks ignore the index
                // and just play a sound.
                m_BottomBannerList.Init(benefitBanner, index => { OnClickBanner(); });
            }
            //バナーページの自動スクロールをOnにする
            m_BottomBannerList.GetPagingGrid.m_AutoScroll = true;
            // Layout is chosen before the top list is filled so its row is already shown at the
            // right size.
            SetBannerLayout(topBanner.Count != 0);
            if (topBanner.Count != 0)
            {
                m_TopBannerList.InitNotPage(topBanner, index => { OnClickCheerBanner(); });
            }

            // The leader set is fully initialised before the background starts loading, because
            // each step is awaited in turn.
            yield return m_CommanderSet.Init(resultData, null);
            yield return StartCoroutine(SpriteLoader.LoadSpriteByLabelText(resultData.BackgroundName,
                (resourceKey, resourceHandle, sprite) =>
                {
                    // The key is saved inside the load callback, so it is only set once a sprite
                    // has actually been delivered.
                    ImageExtensions.SetSprite(m_BackGroundImg, sprite, false);
                    m_MainMenuBackgroundResourceKey = resourceKey;
                }
            ));

            //ヘッダー
            m_MainMenuHeader.HeaderItemUpdate();
            m_MainMenuHeader.OnUpdateUserData();
            m_MainMenuHeader.OnUpdateStoneCount();

            //交流アイコン
            m_SkinShipBadge.SetActive(UserSession.MagicQuarts1Count > 0 || UserSession.MagicQuarts2Count > 0 || UserSession.MagicQuarts3Count > 0 || UserSession.MagicQuarts4Count > 0);

            // Story badge is shown only for a positive user ID.
            m_StoryBadge.SetActive((UserSession.UserId > 0));

            SoundManager.PlayBGM(GameConfig.SceneId.MainMenu);
            
            CommonUI.Hide();
            //チュートリアル中以外はバックキーを登録
            if (!TutorialManager.IsTutorialPending)
            {
                // Back key opens the exit popup; during a tutorial it is not registered at all.
                InputManager.BackKeyEventPush(() => { UserSession.ShowExitPopup(); });
            }

            //初回のみニュースを出す
            if (!UserSession.IsFirstNoticeShown && !TutorialManager.IsTutorialPending)
            {
                // The flag is set before the popup opens, so later visits take the else branch;
                // the news icon is hidden because the news is shown immediately.
                UserSession.IsFirstNoticeShown = true;
                m_NewsIcon.SetActive(false);

                // In this branch the leader character action is passed to the news popup as its
                // callback instead of being called here.
                OpenNews(true);
            }
            else
            {
                // Without the automatic news, the icon follows the reply's info flag and the
                // leader character action runs straight away.
                m_NewsIcon.SetActive(resultData.InfoFlag);
                m_CommanderSet.OnClickChara();
            }
            

            //フェードイン終了時処理
            ScreenManager.FadeIn( () => { FadeInEnd(); } );
            
        }
    }

	/// <summary>
	/// Called once the fade-in completes. Outside a tutorial it releases the back key lock; inside
	/// one it passes the button for the current step to the tutorial runner.
	/// </summary>
	private void FadeInEnd()
	{
		//チュートリアルなら
		if ( TutorialManager.IsTutorialPending )
		{
			// Stays null for steps other than the two handled below, so the tutorial runner is
			// called with no target button in that case.
			GameObject powerUpButton = null;

			switch( TutorialManager.Instance.CurrentStep )
			{
				case TutorialManager.TutorialStep.SkinshipMenuStartDesc:		//交流の説明なら
					powerUpButton = m_MainMenuGroup.GetContent( (int)MainMenuButtonKind.SkinShip ).gameObject;
					break;
				case TutorialManager.TutorialStep.CreditDesc:				//クレジットの説明なら
					powerUpButton = m_InfoButtonGroup.GetContent( (int)InfoButtonKind.Option ).gameObject;
					break;
			}

			//チュートリアル更新
			TutorialManager.TutorialProcessRun( powerUpButton );
		}
		else
		{
			//それ以外なら
			InputManager.BackKeyEventLock( false );
		}
	}

    /// <summary>
    /// ミッションボタンの動きを設定する
    /// </summary>
    /// <param name="missionType">Mission type.</param>
    /// <param name="receivableCount">Receivable count.</param>
    private void MissionButtonSet( int missionType, int receivableCount )
	{
		// Clamped through float to the range 0–99 so the badge never shows more than two digits;
		// 150 shows 99 and -3 gives 0, which also hides the badge.
		receivableCount = ( int )Mathf.Clamp( receivableCount, 0.0f, 99.0f );
		// IsOn is true for every mission type except 2; OnClickMission reads it to choose the
		// beginner missions when on and the daily missions when off.
		m_MissionButttonSwitch.IsOn = ( missionType != 2 );
		m_MissionBadge.SetActive( receivableCount != 0 );
		m_MissionBadgeNum.text = receivableCount.ToString();
	}

    /// <summary>
    /// ビットマークのシナリオを再生する
    /// </summary>
    /// <param name="script">Script.</param>
    void BiteMarkScenario(string script)
    {
        Dictionary<string, object> hash = new Dictionary<string, object>();
        Dictionary<string, object> backData = new Dictionary<string, object>();
        // Sent as back data with the story; when the story returns to the main menu, InitCoroutine
        // sees this key and sends the bite mark completion request.
        backData.Add("biteMarkFinish", null);

        hash.Add("story_name", script);
        hash.Add("type", StoryScene.StoryType.EVENT);
        // Story scene is told to come back to this menu afterwards.
        hash.Add("back_menu", SceneId.MainMenu);
        hash.Add("back_data", backData);


        ScreenManager.FadeOut(
                                0.0f,
                                Color.black,
                                delegate
                                {
                                    UnitySceneManager.LoadScene(SceneName.Story, hash, true);
                                }
                             );
    }

    /// <summary>
    /// バナーのレイアウト設定
    /// </summary>
    /// <param name="isEnableCheerBanner"></param>
    private void SetBannerLayout(bool isEnableCheerBanner)
    {
        //応援バナー
        m_CheerBannerTrans.gameObject.SetActive(isEnableCheerBanner);

        //サイズを相手に合わせて調整
        float height = isEnableCheerBanner ? SMALL_BANNER_HEIGHT : LARGE_BANNER_HEIGHT;  //相方あり148、相方なし248
        // Only the height changes; the current width is kept and also reused as the grid cell
        // width so each bottom banner fills one full row.
        m_BannerTrans.sizeDelta = new Vector2(m_BannerTrans.sizeDelta.x, height);
        m_BottomBannerGridLayout.cellSize = new Vector2(m_BannerTrans.sizeDelta.x, height);
    }

	/// <summary>
	/// メインメニュー内のボタンを押した時の処理
	/// </summary>
	/// <param name="index">Index.</param>
	private void OnClickMainMenu( int index )
	{
        // Any leader voice is stopped before a main button's action; the info buttons do not do
        // this.
        m_CommanderSet.StopVoice();

        // An index outside the four enum values matches no case and does nothing.
        switch ( index )
		{
			case (int)MainMenuButtonKind.Story:		//ストーリーなら
				OnClickStory();
				break;

			case (int)MainMenuButtonKind.Gacha:		//くじなら
				OnClickGacha();
				break;

			case (int)MainMenuButtonKind.SkinShip:	//交流なら
				OnClickSkinShip();
				break;

			case (int)MainMenuButtonKind.Battle:		//バトルなら
				OnClickBattle();
				break;
		}
	}

	/// <summary>
	/// ストーリーボタン
	/// </summary>
	private void OnClickStory()
	{
		SoundManager.PlaySE( 2u, false );
		ScreenManager.FadeOut( delegate
		{
			UnitySceneManager.LoadMenu( SceneId.StoryMenuSelect, null, false );
		} );
	}

	/// <summary>
	/// カードボタン 
	/// </summary>
	private void OnClickGacha()
	{
		SoundManager.PlaySE( 2u, false );
		ScreenManager.FadeOut( delegate
		{
			UnitySceneManager.LoadMenu( SceneId.GachaMenu, null, false );
		} );
	}

	/// <summary>
	/// 交流ボタンを押した時の処理
	/// </summary>
	private void OnClickSkinShip()
	{
		SoundManager.PlaySE( 2u, false );
		Dictionary<string, object> hash	= new Dictionary<string, object>();
		// The card select scene is opened in its SkinShip mode through this key.
		hash.Add( "type", CardSelectBase.CardSelectMode.SkinShip );
		ScreenManager.FadeOut( delegate
		{
			UnitySceneManager.LoadMenu( SceneId.CardSelectBase, hash, false );
		} );
	}

	/// <summary>
	/// バトルボタンを押した時の処理
	/// </summary>
	private void OnClickBattle()
	{
		SoundManager.PlaySE( 2u, false );
		ScreenManager.FadeOut( delegate
		{
			UnitySceneManager.LoadMenu( SceneId.MenuBattleSelect, null, false );
		} );
	}

	/// <summary>
	/// インフォボタン内のボタンを押した時の処理
	/// </summary>
	/// <param name="index">Index.</param>
	private void OnClickInfoButton( int index )
	{
		// Indices 0–5 map to the InfoButtonKind values; any other index is ignored.
		switch ( index )
		{
			case (int)InfoButtonKind.Edit:		//編成なら
				OnClickEdit();
				break;

			case (int)InfoButtonKind.Option:		//設定なら
				OnClickOption();
				break;

			case (int)InfoButtonKind.Present:	//プレゼントなら
				OnClickPresent();
				break;

			case (int)InfoButtonKind.Mission:	//ミッションなら
				OnClickMission();
				break;

            case (int)InfoButtonKind.News:       //お知らせなら
                OnClickNews();
                break;

            case (int)InfoButtonKind.Correlation:  //掛け合い
                OnClickCorrelation();
                break;
		}
	}

	/// <summary>
	/// 編成ボタンを押した時の処理
	/// </summary>
	private void OnClickEdit()
	{
		SoundManager.PlaySE( 2u, false );
		ScreenManager.FadeOut( delegate
		{
			UnitySceneManager.LoadMenu( SceneId.UnitEdit, null, false );
		} );
	}

	/// <summary>
	/// 購入ボタンを押した時の処理
	/// </summary>
	private void OnClickShop()
	{
		SoundManager.PlaySE( 2u, false );
		// Opens the shop directly without a fade, unlike the scene-changing buttons.
		ShopManager.OpenShop();
	}

	/// <summary>
	/// 設定ボタンを押した時の処理
	/// </summary>
	private void OnClickOption()
	{
		SoundManager.PlaySE( 3u, false );
        // SetPresentIconDisp is passed to the option popup as its callback, and it only ever turns
        // the present badge on.
        PopupManager.ShowPopupOption(SetPresentIconDisp);
	}

	/// <summary>
	/// プレゼントボタンを押した時の処理
	/// </summary>
	private void OnClickPresent()
	{
		SoundManager.PlaySE( 2u, false );
		ScreenManager.FadeOut( delegate
		{
			UnitySceneManager.LoadMenu( SceneId.PresentBox, null, false );
		} );
	}

	/// <summary>
	/// ミッションボタンを押したときの処理
	/// </summary>
	private void OnClickMission()
	{
		SoundManager.PlaySE( 2u, false );
		// Destination depends on the mission type last passed to MissionButtonSet.
		if ( m_MissionButttonSwitch.IsOn )
		{
			ScreenManager.FadeOut( delegate
			{
				UnitySceneManager.LoadMenu( SceneId.MissionBeginner, null, false );
			} );
		}
		else
		{
			ScreenManager.FadeOut( delegate
			{
				UnitySceneManager.LoadMenu( SceneId.MissionDaily, null, false );
			} );
		}
	}

    /// <summary>
    /// 掛け合い
    /// </summary>
    private void OnClickCorrelation()
    {
        SoundManager.PlaySE( 2u, false );

        Dictionary<string, object> hash = new Dictionary<string, object>();
        // Tells the correlation scene which menu to return to.
        hash.Add("back", SceneId.MainMenu);

        ScreenManager.FadeOut(delegate {
                                           UnitySceneManager.LoadMenu(SceneId.MenuStoryCorrelation, hash, false);
                                       });
    }

    /// <summary>
    /// バナーをクリックした時の処理
    /// </summary>
    public void OnClickBanner()
    {
        // Only plays a sound; no banner destination is opened here.
        SoundManager.PlaySE( 2u, false );
    }

    /// <summary>
    /// キャラバナーをクリックした時の処理
    /// </summary>
    public void OnClickCheerBanner()
    {
        SoundManager.PlaySE( 2u, false );
    }


    /// <summary>
    /// BP追加ボタン押したときの処理
    /// </summary>
    public void OnClickBPPlus()
    {
        SoundManager.PlaySE( 2u, false );
        // Opens the recovery popup for battle points with no callback.
        PopupManager.ShowPopupRecovery2( GameConfig.BattlePointType.BattlePoint,  null );
    }

    /// <summary>
    /// コイン追加ボタン押したときの処理
    /// </summary>
    public void OnClickCoinPlus()
    {
        // Plays a different sound effect from the other plus buttons and opens nothing.
        SoundManager.PlaySE( 3u, false );
    }

    /// <summary>
    /// 石追加ボタン押したときの処理
    /// </summary>
    public void OnClickStonePlus()
    {
        SoundManager.PlaySE( 2u, false );
        ShopManager.OpenShop();
    }

    /// <summary>
    /// お知らせボタン押したときの処理
    /// </summary>
    public void OnClickNews()
    {
        SoundManager.PlaySE( 2u, false );

        OpenNews( false );
    }

	/// <summary>
	/// お知らせを開く
	/// </summary>
	private void OpenNews( bool isFirst = false )
	{
        // Reopens the leader character action, but is only handed to the popup on the automatic
        // first showing; a manual open passes null.
        System.Action action = delegate()
        {
            m_CommanderSet.OnClickChara();
        };
		PopupManager.ShowPopupNews( isFirst ? action : null );
	}

	/// <summary>
	/// 背景リソースを解放する
	/// </summary>
	private void BackGroundResourceRelease()
	{
		SpriteLoader.ReleaseResource( m_MainMenuBackgroundResourceKey );
	}

	/// <summary>
	/// 通信失敗時の待機
	/// </summary>
	private IEnumerator GetBiteMarkFaild()
	{
		// Waits a single frame and does nothing else.
		yield return null;
	}

	/// <summary>
	/// 終了時
	/// </summary>
	public override void OnExit()
	{
		// Stops any leader voice and releases the background sprite by the key saved during setup.
		m_CommanderSet.StopVoice();

		BackGroundResourceRelease();
	}

    public void SetPresentIconDisp()
    {
        m_PresentBadge.SetActive(true);
    }
}
