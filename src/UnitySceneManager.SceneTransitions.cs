using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

/// <summary>
/// Unity的なシーン管理
/// </summary>
public partial class UnitySceneManager : CommonBehaviour<UnitySceneManager>
{
	#region STATIC_CONSTRUCTOR

	static UnitySceneManager()
	{
		// Each entry lines up by index with a SceneId value, so entries must not be reordered or
		// removed. An empty entry keeps a slot in place for an id that has no menu name.
		MenuNames = new string[] {
			"LoginBonus"				,	//LoginBonus. ログインボーナス
			"MainMenu"					,	//MainMenu. メインメニューメニュー
			"StoryMenuSelect"			,	//StoryMenuSelect.	ストーリー選択メニュー
			"ArmySelect"				,	//ArmySelect. 配置カード選択
			"MainStorySelect"			,	//MainStorySelect. メインストーリー選択
			"MenuCardStorySelect"		,	//MenuCardStorySelect. カードストーリー選択
			"PresentBox"				,	//PresentBox. プレゼントボックス
			"SkinShipCardStatus"		,	//SkinShipCardStatus. 強化選択
			"SkinShipTransferPerfume"	,	//SkinShipTransferPerfume. 強化選択
			"SkinShipEvolutionResult"	,	//SkinShipEvolutionResult. 強化選択
			"MenuBattleSelect"			,	//MenuBattleSelect. バトル選択メニュー
			"MenuStageBattleSelect"		,	//MenuStageBattleSelect. ステージ選択
			string.Empty				,	//MenuResultStoryAccess. リザルト】ストーリー開放
			"MenuPvPBattleSelect"		,	//MenuPvPBattleSelect. PVP選択
			"MenuPvPBattleConfirm"		,	//MenuPvPBattleConfirm. PVP
			"MenuEventBattleSelect"		,	//MenuEventBattleSelect. イベントバトル選択
			"MenuStoryCorrelation"		,	//MenuStoryCorrelation. ストーリー開放
			"MenuEventSelect"			,	//MenuEventSelect. イベント選択
			"MenuEventStorySelect"		,	//MenuEventStorySelect. イベントストーリー選択
			"MenuCoopMain"				,	//MenuCoopMain. 共同作戦メインメニュー
			"MenuCoopAllReward"			,	//MenuCoopAllReward. 共同作戦討伐報酬メニュー
			"MenuCoopRaid"				,	//MenuCoopRaid. 共同作戦レイド
			"MenuCoopReward"			,	//MenuCoopReward. 共同作戦報酬
			"MenuRanking"				,	//MenuRanking. ランキング
			"GachaMenu"					,	//GachaMenu. ガチャメニュー
			"GachaResultAnimation"		,	//GachaResultAnimation. ガチャ結果アニメーション
			"GachaResult"				,	//GachaResult. ガチャ結果カード演出
			"UnitEdit"					,	//UnitEdit. 編成
			"CardSelectBase"			,	//CardSelectBase. 編成カード選択
			"FriendListMenu"			,	//FriendListMenu. フレンドリスト
			"FriendSearchMenu"			,	//FriendSearchMenu. フレンド検索
			"ProfilePageMenu"			,	//ProfilePageMenu. プロフィールページ
			"MainMenu_iphone5_tuujou"	,	//メインメニューiPhone5通常版, 旧タイトル名,以降使用不可
			"CardStatus"				,	//CardStatus. カード詳細性能
			"BeginnerMissionMenu"		,	//BeginnerMissionMenu. ビギナーミッション
			"DailyMissionMenu"			,	//DailyMissionMenu. デイリーミッションメニュー
			"OptionGameOption"			,	//OptionGameOption. ゲームオプション
			"OptionUserProfile"			,	//OptionUserProfile. ユーザプロフィール
			"OptionItemList"			,	//OptionItemList. アイテムリスト
			"OptionFriend"				,	//OptionFriend. フレンドオプション
			"OptionCredit"				,	//OptionCredit. 制作
			"AlbumCharaSelect"			,	//AlbumCharaSelect. アルバム
			"AlbumCharaCardSelect"		,	//AlbumCharaCardSelect. アルバム
			"VoiceManageMenu"			,	//VoiceManageMenu. ボイス管理メニュー
			"MainStoryVoiceMenu"		,	//MainStoryVoiceMenu. メインストーリーボイス
			"EventStoryVoiceMenu"		,	//EventStoryVoiceMenu. イベントストーリーボイス
			"MenuStillStory"			,	//MenuStillStory. 静止画ストーリー選択
			"MenuMovie"					,	//MenuMovie. ショート動画
			"MenuEmpty"					,	//MenuEmpty.
			"MenuUnionSelect"			,	//MenuUnionSelect 主砲副砲選択
			"MenuEventAnnounce"     	,   //MenuEventAnnounce イベント告知画面
			null						,
		};
		// Each entry lines up by index with a SceneName value.
		sceneNames = new string[] {
			"Boot"										,
			"Title"										,
			"MainMenu"									,
			"Story"										,
			"Battle"									,
			"Download"									,
			"MainMenu_iPhone5"							,
		};

		// The static lists are created once per type load. They are shared by all instances and
		// outlive scene changes.
		activeMenus		= new List<BaseMenu>();
		menuHistory		= new List<SceneId>();
		sceneHistory	= new List<SceneName>();

		// Until the first load routine runs, no scene counts as current.
		currentSceneNo	= SceneName.None;
	}

