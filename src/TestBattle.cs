/*
 * Starts a test battle: Start sets up the user session, sound volumes and music, then fades out
 * and calls BattleStart, which loads the Battle scene additively, loads master data and runs
 * quest_start. After a short wait, quest_start reads the "quest_start" JSON and hands a stage
 * battle for area 101 to the BattleManager. The request methods post a Hashtable of parameters to
 * an API endpoint and, on success, start NewBattle with the response as a QuestStage.
 */
using UnityEngine;
using System.Collections;

public class TestBattle : SingletonMonoBehaviour<TestBattle>
{
	[Header(@"TEST スキルエフェクト")]
	public CutInChild m_SkillEffPref;


	/*! 開発 サウンド・Bgm共にON で開始*/
	private void Start ()
	{
		UserSession.Initialize();
		UserSession.Load(null);
		UserSession.GetConfig().BgmVolume = 5;
		UserSession.GetConfig().SeVolume = 5;
		UserSession.GetConfig().VoiceVolume = 5;

		// Music is installed only when no SoundManager instance is set yet, so an existing one is
		// kept.
		if (!SingletonMonoBehaviour<SoundManager>.SharedInstanceSet)
		{
			SoundManager.InstallMusic(false);
		}

		// BattleStart is passed as the fade-out's callback, so scene and data loading start only
		// when that callback runs.
		ScreenManager.FadeOut(BattleStart);
	}

	/// <summary>TSV読み込みスタート</summary>
	private void BattleStart()
	{
		ApplicationHelper.LoadSceneAdditive("Battle");
		MasterLoadManager.DataAllLoad();
		StartCoroutine(quest_start());
	}

	IEnumerator quest_start()
	{
		// The wait lets frames pass after the additive scene load before the callback uses the
		// BattleManager instance.
		yield return new WaitForSeconds(0.1f);

		StartCoroutine(SpriteLoader.LoadJson("quest_start", (id, handle, data) =>
		{
			SettingsReader reader = new SettingsReader(data);
			// The stage data is taken from the "result" entry of the loaded JSON.
			QuestStage body = new QuestStage(reader.ReadValue<object>("result"));
			SingletonMonoBehaviour<BattleManager>.Instance.InitBattleData(body, 101, BattleManager.BattleType.StageBattle);
		}));
	}

	/// <summary>A button's battle: the Battle scene the last one played in goes, a new one is loaded as BattleStart
	/// loads it (a BattleManager takes one battle's data, in its Init mode), and the data is handed on as quest_start does.</summary>
	IEnumerator NewBattle(QuestStage body, uint areaID, BattleManager.BattleType battleType)
	{
		// Unloading before loading keeps a single Battle scene loaded rather than two side by
		// side.
		SceneLoader.UnloadSceneByName("Battle");
		ApplicationHelper.LoadSceneAdditive("Battle");
		yield return new WaitForSeconds(0.1f);
		SingletonMonoBehaviour<BattleManager>.Instance.InitBattleData(body, areaID, battleType);
	}

	IEnumerator RequestFailed()
	{
		Debug.Log("Failed");
		yield return null;
	}

	/// <summary>バトルデータ読み込み</summary>
	private void StratBattleData()
	{

		Hashtable Req = new Hashtable();
		Req.Add("userID", 9);
		Req.Add("deckID", 1);
		Req.Add("enemyUserID", 1);

		Api.Request(
				"pvp/generator",
				Req,
				(resp) =>
				{
					Debug.Log("Success");

					QuestStage body = new SelectionPanel(resp);
					StartCoroutine(NewBattle(body, 0, BattleManager.BattleType.PvPBattle));
				},
				RequestFailed,
					true
		);
	}

	/// <summary>バトルデータ読み込み</summary>
	private void BattleLoad()
	{
		// CurrentSession is set to 1 here and then sent as userID.
		UserSession.CurrentSession = 1;

		Hashtable Req = new Hashtable();
		Req.Add("userID", UserSession.CurrentSession);
		Req.Add("areaID", 101);
		Req.Add("deckID", 1);
		Req.Add("helpUserID", 2);
		Req.Add("helpCardID", 101);

		Api.Request(
				"battle/generator",
				Req,
				(resp) =>
				{
					Debug.Log("Success");

					QuestStage body = new QuestStage(resp);
					StartCoroutine(NewBattle(body, 101, BattleManager.BattleType.StageBattle));
				},
				RequestFailed,
					true
		);
	}

	/// <summary>バトルデータ読み込み</summary>
	private void EventRaidLoad()
	{

		Hashtable Req = new Hashtable();
		Req.Add("userID", UserSession.CurrentSession);
		Req.Add("deckID", 1);
		Req.Add("helpUserID", 53);
		Req.Add("mstCardID1", 10001);
		Req.Add("mstCardID2", 10001);
		Req.Add("mstCardID3", 10001);
		Req.Add("mstCardID4", 10001);
		Req.Add("mstCardID5", 10001);

		Api.Request(
				"eventRaid/bossGenerator",
				Req,
				(resp) =>
				{
					Debug.Log("Success 2");

					QuestStage body = new QuestStage(resp);
					StartCoroutine(NewBattle(body, 101, BattleManager.BattleType.CoopBattle));
				},
				RequestFailed,
					true
		);
	}
}
