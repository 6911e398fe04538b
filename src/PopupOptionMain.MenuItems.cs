using Elnotec;
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

#region PopupOptionMain

/// <summary>
/// PopupOptionMain. オプション メイン メニュー ポップアップ.
/// </summary>
public partial class PopupOptionMain : PopupBase
{
    /// <summary>
    /// 定数.
    /// </summary>
    #region

    /// <summary>
    /// The タイトル ラベル.
    /// </summary>
    static readonly string TitleLabelKey = "option_menu_popuptitel";

    #endregion

    /// <summary>
    /// 遷移設定.
    /// </summary>
    #region

    /// <summary>
    /// The オープニング ムービー ファイル名.
    /// </summary>
    static readonly string OpeningMovieFileName = "op.usm";

    /// <summary>
    /// The ボタン毎の遷移先シーン.
    /// </summary>
    static readonly SceneId[] NextScenes = new SceneId[] {
        SceneId.None,                    // 閉じる
        SceneId.OptionGameOption,        // ゲーム設定
        SceneId.ProfilePageMenu,         // プロフィール
        SceneId.None,                    // ショップ
        SceneId.OptionItemList,          // 消費アイテム
        SceneId.AlbumCharaSelect,        // ギャラリー
        SceneId.MenuStoryCorrelation,    // 相関図
        SceneId.FriendListMenu,          // フレンド一覧
        SceneId.OptionCredit,            // クレジット
        SceneId.None,                    // お知らせ
        SceneId.None,                    // ヘルプ
        SceneId.None,                    // 会員登録
        SceneId.None,                    // 公式サイトへ
        SceneId.None,                    // データ引き継ぎ
        SceneId.VoiceManageMenu,         // ボイス管理
        SceneId.None,                    // SNS
        SceneId.None,                    // ユンカジ
    };

    #endregion

    /// <summary>
    /// The メニュー 項目.
    /// </summary>
    #region

    /// <summary>
    /// The メニュー 項目.
    /// </summary>
    private enum OptionMenuItem
    {
        /// <summary>
        /// The e 閉じる.
        /// </summary>
        eClose = 0,				// 閉じる
        /// <summary>
        /// The e ゲーム 設定.
        /// </summary>
        eGameOption,            // ゲーム設定
        /// <summary>
        /// The e ユーザー プロフィール.
        /// </summary>
        eUserProfile,           // プロフィール
        /// <summary>
        /// The e ショップ.
        /// </summary>
        eShop,                  // ショップ
        /// <summary>
        /// The e 消費 アイテム.
        /// </summary>
        eItemList,              // 消費アイテム
        /// <summary>
        /// The e アルバム.
        /// </summary>
        eAlbum,                 // ギャラリー
        /// <summary>
        /// The e 相関 図.
        /// </summary>
        eCorrelationDiagram,    // 相関図
        /// <summary>
        /// The e 友達.
        /// </summary>
        eFriend,                // フレンド
        /// <summary>
        /// The eクレジット.
        /// </summary>
        eCredit,                // クレジット
        /// <summary>
        /// The eニュース.
        /// </summary>
        eNews,                  // お知らせ
        /// <summary>
        /// The eヘルプ.
        /// </summary>
        eHelp,                  // ヘルプ
        /// <summary>
        /// The e 会員 登録.
        /// </summary>
        eQuestion,              // 会員登録
        /// <summary>
        /// The e 公式 サイト.
        /// </summary>
        eOfficialSite,          // 公式サイト
        /// <summary>
        /// The eデータ 引き継ぎ.
        /// </summary>
        eDataTakeOver,          // データ引き継ぎ
        /// <summary>
        /// The e ボイス 制御.
        /// </summary>
        eVoiceControl,          // ボイス設定
        /// <summary>
        /// The e sns.
        /// </summary>
        eSns,                   // SNS
        /// <summary>
        /// The e オープニング.
        /// </summary>
        eOpening,               // ユンカジ

        /// <summary>
        /// The e 長さ.
        /// </summary>
        eLength,
    }

    #endregion

    /// <summary>
    /// The ボタン ラベル.
    /// </summary>
    #region

    /// <summary>
    /// The ボタン ラベル.
    /// </summary>
    private static readonly string[] ButtonLabelKeys =
    {
        "option_menu_button_gameoption",
        "option_menu_button_profile",
        "option_menu_button_friend",
        "option_menu_button_sns",
        "option_menu_button_correlationDiagram",
        "option_menu_button_album",
        "option_menu_button_shop",
        "option_menu_button_itemlist",
        "option_menu_button_voicecontrol",
        "option_menu_button_news",
        "option_menu_button_help",
        "option_menu_button_credit",
        "option_menu_button_question",
        "option_menu_button_officialsite",
        "option_menu_button_datatakeover",
        "option_menu_button_opening",
    };

