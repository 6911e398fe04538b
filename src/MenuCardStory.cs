/*
 * Shows the story list for one card. Init reads the card from the incoming parameters and requests
 * "story/cardStoryList". The response coroutine then fills the scrolling list, name, affection
 * percentage and crest, and loads the card and icon images before fading in. Clicking a list row,
 * wired once in Start, requests "story/selectCard" and moves to the story scene, passing the card
 * parameters back so this menu can be rebuilt on return. OnExit releases the sprite keys gathered
 * while loading and destroys the cloned icons; the click handlers read m_Data, which is only set
 * once the list response arrives.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class MenuCardStory : BaseMenu
{
	//親愛パーセントテキスト
	[SerializeField, Header ("--親愛パーセントテキスト")]
	private UnityEngine.UI.Text m_PersonalText;

	//親愛パーセントテキスト小数点
	[SerializeField, Header ("親愛パーセントテキスト小数点")]
	private UnityEngine.UI.Text m_PersonalPointText;

	//キャラ名テキスト
	[SerializeField, Header ("--キャラ名テキスト")]
	private UnityEngine.UI.Text m_CardName;

	//無限ストーリー
	[SerializeField, Header ("--無限ストーリー")]
	private ItemListCreator m_List;

	//リスト表示アイテム
	[SerializeField, Header ("--リスト表示アイテム")]
	private RectTransform m_ListItem;

	//カードイメージ
	[SerializeField, Header ("--カードイメージ")]
	private UnityEngine.UI.Image m_CardImage;

	//ミニキャラアイコン
	[SerializeField, Header ("--ミニキャラアイコン")]
	private UnityEngine.UI.Image m_MiniIconImage;

	//家紋のイメージ
	[SerializeField, Header ("--家紋")]
	private UnityEngine.UI.Image m_Crest;

	//共通アトラス
	[SerializeField, Header ("--共通アトラス")]
	private UnityUIAtlas m_CommonAtlas;

	//ボタン管理
	[SerializeField, Header ("--ボタン管理")]
	private MenuButtonGroup m_ButtonGroup;

	//交流オブジェ
	[SerializeField, Header ("--交流オブジェ")]
	private GameObject m_SkinShipObj;

	//アイコンリスト
	private GameObject[] m_IconList;

	/// <summary>
	/// Crest sprite name in the common atlas; the union id is zero-padded to three digits, so 7
	/// becomes "com_symbol_007".
	/// </summary>
	private static readonly string CRESTFORMAT = "com_symbol_{0}";
	private static readonly string NICKNAMEFORMAT = "cardstory_nickname";
	private static readonly string NAMEFORMAT = "cardstory_name";
	private static readonly string TITLE = "cardstory_title";
	/// <summary>
	/// Card image position used when Rarity is 2 and mini icons are shown; CHARA_POS is used
	/// otherwise.
	/// </summary>
	private static readonly Vector3 S_CHARA_POS = new Vector3 ( -460, -70, 0 );
	private static readonly Vector3 CHARA_POS = new Vector3 ( -408, 0, 0 );
    /// <summary>
    /// データ
    /// </summary>
    private CardData m_Data;
	/// <summary>
	/// 選択したカードのID
	/// </summary>
	private uint m_SelectCardID;
	/// <summary>
	/// パラメータ受け渡し用
	/// </summary>
	private CardData3 m_CardParam;
	/// <summary>
	/// 戻り時のカードステータス画面を出すかどうかのフラグ
	/// </summary>
	private int m_BackCardStatusFlg;
	/// <summary>
	/// 戻る時のメニュー
	/// </summary>
	private SceneId m_BackMenu;

	/// <summary>
	/// Keys returned by SpriteLoader for each sprite loaded here; OnExit releases every one.
	/// </summary>
	private List<ulong> m_uKeyList = new List<ulong> ();

	void Start ( )
	{
		// Row clicks from the button group carry the list index, which OnClickStory uses to pick
		// from m_Data.CardStories.
		m_ButtonGroup.onClickEvent += OnClickStory;
	}

	/// <summary>
	/// リクエスト処理
	/// </summary>
	public override void Init ( Dictionary<string,object> hash )
	{
		base.Init ( hash );
		CommonUI.SetButtonLayout ( CommonUI.ButtonLayout.LayoutA );
		CommonUI.ShowTitle ( CommonUI.TitleKind.Story, TextLocalizer.GetText ( TITLE, string.Empty ) );
		CommonUI.ShowHome ( );
		// A full card parameter wins over a bare id: its CardId becomes the selected id, and only
		// then is the skinship object enabled below.
		if ( hash.ContainsKey ( "selected_card_param" ) )
		{
			this.m_CardParam = ( CardData3 ) hash [ "selected_card_param" ];
			this.m_SelectCardID = this.m_CardParam.CardId;
		}
		else if ( hash.ContainsKey ( "selected_card_id" ) )
		{
			this.m_SelectCardID = ( uint ) hash [ "selected_card_id" ];
		}
		if ( hash.ContainsKey ( "back_cardStatusFlg" ) )
		{
			this.m_BackCardStatusFlg = ( int ) hash [ "back_cardStatusFlg" ];
		}
		// Falls back to CardSelectBase when the caller gave no return menu; OnBack loads this
		// menu.
		this.m_BackMenu = ParamReader.GetValueOrDefault<SceneId> ( hash, "back_menu", SceneId.CardSelectBase );
		this.m_SkinShipObj.SetActive ( this.m_CardParam != null );

		Hashtable hashtable = new Hashtable ( );
		hashtable [ "mstCardID" ] = this.m_SelectCardID;
		// The Find result is dereferenced directly, so the selected id must exist in the card
		// master; with neither key in hash the id stays 0.
		hashtable [ "cardNo" ] = MasterTable<CardMaster>.Find ( this.m_SelectCardID.ToString() ).CardNo;
		Api.Request ( "story/cardStoryList", hashtable,
			( obj ) =>
			{
				// The response handling yields on sprite loads, so it runs as a coroutine on this
				// component.
				StartCoroutine ( APISuccsses ( obj ) );
			},
			null
		);
	}

	/// <summary>
	/// 通信成功時の処理
	/// </summary>
	private System.Collections.IEnumerator APISuccsses ( object _result )
	{
		m_Data = new CardData ( _result );
		// Item count comes from the story list; rows are filled through OnUpdateItem, and the
		// callback refreshes the button group's child references.
		m_List.Init ( m_Data.CardStories.Count, m_ListItem, OnUpdateItem, ( ) => m_ButtonGroup.ResetChildReference ( ), true );
		// Without a nickname only the card name is formatted; otherwise the nickname template
		// receives the nickname, then the card name.
		m_CardName.text = string.IsNullOrEmpty ( m_Data.Nickname ) ? string.Format ( TextLocalizer.GetText ( NAMEFORMAT, string.Empty ), this.m_Data.CardName ) : string.Format ( TextLocalizer.GetText ( NICKNAMEFORMAT, string.Empty ), this.m_Data.Nickname, this.m_Data.CardName );
        // Affection is split into the integer part and one decimal digit: 73.46 gives "73." and
        // floor(0.46*10)=4, so "4%"; the digit is truncated, not rounded.
        m_PersonalText.text = Mathf.FloorToInt ( m_Data.PersonalValue ).ToString ( ) + ".";
        m_PersonalPointText.text = Mathf.FloorToInt ( m_Data.PersonalValue % 1f * 10f ).ToString ( ) + "%";

        // Only Rarity 2 shows the mini character icons and uses the shifted card position.
        var canSpeakSkinship = m_Data.Rarity == 2;
        m_MiniIconImage.enabled = canSpeakSkinship;

        var crest = MasterTable<CharacterMaster>.Find ( m_Data.CharaMasterId.ToString ( ) );
        m_Crest.sprite = m_CommonAtlas.GetSprite ( string.Format ( CRESTFORMAT, crest.UnionId.ToString ( "000" ) ) );

        // Waits for the card image to load before moving it below.
        yield return StartCoroutine ( SpriteLoader.LoadSpriteByAddress ( m_Data.CardMasterId, ( key, handle, sprite ) => 
        {
            m_uKeyList.Add ( key );
            m_CardImage.sprite = sprite;
        } ) );

        m_CardImage.transform.localPosition = canSpeakSkinship ? S_CHARA_POS : CHARA_POS;

        if ( canSpeakSkinship )
		{
			// Index 0 reuses the existing icon image, so slot 0 of m_IconList stays null and only
			// clones are recorded for destruction; zero ids are skipped and also leave their slot
			// null.
			this.m_IconList = new GameObject [ this.m_Data.SubCharaIds.Count ];
			for ( int _j = 0; _j < this.m_Data.SubCharaIds.Count; _j++ )
			{
				if ( this.m_Data.SubCharaIds [ _j ] == 0u )
				{
					continue;
				}
				UnityEngine.UI.Image _image = m_MiniIconImage;
				if ( _j > 0 )
				{
					_image = UnityEngine.Object.Instantiate<UnityEngine.UI.Image> ( this.m_MiniIconImage );
					// Clones are parented under the same parent as the original icon.
					NumberFormatter.AddChild ( this.m_MiniIconImage.transform.parent, _image.transform );
					this.m_IconList [ _j ] = _image.gameObject;
				}
				_image.enabled = true;
                // Icons load one at a time, each waiting for the previous one to finish.
                yield return StartCoroutine ( SpriteLoader.LoadSpriteFromAtlas ( m_Data.SubCharaIds [ _j ], ( key, handle, sprite ) => 
                {
                    _image.sprite = sprite;
                    m_uKeyList.Add ( key );
                } ) );
			}
		}
		// The fade-in happens only after every sprite has finished loading.
		ScreenManager.FadeIn ( null );
	}

	/// <summary>
	/// リストアイテム更新
	/// </summary>
	private void OnUpdateItem ( int num, GameObject obj )
	{
		MenuCardStoryItem item = obj.GetComponent<MenuCardStoryItem> ( );
		// num indexes CardStories directly, matching the count given to m_List.Init.
		item.Init ( num, m_Data.CardStories [ num ] );
	}

	/// <summary>
	/// リストでストーリー選択された時の処理
	/// </summary>
	private void OnClickStory ( int _num )
	{
		SoundManager.PlaySE ( 2u, false );
		Hashtable hashtable = new Hashtable ( );
		hashtable [ "cardNo" ] = this.m_Data.CardNumber;
		hashtable [ "mstCardStoryID" ] = this.m_Data.CardStories [ _num ].StoryId;
		hashtable [ "masterVersion" ] = UserSession.MasterVersion;
		Api.Request ( "story/selectCard", hashtable,
			( obj ) =>
			{
				SettingsReader _response = new SettingsReader ( obj );
				ScreenManager.FadeOut ( ( ) =>
				{
					SoundManager.StopBGM ( false );
					var _backMenuParam = new Dictionary<string, object> ( );
					_backMenuParam.Add ( "story_name", _response.ReadValue<string> ( "scriptName" ) );
					_backMenuParam.Add ( "back_menu", SceneId.MenuCardStorySelect );
					_backMenuParam.Add ( "first_rewards", _response.ReadObjectList<GameDataRecord> ( "rewardDataList", null ) );
					_backMenuParam.Add ( "type", StoryScene.StoryType.CARD );
					_backMenuParam.Add ( "story_id", m_Data.CardNumber );
					var _cardHash = new Dictionary<string, object> ( );
					// The return data repeats whichever of the card parameter and id were known,
					// so Init can rebuild this screen when the story scene comes back.
					if ( m_CardParam != null )
					{
						_cardHash.Add ( "selected_card_param", m_CardParam );
					}
					if ( m_SelectCardID != 0u )
					{
						_cardHash.Add ( "selected_card_id", m_SelectCardID );
					}
					_backMenuParam.Add ( "back_data", _cardHash );
					DownloadManifest _serifData = new DownloadManifest ( _response.ReadValue<object> ( "voiceDownloadData" ) );
					// When the voice files need downloading, the download scene is loaded with the
					// same parameters; otherwise the story scene loads directly.
					VoiceFileUtility.CheckDownloadable ( _serifData, ( downloadFlag ) =>
					{
						if ( downloadFlag )
						{
							VoiceFileUtility.LoadDownloadScene ( _serifData, SceneName.Story, _backMenuParam );
						}
						else
						{
							UnitySceneManager.LoadScene ( SceneName.Story, _backMenuParam, true );
						}
					} );
				} );
			},
			null
		);
	}

    public void OnClickSkinship ( )
	{
		SoundManager.PlaySE ( 2u, false );
		var _backMenuParam = new Dictionary<string, object> ( );
		// m_CardParam is null when the screen was opened by id only; Init hides the skinship
		// object in that case.
		_backMenuParam.Add ( "userCardParamData", this.m_CardParam );
		ScreenManager.FadeOut (
			( ) =>
			{
				UnitySceneManager.LoadMenu ( SceneId.SkinShipCardStatus, _backMenuParam, true );
			}
		);
	}

	/// <summary>
	/// 戻る処理
	/// </summary>
	protected override void OnBack ( )
	{
		base.OnBack ( );
		var paramater = new Dictionary<string, object> ( );
		paramater.Add ( "type", CardSelectBase.CardSelectMode.CardStory );
		paramater.Add ( "back", SceneId.StoryMenuSelect );
		// Passes back the flag received in Init unchanged, or 0 if none was given.
		paramater.Add ( "back_cardStatusFlg", this.m_BackCardStatusFlg );
		ScreenManager.FadeOut (
			( ) =>
			{
				UnitySceneManager.LoadMenu ( m_BackMenu, paramater, false );
			}
		);
	}

	/// <summary>
	/// DBから外される際の処理
	/// </summary>
	public override void OnExit ( )
	{
		base.OnExit ( );
        // Releases every collected key, covering the card image and the sub icons.
        for ( int i = 0; i < m_uKeyList.Count; i++ )
        {
            SpriteLoader.ReleaseResource ( m_uKeyList[i] );
        }
		// Null when Rarity was not 2 or the list response never arrived.
		if ( this.m_IconList != null )
		{
			for ( int _num = 0; _num < this.m_IconList.Length; _num++ )
			{
				UnityEngine.Object.Destroy ( this.m_IconList [ _num ] );
			}
		}
		// Restores the button layout changed in Init.
		CommonUI.SetDefaultButtonLayout ( );
	}
}