	#endregion // STATIC_CONSTRUCTOR

	#region STATIC_METHOD

	/// <summary>
	/// シーン名を返す.
	/// </summary>
	/// <param name="scene"></param>
	/// <returns></returns>
	public static string GetScreenTypeName( SceneName scene )
	{
		// None has no entry in sceneNames, so it is rejected before indexing. Any other value must
		// be less than 7, or the index throws.
		if( scene == SceneName.None )
		{
			DebugLog.ReportErrorTrace("limit_add_max_level");
			return null;
		}

		// Each SceneName value maps by position onto sceneNames. For example, Title, at index 1,
		// gives "Title".
		return sceneNames[(int)scene];
	}

	/// <summary>
	/// シーン名を返す.
	/// </summary>
	/// <param name="scene"></param>
	/// <returns></returns>
	public static string GetScreenTypeNameChecked( SceneName scene )
	{
		if( scene == SceneName.None )
		{
			DebugLog.ReportErrorText("2");
			return null;
		}

		return sceneNames[(int)scene];
	}

	/// <summary>
	/// シーン名を返す.
	/// </summary>
	/// <param name="scene"></param>
	/// <returns></returns>
	public static string GetScreenTypeNameStrict( SceneName scene )
	{
		if( scene == SceneName.None )
		{
			DebugLog.ReportErrorNote("S");
			return null;
		}

		return sceneNames[(int)scene];
	}

	/// <summary>
	/// シーン名を返す.
	/// </summary>
	/// <param name="scene"></param>
	/// <returns></returns>
	public static string GetScreenTypeNameSafe( SceneName scene )
	{
		if( scene == SceneName.None )
		{
			DebugLog.ReportErrorNote("gachaResultList");
			return null;
		}

		return sceneNames[(int)scene];
	}

	/// <summary>
	/// シーン名を返す.
	/// </summary>
	/// <param name="scene"></param>
	/// <returns></returns>
	public static string GetScreenTypeNameLogged( SceneName scene )
	{
		if( scene == SceneName.None )
		{
			DebugLog.ReportErrorTrace("com_btn_s_simple_{0}");
			return null;
		}

		return sceneNames[(int)scene];
	}

	/// <summary>
	/// シーン名を返す.
	/// </summary>
	/// <param name="scene"></param>
	/// <returns></returns>
	public static string GetScreenTypeNameFallback( SceneName scene )
	{
		if( scene == SceneName.None )
		{
			DebugLog.ReportErrorSummary("point_receive_time");
			return null;
		}

		return sceneNames[(int)scene];
	}

	/// <summary>
	/// 強制的に指定ステートに遷移させる
	/// </summary>
	/// <param name="scene"></param>
	/// <param name="parameters"></param>
	/// <param name="animate"></param>
	public	static	void LoadScene( SceneName scene, Dictionary<string,object> parameters = null, bool animate = false )
	{
		var manager = UnitySceneManager.Access();
		if( manager == null )
		{
			return;
		}

		// Scrolling is turned off for every target except MainMenu.
		if( scene != SceneName.MainMenu )
		{
			ScreenManager.ScrollEnable(false);
		}

		// Back-key handlers from the old scene are dropped and the key is locked, so a back press
		// during the load cannot act on menus that are being destroyed.
		InputManager.BackKeyEventClear();
		InputManager.BackKeyEventLock( true );

		// The outer coroutine clears the menus first, and only then starts the load coroutine. The
		// load coroutine's handle is stored in s_LoadSceneCorou so the stop helpers can cancel it.
		manager.StartCoroutine( RunSceneLoadRoutine( animate, () => manager.s_LoadSceneCorou = manager.StartCoroutine( GoToBaseScene( scene, parameters ) ) ) );
	}