    #endregion

    /// <summary>
    /// The UI 参照.
    /// </summary>
    #region

    /// <summary>
    /// The 画面外タッチ操作ボタン.
    /// </summary>
    [SerializeField]
    [Header( "--画面外タッチ操作ボタン" )]
    private Button m_ScreenButton = null;

    /// <summary>
    /// The m_ テキスト.
    /// </summary>
    [Header( "--テキスト" )]
    [SerializeField]
    private Text[] m_Texts = null;			// メインメニューのテキスト( メニュー数に合わせて確保すること )

    /// <summary>
    /// The m_ クレジット ボタン.
    /// </summary>
    [SerializeField]
    private GameObject m_CreditButton = null;	// クレジットボタン

    #endregion

    /// <summary>
    /// The イベント.
    /// </summary>
    #region

    /// <summary>
    /// The アクション 辞書.
    /// </summary>
    private Dictionary<OptionMenuItem, Action> m_Actions = new Dictionary<OptionMenuItem, Action>();

    /// <summary>
    /// The シーン先.
    /// </summary>
    private SceneId m_NextScene = SceneId.None;   // 遷移先シーン

    /// <summary>
    /// The コールバック.
    /// </summary>
    private Action m_Callback = null;     // SNS ポップアップへ渡すコールバック

    #endregion

    /// <summary>
    /// Open.
    /// </summary>
    #region

    /// <summary>
    /// Open.
    /// </summary>
    public void Open( Action callback )
    {
        m_Callback = callback;

        // 審査中の場合、SNS・データ引き継ぎ・会員登録を非表示
        ButtonGroup.GetContent( (int)PopupOptionMain.OptionMenuItem.eSns ).gameObject.SetActive( UserSession.CurrentEnvironment != ServerEnvironment.InReview );
        // The InReview check hides SNS, data transfer and registration. Each button is set active
        // again whenever the environment is not InReview, so reopening after review restores it.
        ButtonGroup.GetContent( (int)PopupOptionMain.OptionMenuItem.eDataTakeOver ).gameObject.SetActive( UserSession.CurrentEnvironment != ServerEnvironment.InReview );
        ButtonGroup.GetContent( (int)PopupOptionMain.OptionMenuItem.eQuestion ).gameObject.SetActive( UserSession.CurrentEnvironment != ServerEnvironment.InReview );

        // During the tutorial the close action is null, so the popup's own close handler is not
        // supplied while the tutorial drives the player toward the credit button.
        Open( TextLocalizer.GetText( PopupOptionMain.TitleLabelKey, string.Empty ), TutorialManager.IsTutorialPending ? null : new Action( this.Close ) );

        /// <summary>
        /// The eショップ.
        /// </summary>
        this.m_Actions[OptionMenuItem.eShop] = this.OnShop;
        /// <summary>
        /// The eニュース.
        /// </summary>
        this.m_Actions[OptionMenuItem.eNews] = this.OnNews;
        /// <summary>
        /// The eヘルプ.
        /// </summary>
        this.m_Actions[OptionMenuItem.eHelp] = this.OnHelp;
        /// <summary>
        /// The e データ引き継ぎ.
        /// </summary>
        this.m_Actions[OptionMenuItem.eDataTakeOver] = this.OnDataTakeOver;
        /// <summary>
        /// The e sns.
        /// </summary>
        this.m_Actions[OptionMenuItem.eSns] = this.OnSns;
        /// <summary>
        /// The eユンカジ.
        /// </summary>
        this.m_Actions[OptionMenuItem.eOpening] = this.OnOpening;

        // チュートリアル中
        if ( TutorialManager.IsTutorialPending )
        {
            // This runs only while the tutorial is pending, after the actions are registered.
            SingletonMonoBehaviour<TutorialManager>.Instance.CreditOptionOpen();
        }
    }

    /// <summary>
    /// Open under the name PopupManager's show variants call; the in-review visibility of the
    /// buttons is set by Open.
    /// </summary>
    public void OpenWithBuildVisibility( Action callback )
    {
        Open( callback );
    }

    #endregion

    /// <summary>
    /// The on ショップ.
    /// </summary>
    #region

    /// <summary>
    /// The on ショップ.
    /// </summary>
    private void OnShop()
    {
        ShopManager.OpenShop();
    }

    #endregion

    /// <summary>
    /// The on ニュース.
    /// </summary>
    #region

