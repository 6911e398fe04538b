/*
 * Shows a menu that pages through character correlation data fetched from the server. Init sends
 * the request. ApiSuccess then builds one header icon per returned entry and waits for InitLoat to
 * fill the per-character dictionary. Only after that does it build the item pool, open the first
 * page, fade in and start the tutorial step. m_UnionIndex is the shared selection: header clicks
 * go through MovePage, flicks and external calls go through ShiftPage, and both end in
 * OnArmyShift, which refills the item for the grid's current page and highlights the matching
 * icon.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// キャラクター相関演出メニュー.
/// </summary>
public partial class MenuStoryCorrelation : BaseMenu
{
	/// <summary>
	/// キャラクター相関演出データ.
	/// </summary>
	public class CharaData
	{
		/// <summary>
		/// Set from CorrelationTable.GetData for the character id; its TalkIdBase is the base of
		/// the talk ids collected into Unions.
		/// </summary>
		public CharacterMaster Master; // MasterCorrelationData
		public Sprite Icon; // 立ち絵
		public Sprite Portrait; // 右のキャラのアイコン

		/// <summary>
		/// 台詞が入ったデータリスト.
		/// 元々は一番最初の台詞情報が入っていたが、サーバー側の要求でリストに変更.
		/// </summary>
		public List<CorrelationEntry> Unions;
	}

	static readonly string TXT_KEY_TITLE = "correlation_title";				//!< ヘッダーテキスト用
	[SerializeField, Header("--軍表示アイテム")]
	private MenuStoryCorrelationItem m_Item;
	[SerializeField, Header("--軍アイテムの親")]
	private GameObject m_ItemPare;
	[SerializeField, Header("--軍アイコン")]
	private ArmyIcon m_Icon;									//!< 軍アイコン
	[SerializeField, Header("--軍のヘッダーのグループ")]
	private MenuButtonGroup m_HederArmyGroup;					//!< 軍のヘッダーのグループ
	[SerializeField, Header("--軍ページ")]
	private PagingGrid m_ArmyPage;								//!< 軍ページ
	/// <summary>
	/// Keyed by MstCharaId and filled by InitLoat; a character whose master lookup failed gets no
	/// entry.
	/// </summary>
	private Dictionary<uint, CharaData> m_CharaDataDic = new Dictionary<uint, CharaData>();
	private CharaData m_NowCharaData;									//!< キャラクター相関演出データ

	private List<UnionMaster> m_UnionMasterList = new List<UnionMaster>();			//!< 軍情報一覧
	private SceneId m_BackMenu;
	private ComponentPool<MenuStoryCorrelationItem> m_TipsItems;
	private List<ulong> m_uKeyList = new List<ulong>();
	private int m_UnionIndex = 0;										//!< ユニオンのインデックス
	/// <summary>
	/// Page last filled by OnArmyShift; starting at -1 makes the first call always fill an item.
	/// </summary>
	private int m_PrevPageIndex = -1;
	private List<MasterDataRecord3> m_Data = new List<MasterDataRecord3>();
	private List<ArmyIcon> m_ArmyIcomList = new List<ArmyIcon>();

	private void OnDestroy()
	{
		for( int i = 0; i < m_uKeyList.Count; i++ )
		{
			SpriteLoader.ReleaseResource(m_uKeyList[i]);
		}
	}

	/// <summary>
	/// 開始.
	/// </summary>
	private void Start()
	{
		// ボタンレイアウト.
		CommonUI.SetButtonLayout( CommonUI.ButtonLayout.LayoutA );

		// ヘッダー.
		CommonUI.ShowTitle( CommonUI.TitleKind.Relation, TextLocalizer.GetText( TXT_KEY_TITLE, string.Empty ) );

		// ホームボタン.
		CommonUI.ShowHome();
	}

	/// <summary>
	/// 初期化.
	/// </summary>
	/// <param name="hash">引数.</param>
	public override void Init( Dictionary<string, object> hash )
	{
		base.Init( hash );

		m_BackMenu = ParamReader.GetValue<SceneId>( hash, "back", SceneId.MainStorySelect );


		// Paired with SeccondTutorialRun for the same step, which ApiSuccess calls only after
		// loading and the fade.
		TutorialManager.SeccondTutorialBackKeyLock( TutorialManager.GuardStep.StoryCorrelation );
		// 通信.
		Api.Request( "correlation/correlationList", null, ( result ) =>
		{
			// 通信成功.
			StartCoroutine( this.ApiSuccess( result ) );
		} );
	}

	/// <summary>
	/// 通信成功.
	/// </summary>
	private IEnumerator ApiSuccess( object result )
	{
		SettingsReader _ret = new SettingsReader( result );

		// キャラ相関データのリストとしてData取得.
		m_Data = _ret.ReadObjectList<MasterDataRecord3>( "deckName" );
		// Icons are created for every entry, each initialised with its data index.
		for( int i = 0; i < m_Data.Count; i++ )
		{
			ArmyIcon purpose = Instantiate( m_Icon );
			NumberFormatter.AddChild( m_HederArmyGroup.gameObject, purpose.gameObject );
			purpose.Init( i, m_Data[i].UnionId ); // ArmyData
			m_ArmyIcomList.Add( purpose );
		}

		m_HederArmyGroup.onClickEvent += this.OnClickHeaderArmy;
		m_HederArmyGroup.ResetChildReference();
		// The unions in their order, as the items index them (page, and union id - 1).
		m_UnionMasterList = UnionMaster.GetAllBySortField();

		// All character data must be stored before MovePage, because SetItem hands GetCharaData to
		// the item.
		yield return this.StartCoroutine( InitLoat() );

		// 各ヘッダーページ
		m_TipsItems = new ComponentPool<MenuStoryCorrelationItem>( m_Item, 4, m_ItemPare.transform, false );
		// With more than one entry, m_UnionIndex 0 and index 0 fall to the last else branch, so
		// the grid shifts by +1 before the first item is filled; with one entry the first branch
		// gives -1.
		MovePage( 0 );
		yield return null;

		ScreenManager.FadeOutLong(() =>
		{
			TutorialManager.SeccondTutorialRun( TutorialManager.GuardStep.StoryCorrelation );
		});
	}

	private CharaData GetCharaData(uint _charaId)
	{
		// The dictionary indexer throws KeyNotFoundException for a character skipped in InitLoat.
		return m_CharaDataDic[_charaId];
	}

	private IEnumerator InitLoat()
	{
		// Characters are handled one after another: each waits for its two sprites before the next
		// one starts.
		foreach( var union in m_Data )
		foreach( var chara in union.CharaList )
		{
			uint charaID = chara.MstCharaId;
			// The character's relations come with the list; the talk table finds each by its id.
			chara.CorrelationList.ForEach( entry => CorrelationTalkDataTable.Register( entry.MstCorrelationId, entry ) );
			// マスターデータを取得する.
			CharacterMaster master = CorrelationTable.GetData( charaID );
			if( master == null )
			{
				XDebug.ChangeLevel( XDebug.Level.Exception, "ERROR! CorrelationTable not find id:" + charaID );
				// Only this entry is skipped; its id never reaches m_CharaDataDic.
				continue; // nullを返したくないからスキップ
			}
			CharaData charaData = new CharaData();
			charaData.Master = master;
			// Counts the two sprite loads. Each callback decrements it, and both loaders also call
			// back with null on their failure paths, so the wait below still ends.
			int loadCount = 2;
			this.StartCoroutine(LoadCharaStand(charaID, (standTex) =>
			{
				charaData.Icon = standTex;
				--loadCount;
			} ) );
			this.StartCoroutine(LoadCharaIcon(master.CharaId, (texture) =>
			{
				charaData.Portrait = texture;
				--loadCount;
			} ) );

			// Talk ids are TalkIdBase + charaID * 10000 + j for j = 1, 2, and so on. For charaID
			// 12 they are TalkIdBase + 120001, then + 120002. Collection stops at the first id
			// with no registered entry, so a gap ends the list.
			uint j = 1;
			charaData.Unions = new List<CorrelationEntry>();
			while( true )
			{
				uint talkId = master.TalkIdBase
					  + charaID * 10000
					  + j;

				CorrelationEntry talkData = CorrelationTalkDataTable.GetData( talkId );
				if( talkData == null )
				{
					break;
				}
				charaData.Unions.Add( talkData );
				j++;
			}

			// Yields a frame at a time until both callbacks have run; only then is the entry added
			// to the dictionary.
			while( loadCount > 0 )
			{
				yield return null;
			}
			m_CharaDataDic[charaID] = charaData;
		}
	}

	private IEnumerator LoadCharaStand( uint charaID, Action<Sprite> callback = null )
	{
		StandInfo standInfo = MasterFinder<StandMaster>.Instance.Find( charaID ).ToStandInfo();
		string standName = standInfo.GetAssetName();

		AssetBundleLoadAssetOperation op
			= XAssetBundleManager.LoadAssetAsync( XAssetBundleManager.BundleKind.Stand, standName + ".prefab" );
		if( op == null )
		{
			XDebug.OpenMessageBox( XDebug.Level.Critical, "Stand preview load error!" );
			if( callback != null ) { callback( null ); }
			yield break; // nullを返したくないからbreak
		}
		yield return XAssetBundleManager.WaitForOperation(op);
		GameObject object_stand1Data = op.LoadedAsset as GameObject;
		GameObject object_stand1 = Instantiate( object_stand1Data );
		DisplayCharaStand component_DisplayCharaStand1 = object_stand1.GetComponent<DisplayCharaStand>();
		// Width, Height and Texture are read only once the stand component reports IsReady.
		while( !component_DisplayCharaStand1.IsReady )
		{
			yield return null;
		}

		// The rect covers twice the reported size: a 256 by 512 stand gives a 512 by 1024 rect,
		// with the pivot at the centre.
		Rect textureRect = new Rect(
			0, 0,
			(float)component_DisplayCharaStand1.Width * 2.0f,
			(float)component_DisplayCharaStand1.Height * 2.0f );
		Sprite image = Sprite.Create( component_DisplayCharaStand1.Texture, textureRect, new Vector2( 0.5f, 0.5f ) );
		Destroy( object_stand1 );

		if( callback != null )
		{
			callback( image );
		}

		// アンロード.
		XAssetBundleManager.UnloadOperation( op );
	}

	/// <summary>
	/// キャラ情報画面で表示しているキャラクターアイコンを読み込みます.
	/// </summary>
	private IEnumerator LoadCharaIcon( uint charaID, Action<Sprite> callback = null )
	{
		// The icon id is stored as text on the character record; uint.Parse throws if it is not a
		// number.
		MasterDataTableCacheData chara = MasterDataTable.GNG_CHARA[charaID];
		uint iconId = uint.Parse( chara.IconId );

		// 画像とレクトの取得.
		IconInfo data = MasterFinder<IconMaster>.Instance.Find( iconId ).ToIconInfo();
		string assetName = data.GetAssetName();
		AssetBundleLoadTextureOperationBase op = XAssetBundleManager.LoadTextureAsync( XAssetBundleManager.BundleKind.Icon, assetName );
		if( op == null )
		{
			XDebug.ChangeLevel( XDebug.Level.Exception, "XAssetBundleLoadTextureOperationCache is null assetName:" + assetName );
			if( callback != null ) { callback( null ); }
			yield break; // nullを返したくないからbreak
		}
		yield return XAssetBundleManager.WaitForOperation(op);
		Texture2D image = ( op as AssetBundleLoadTextureOperation ).Texture;

		// アンロード.
		XAssetBundleManager.UnloadOperation(op, false);

		if( callback != null )
		{
			callback( Sprite.Create( image, new Rect( 0, 0, image.width, image.height ), new Vector2( 0.5f, 0.5f ) ) );
		}
	}

	private void Update()
	{
		// フリック.
			if (IsEnableFlick())
			{
				VirtualJoystick.Direction swipe = InputManager.GetFlickDir(0);
				switch (swipe)
				{
				case VirtualJoystick.Direction.Left:
					ShiftPage(1);
					break;
				case VirtualJoystick.Direction.Right:
					ShiftPage(-1);
					break;
				}
			}
	}

	/// <summary>
	/// フリック可能かどうか取得.
	/// </summary>
	private bool IsEnableFlick()
	{
		// Flicks are ignored when no input manager exists, during a fade, while any popup is open,
		// or while the grid is moving.
		return SingletonMonoBehaviour<InputManager>.SharedInstanceSet && InputManager.IsFlick(0)
				&& !ScreenManager.FadeEnabled		// 切り替え演出中
				&& PopupManager.OpenPopupCount == 0		// ポップアップ表示中
				&& !m_ArmyPage.IsMoving;	// ページ切り替え中
	}

	/// <summary>
	/// 保有軍クリック時のコールバック.
	/// </summary>
	private void OnClickHeaderArmy( int index )
	{
		// Clicks are dropped during a page turn or on the already selected entry, so no sound
		// plays and no shift happens.
		if( m_ArmyPage.IsMoving )
		{
			return;
		}
		if( m_UnionIndex == index )
		{
			return;
		}

		// SE再生.
		SoundManager.PlaySE( 1 );

		MovePage( index );
	}

	/// <summary>
	/// ページ移動させる.
	/// </summary>
	private void MovePage( int index )
	{
		// The grid moves one page whatever the distance, and wrapping between first and last
		// counts as one step. With 3 entries, 0 to 2 gives -1, 2 to 0 gives +1, 0 to 1 gives +1
		// and 2 to 1 gives -1.
		int pageMove = 0;
		if( m_UnionIndex == 0 && index == m_Data.Count - 1 )
		{
			pageMove = -1;
		}
		else if( m_UnionIndex == m_Data.Count - 1 && index == 0 )
		{
			pageMove = 1;
		}
		else
		{
			if( m_UnionIndex > index )
			{
				pageMove = -1;
			}
			else
			{
				pageMove = 1;
			}
		}

		m_UnionIndex = index;
		m_ArmyPage.ShiftPage( pageMove );
		OnArmyShift();
	}

	/// <summary>
	/// 軍指定用ページの移動
	/// </summary> 
	private void OnArmyShift()
	{
		// The page is read after the grid shift; if it is unchanged, the item and icons keep their
		// current state.
		int page = m_ArmyPage.CurrentPage;

		if(m_PrevPageIndex == page)
		{
			return;
		}

		SetItem(m_TipsItems[page]);
		m_PrevPageIndex = page;
		UpdateArmyIcons();
	}

	/// <summary>
	/// アイテム初期化
	/// </summary>
	private void SetItem(MenuStoryCorrelationItem _item)
	{
		_item.Init(m_Data, m_UnionMasterList, this.GetCharaData);
		_item.DispUpdate(m_UnionIndex);
	}

	/// <summary>
	/// 軍アイコンを更新する
	/// </summary>
	private void UpdateArmyIcons()
	{
		for( int i = 0; i < m_ArmyIcomList.Count; i++ )
		{
			m_ArmyIcomList[i].SetSellect( m_UnionIndex == i );
		}
	}

	/// <summary>
	/// ページ切り替え(外部からボタンで呼べるように).
	/// </summary>
	public void ShiftPage( int direction )
	{
		if( m_ArmyPage.IsMoving )
		{
			return;
		}

		SoundManager.PlaySE( 4 );

		// Mathf.Repeat wraps the index into 0 to Count-1: with 3 entries, 2 + 1 gives 0 and 0 - 1
		// gives 2.
		m_UnionIndex = (int)Mathf.Repeat( m_UnionIndex + direction, m_Data.Count );
		m_ArmyPage.ShiftPage( direction );
		OnArmyShift();
	}

	/// <summary>
	/// 戻る.
	/// </summary>
	protected override void OnBack()
	{
		base.OnBack();

		ScreenManager.FadeOut( () =>
		{
			UnitySceneManager.LoadMenu( m_BackMenu );
		} );
	}

	/// <summary>
	/// 画面を離れる(スワイプメニュー用).
	/// </summary>
	public override void OnExit()
	{
		// リソース解放.
		SingletonMonoBehaviour<ResourceManager>.Instance.DidReceiveMemoryWarning( string.Empty );

		// Resources are released before the base exit. Afterwards the footer is shown and the home
		// button shown in Start is hidden.
		base.OnExit();

		// フッター.
		CommonUI.ShowFooter();

		// ホームボタン.
		CommonUI.HideHome();
	}
}