	/// <summary>
	/// 強制的に指定ステートに遷移させる
	/// </summary>
	/// <param name="scene"></param>
	/// <param name="parameters"></param>
	/// <param name="animate"></param>
	public	static	void BeginBootSceneTransition( SceneName scene, Dictionary<string,object> parameters = null, bool animate = false )
	{
		var manager = UnitySceneManager.Access();
		if( manager == null )
		{
			return;
		}

		if( scene != SceneName.Boot )
		{
			ScreenManager.ScrollEnable(true);
		}

		InputManager.BackKeyEventClear();
		InputManager.BackKeyEventLock( true );

		// The outer coroutine clears the menus first. The load coroutine's handle is kept in
		// s_LoadSceneCorou so it can be stopped later.
		manager.StartCoroutine( RunSceneTransitionRoutineC( animate, () => manager.s_LoadSceneCorou = manager.StartCoroutine( RunSceneRoutineB( scene, parameters ) ) ) );
	}

	/// <summary>
	/// 強制的に指定ステートに遷移させる
	/// </summary>
	/// <param name="scene"></param>
	/// <param name="parameters"></param>
	/// <param name="animate"></param>
	public	static	void BeginStorySceneTransition( SceneName scene, Dictionary<string,object> parameters = null, bool animate = false )
	{
		var manager = UnitySceneManager.Access();
		if( manager == null )
		{
			return;
		}

		if( scene != SceneName.Story )
		{
			ScreenManager.SetTutorialTapGuardEnabled(false);
		}

		InputManager.BackKeyEventClear();
		InputManager.BackKeyEventLock( false );

		// The outer coroutine clears the menus first. The load coroutine's handle is kept in
		// s_LoadSceneCorou so it can be stopped later.
		manager.StartCoroutine( RunSceneTransitionRoutineC( animate, () => manager.s_LoadSceneCorou = manager.StartCoroutine( RunSceneRoutineC( scene, parameters ) ) ) );
	}

	/// <summary>
	/// 強制的に指定ステートに遷移させる
	/// </summary>
	/// <param name="scene"></param>
	/// <param name="parameters"></param>
	/// <param name="animate"></param>
	public	static	void BeginMainMenuTransition( SceneName scene, Dictionary<string,object> parameters = null, bool animate = false )
	{
		var manager = UnitySceneManager.Access();
		if( manager == null )
		{
			return;
		}

		if( scene != SceneName.MainMenu )
		{
			ScreenManager.SetTutorialTapGuardEnabledQueued(true);
		}

		InputManager.BackKeyEventClear();
		InputManager.BackKeyEventLock( true );

		// The outer coroutine clears the menus first. The load coroutine's handle is kept in
		// s_LoadSceneCorou so it can be stopped later.
		manager.StartCoroutine( RunSceneTransitionRoutineA( animate, () => manager.s_LoadSceneCorou = manager.StartCoroutine( RunSceneRoutineD( scene, parameters ) ) ) );
	}

	/// <summary>
	/// 強制的に指定ステートに遷移させる
	/// </summary>
	/// <param name="scene"></param>
	/// <param name="parameters"></param>
	/// <param name="animate"></param>
	public	static	void BeginTestIphone5Transition( SceneName scene, Dictionary<string,object> parameters = null, bool animate = false )
	{
		var manager = UnitySceneManager.Access();
		if( manager == null )
		{
			return;
		}

		if( scene != SceneName.TestIphone5MainMenu )
		{
			ScreenManager.SetTutorialTapGuardEnabled(true);
		}

		InputManager.BackKeyEventClear();
		InputManager.BackKeyEventLock( false );

		// The outer coroutine clears the menus first. The load coroutine's handle is kept in
		// s_LoadSceneCorou so it can be stopped later.
		manager.StartCoroutine( RunSceneTransitionRoutineA( animate, () => manager.s_LoadSceneCorou = manager.StartCoroutine( RunSceneRoutineA( scene, parameters ) ) ) );
	}

	/// <summary>
	/// メニューを読み込む.
	/// </summary>
	/// <param name="menuId"></param>
	/// <param name="parameters"></param>
	/// <param name="animate"></param>
	public static void LoadMenu( SceneId menuId, Dictionary<string,object> parameters = null, bool animate = false )
	{
		var manager = UnitySceneManager.Access();
		if( manager == null )
		{
			return;
		}

		// Scrolling stays on for every menu except MainMenu and MenuEmpty. For example, loading
		// PresentBox turns it on, and loading MainMenu turns it off.
		ScreenManager.ScrollEnable( menuId != SceneId.MainMenu && menuId != SceneId.MenuEmpty );

		// The menu is looked up by the SceneId's index into MenuNames, so the enum order must
		// match that array entry by entry. OpenMenu creates (or shows again) the menu and hands it
		// the parameters through Init.
		var actions = new MenuActions();
		actions.MenuId = menuId;
		actions.Parameters = parameters;
		manager.StartCoroutine( RunSceneLoadRoutine( animate, actions.OpenMenu ) );
	}