    /// <summary>
    /// The on ニュース.
    /// </summary>
    private void OnNews()
    {
        PopupManager.ShowPopupNews(null);
    }

    #endregion

    /// <summary>
    /// The on オープニング.
    /// </summary>
    #region

    /// <summary>
    /// The on オープニング.
    /// </summary>
    private void OnOpening()
    {
        // 画面遷移
        ScreenManager.FadeOut(0.0f, Color.black);
        // The zero-length black fade comes first so the screen is already black before this fade's
        // callback loads the movie scene.
        ScreenManager.FadeOut( delegate
        {
            var parameters = new Dictionary<string,object>();

            // The movie scene reads these keys: return to MainMenu afterwards, don't start BGM,
            // and play the opening movie file.
            parameters["next_menu"]        = SceneId.MainMenu;
            parameters["bgm_play"]         = false;
            parameters["file_name"]        = OpeningMovieFileName;

            // The last argument is true here, while the menu transitions in OnButtonPressed pass
            // false.
            UnitySceneManager.LoadMenu( SceneId.MenuMovie, parameters, true );
        } );
    }

    #endregion

    /// <summary>
    /// The on ヘルプ.
    /// </summary>
    #region

    /// <summary>
    /// The on ヘルプ.
    /// </summary>
    private void OnHelp()
    {
        PopupManager.ShowPopupOptionHelp();
    }

    #endregion

    /// <summary>
    /// The メソッド.
    /// </summary>
    #region

    /// <summary>
    /// Start.
    /// </summary>
    void Start()
    {
        // 画面外タッチボタンにコールバック登録
        this.m_ScreenButton.onClick.AddListener(this.Close);

        // Labels are assigned by position from ButtonLabelKeys, so m_Texts needs at least 16
        // elements in the inspector. Fewer throws IndexOutOfRange in Start.
        for (var i = 0; i < PopupOptionMain.ButtonLabelKeys.Length; ++i)
        {
            // The label for button i comes from ButtonLabelKeys[i], which is not indexed by
            // OptionMenuItem. Keep both orders aligned with the prefab's text order when editing
            // either list.
            this.m_Texts[i].text = TextLocalizer.GetText(PopupOptionMain.ButtonLabelKeys[i], string.Empty);
        }
    }

    #endregion

    /// <summary>
    /// The on ボタン.
    /// </summary>
    #region

    /// <summary>
    /// The on ボタン.
    /// </summary>
    /// <param name="index">_ボタン ID.</param>
    protected override void OnButtonPressed( int index )
    {
        base.OnButtonPressed( index );

        // The index is cast without a range check. A value outside OptionMenuItem reaches the
        // default case and only closes the popup.
        var selected = (OptionMenuItem)index;

        // Close plays a different sound effect from every other entry.
        if ( selected == OptionMenuItem.eClose )
        {
            // SE
            SoundManager.PlaySE( 3u, false );
        }
        else
        {
            // SE
            SoundManager.PlaySE( 2u, false );
        }

        // ボタンにより処理を分ける
        switch ( selected )
        {
            case OptionMenuItem.eClose:
                break;
            case OptionMenuItem.eGameOption:
            case OptionMenuItem.eUserProfile:
            case OptionMenuItem.eItemList:
            case OptionMenuItem.eAlbum:
            case OptionMenuItem.eCorrelationDiagram:
            case OptionMenuItem.eFriend:
            case OptionMenuItem.eCredit:
            case OptionMenuItem.eVoiceControl:
                // Fading is enabled before FadeOut so the scene load inside the callback happens
                // behind the fade.
                ScreenManager.FadeEnabled = true;
                // Only the relationship chart receives a "back" parameter, which sends it back to
                // MainMenu. The other scenes are loaded with null parameters.
                if( selected == OptionMenuItem.eCorrelationDiagram )
                {
                    ScreenManager.FadeOut( delegate
                    {
                        var sceneParameters = new Dictionary<string,object>();
                        sceneParameters.Add( "back", SceneId.MainMenu );
                        // NextScenes is indexed by the raw button index, so it must keep exactly
                        // the OptionMenuItem order and have eLength (17) entries. Adding a menu
                        // item without adding a row here shifts every later scene or throws.
                        UnitySceneManager.LoadMenu( PopupOptionMain.NextScenes[index], sceneParameters, false );
                    } );
                }
                else
                {
                    ScreenManager.FadeOut( delegate
                    {
                        UnitySceneManager.LoadMenu( PopupOptionMain.NextScenes[index], null, false );
                    } );
                }
                break;
            case OptionMenuItem.eQuestion:
                UserSession.OAPKHHAAGKJ();
                break;
            case OptionMenuItem.eOfficialSite:
                ApplicationHelper.OpenUrl(GameConfig.SiteUrl);
                break;
            case OptionMenuItem.eShop:
            {
                // ポップアップを閉じた後に実行する
                Closed += delegate( PopupBase popup )
                {
                    // The shop, news, help, data-transfer and SNS actions are deferred to the
                    // Closed event so the next popup opens only after this one has closed.
                    // m_Actions is filled in Open, so a press before Open would find no entry and
                    // throw.
                    this.m_Actions[selected]();
                };
                break;
            }
            case OptionMenuItem.eNews:
            {
                Closed += delegate( PopupBase popup )
                {
                    this.m_Actions[selected]();
                };
                break;
            }
            case OptionMenuItem.eHelp:
            {
                Closed += delegate( PopupBase popup )
                {
                    this.m_Actions[selected]();
                };
                break;
            }
            case OptionMenuItem.eDataTakeOver:
            {
                Closed += delegate( PopupBase popup )
                {
                    this.m_Actions[selected]();
                };
                break;
            }
            case OptionMenuItem.eSns:
            {
                Closed += delegate( PopupBase popup )
                {
                    this.m_Actions[selected]();
                };
                break;
            }
            // The opening movie starts its fade immediately instead of waiting for Closed, because
            // the fade and scene load replace the screen anyway.
            case OptionMenuItem.eOpening:
                this.OnOpening();
                break;
            default:
                break;
        }

        // Close runs for every entry, including those that already started a fade or registered a
        // Closed handler. Deferred actions depend on this call to fire.
        this.Close();
    }

