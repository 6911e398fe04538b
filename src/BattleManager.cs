/*
 * Runs one battle as a per-frame state machine: Update calls BattleUpdate, which dispatches on
 * m_BattleMode to one handler per mode (setup, resource loading, per-wave setup, opening
 * direction, log replay, then win, lose, result or release). The battle is not computed here; it
 * replays the action log recorded for each wave in the QuestStage given to InitBattleData. Each
 * log entry is handed to the player or enemy BattleCharaManager, whose completion callback moves
 * the inner m_ModeState from Wait to End so ModeMainLoop can advance. InitBattleData must be
 * called before ModeInit does anything. While m_IsSkip is set, BattleUpdate keeps dispatching
 * within one frame and the handlers apply results without playing any direction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// バトルマネージャ.
/// </summary>
public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	[SerializeField]	// Inspectorで設定する変数
	private BattleResultWaveEnd m_WaveEndObj = null;

	[SerializeField]	// Inspectorで設定する変数
	private BattleUI m_BattleUIMgr = null;

	[SerializeField]	// Inspectorで設定する変数
	private BattleResultManager m_ResultMgr = null;

	[SerializeField]	// Inspectorで設定する変数
	private BattleBGControl m_BGCtr = null;

	[SerializeField]	// Inspectorで設定する変数
	private BattleMoveEffect m_RootActionObj = null;

	[SerializeField]	// Inspectorで設定する変数
	private BattleMoveEffect m_PlayerRootActionObj = null;

	[SerializeField]	// Inspectorで設定する変数
	private BattleMoveEffect m_EnemyRootActionObj = null;

	[SerializeField]	// Inspectorで設定する変数
	private BattleMenu m_BattleMenu = null;

	//  ゲームスピード調整用(進行+演出+アニメーション)
	private float m_masterTimeRate;
	public float masterTimeRate{ 
		get{ return m_masterTimeRate; } 
		set{ m_masterTimeRate = value; }
	}

	// 本値が「1以外」はダメ(全ての速度が変わってしまう）
	public static float masterDeltaTime {
		get {
			if (SharedInstanceSet) {
				return GameClock.DeltaTime * Instance.masterTimeRate;
			} else {
				return GameClock.DeltaTime;
			}
		}
	}
	/// <summary>
	/// Returns the same rate masterDeltaTime applies, or 1 when no shared instance is set, so
	/// callers can scale animation speeds without checking for the singleton themselves.
	/// </summary>
	public static float masterTimeScale {
		get {
			if (SharedInstanceSet) {
				return Instance.masterTimeRate;
			} else {
				return 1;
			}
		}
	}

	/// <summary>
	/// m_BattleMode picks which Mode* handler BattleUpdate runs; m_ModeState is the Start/Wait/End
	/// sub-state that ModeMainLoop uses for each log entry.
	/// </summary>
	private BattleMode m_BattleMode;
	private ModeState m_ModeState;

	/// <summary>
	/// バトルタイプ.
	/// </summary>
	private BattleType m_BattleType;

	/// <summary>
	/// メインエリアID.
	/// </summary>
	private uint m_AreaId;

	/// <summary>
	/// プレイヤーのバトルキャラ管理クラス.
	/// </summary>
	private BattleCharaManager m_BtPlayerManager;

	/// <summary>
	/// 敵のバトルキャラ管理クラス.
	/// </summary>
	private BattleCharaManager m_BtEnemyManager;

	/// <summary>
	/// バトルデータ.
	/// </summary>
	private QuestStage m_battleData;

	/// <summary>
	/// バトルログ.
	/// </summary>
	private List<BattleActionRecord> m_Battle_log;

	/// <summary>
	/// 現在のターン数.
	/// </summary>
	private int m_NowTurn;

	/// <summary>
	/// 現在のウェーブ数.
	/// </summary>
	private int m_NowWaveNum;

	/// <summary>
	/// 現在のバトルログ数.
	/// </summary>
	private int m_NowBattleLogCount;

	/// <summary>
	/// 回復禁止フラグ.
	/// </summary>
	private int[] m_RejectHealCountList;

	/// <summary>
	/// Returns the log entry currently being played; this is only valid while m_NowBattleLogCount
	/// is below the log count, because after the last entry is consumed the index equals Count.
	/// </summary>
	public BattleActionRecord GetBattleLog {
		get {
			return m_Battle_log[m_NowBattleLogCount];
		}
	}

	/// <summary>
	/// 現在回復ポイント.
	/// </summary>
	public uint RecoveryPoint {
		get {
			return m_battleData.RecoveryPoint;
		}
	}


	/// <summary>
	/// 最大回復ポイント..
	/// </summary>
	public uint MaxRecoveryPoint {
		get {
			return m_battleData.MaxRecoveryPoint;
		}
	}

	/// <summary>
	/// 各キャラの移動用取得.
	/// </summary>
	public BattleMoveEffect RootActionObj {
		get {
			return m_RootActionObj;
		}
	}

	/// <summary>
	/// プレイヤーキャラの移動用取得.
	/// </summary>
	public BattleMoveEffect PlayerRootActionObj {
		get {
			return m_PlayerRootActionObj;
		}
	}

	/// <summary>
	/// 敵キャラの移動用取得.
	/// </summary>
	public BattleMoveEffect EnemyRootActionObj {
		get {
			return m_EnemyRootActionObj;
		}
	}

	/// <summary>
	/// バトル結果データ.
	/// </summary>
	private QuestDataResponse m_ResultData;

	/// <summary>
	/// ゲット報酬データ.
	/// </summary>
	private List<GameDataRecord> m_GetRewardData;

	/// <summary>
	/// 性能計算結果.
	/// </summary>
	public List<GameDataRecord> GetRewardData {
		get {
			return m_GetRewardData;
		}
	}

	/// <summary>
	/// Party resources are indexed by party slot, the same index ModeCreateResourceFirst uses for
	/// each card; the enemy List fields hold one array per wave and are indexed by m_NowWaveNum.
	/// Init sets all of them empty, and loading fills them.
	/// </summary>
	private StoryChara[] m_CharaObjList;
	private Sprite[] m_CharaThumSprList;
	private Sprite[] m_CharaCardSprList;
	private Sprite[] m_CardStandSprList;
	private GameObject[] m_CharaCardSkillEffList;
	private GameObject[] m_CharaAtkEffList;
	private GameObject[] m_CharaCrtAtkEffList;
	private List<Sprite[]> m_EnemySprList;
	private List<Sprite[]> m_EnemyThumSprList;
	private List<GameObject[]> m_EnemyAtkEffList;
	private List<GameObject> m_EnemyNowWaveAtkEffList;
	private List<GameObject[]> m_EnemyCrtAtkEffList;
	private StoryChara[] m_PvPEnemyCharaObjList;
	private Sprite[] m_PvPEnemyCharaThumSprList;
	private Sprite[] m_PvPEnemyCardSprList;
	private Sprite[] m_PvPEnemyCardStandSprList;
	private GameObject[] m_PvPEnemyCardSkillEffList;
	private GameObject[] m_PvPEnemyAtkEffList;
	private GameObject[] m_PvPEnemyCrtAtkEffList;

	/// <summary>
	/// バトル背景のスプライト.
	/// </summary>
	private Sprite[] m_BgSprList;

	private List<UInt64> m_CharaResKeyList;
	private List<UInt64> m_CharaCardResKeyList;
	private List<UInt64> m_EnemyResKeyList;
	private List<UInt64> m_EnemyThumResKeyList;
	private List<UInt64> m_ResKeyList;

	/// <summary>
	/// 現アクション対象キャラ.
	/// </summary>
	private BattleChara m_NowActChara;

	// コルーチン
	private Coroutine m_Coroutine;
	private Coroutine m_StartCoroutine;
	private Coroutine m_WinCoroutine;

	/// <summary>
	/// 演出カットフラグ.
	/// </summary>
	private bool m_IsHiSpeed;

	/// <summary>
	/// スキップフラグ.
	/// </summary>
	private bool m_IsSkip;

	private bool m_GoNextWaveBgFlag;
	private bool m_GoNextWaveTextFlag;
	private bool m_GoNextWaveMovePlayerFlag;

	private bool resultInitEnd;

	public bool IsSkip{
		get{ return m_IsSkip; }
	}

	private bool resultInit = false;

	//-------------------------------------------------------------------
	// MonoBehaviourメソッド
	//-------------------------------------------------------------------

	/// <summary>
	/// 起き...し...ろ....
	/// </summary>
	private void Awake()
	{
		// isFirst is read before base.Awake, so Init runs only on the instance whose own Awake
		// made the shared instance exist; a duplicate whose Awake finds an instance already set
		// skips Init.
		bool isFirst = !SharedInstanceSet;
		base.Awake();

        if( isFirst && SharedInstanceSet)
        {
            Init();
        }
    }

	/// <summary>
	/// 動け動け動け
	/// </summary>
	private void Update()
	{
		BattleUpdate();
	}

	//-------------------------------------------------------------------
	// privateメソッド
	//-------------------------------------------------------------------

	/// <summary>
	/// バトルマネージャの初期化.
	/// </summary>
	private void Init()
	{
		// 変数初期化
		m_BtPlayerManager = null;
		m_BtEnemyManager = null;

        // 変数初期化
        m_NowTurn = 0;
		m_NowWaveNum = 0;
		m_NowBattleLogCount = 0;
		masterTimeRate = 1f;
		m_ModeState = ModeState.Start;
		m_BattleType = BattleType.StageBattle;
		m_ResultData = null;

		// 変数初期化(スピード変更)
		m_IsHiSpeed = false;

		// 変数初期化(スキップ)
		m_IsSkip = false;

		// Init also runs ChangeBattleMode(BattleMode.Init), but ModeInit returns at once until
		// InitBattleData has supplied m_battleData.
		m_BattleMenu.ChangeActive(false);

		ChangeBattleMode(BattleMode.Init);

        m_CharaResKeyList = new List<ulong>();
        m_CharaCardResKeyList = new List<ulong>();
        m_EnemyResKeyList = new List<ulong>();
        m_EnemyThumResKeyList = new List<ulong>();
        m_ResKeyList = new List<ulong>();
        m_CharaObjList = new StoryChara[0];
        m_CharaThumSprList = new Sprite[0];
        m_CharaCardSprList = new Sprite[0];
	    m_CardStandSprList = new Sprite[0];
        m_CharaAtkEffList = new GameObject[0];
        m_CharaCrtAtkEffList = new GameObject[0];
        m_CharaCardSkillEffList = new GameObject[0];
        m_EnemySprList = new List<Sprite[]>();
        m_EnemyThumSprList = new List<Sprite[]>();
        m_EnemyNowWaveAtkEffList = new List<GameObject>();
        m_PvPEnemyCharaObjList = new StoryChara[0];
        m_PvPEnemyCharaThumSprList = new Sprite[0];
        m_PvPEnemyCardSkillEffList = new GameObject[0];
        m_PvPEnemyAtkEffList = new GameObject[0];
        m_PvPEnemyCrtAtkEffList = new GameObject[0];
	    m_PvPEnemyCardStandSprList = new Sprite[0];
        m_PvPEnemyCardSprList = new Sprite[0];
        // One element shorter than s_READONLY_CHARA_MAX.
        m_RejectHealCountList = new int[BattleConfig.s_READONLY_CHARA_MAX - 1];
        m_BgSprList = new Sprite[0];
        m_GetRewardData = new List<GameDataRecord>();
	}

	/// <summary>
	/// バトルのアップデート処理.
	/// </summary>
	private void BattleUpdate()
	{
		// Battle progress pauses entirely while the in-battle menu is open, since no mode handler
		// runs in those frames.
		if (m_BattleMenu.IsActiveMenu()) {
			return;
		}

		// The loop ends only when m_IsSkip is false, so during a skip several modes can be run in
		// a single frame, one after another.
		do { 
			switch (m_BattleMode)
			{
			case BattleMode.Init:

				// 初期化
				ModeInit();
				break;

			case BattleMode.LoadResource:

				// リソースの読み込み(共通のリソースはここで読んでしまう)
				ModeLoadResource();
				break;

			case BattleMode.CreateResourceFirst:

				// リソースの読み込み(１回しか行わない)
				ModeCreateResourceFirst();
				break;

			case BattleMode.CreateRessourceEveryTime:

				// リソースの読み込み(毎回読み出し)
				ModeCrateRessourceEveryTime();
				break;

			case BattleMode.Start:

				// バトル開始前
				ModeStart();
				break;

			case BattleMode.MainLoop:

				// ログのループ
				ModeMainLoop();
				break;

			case BattleMode.Win:

				// 勝利時の動作
				ModeWin();
				break;

			case BattleMode.Lose:

				// 敗北時の動作
				ModeLose();
				break;

			case BattleMode.Continue:

				// コンティニュー時の動作
				ModeContinue();
				break;

			case BattleMode.GoNextWave:

				// 次Waveへ行く
				ModeGoNextWave();
				break;

			case BattleMode.Result:

				// 結果描画
				ModeResult();
				break;

			case BattleMode.ReleaseResource:

				// リソースの解放
				ModeReleaseResource();
				break;

			case BattleMode.Coop:

				// 自動周回選択メニュー
				ModeCoopMenu();
				break;

			case BattleMode.Wait:

				// 待機
				ModeWait();
				break;

			default:
				break;
			}
		} while (m_IsSkip); // 演出スキップ中はループで処理を即行わせる
	}

	/// <summary>
	/// バトルデータの設定.
	/// </summary>
	public void InitBattleData(QuestStage _databattle, uint areaID, BattleType _battletype)
	{
		m_battleData = _databattle;
		m_BattleType = _battletype;
		m_AreaId = areaID;

		// A new player manager is created on every call; the enemy manager type depends on the
		// battle type, and PvP gets a manager that works from the opponent's cards.
		m_BtPlayerManager = new BattlePlayerManager();

		if (m_BattleType == BattleType.StageBattle) {
			m_BtEnemyManager = new BattleEnemyManager();
		} else if (m_BattleType == BattleType.PvPBattle) {
			m_BtEnemyManager = new BattlePvPEnemyManager();
		} else if (m_BattleType == BattleType.CoopBattle) {
			m_BtEnemyManager = new BattleEnemyManager();
		}

		m_BattleMenu.Init(this, m_BattleType);
	}

	/// <summary>
	/// バトル結果データの設定.
	/// </summary>
	public void InitBattleResultData(QuestDataResponse _dataResult, BattleType _battletype)
	{
		m_ResultData = _dataResult;
		m_BattleType = _battletype;

		// The Win result request is made at once, and the mode is moved to Result only when
		// APIResult invokes the callback.
		APIResult(BattleConfig.BattleResultType.Win, () => {
			m_BattleMode = BattleMode.Result;
		});
	}

	/// <summary>
	/// バトルデータの再読み込み.
	/// </summary>
	public void ReloadBattleData(QuestStage _newBattleData)
	{
		// Splices the new log into the current wave. For example, if the current log turns are
		// [1,1,2,2,3] and the new data starts at turn 2, startIndex is 2 and removeCount is 3, so
		// entries 2..4 are replaced by the new entries. The new first turn must exist in the
		// current log; otherwise FindIndex returns -1 and RemoveRange throws.
		var turn = _newBattleData.Waves[0].BattleLog[0].BattleTurn;
		int startIndex = m_battleData.Waves[m_NowWaveNum].BattleLog.FindIndex(log => log.BattleTurn == turn);
		int removeCount = m_battleData.Waves[m_NowWaveNum].BattleLog.Count - startIndex;
		m_battleData.Waves[m_NowWaveNum].BattleLog.RemoveRange(startIndex, removeCount);
		m_battleData.Waves[m_NowWaveNum].BattleLog.AddRange(_newBattleData.Waves[0].BattleLog);

		m_battleData.RecoveryPoint = _newBattleData.RecoveryPoint;
		m_battleData.MaxRecoveryPoint = _newBattleData.MaxRecoveryPoint;
		m_battleData.Waves[m_NowWaveNum].WaveStatus = _newBattleData.Waves[0].WaveStatus;

		// 以降のWaveは新しいデータに置き換える
		int waveIndex = m_NowWaveNum + 1;
		int newIndex = 1;
		while (waveIndex < m_battleData.Waves.Count) {
			m_battleData.Waves[waveIndex] = _newBattleData.Waves[newIndex];
			waveIndex++;
			newIndex++;
		}

		m_Battle_log = m_battleData.Waves[m_NowWaveNum].BattleLog;

		m_BattleUIMgr.SetHealPoint(m_battleData.RecoveryPoint, m_battleData.MaxRecoveryPoint);

		// HP states are reset from the entry at the current log position, so playback resumes from
		// the spliced-in data without moving m_NowBattleLogCount.
		m_BtPlayerManager.SetAllCharaHPCalcState(m_Battle_log[m_NowBattleLogCount].UserHpValues);
		m_BtEnemyManager.SetAllCharaHPCalcState(m_Battle_log[m_NowBattleLogCount].EnemyHpValues);

		m_battleData.FinalizeWaves();
	}

	//-------------------------------------------------------------------
	// 各モードの動作
	//-------------------------------------------------------------------

	/// <summary>
	/// 初期化.
	/// </summary>
	private void ModeInit()
	{
		// Stays in Init each frame until InitBattleData has supplied battle data.
		if (m_battleData == null) {
			return;
		}

		m_NowWaveNum = 0;

		m_BattleUIMgr.Init (RecoveryPoint , MaxRecoveryPoint );

		// キャラクターのボイスを破棄
		SoundManager.UninstallStoryVoice();

		SoundManager.InstallStoryVoice( string.Format("ElnotecBV_{0}", "00") , null);

		SoundManager.SetVolume();

		SoundManager.PlayBGM(m_battleData.Waves[0].BgmCueID);

		// Registers the menu opener as the back-key handler before locking back-key events.
		InputManager.BackKeyEventPush( m_BattleMenu.OnMenu );	//BackKeyのイベント設定

		InputManager.BackKeyEventLock( true );					//BackKeyイベントのロック

		//次はリソースのロード
		ChangeBattleMode(BattleMode.LoadResource);
	}

	#region モード中の関数
	#region ModeLoadResource
	/// <summary>
	/// リソースファイルの読み込み.
	/// </summary>
	private void ModeLoadResource()
	{
		// m_Coroutine guards against restarting the loader, because BattleUpdate calls this
		// handler every frame while the mode is LoadResource.
		if (m_Coroutine == null)
		{
			m_Coroutine = StartCoroutine(_ModeLoadResource());
		}
	}

	/// <summary>
	/// リソースファイルの読み込み.
	/// </summary>
	private IEnumerator _ModeLoadResource()
	{
		BattleLoadIterator iterator = new BattleLoadIterator();
		iterator.owner = this;
		return iterator;
	}

	/// <summary>
	/// ストーリーキャラの読み込み.
	/// </summary>
	private void LoadStoryChara(uint fileName, string charaName, int listIndex, StoryChara[] charaList, System.Action endcallback)
	{
		// The updater stores the array, the slot and the callback, so the created StoryChara can
		// be written into charaList[listIndex] before endcallback runs.
		CharaSlotUpdater updater = new CharaSlotUpdater();
		updater.CharaSlots = charaList;
		updater.SlotIndex = listIndex;
		updater.OnSlotUpdated = endcallback;

		Dictionary<string, object> param = new Dictionary<string, object>();
		param.Add("storage", fileName);
		param.Add("name", charaName);

		RequestParams request = new RequestParams(string.Empty, param);
		StoryChara.Create(request, transform, updater.ApplyCharaFormZeroUnflaggedFaceZero34);
	}
	#endregion

	#region ModeCreateResourceFirst
	/// <summary>
	/// 初キャラリソースを作成する.
	/// </summary>
	private void ModeCreateResourceFirst()
	{
		// Switching to Wait first keeps the mode from being re-entered; the last line of this
		// method then overrides it with CreateRessourceEveryTime.
		ChangeBattleMode(BattleMode.Wait);

		m_WaveEndObj.Initialize( null );

		// バトル背景(スプライトだけ張り付けるというか)
		m_BGCtr.Init(m_BgSprList[0]);

		// プレイヤー(キャラクター)
		List<BattleChara> charaList = new List<BattleChara>();

		// Each card's index selects the matching entry in every party resource array, so all of
		// those arrays must be at least LeadWaveEnemies.Count long.
		for (int i = 0; i < m_battleData.LeadWaveEnemies.Count; i++) {
			UserCardRecord partyPlayer = m_battleData.LeadWaveEnemies[i];
			BattlePlayer charaObj = BattleDataFactory.Instance.CreateBattlePlayerObj(BattleConfig.s_READONLY_TEST_PLAYER_CHARA_POSITION[i]);

			// キャラクター
			charaObj.Init(partyPlayer, m_CharaObjList[i], null, m_CharaThumSprList[i], m_CharaAtkEffList[i], m_CharaCrtAtkEffList[i], m_CharaCardSkillEffList[i], m_CardStandSprList[i]);
			charaList.Add(charaObj);
		}

		m_BtPlayerManager.Init(charaList);

		m_NowActChara = m_BtPlayerManager.GetBattleChara(0);

		// 敵
		if (m_BattleType == BattleType.StageBattle || m_BattleType == BattleType.CoopBattle) {
			List<BattleChara> charaList2 = new List<BattleChara>();

			// 生成数はCharaMaxに併せる
			for (int i = 0; i < BattleConfig.s_READONLY_CHARA_MAX; i++) {
				BattleEnemy obj = BattleDataFactory.Instance.CreateBattleEnemyObj(BattleConfig.s_READONLY_TEST_ENEMY_CHARA_POSITION[i]);
				obj.Init(null, null, null, null, null);
				charaList2.Add(obj);
			}

			m_BtEnemyManager.Init(charaList2);
		} else if (m_BattleType == BattleType.PvPBattle) {
			List<BattleChara> charaList2 = new List<BattleChara>();

			// PvPは参照しているデータで指定
			for (int i = 0; i < m_battleData.Waves[0].PvPEnemyCardList.Count; i++) {
				UserCardRecord partyEnemy = m_battleData.Waves[0].PvPEnemyCardList[i];
				BattlePvPEnemy charaObj = BattleDataFactory.Instance.CreateBattlePvPEnemyObj(BattleConfig.s_READONLY_TEST_ENEMY_CHARA_POSITION[i]);
				charaObj.Init(partyEnemy, m_PvPEnemyCharaObjList[i], m_PvPEnemyCardSprList[i], m_PvPEnemyCharaThumSprList[i], m_PvPEnemyAtkEffList[i], m_PvPEnemyCrtAtkEffList[i], m_PvPEnemyCardSkillEffList[i], m_PvPEnemyCardStandSprList[i]);
				charaList2.Add (charaObj);
			}

			m_BtEnemyManager.Init(charaList2);
		}

		string bg = string.Empty;
		int num = 0;
		int wave = 0;

		switch (m_BattleType) {
		case BattleType.StageBattle:

			// For a stage battle the header shows the area name and wave count from the master
			// table, falling back to an empty name and 1 wave when the area id is not found; num
			// is wave 0's m_MagniType cast to int.
			QuestAreaMaster area = MasterTable<QuestAreaMaster>.Get(m_AreaId.ToString());
			if (area != null) {
				bg = area.AreaName;
				wave = area.WaveCount;
			} else {
				bg = string.Empty;
				wave = 1;
			}

			num = (int)m_battleData.Waves [0].m_MagniType;

			break;

		case BattleType.PvPBattle:

			bg = m_battleData.EnemyUserName;
			num = 1;
			wave = 1;
			break;

		case BattleType.CoopBattle:

			bg = m_battleData.Waves [0].EnemyPartyDataList [0].RaidBossName;
			num = 1;
			wave = 1;
			break;

		default:

			break;
		}

		m_BattleUIMgr.SetEenemyArmyInfo(bg, num, wave);

		ChangeBattleMode(BattleMode.CreateRessourceEveryTime);
	}
	#endregion

	#region ModeCrateRessourceEveryTime
	/// <summary>
	/// Wave毎にリソース作成を行う
	/// </summary>
	private void ModeCrateRessourceEveryTime()
	{
		// バトルログ
		m_Battle_log = m_battleData.Waves[m_NowWaveNum].BattleLog;

		// まずは、敵を再作成する
		m_BtEnemyManager.Reset();

		// WAVEチェンジ演出の場合は読まない
		if (m_battleData.Waves[m_NowWaveNum].NextEventID != 3) {
			// Only stage and co-op battles rebuild enemies per wave; PvP keeps the enemies built
			// in ModeCreateResourceFirst.
			if (m_BattleType == BattleType.StageBattle || m_BattleType == BattleType.CoopBattle) {
				// 敵通常攻撃エフェクト呼び出し
				if (m_EnemyNowWaveAtkEffList.Count != 0) {
					// Clones from the previous wave are destroyed before the current wave's
					// templates are instantiated.
					for (int i = m_EnemyNowWaveAtkEffList.Count - 1; i >= 0; i--) {
						Destroy(m_EnemyNowWaveAtkEffList[i]);
		            }

					m_EnemyNowWaveAtkEffList.Clear();
				}

				for (int i = 0; i < m_EnemyAtkEffList[m_NowWaveNum].Length; i++) {
					GameObject obj = null;

					// A null template still adds a null entry, so the clone list lines up index
					// for index with the wave's template array.
					if (m_EnemyAtkEffList[m_NowWaveNum][i] != null) {
						obj = Instantiate(m_EnemyAtkEffList[m_NowWaveNum][i]) as GameObject;
						obj.SetActive(false);
					}

					m_EnemyNowWaveAtkEffList.Add(obj);
				}

				((BattleEnemyManager)m_BtEnemyManager).UpdateData(
					m_battleData.Waves[m_NowWaveNum].EnemyPartyDataList,
					m_EnemySprList[m_NowWaveNum],
					m_EnemyThumSprList[m_NowWaveNum],
					m_EnemyNowWaveAtkEffList,
					m_EnemyNowWaveAtkEffList);	// 暫定(敵はクリティカルする方が少ないだろう)
			}
		}

		int num = 0;

		switch (m_BattleType) {
		case BattleType.StageBattle:

			// Only stage battles take the wave number from the wave data; PvP and co-op always
			// show 1.
			num = (int)m_battleData.Waves [m_NowWaveNum].m_MagniType;

			break;

		case BattleType.PvPBattle:

			num = 1;
			break;

		case BattleType.CoopBattle:

			num = 1;
			break;

		default:

			break;
		}

		m_BattleUIMgr.SetNowWaveNo(num);

		SoundManager.PlayBGM(m_battleData.Waves [m_NowWaveNum].BgmCueID);

		ChangeBattleMode(BattleMode.Start);
	}
	#endregion

	#region ModeStart
	/// <summary>
	/// バトル開始前.
	/// </summary>
	private void ModeStart()
	{
		// スキップ演出チェック
		if (m_IsSkip) {
			// アニメーションを止める
			if (m_StartCoroutine != null) {
				// Skip jumps straight to ModeStartEnd, which clears m_StartCoroutine and enters
				// MainLoop.
				StopCoroutine(m_StartCoroutine);
			}

			ModeStartEnd();
			return;
		}

		// The null check lets a direction start only once per wave; on wave 0 the first-start
		// direction runs, then FirstStartEnd chains the wave direction and stores that coroutine
		// in the same field.
		if (m_StartCoroutine == null) {
			if (m_NowWaveNum == 0) {		// 最初のみ入る

				m_StartCoroutine = StartCoroutine(DirectingFirstStart(FirstStartEnd));
			} else {
				FirstStartEnd();
			}
		}
	}
	/// <summary>
	/// Completion callback of the first-start direction, and the direct path for later waves; it
	/// starts the wave direction, or ends the start phase at once when skipping.
	/// </summary>
	void FirstStartEnd(){

		// スキップ演出チェック
		if (m_IsSkip) {
			ModeStartEnd();
			return;
		}

		m_StartCoroutine = StartCoroutine(_ModeStart(ModeStartEnd));
	}
	/// <summary>
	/// Clearing m_StartCoroutine lets the next wave start its direction again, and resetting
	/// m_ModeState to Start makes ModeMainLoop begin by reading the current log entry.
	/// </summary>
	void ModeStartEnd(){
		m_StartCoroutine = null;

		m_ModeState = ModeState.Start;		// ここでこれが正

		ChangeBattleMode(BattleMode.MainLoop);
	}

	/// <summary>
	/// 開始演出から戦闘へ即座に移行する
	/// (演出に伴うコルーチンの破棄)
	/// </summary>
	private void EndStartMove(){
		// Only stops and snaps the UI to its main position when a start coroutine is recorded; the
		// field itself is left as it is.
		if (m_StartCoroutine != null) {
			StopCoroutine(m_StartCoroutine);
			m_BattleUIMgr.SetMainPosition();
		}
	}

	/// <summary>
	/// 初回開始演出のコルーチン.
	/// </summary>
	private IEnumerator DirectingFirstStart(System.Action endCallback)
	{	
		return BattleAutoDirecting(endCallback);
	}

	/// <summary>
	/// 開始演出のコルーチン.
	/// </summary>
	private IEnumerator _ModeStart(System.Action endCallback)
	{
		return DirectingWave(endCallback);
	}
	/// <summary>
	/// スキップか考慮して動きの停止を行う
	/// </summary>
	bool WaitSkipCheck(){
		if (m_IsSkip) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// ユニットスキル演出の呼び出し
	/// </summary>
	/// <param name="cardList">カードリスト</param>
	/// <param name="unitSkillDataList">ユニットスキル管理</param>
	/// <param name="charaCardSprList">キャラカード用スプライト</param>
	void DirectingUnitSkill(List<UserCardRecord> cardList , List<ApiRequestModel> unitSkillDataList , Sprite[] charaCardSprList , Action endCallback){
		// Only the first s_READONLY_UNITSKILL_MAX_NUM entries of cardList are read, so it must
		// have at least that many. For example, with a maximum of 3 and cards [A, null, B], num is
		// 2, eyeList is [A's eye position, 0, B's eye position] and the empty slot gets chara id
		// 0.
		int num = 0;
		float[] eyeList = new float[ BattleConfig.s_READONLY_UNITSKILL_MAX_NUM ];
		uint[] mstCharaIdList = new uint[ BattleConfig.s_READONLY_UNITSKILL_MAX_NUM ];
	    for( int i = 0 ; i < BattleConfig.s_READONLY_UNITSKILL_MAX_NUM ; ++i ){
	        if (cardList[i] != null)
	        {
	            ++num;
				eyeList [i] = (float)cardList[i].Card.CardEyePos;
				mstCharaIdList [i] = cardList[i].Chara.CharaId;
	        }
	        else
	        {
				eyeList [i] = (float)0.0f;
				mstCharaIdList [i] = 0u;
	        }
	    }

		Hashtable hash = new Hashtable();
		hash.Add("num", num);
		hash.Add("charaCardList", charaCardSprList);
		hash.Add("unitskillDaraList", unitSkillDataList);
		hash.Add("eyePosList", eyeList );
		hash.Add("mstCharaIdList" , mstCharaIdList );

		BattleCutInManager.Instance.StartCutIn(BattleCutInManager.CutInType.UnitSkill, hash , endCallback );
	}
		
	/// <summary>
	/// ワールドボス以外のボス演出予定
	/// </summary>
	private IEnumerator DirectingEnemyAppearZako(){
		BattleSequenceEnumerator iterator = new BattleSequenceEnumerator();
		iterator.Owner = this;
		return iterator;
	}

	/// <summary>
	/// ワールドボスでのボス演出予定
	/// </summary>
	private IEnumerator DirectingEnemyAppearBoss(){
		return WaveIntroSequence();
	}

	/// <summary>
	/// ワールドボス討伐演出(このタイミングで入れたｱｲﾃﾑ報酬取得演出を行う)
	/// </summary>
	private IEnumerator DirectingGetItemOnly(){
		return GetItemOnlyRoutine();
	}

	/// <summary>
	/// PvP開始演出.
	/// </summary>
	private IEnumerator DirectiongPvPStart(){
		return BattleIntroRoutine();
	}
	#endregion

	#region ModeMainLoop
	/// <summary>
	/// バトルのアップデート処理
	/// </summary>
	private void ModeMainLoop()
	{
		// Per log entry the sub-state goes from Start, when the entry is read and dispatched, to
		// Wait while its direction plays, to End when the direction callback fires, and End
		// advances to the next entry and returns to Start.
		if (m_ModeState == ModeState.Start)
		{
			// ラウンドを終了できるか
			if (m_battleData.Waves[m_NowWaveNum].NextEventID == 3) {
				m_ModeState = ModeState.Start;
				ChangeBattleMode(BattleMode.Win);
				return;
			}

			// バトルログの再生開始
			if (m_Battle_log.Count <= m_NowBattleLogCount) {
				return;
			}

			switch ((BattleConfig.LOG_ALIVE_STATE)m_Battle_log[m_NowBattleLogCount].AnnihilationType) {

			// ターゲットが生きてる時
			case BattleConfig.LOG_ALIVE_STATE.Alive:
				// バトルへ
				m_ModeState = ModeState.Wait;
				Battle();
				break;

			// 味方が残ってない時
			case BattleConfig.LOG_ALIVE_STATE.PlayerDead:
				m_ModeState = ModeState.Start;
				ChangeBattleMode(BattleMode.Lose);
				break;

			// 敵が残ってない時
			case BattleConfig.LOG_ALIVE_STATE.EnemyDead:
				m_ModeState = ModeState.Start;
				ChangeBattleMode(BattleMode.Win);
				break;

			default:
				break;
			}
		}
		else if (m_ModeState == ModeState.End)
		{
			// 次のバトルログを進める
			m_NowBattleLogCount++;
			// ターンが変わったらターン数を進める
			if (m_NowBattleLogCount < m_Battle_log.Count && m_Battle_log[m_NowBattleLogCount].BattleTurn != m_Battle_log[m_NowBattleLogCount - 1].BattleTurn)
			{
				m_NowTurn++;
			}

			m_ModeState = ModeState.Start;


		}
		else if (m_ModeState == ModeState.Wait)		// 演出やら計算をスキップするならここで
		{
			// A skip turns on while a direction is running, so ending the entry here means the
			// next frame moves on without waiting for the callback.
			if (m_IsSkip)
			{
				m_ModeState = ModeState.End;
				return;
			}
		}
	}

	/// <summary>
	/// バトルログを解析してバトルを実行する.
	/// </summary>
	private void Battle()
	{
		BattleActionRecord btLog = m_Battle_log[m_NowBattleLogCount];

		// Each handler sets m_ModeState to End, either at once when skipping or from its direction
		// callback.
		switch ((BattleConfig.LOG_COMMAND_TYPE)((int)btLog.ActionType))
		{
		case BattleConfig.LOG_COMMAND_TYPE.Attack:
			Attack(btLog);
			break;

		case BattleConfig.LOG_COMMAND_TYPE.Heal:
			Heal(btLog);
			break;

		case BattleConfig.LOG_COMMAND_TYPE.Skill:
			Skill(btLog);
			break;

		case BattleConfig.LOG_COMMAND_TYPE.DoubleAttack:
			DoubleAttack(btLog);
			break;


		default:
			break;
		}
	}

	private List<BattleChara> GetTargetChara(BattleActionRecord btLog, BattleConfig.TargetTeam targetTeam, bool allFlag = false)
	{
		// The result always has s_READONLY_CHARA_MAX entries, with slot i filled only when
		// TargetIds contains i + 1; for TargetIds {1, 3} it is [chara0, null, chara2, null, ...].
		// A team other than Player or Enemy yields only nulls.
		List<BattleChara> targetCharaList = new List<BattleChara>();

		for (int i = 0; i < BattleConfig.s_READONLY_CHARA_MAX; i++) {
			BattleChara target = null;

			if (btLog.TargetIds.Contains((uint)(i + 1))) {		// それぞれのIDの中で i + 1 となっているので
				switch (targetTeam) {
				case BattleConfig.TargetTeam.Player:

					target = m_BtPlayerManager.GetBattleChara(i);
					break;

				case BattleConfig.TargetTeam.Enemy:

					target = m_BtEnemyManager.GetBattleChara(i);
					break;

				default:
					break;
				}
			}

			targetCharaList.Add(target);
		}

		return targetCharaList;
	}

	private BattleConfig.TargetTeam GetTargetTeam(BattleConfig.TargetTeam playerTeam)
	{
		// Maps the acting team to the opposing team; any other value maps to None.
		BattleConfig.TargetTeam targetTeam = BattleConfig.TargetTeam.None;

		switch (playerTeam)
		{
		case BattleConfig.TargetTeam.Player:
			targetTeam = BattleConfig.TargetTeam.Enemy;
			break;

		case BattleConfig.TargetTeam.Enemy:
			targetTeam = BattleConfig.TargetTeam.Player;
			break;
		default:
			break;
		}

		return targetTeam;
	}

	private void Attack(BattleActionRecord btLog)
	{
		BattleConfig.TargetTeam targetTeam = GetTargetTeam((BattleConfig.TargetTeam)btLog.PlayerTeam);
		List<BattleChara> targetCharaList = GetTargetChara(btLog, targetTeam);

		//スキップが行われたら、値を動作させる
		if (m_IsSkip) {

			uint[] nextState = null;

			if (targetTeam == BattleConfig.TargetTeam.Enemy) {
				nextState = btLog.EnemyHpValues;
			} else {
				nextState = btLog.UserHpValues;
			}

			SetDamageOnly(btLog, targetCharaList , nextState );

			m_ModeState = ModeState.End;
			return;
		}

		BattleCharaManager battleCharaManager = null;
		// PlayerTeam 0 selects the player's manager; any other value selects the enemy manager.
		if (btLog.PlayerTeam == 0) {
			battleCharaManager = m_BtPlayerManager;
		} else {
			battleCharaManager = m_BtEnemyManager;
		}

		// Only the player's attacks update m_NowActChara with the character the manager returns;
		// enemy attacks leave it as it was.
		if (btLog.PlayerTeam == 0) {
			m_NowActChara = battleCharaManager.DirectingAttack(
				btLog.FirstPlayerId , targetCharaList , btLog.DamageLists , btLog.TargetStates , btLog.CriticalType ,
				() => {
					m_ModeState = ModeState.End;
				}
			);
		} else {
			battleCharaManager.DirectingAttack(
				btLog.FirstPlayerId , targetCharaList , btLog.DamageLists , btLog.TargetStates , btLog.CriticalType ,
				() => {
					m_ModeState = ModeState.End;
				}
			);
		}
	}
	#endregion
	#endregion

	/// <summary>
	/// 動作モードを切り替える. BattleUpdate が次にそのモードの処理を回す.
	/// </summary>
	private void ChangeBattleMode(BattleMode mode)
	{
		m_BattleMode = mode;
	}

	/// <summary>
	/// リタイア: 演出を止め、負けとしてリザルトを送り、バトルのリソースを解放してバトルを選んだメニューへ戻る
	/// (コンティニューを断った負けと同じ).
	/// </summary>
	public void Retire()
	{
		// StopAllCoroutines stops every coroutine on this component, and the Wait mode keeps
		// BattleUpdate idle until the Lose result callback switches to ReleaseResource.
		StopAllCoroutines();
		ChangeBattleMode(BattleMode.Wait);
		APIResult(BattleConfig.BattleResultType.Lose, () => ChangeBattleMode(BattleMode.ReleaseResource));
	}

	/// <summary>リザルトの応答をまだ受け取っていなければ true.</summary>
	public bool IsNullResultData()
	{
		return m_ResultData == null;
	}

	/// <summary>
	/// バトルのリソースを解放してメインメニューのシーンへ戻り、menuId のメニューを開く.
	/// </summary>
	private void LoadMenuSceneAndAllReleaseResource(SceneId menuId, Dictionary<string, object> param)
	{
		// UnloadUnusedAssets runs after the battle's resources are released, so the released
		// assets can be unloaded before the scene changes.
		AllReleaseResource();
		Resources.UnloadUnusedAssets();
		// A null param gets a new dictionary; a given one is changed in place, and any existing
		// open_menu entry is overwritten.
		Dictionary<string, object> args = param ?? new Dictionary<string, object>();
		args["open_menu"] = menuId;
		UnitySceneManager.LoadScene(SceneName.MainMenu, args, false);
	}
}