	/// <summary>
	/// メニューを読み込む.
	/// </summary>
	/// <param name="menuId"></param>
	/// <param name="parameters"></param>
	/// <param name="animate"></param>
	public static void ShowMenuWithLoading( SceneId menuId, Dictionary<string,object> parameters = null, bool animate = false )
	{
		var manager = UnitySceneManager.Access();
		if( manager == null )
		{
			return;
		}

		ScreenManager.SetTutorialTapGuardEnabled( true );

		manager.StartCoroutine( RunSceneLoadRoutine( animate, () => CreateMenuByNameAlt( MenuNames[(int)menuId] ) ) );
	}

	/// <summary>
	/// 特定のメニューが存在していたら削除.
	/// </summary>
	/// <param name="menuId"></param>
	public static void CloseMenuOfType( SceneId menuId )
	{
		// Menus are matched by their class name equal to the MenuNames entry, so a menu class must
		// be named exactly like its entry. Null entries are skipped. Only the first match is
		// removed.
		var closedMenu = System.Linq.Enumerable.FirstOrDefault<BaseMenu>( activeMenus, (menu) => menu != null && menu.GetType().Name == MenuNames[(int)menuId] );
		if( closedMenu != null )
		{
			activeMenus.Remove( closedMenu );
			UnityEngine.Object.Destroy( closedMenu.gameObject );
		}
	}

	/// <summary>
	/// 生成したメニューをUnitySceneManager配下に置く.
	/// </summary>
	/// <param name="menuObject"></param>
	public	static	void AttachToSceneRootA( GameObject menuObject )
	{
		// The menu is placed under m_Root, so it shares the manager's lifetime and is not
		// destroyed by the level loads, which happen separately.
		UnitySceneManager manager = CommonBehaviour<UnitySceneManager>.Access();

		NumberFormatter.AddChild( manager.m_Root, menuObject.transform );
	}

	/// <summary>
	/// 生成したメニューをUnitySceneManager配下に置く.
	/// </summary>
	/// <param name="menuObject"></param>
	public	static	void AttachToSceneRootB( GameObject menuObject )
	{
		UnitySceneManager manager = CommonBehaviour<UnitySceneManager>.Access();

		NumberFormatter.AddChild( manager.m_Root, menuObject.transform );
	}

	/// <summary>
	/// 生成したメニューをUnitySceneManager配下に置く.
	/// </summary>
	/// <param name="menuObject"></param>
	public	static	void AttachToSceneRootC( GameObject menuObject )
	{
		UnitySceneManager manager = CommonBehaviour<UnitySceneManager>.Access();

		NumberFormatter.AddChild( manager.m_Root, menuObject.transform );
	}

	/// <summary>
	/// 複数メニューを消す
	/// </summary>
	/// <param name="menus"></param>
	public	static	void DestroyMenus2( SceneId[] menus )
	{
		for( int i = 0; i < menus.Length; i++ )
		{
			DestroyMenu( menus[i] );
		}
	}

	/// <summary>
	/// 複数メニューを消す
	/// </summary>
	/// <param name="menus"></param>
	public	static	void RemoveMenuLogEntries( SceneId[] menus )
	{
		for( int i = 0; i < menus.Length; i++ )
		{
			DestroyMenu( menus[i] );
		}
	}

	/// <summary>
	/// 複数メニューを消す
	/// </summary>
	/// <param name="menus"></param>
	public	static	void UnloadMenus( SceneId[] menus )
	{
		for( int i = 0; i < menus.Length; i++ )
		{
			DestroyMenuIfPresent( menus[i] );
		}
	}

	/// <summary>
	/// 生成したメニューリストを取得.
	/// </summary>
	public	static	List<BaseMenu> GetOpenMenus()
	{
		// This returns a copy, so callers can change it without altering the registered menus.
		return new List<BaseMenu>( activeMenus );
	}

	/// <summary>
	/// 全てのメニュー画面を削除.
	/// </summary>
	public static void DestroyAllMenu()
	{
		// Every registered menu is destroyed before the list is cleared. A null entry in the list
		// would throw here.
		activeMenus.ForEach( DestroyMenuObject );
		// The list is cleared so that it holds no references to destroyed menus.
		activeMenus.Clear();
	}

	/// <summary>
	/// 全てのメニュー画面を削除.
	/// </summary>
	public	static	void ClearOpenMenusA()
	{
		activeMenus.ForEach( DestroyMenuObject );
		activeMenus.Clear();
	}

	/// <summary>
	/// 全てのメニュー画面を削除.
	/// </summary>
	public	static	void ClearOpenMenusB()
	{
		activeMenus.ForEach( DestroyMenuObjectB );
		activeMenus.Clear();
	}

	/// <summary>
	/// 全てのメニュー画面を削除.
	/// </summary>
	public	static	void ClearOpenMenusC()
	{
		activeMenus.ForEach( DestroyMenuObjectB );
		activeMenus.Clear();
	}

