/*
 * Runs the co-op raid boss screen. On a normal entry it asks the server for the boss and for the
 * player's and friends' decks, fills the boss panel and loads the boss and card sprites, then
 * shows the deck pager at the stored deck index. The help and unit buttons switch the battle deck
 * between the player's own decks and a chosen friend's deck. m_DeckType decides both how those
 * buttons look and which card ids the battle request sends. Starting a battle loads the battle
 * scene, and retreating gives up the raid and returns to the co-op main menu.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;


public class MenuCoopRaid : BaseMenu
{
	/// <summary>
	/// Selects which list the battle request reads: UserDeck uses m_DeckData at m_SelectDeckIndex,
	/// and FriendDeck uses m_FriendDeck at m_SelectFriendIndex.
	/// </summary>
	private enum DeckType
	{
		UserDeck,
		FriendDeck,
	}

	// ボタンの名前
	static readonly string BUTTON_HELP_SELECT   = "common_help_select";
    static readonly string BUTTON_HELP_CHANGE   = "raid_button_help_change";
    static readonly string BUTTON_MYARMY_SELECT = "raid_button_myunit_select";
    static readonly string BUTTON_MYARMY_EDIT   = "unitedit_menu_title";

    // ボタンの色
    static readonly string BUTTON_COLOR_FIRST = "#b4b4b4ff";
    static readonly string BUTTON_COLOR_FRIENDDECK = "#ffffffff";
    static readonly string BUTTON_COLOR_NORMAL = "#ffffffff";

    // ポップアップ
    static readonly string POPUP_TITLE = "raid_popup_retreat_title";
    static readonly string POPUP_MSG   = "raid_popup_retreat_message";

    // ポップアップボタン
    static readonly string COMMON_YES  = "common_yes";
    static readonly string COMMON_NO   = "common_no";

    // ボス関連
    [SerializeField]
    [Header( "ボス画像" )]
	private Image[] m_BossImage;
	[SerializeField]
	[Header( "ボス属性アイコン" )]
	private Image m_BossElementImage;
	[Header( "ボス演出" )]
	[SerializeField]
	private Animator m_BossEffect;

	[SerializeField]
	[Header( "--逃亡時間" )]
	private Text m_EscaoeTimeText;
	[SerializeField]
	[Header( "--レベル" )]
	private Text m_BossLv;
	[Header( "--名前" )]
	[SerializeField]
	private Text m_BossName;
	[SerializeField]
	[Header( "--HPゲージ" )]
	private GageController m_BossHPGauge;
	[Header( "--攻略情報" )]
	[SerializeField]
	private Text m_BossMastering;

	// デッキ関連
	[SerializeField]
	[Header( "--デッキ初期化" )]
	private BattleDeck m_Deck;
	[SerializeField]
	[Header( "--下の点々" )]
	private PagePointerSwitch m_PagePointerSwitch;
	[Header( "--デッキのフレンド表示時消すもの" )]
	[SerializeField]
	private GameObject m_DeckFriendInactive;
	[SerializeField]
	[Header( "--ヘルプ選択ボタン" )]
	private Image m_HelpButtonImage;
	[Header( "--ヘルプ選択テキスト" )]
	[SerializeField]
	private Text m_HelpButtonText;
	[SerializeField]
	[Header( "--ユニット編成ボタン" )]
	private Image m_UnitButtonImage;
	[SerializeField]
	[Header( "--ユニット編成テキスト" )]
	private Text m_UnitButtonText;
	[Header( "--ボタンの画像" )]
	[SerializeField]
	private Sprite[] m_ButtonImages;
	[SerializeField]
	[Header( "--属性アイコン画像" )]
	private Sprite[] m_BossElementImages;

	private DeckType m_DeckType;
	private int m_SelectDeckIndex;
	private int m_SelectFriendIndex;
	private RaidBossEntry m_Data;
	private List<DeckInfo> m_DeckData;
	private List<FriendUser> m_FriendDeck;
	private Dictionary<uint, Sprite> m_CardList;
	/// <summary>
	/// Holds the resource keys of every boss and card sprite loaded here, so that OnDestroy can
	/// release each one.
	/// </summary>
	private List<ulong> m_uKeyList = new List<ulong>();

	/// <summary>
	/// Counts down to LimitTime as hours, minutes and seconds, each two digits and joined by the
	/// localized colon. A limit already passed is clamped to now, so it shows zeros instead of a
	/// negative span. For example, a limit 1 h 2 min 5 s away gives "01:02:05".
	/// </summary>
	private string m_EscapeTime
	{
		get
		{
			DateTime EscapeTime =m_Data.LimitTime;
			if( EscapeTime <= DateTime.Now )
			{
				EscapeTime = DateTime.Now;
			}
			TimeSpan span = EscapeTime - DateTime.Now;
			string half = TextLocalizer.GetText( TXT_KEY_COLON_HALF, string.Empty );
			return span.Hours.ToString( "00" ) + half + span.Minutes.ToString( "00" ) + half + span.Seconds.ToString( "00" );
		}
	}

	private static readonly string LVDOT        = "status_lvl2";
	private static readonly string SLASH        = "common_symbol_slash";
	private static readonly string TXT_KEY_COLON_HALF = "common_symbol_colon_half";
	private static readonly string TXT_KEY_TITLE = "raid_title";

	private void OnDestroy()
	{
		for ( int i = 0; i < m_uKeyList.Count; i++ )
		{
			SpriteLoader.ReleaseResource( m_uKeyList[i] );
		}
        CommonUI.HideSp();
        CommonUI.ShowFooter();
        CommonUI.HideHome();
    }

	public override void Init(Dictionary<string, object> hash )
	{
		base.Init( hash );

		// When the hash carries "cardStatus", only the common UI and the fade-in are redone. The
		// boss request, the deck setup and the sprite loading are all skipped.
		if ( hash.ContainsKey( "cardStatus" ) == true )
		{
			CommonUIInit();
			ScreenManager.FadeIn( () => { ScreenManager.FadeEnabled = false; } );
		}
		else
		{
			m_BossEffect.gameObject.SetActive( false );
			m_DeckType = DeckType.UserDeck;
			m_Deck.DeckInit( 10, 0 );

			Hashtable hashTable = new Hashtable();
			// If the request fails, the screen falls back to the main menu instead of showing an
			// empty boss panel.
			Api.Request( "eventRaid/bossAppear", hashTable, ( object result ) =>
			{
				StartCoroutine( APISucsess( result ) );
			},
			() =>
			{
				UnitySceneManager.LoadMenu( SceneId.MainMenu, null, true );
				return ( IEnumerator )null;
			} );
		}
	}

	// リクエスト成功時の動作
	private IEnumerator APISucsess( object result )
	{
		// The order matters here. m_Data must exist before ButtonDispUpdate reads its Status.
		// LoadResource must also finish before DeckInit, because it builds m_CardList, which the
		// deck view draws from.
		SoundManager.PlayBGM( GameConfig.SceneId.RaidBattle );

		SettingsReader data = new SettingsReader( result );
		m_Data = new RaidBossEntry( data.ReadValue<object>( "raidBossData" ) );

		m_DeckData       = data.ReadObjectList<DeckInfo>( "userDeckDataList", null );
		m_FriendDeck     = data.ReadObjectList<FriendUser>( "friendDeckDataList", null );
		m_BossName.text  = m_Data.BossName;
		m_BossHPGauge.Initialize( m_Data.Hp, m_Data.MaxHp, NumberFormatter.Format( m_Data.Hp ) +
			TextLocalizer.GetText( SLASH, string.Empty ) + NumberFormatter.Format( m_Data.MaxHp ) );
		m_BossMastering.text = m_Data.Guide;
		m_BossLv.text    = TextLocalizer.GetText( LVDOT, string.Empty ) + m_Data.Level.ToString();

		// 相性取得
        m_BossElementImage.sprite = m_BossElementImages[ ( int )m_Data.ElementId - 1 ];
		ButtonDispUpdate();

		// Waiting here ensures every own-deck card sprite is in m_CardList before the deck view is
		// built.
		yield return StartCoroutine( LoadResource() );

		// This reads the deck page that SaveDeck last stored, so the screen reopens on the deck
		// the player left on.
		int selectIndex = PlayerPrefsStore.GetIntPref( CacheDownloadKind.SelectingDeckIndex, 0 );
		DeckInit( selectIndex );
		m_Deck.MovePage( selectIndex, false );
		m_PagePointerSwitch.Init();
		CommonUIInit();
		ScreenManager.FadeIn( () =>
		{
			ScreenManager.FadeEnabled = false;
			m_BossEffect.gameObject.SetActive( true );
			m_BossEffect.Play( "raid_appear_02", 0 );
		} );

		// Friend card sprites load only after the screen has faded in. Ids already in m_CardList
		// are skipped, so a card shared with an own deck or another friend loads once.
		for ( int j = 0; j < m_FriendDeck.Count; j++ )
		{
			for ( int i = 0; i < m_FriendDeck[j].DeckData.CardIds.Count; i++ )
			{
				if( m_CardList.ContainsKey( m_FriendDeck[j].DeckData.CardIds[i] ) == true )
				{
					continue;
				}

				yield return StartCoroutine( SpriteLoader.LoadSpriteByIdCached( m_FriendDeck[ j ].DeckData.CardIds[ i ], ( ulong uKey, ResourceHandle handle, Sprite spriteData ) =>
				{
					m_CardList.Add( m_FriendDeck[ j ].DeckData.CardIds[ i ], spriteData );
					m_uKeyList.Add( uKey );
				} ) ); 
			}
		}
    }

	/// <summary>
	/// The boss sprite load is started without waiting, so it runs alongside the card loads. Card
	/// sprites load one at a time because each is awaited. m_CardList is created here, so anything
	/// that adds to it, such as the friend loop in APISucsess, must run after this coroutine
	/// starts.
	/// </summary>
	private IEnumerator LoadResource()
	{
		StartCoroutine( SpriteLoader.LoadSpriteFromLibrary( m_Data.BossId, ( ulong uKey, ResourceHandle handle, Sprite data ) =>
		{
			for ( int i = 0; i < m_BossImage.Length; i++ )
			{
				m_BossImage[ i ].sprite = data;
			}
			m_uKeyList.Add( uKey );
		} ) ); 

		m_CardList = new Dictionary<uint, Sprite>();

		for ( int j = 0; j < m_DeckData.Count; j++ )
		{
			for ( int i = 0; i < m_DeckData[j].CardIds.Count; i++ )
			{
				if( m_CardList.ContainsKey( m_DeckData[j].CardIds[i] ) == true )
				{
					continue;
				}

				yield return StartCoroutine( SpriteLoader.LoadSpriteByIdCached( m_DeckData[ j ].CardIds[ i ], ( ulong uKey, ResourceHandle handle, Sprite spriteData ) =>
				{
					m_CardList.Add( m_DeckData[ j ].CardIds[ i ], spriteData );
					m_uKeyList.Add( uKey );
				} ) );
			}
		}
	}

	/// <summary>
	/// Rebuilds the deck pager for the player's own decks. Every page change writes the new page
	/// into m_SelectDeckIndex, which OnClickGoBattle and SaveDeck read. Tapping a card opens its
	/// status screen with this menu as the scene id.
	/// </summary>
	private void DeckInit( int pageIndex )
	{
		// デッキ初期化
		m_Deck.Init( m_DeckData,
			null,
			m_CardList,
			pageIndex,
			( int page ) => m_SelectDeckIndex = page,
			( uint mstCardId, uint cardUid ) => UserSession.OpenCardStatus( mstCardId, cardUid, SceneId.MenuCoopRaid, null, null ),
			null,
			null );
	}

    private void Update()
	{
		// m_Data stays null until APISucsess runs, so the countdown is not drawn before the boss
		// data arrives.
		if( m_Data != null )
		{
			m_EscaoeTimeText.text = m_EscapeTime;
		}
	}

	private void CommonUIInit()
	{
		CommonUI.SetButtonLayout( CommonUI.ButtonLayout.LayoutD );
		CommonUI.ShowTitle( CommonUI.TitleKind.Battle, TextLocalizer.GetText( TXT_KEY_TITLE, string.Empty ) );
        CommonUI.ShowHome();
    }

	/// <summary>
	/// Asks the server to start a battle with the selected deck's cards. The player is blocked only
	/// when stamina is not free and is below 1.
	/// </summary>
	public void OnClickGoBattle()
	{
		SoundManager.PlaySE( 2u, false );

		// スタミナ足りない
		if( !UserSession.IsStaminaFree && UserSession.Stamina < 1 )
		{
            PopupManager.ShowPopupLackStamina( GameConfig.BattlePointType.SkillPoint, null );
            return ;
        }

		Hashtable hashTable = new Hashtable();
		hashTable["userID"] = UserSession.CurrentSession;
		hashTable["mstEventRaidID"] = m_Data.EventId;

		// Fills mstCardID1 through mstCardID{MaxAttemptCount}. Slots past the deck's size get 0,
		// so with a MaxAttemptCount of 3, a 2-card deck sends mstCardID3 = 0. In friend mode,
		// helpUserID is rewritten on each pass with the same friend's id.
		for( int i = 0; i < GameConfig.MaxAttemptCount; i++ )
		{
			if( m_DeckType == DeckType.UserDeck )
			{
				uint mstCardId = ( m_DeckData[ m_SelectDeckIndex ].CardIds.Count > i ) ? m_DeckData[ m_SelectDeckIndex ].CardIds[ i ] : 0;
				hashTable[ "mstCardID" + ( i + 1 ).ToString() ] = mstCardId;
			}
			else
			{
				hashTable[ "helpUserID" ] = m_FriendDeck[ m_SelectFriendIndex ].UserId;

				uint mstCardId = ( m_FriendDeck[ m_SelectFriendIndex ].DeckData.CardIds.Count > i ) ? m_FriendDeck[ m_SelectFriendIndex ].DeckData.CardIds[ i ] : 0;
				hashTable[ "mstCardID" + ( i + 1 ).ToString() ] = mstCardId;
			}
		}

		Api.Request( "eventRaid/bossGenerator", hashTable, ( object result ) =>
		{
			BattleAPISucsess( result );
		} );  
	}

	private void BattleAPISucsess( object result )
	{
		SettingsReader data = new SettingsReader( result );

		// A nonzero id marks a battle that can be resumed. The player is sent back into it, and no
		// stamina is spent.
		uint comeBackID = data.ReadValue<uint>( "battleComeBackID" );
		if( comeBackID != 0 )
		{
			FriendTypeText.ResumeBattle( comeBackID, FriendTypeText.OnResumeBattle, null );
			return;
		}

		// The server response does not set stamina here, so the local count is lowered by one to
		// keep the display matching.
		if( !UserSession.IsStaminaFree )
		{
			UserSession.Stamina--;
			CommonUI.SetSP( UserSession.Stamina );
		}
		
		Dictionary<string, object> hash = new Dictionary<string, object>();
		hash.Add( "coopBattleData", result );

		ScreenManager.FadeOut( () =>
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene( SceneName.Battle, hash, true );
		} );
	}

	public void OnClickRetreat()
	{
		SoundManager.PlaySE( 1u, false );
        // The buttons are passed as No then Yes, so num == 1 means the player confirmed. end()
        // closes the popup before the giveup request is sent.
        PopupManager.ShowMultiSelect( TextLocalizer.GetText( POPUP_TITLE, string.Empty ), TextLocalizer.GetText( POPUP_MSG, string.Empty ),
			( int num, System.Action end ) =>
			{
				end();
				if ( num == 1 )
				{
					// Fades were switched off after the fade-in, so they are turned back on for
					// the scene change that OnBack starts.
					ScreenManager.FadeEnabled = true;

					// 逃亡処理
					Hashtable hashTable = new Hashtable();
					hashTable["mstEventRaidID"] = m_Data.EventId;
					Api.Request( "eventRaid/giveup", hashTable, ( object result ) =>
					{
						OnBack();
					} );
				}
			},  new string[] { TextLocalizer.GetText( COMMON_NO, string.Empty ), TextLocalizer.GetText( COMMON_YES, string.Empty ) } );
	}

	public void OnClickHelp()
	{
		SoundManager.PlaySE( 1u, false );
		// In own-deck mode, this button opens friend selection and first stores the current page.
		// In friend mode, it restores the own deck at the last page it was on.
		switch ( m_DeckType )
		{
			case DeckType.UserDeck:
				// ヘルプ選択ボタン
				PopupManager.ShowPopupRaidHelpSelect( m_FriendDeck, m_CardList, OnSelectHelp );
				SaveDeck();
				break;
			case DeckType.FriendDeck:
				// 自分のデッキを使用
				m_DeckFriendInactive.SetActive( true );
				DeckInit( m_SelectDeckIndex );
				m_Deck.MovePage( m_SelectDeckIndex, false );
				// m_DeckType must be set before ButtonDispUpdate, because the button appearance is
				// chosen from it.
				m_DeckType = DeckType.UserDeck;
				ButtonDispUpdate();
				break;
		}
	}

	public void OnClickUnit()
	{
		switch ( m_DeckType )
		{
			case DeckType.UserDeck:
				SoundManager.PlaySE( 2u, false );
				// ユニット編成
				Dictionary<string, object> hash = new Dictionary<string, object>();
				// Passes a back_menu value to the unit edit screen, and the main menu music starts
				// once that screen loads.
				hash.Add( "back_menu", 21 );
				ScreenManager.FadeOut( () =>
				{
					UnitySceneManager.LoadMenu( SceneId.UnitEdit, hash, true );
					SoundManager.PlayBGM( GameConfig.SceneId.MainMenu );
				} ); 
				break;
			case DeckType.FriendDeck:
				// フレンドを選択
				SoundManager.PlaySE( 1u, false );
				PopupManager.ShowPopupRaidHelpSelect( m_FriendDeck, m_CardList, OnSelectHelp );
				break;
		}
	}

	/// <summary>
	/// num indexes m_FriendDeck. After this, the battle request sends this friend's cards together
	/// with their helpUserID.
	/// </summary>
	private void OnSelectHelp( int num )
	{
		m_Deck.InitHelpDeck( m_FriendDeck[ num ], m_CardList, null, null );
		m_DeckFriendInactive.SetActive( false );
		m_DeckType = DeckType.FriendDeck;
		m_SelectFriendIndex = num;
		ButtonDispUpdate();
	}

	// ボタンの状態に合わせて見た目を変える
	private void ButtonDispUpdate()
	{
		Color buttonTextColor = Color.white;

		// The First status is checked before the deck type, so the help button stays disabled even
		// if a friend deck were active. Otherwise, the help and unit buttons swap sprites 1 and 2
		// and their labels, depending on whether a friend deck is in use.
		if( m_Data.Status == RaidBossEntry.BossStatus.First )
		{
			// 初回はヘルプ選択ボタンを無効にする
			m_HelpButtonImage.sprite = m_ButtonImages[ 0 ];

			ColorUtility.TryParseHtmlString( BUTTON_COLOR_FIRST, out buttonTextColor );
			m_HelpButtonText.color = buttonTextColor;
			m_HelpButtonText.text = TextLocalizer.GetText( BUTTON_HELP_SELECT, string.Empty );

			m_HelpButtonImage.GetComponent<Button>().enabled = false;

			m_UnitButtonImage.sprite = m_ButtonImages[ 2 ];
			m_UnitButtonText.text = TextLocalizer.GetText( BUTTON_MYARMY_EDIT, string.Empty );

		} else if( m_DeckType == DeckType.FriendDeck )
		{
            m_HelpButtonImage.sprite = m_ButtonImages[ 2 ];

			// フレンドデッキ使用時の表示
			ColorUtility.TryParseHtmlString( BUTTON_COLOR_FRIENDDECK, out buttonTextColor );
            m_HelpButtonText.color = buttonTextColor;
			m_HelpButtonText.text = TextLocalizer.GetText( BUTTON_MYARMY_SELECT, string.Empty );

            m_HelpButtonImage.GetComponent<Button>().enabled = true;

			m_UnitButtonImage.sprite = m_ButtonImages[ 1 ];
			m_UnitButtonText.text = TextLocalizer.GetText( BUTTON_HELP_CHANGE, string.Empty );
		}
		else
		{
            m_HelpButtonImage.sprite = m_ButtonImages[ 1 ];

			ColorUtility.TryParseHtmlString( BUTTON_COLOR_NORMAL, out buttonTextColor );
            m_HelpButtonText.color = buttonTextColor;
            m_HelpButtonText.text = TextLocalizer.GetText( BUTTON_HELP_SELECT, string.Empty );

            m_HelpButtonImage.GetComponent<Button>().enabled = true;

            m_UnitButtonImage.sprite = m_ButtonImages[ 2 ];
            m_UnitButtonText.text = TextLocalizer.GetText( BUTTON_MYARMY_EDIT, string.Empty );
		}
	}

	// 現在指しているデッキを記録
	private void SaveDeck()
	{
		// Only an own-deck page is saved. A friend selection is never kept between visits.
		if ( m_DeckType == DeckType.UserDeck )
		{
			PlayerPrefsStore.SetIntPref( CacheDownloadKind.SelectingDeckIndex, m_SelectDeckIndex );
		}
	}

	/// <summary>
	/// Leaving the screen stores the current deck page and switches the music back to the main
	/// menu.
	/// </summary>
	public override void OnExit()
	{
		base.OnExit();
		SaveDeck();
		SoundManager.PlayBGM( GameConfig.SceneId.MainMenu );
	}

    protected override void OnBack()
    {
        base.OnBack();

		ScreenManager.FadeEnabled = true;

        Dictionary<string, object> hash = new Dictionary<string, object>();
        // The raid's event id is handed to the co-op main menu so that it can open on the same
        // event.
        hash["id"] = m_Data.EventId;
		ScreenManager.FadeOut( () =>
		{
			UnitySceneManager.LoadMenu( SceneId.MenuCoopMain, hash, true );
		} );
	}
}