    #endregion

    /// <summary>
    /// The on オープン.
    /// </summary>
    #region

    /// <summary>
    /// The on オープン.
    /// </summary>
    public virtual void OnPopupOpenEnd()
    {
        // This calls base.OpenEnd rather than base.OnPopupOpenEnd, so the base open-end work runs
        // here too.
        base.OpenEnd();

        // チュートリアル中
        if ( TutorialManager.IsTutorialPending )
        {
            // While the tutorial is pending, the credit button is handed to the tutorial step,
            // presumably so the step can point the player at it.
            TutorialManager.TutorialProcessRun( new object[] { this.m_CreditButton } );
        }
    }

    /// <summary>
    /// The オープン 終了.
    /// </summary>
    public override void OpenEnd()
    {
        base.OpenEnd();

        // チュートリアル中
        if ( TutorialManager.IsTutorialPending )
        {
            // This mirrors OnPopupOpenEnd, so the tutorial step receives the credit button
            // whichever open-end hook the base class calls.
            TutorialManager.TutorialProcessRun( new object[] { this.m_CreditButton } );
        }
    }

    #endregion

    /// <summary>
    /// The on データ 引き継ぎ.
    /// </summary>
    #region

    /// <summary>
    /// The on データ 引き継ぎ.
    /// </summary>
    private void OnDataTakeOver()
    {
        // Both choices in the transfer popup pass the same save callback, so either path ends by
        // handing the store to MainManager.DataSaveCallback with its completion action.
        PopupManager.ShowPopupTakeOver( TextLocalizer.GetText( TextKeys.KKBIPFEIFLI, string.Empty ), TextLocalizer.GetText( TextKeys.JCNAHEFDLMC, string.Empty ),
        delegate {
            UserSession.EKCAJFPLGPE(
                    delegate(PreferenceStore store, Action onComplete) {
                        SingletonMonoBehaviour<MainManager>.Instance.DataSaveCallback(store, onComplete);
                    }
                );
        },
        delegate {
            UserSession.JMDKPFNMEPM(
                    delegate(PreferenceStore store, Action onComplete) {
                        SingletonMonoBehaviour<MainManager>.Instance.DataSaveCallback(store, onComplete);
                    }
                );
        }, null );
    }

    #endregion

    /// <summary>
    /// The on sns.
    /// </summary>
    #region

    /// <summary>
    /// The on sns.
    /// </summary>
    private void OnSns()
    {
        // This is the callback given to Open. It is forwarded unchanged and can be null if Open
        // was passed null.
        PopupManager.ShowPopupOptionSns(m_Callback);
    }

    #endregion

    /// <summary>
    /// The チュートリアル オープン 終了.
    /// </summary>
    #region

    /// <summary>
    /// The チュートリアル オープン 終了.
    /// </summary>
    public virtual void OnTutorialOpenEnd()
    {
        base.OpenEnd();

        // チュートリアル中
        if ( TutorialManager.IsTutorialPending )
        {
            TutorialManager.TutorialProcessRun( new object[] { this.m_CreditButton } );
        }
    }

    #endregion
}

#endregion