	/// <summary>
	/// 全てのメニュー画面を削除.
	/// </summary>
	public	static	void ClearOpenMenusD()
	{
		activeMenus.ForEach( DestroyMenuObject );
		activeMenus.Clear();
	}

	/// <summary>
	/// 全てのメニュー画面を削除.
	/// </summary>
	public	static	void ClearOpenMenusE()
	{
		activeMenus.ForEach( DestroyMenuObject );
		activeMenus.Clear();
	}

	/// <summary>
	/// 全てのメニュー画面を削除.
	/// </summary>
	public	static	void ClearOpenMenusF()
	{
		activeMenus.ForEach( DestroyMenuObject );
		activeMenus.Clear();
	}

	#endregion // STATIC_METHOD

	/// <summary>
	/// levelには　0: 最新　1:一つ前　で指定
	/// </summary>
	/// <param name="level"></param>
	public static SceneId GetMenuLog( int level )
	{
		// An index outside the history returns None instead of throwing. Index 0 is the newest
		// entry.
		if( level >= menuHistory.Count || level < 0 )
		{
			return SceneId.None;
		}

		return menuHistory[level];
	}

	/// <summary>
	/// levelには　0: 最新　1:一つ前　で指定
	/// </summary>
	/// <param name="level"></param>
	public static SceneId GetMenuLogEntry( int level )
	{
		if( level >= menuHistory.Count || level < 0 )
		{
			return SceneId.None;
		}

		return menuHistory[level];
	}

	/// <summary>
	/// levelには　0: 最新　1:一つ前　で指定
	/// </summary>
	/// <param name="level"></param>
	public static SceneId GetMenuLogEntryAlt( int level )
	{
		if( level >= menuHistory.Count || level < 0 )
		{
			return SceneId.None;
		}

		return menuHistory[level];
	}

	/// <summary>
	/// levelには　0: 最新　1:一つ前　で指定
	/// </summary>
	/// <param name="level"></param>
	public static SceneName GetSceneLogEntry( int level )
	{
		// An index outside the history returns None instead of throwing. Index 0 is the newest
		// scene.
		if( level >= sceneHistory.Count || level < 0 )
		{
			return SceneName.None;
		}

		return sceneHistory[level];
	}

	/// <summary>
	/// 現在のシーンか確認する.
	/// </summary>
	/// <param name="scene"></param>
	/// <returns></returns>
	public	static	bool IsCurrentSceneType( SceneName scene )
	{
		if( currentSceneNo == scene )
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// 現在のシーンか確認する.
	/// </summary>
	/// <param name="scene"></param>
	/// <returns></returns>
	public static bool IsCurrentSceneMatch( SceneName scene )
	{
		if( currentSceneNo == scene )
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// 特定のメニューを生成する
	/// </summary>
	/// <param name="menuName"></param>
	private	static	BaseMenu CreateMenuByName( string menuName )
	{
		// The prefab is used only for its component type. A new GameObject gets a fresh component
		// of that type, rather than a copy of the prefab.
		BaseMenu prefab = LoadPrefab<BaseMenu>( menuName );
		if( prefab == null )
		{
			DebugLog.ReportErrorNote("mstCardID");

			return null;
		}

		// 生成するオブジェクトをヒエラルキーに配置します。
		BaseMenu rObj = null;
		if( menuName == MenuNames[(int)SceneId.DailyMissionMenu] )
		{
			// rObj is assigned inside the callback, so it is set only if Access finds a manager
			// and the child callback runs. Otherwise null is added to activeMenus and returned.
			CommonBehaviour<UnitySceneManager>.Access( (rManager) => rManager.AddChildStart( (g) => rObj = g.AddComponent(prefab.GetType()) as BaseMenu ) );
		}
		else
		{
			CommonBehaviour<UnitySceneManager>.Access( (rManager) => rManager.AddChildAwake( (g) => rObj = g.AddComponent(prefab.GetType()) as BaseMenu ) );
		}

		// メニューリストに登録.
		activeMenus.Add( rObj );

		return rObj;
	}

	/// <summary>
	/// 特定のメニューを生成する
	/// </summary>
	/// <param name="menuName"></param>
	private	static	BaseMenu CreateMenuByNameChecked( string menuName )
	{
		BaseMenu prefab = LoadPrefab<BaseMenu>( menuName );
		if( prefab == null )
		{
			DebugLog.ReportErrorLine("userID");

			return null;
		}

		// 生成するオブジェクトをヒエラルキーに配置します。
		BaseMenu rObj = null;
		if( menuName == MenuNames[(int)SceneId.DailyMissionMenu] )
		{
			CommonBehaviour<UnitySceneManager>.Access( (rManager) => rManager.AddChildStart( (g) => rObj = g.AddComponent(prefab.GetType()) as BaseMenu ) );
		}
		else
		{
			CommonBehaviour<UnitySceneManager>.Access( (rManager) => rManager.AddChildAwake( (g) => rObj = g.AddComponent(prefab.GetType()) as BaseMenu ) );
		}

		// メニューリストに登録.
		activeMenus.Add( rObj );

		return rObj;
	}

	/// <summary>
	/// 特定のメニューを生成する
	/// </summary>
	/// <param name="menuName"></param>
	private	static	BaseMenu CreateMenuByNameAlt( string menuName )
	{
		BaseMenu prefab = LoadPrefab<BaseMenu>( menuName );
		if( prefab == null )
		{
			DebugLog.ReportErrorDetail("player_id");

			return null;
		}

		// 生成するオブジェクトをヒエラルキーに配置します。
		BaseMenu rObj = null;
		// DailyMissionMenu is added through AddChildStart, while every other menu goes through
		// AddChildAwake.
		if( menuName == MenuNames[(int)SceneId.DailyMissionMenu] )
		{
			CommonBehaviour<UnitySceneManager>.Access( (rManager) => rManager.AddChildStart( (g) => rObj = g.AddComponent(prefab.GetType()) as BaseMenu ) );
		}
		else
		{
			CommonBehaviour<UnitySceneManager>.Access( (rManager) => rManager.AddChildAwake( (g) => rObj = g.AddComponent(prefab.GetType()) as BaseMenu ) );
		}

		// メニューリストに登録.
		activeMenus.Add( rObj );

		return rObj;
	}

	/// <summary>
	/// メニューログを追加する.
	/// </summary>
	/// <param name="menuId"></param>
	private	static	void PushMenuLogAt1Cap8( SceneId menuId )
	{
		// Inserting at index 1 keeps entry 0 in place and pushes older entries down. This needs at
		// least one entry already present, or Insert throws.
		menuHistory.Insert( 1, menuId );

		// 過去情報初めて消す.
		if( menuHistory.Count >= 8 )
		{
			menuHistory.RemoveAt( menuHistory.Count - 1 );
		}
	}

	/// <summary>
	/// メニューログを追加する.
	/// </summary>
	/// <param name="menuId"></param>
	private	static	void PushMenuLogAt1Cap7( SceneId menuId )
	{
		menuHistory.Insert( 1, menuId );

		// 過去情報初めて消す.
		if( menuHistory.Count >= 7 )
		{
			menuHistory.RemoveAt( menuHistory.Count - 1 );
		}
	}

	/// <summary>
	/// メニューログを追加する.
	/// </summary>
	/// <param name="menuId"></param>
	private	static	void PushMenuLogAt1Cap7Alt( SceneId menuId )
	{
		menuHistory.Insert( 1, menuId );

		// 過去情報初めて消す.
		if( menuHistory.Count >= 7 )
		{
			menuHistory.RemoveAt( menuHistory.Count - 1 );
		}
	}

	/// <summary>
	/// メニューログを追加する.
	/// </summary>
	/// <param name="menuId"></param>
	private	static	void PushMenuLogAt0Cap1( SceneId menuId )
	{
		menuHistory.Insert( 0, menuId );

		// 過去情報初めて消す.
		if( menuHistory.Count > 1 )
		{
			menuHistory.RemoveAt( menuHistory.Count - 1 );
		}
	}

	/// <summary>
	/// メニューログを追加する.
	/// </summary>
	/// <param name="menuId"></param>
	private	static	void PushMenuLogAt0Cap8( SceneId menuId )
	{
		menuHistory.Insert( 0, menuId );

		// 過去情報初めて消す.
		if( menuHistory.Count >= 8 )
		{
			menuHistory.RemoveAt( menuHistory.Count - 1 );
		}
	}

	/// <summary>
	/// メニューログを追加する.
	/// </summary>
	/// <param name="menuId"></param>
	private	static	void PushMenuLogAt0Cap5( SceneId menuId )
	{
		menuHistory.Insert( 0, menuId );

		// 過去情報初めて消す.
		if( menuHistory.Count >= 5 )
		{
			menuHistory.RemoveAt( menuHistory.Count - 1 );
		}
	}

	/// <summary>
	/// ステートログを追加する.
	/// </summary>
	/// <param name="scene"></param>
	private	static	void PushSceneLogAt0Cap8( SceneName scene )
	{
		sceneHistory.Insert( 0, scene );

		// 過去情報初めて消す.
		if( sceneHistory.Count >= 8 )
		{
			sceneHistory.RemoveAt( sceneHistory.Count - 1 );
		}
	}

	/// <summary>
	/// ステートログを追加する.
	/// </summary>
	/// <param name="scene"></param>
	private	static	void PushSceneLogAt0Cap8Alt( SceneName scene )
	{
		sceneHistory.Insert( 0, scene );

		// 過去情報初めて消す.
		if( sceneHistory.Count >= 8 )
		{
			sceneHistory.RemoveAt( sceneHistory.Count - 1 );
		}
	}

	/// <summary>
	/// ステートログを追加する.
	/// </summary>
	/// <param name="scene"></param>
	private	static	void PushSceneLogAt1Cap8( SceneName scene )
	{
		sceneHistory.Insert( 1, scene );

		// 過去情報初めて消す.
		if( sceneHistory.Count >= 8 )
		{
			sceneHistory.RemoveAt( sceneHistory.Count - 1 );
		}
	}

	/// <summary>
	/// ステートログを追加する.
	/// </summary>
	/// <param name="scene"></param>
	private	static	void PushSceneLogAt0Cap0( SceneName scene )
	{
		sceneHistory.Insert( 0, scene );

		// 過去情報初めて消す.
		if( sceneHistory.Count >= 8 )
		{
			sceneHistory.RemoveAt( sceneHistory.Count - 1 );
		}
	}

	/// <summary>
	/// 実行中のシーンコルーチンを止める.
	/// </summary>
	private	static	void StopSceneCoroutines2()
	{
		UnitySceneManager manager = CommonBehaviour<UnitySceneManager>.Access();
		// Only handles that are not null are stopped. s_BaseSceneCorou is also stopped if it is
		// set.
		if( manager.s_LoadSceneCorou != null )
		{
			manager.StopCoroutine( manager.s_LoadSceneCorou );
		}
		if( manager.s_BaseSceneCorou != null )
		{
			manager.StopCoroutine( manager.s_BaseSceneCorou );
		}
	}

	/// <summary>
	/// 実行中のシーンコルーチンを止める.
	/// </summary>
	private	static	void StopAllSceneCoroutines()
	{
		UnitySceneManager manager = CommonBehaviour<UnitySceneManager>.Access();
		if( manager.s_LoadSceneCorou != null )
		{
			manager.StopCoroutine( manager.s_LoadSceneCorou );
		}
		if( manager.s_BaseSceneCorou != null )
		{
			manager.StopCoroutine( manager.s_BaseSceneCorou );
		}
	}

	/// <summary>
	/// 実行中のシーンコルーチンを止める.
	/// </summary>
	private	static	void ResetSceneCoroutines()
	{
		UnitySceneManager manager = CommonBehaviour<UnitySceneManager>.Access();
		if( manager.s_LoadSceneCorou != null )
		{
			manager.StopCoroutine( manager.s_LoadSceneCorou );
		}
		if( manager.s_BaseSceneCorou != null )
		{
			manager.StopCoroutine( manager.s_BaseSceneCorou );
		}
	}

	/// <summary>
	/// 実行中のシーンコルーチンを止める.
	/// </summary>
	private	static	void CancelSceneCoroutines()
	{
		UnitySceneManager manager = CommonBehaviour<UnitySceneManager>.Access();
		if( manager.s_LoadSceneCorou != null )
		{
			manager.StopCoroutine( manager.s_LoadSceneCorou );
		}
		if( manager.s_BaseSceneCorou != null )
		{
			manager.StopCoroutine( manager.s_BaseSceneCorou );
		}
	}

	/// <summary>
	/// メニューの破棄.
	/// </summary>
	/// <param name="menu"></param>
	private	static	void DestroyMenuObjectA( BaseMenu menu )
	{
		// Only the GameObject is destroyed. Removing the menu from activeMenus is left to the
		// caller.
		UnityEngine.Object.Destroy( menu.gameObject );
	}

	/// <summary>
	/// メニューの破棄.
	/// </summary>
	/// <param name="menu"></param>
	private	static	void DestroyMenuObjectB( BaseMenu menu )
	{
		UnityEngine.Object.Destroy( menu.gameObject );
	}

	/// <summary>
	/// メニューの破棄.
	/// </summary>
	/// <param name="menu"></param>
	private	static	void DestroyMenuObjectC( BaseMenu menu )
	{
		UnityEngine.Object.Destroy( menu.gameObject );
	}

	/// <summary>
	/// メニューの破棄.
	/// </summary>
	/// <param name="menu"></param>
	private	static	void DestroyMenuObjectD( BaseMenu menu )
	{
		UnityEngine.Object.Destroy( menu.gameObject );
	}

	/// <summary>
	/// メニューを破棄してから次の処理を行う.
	/// </summary>
	/// <param name="animate"></param>
	/// <param name="onFinished"></param>
	private	static	IEnumerator RunSceneLoadRoutine( bool animate, Action onFinished )
	{
		// The menu shown is left first (OnExit), as MenuSwitchIterator does, so its own leaving
		// work (the settings' undo of unsaved values, the footer shown again ...) runs.
		BaseMenu shown = activeMenus.FirstOrDefault( menu => menu != null && menu.gameObject.activeInHierarchy );
		if( shown != null )
		{
			shown.OnExit();
		}

		// 全てのメニューを破棄.
		if( animate )
		{
			DestroyAllMenu();
		}
		else
		{
			ClearOpenMenusA();
		}

		// onFinished is called in the same frame as the destroy calls. Unity destroys those
		// objects only at the end of the frame.
		onFinished();

		yield return null;
	}

	/// <summary>
	/// メニューを破棄してから次の処理を行う.
	/// </summary>
	/// <param name="animate"></param>
	/// <param name="onFinished"></param>
	private	static	IEnumerator RunSceneTransitionRoutineA( bool animate, Action onFinished )
	{
		// 全てのメニューを破棄.
		if( animate )
		{
			DestroyAllMenu();
		}
		else
		{
			ClearOpenMenusA();
		}

		onFinished();

		yield return null;
	}

	/// <summary>
	/// メニューを破棄してから次の処理を行う.
	/// </summary>
	/// <param name="animate"></param>
	/// <param name="onFinished"></param>
	private	static	IEnumerator RunSceneTransitionRoutineB( bool animate, Action onFinished )
	{
		// 全てのメニューを破棄.
		if( animate )
		{
			DestroyAllMenu();
		}
		else
		{
			ClearOpenMenusA();
		}

		onFinished();

		yield return null;
	}

	/// <summary>
	/// メニューを破棄してから次の処理を行う.
	/// </summary>
	/// <param name="animate"></param>
	/// <param name="onFinished"></param>
	private	static	IEnumerator RunSceneTransitionRoutineC( bool animate, Action onFinished )
	{
		// 全てのメニューを破棄.
		if( animate )
		{
			DestroyAllMenu();
		}
		else
		{
			ClearOpenMenusA();
		}

		onFinished();

		yield return null;
	}

	/// <summary>
	/// ロードしてから登録する.
	/// </summary>
	/// <param name="scene"></param>
	/// <param name="parameters"></param>
	private	static	IEnumerator RunSceneRoutineA( SceneName scene, Dictionary<string,object> parameters )
	{
		//シーンの切り替えを行う
		yield return null;

		// The history entry and currentSceneNo are updated before the load finishes, so
		// IsCurrentSceneType reports the new scene while the old one is still showing.
		PushSceneLogAt0Cap8( scene );

		// From this point, IsCurrentSceneType(scene) returns true.
		currentSceneNo = scene;

		// The enum value is used directly as the build index, so the order of SceneName must match
		// the scene order in the build settings.
		var objAsyncScene = Application.LoadLevelAsync((int) scene);

		// Yielding the AsyncOperation resumes this coroutine only after the new level has finished
		// loading.
		yield return objAsyncScene;
	}

	/// <summary>
	/// ロードしてから登録する.
	/// </summary>
	/// <param name="scene"></param>
	/// <param name="parameters"></param>
	private	static	IEnumerator RunSceneRoutineB( SceneName scene, Dictionary<string,object> parameters )
	{
		//シーンの切り替えを行う
		yield return null;

		// The history entry and currentSceneNo change before the load finishes, so the new scene
		// counts as current while the old one is still on screen.
		PushSceneLogAt0Cap8( scene );

		currentSceneNo = scene;

		var objAsyncScene = Application.LoadLevelAsync((int) scene);

		yield return objAsyncScene;
	}

	/// <summary>
	/// ロードしてから登録する.
	/// </summary>
	/// <param name="scene"></param>
	/// <param name="parameters"></param>
	private	static	IEnumerator RunSceneRoutineC( SceneName scene, Dictionary<string,object> parameters )
	{
		//シーンの切り替えを行う
		yield return null;

		// The history entry and currentSceneNo change before the load finishes, so the new scene
		// counts as current while the old one is still on screen.
		PushSceneLogAt0Cap8( scene );

		currentSceneNo = scene;

		var objAsyncScene = Application.LoadLevelAsync((int) scene);

		yield return objAsyncScene;
	}

	/// <summary>
	/// ロードしてから登録する.
	/// </summary>
	/// <param name="scene"></param>
	/// <param name="parameters"></param>
	private	static	IEnumerator RunSceneRoutineD( SceneName scene, Dictionary<string,object> parameters )
	{
		//シーンの切り替えを行う
		yield return null;

		// The history entry and currentSceneNo change before the load finishes, so the new scene
		// counts as current while the old one is still on screen.
		PushSceneLogAt0Cap8( scene );

		currentSceneNo = scene;

		var objAsyncScene = Application.LoadLevelAsync((int) scene);

		yield return objAsyncScene;
	}
}
