/*
 * Story scene that reads its launch parameters, starts the scenario, and returns to the main menu
 * when the scenario reports it has finished. Each parameter comes from the hash passed to Init,
 * then from the static Hash, then from a default. StoryEnd may run a tutorial step and show a
 * first-clear reward popup whose close callback calls Next. Next copies any back data into a new
 * hash, adds the menu to open, and loads the main menu scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryScene : BaseScene
{
	/// <summary> アクセス用キー　ストーリー名</summary>
	static public Dictionary<string, object> Hash = new Dictionary<string, object>();
	static private readonly string KEY_STORYNAME = "story_name";
	static private readonly string KEY_BACKMENU = "back_menu";
	static private readonly string KEY_FIRSTREWARD = "first_rewards";
	static private readonly string KEY_BACKDATA = "back_data";
	static private readonly string KEY_TYPE = "type";
	static private readonly string KEY_STORYID = "story_id";
	static private readonly string KEY_VOICEID = "id";

	/// <summary>
	/// シーンのリスト
	/// </summary>
	public enum StoryType
	{
		/// <summary> メイン </summary>
		MAIN,
		/// <summary>ボーナスストーリー</summary>
		CARD,
		/// <summary>イベントストーリー</summary>
		EVENT,
		/// <summary> リリックアウェイ </summary>
		AWAY,
		/// <summary>擬似スキンシップ</summary>
		SKINSHIP,
		/// <summary> 覚醒解放ストーリー </summary>
		AWAKENING,
		/// <summary>チュートリアル</summary>
		TUTORIAL,
		/// <summary>その他</summary>
		OTHER,
		/// <summary> デバッグ用 </summary>
		DEBUG
	}

	[SerializeField] private bool test;
	[SerializeField] private GameObject testCommonObj;

	[SerializeField]
	private GameObject m_StoryMenuObj;
	[SerializeField]
	private StoryScenario m_Scenario;
	[SerializeField] private string testscriptName = "Test";
	static private string story_Name;
	static private System.Action end_CallBack;
	private string m_StoryName;
	private SceneId m_BackManu;
	private List<GameDataRecord> m_Reward = null;
	private Dictionary<string, object> m_BackData = null;

	void Start()
	{
	}

	private void OnDestroy()
	{
		// The story menu object is handed to UnitySceneManager.SetObjParentRoot in Init, so it is
		// destroyed here together with this scene.
		Destroy(m_StoryMenuObj);
	}

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);

		// 他画面が乗ったままこの画面に入ってくることがあるのでBGMを止める

		SoundManager.StopBGM(false);

		// Example: if the passed hash has no story_name but Hash does, Hash's value is used; if
		// neither has it, the name is an empty string.
		story_Name = ParamReader.GetValue<string>(hash, KEY_STORYNAME, ParamReader.GetValue<string>(Hash, KEY_STORYNAME, string.Empty));
		m_BackManu = ParamReader.GetValue<SceneId>(hash, KEY_BACKMENU, ParamReader.GetValue<SceneId>(Hash, KEY_BACKMENU, SceneId.MainMenu));
		m_Reward = ParamReader.GetValue<List<GameDataRecord>>(hash, KEY_FIRSTREWARD, ParamReader.GetValue<List<GameDataRecord>>(Hash, KEY_FIRSTREWARD, null));
		m_BackData = ParamReader.GetValue<Dictionary<string, object>>(hash, KEY_BACKDATA, ParamReader.GetValue<Dictionary<string, object>>(Hash, KEY_BACKDATA, null));
		StoryType type = ParamReader.GetValue<StoryType>(hash, KEY_TYPE, ParamReader.GetValue<StoryType>(Hash, KEY_TYPE, StoryType.OTHER));
		uint storyId = ParamReader.GetValue<uint>(hash, KEY_STORYID, ParamReader.GetValue<uint>(Hash, KEY_STORYID, 0u));
		uint chId = ParamReader.GetValue<uint>(hash, KEY_VOICEID, ParamReader.GetValue<uint>(Hash, KEY_VOICEID, 0u));

		// StoryEnd is passed as the completion callback, so everything after the story runs from
		// there.
		m_Scenario.Init(story_Name, StoryEnd, type, storyId, chId);

		CommonUI.Hide();
		UnitySceneManager.SetObjParentRoot(m_StoryMenuObj);
	}


	/// <summary>
	/// ストーリー終了
	/// </summary>
	private void StoryEnd(bool isNotScenario)
	{
		// 初回ストーリー再生のフラグがAT_STORY_STARTの場合はチュートリアル進行
		if (TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.Story_0_1_Run) || TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.SkinshipADVRun))
		{
			TutorialManager.TutorialProcessRun();
		}

		// The popup is skipped when there are no first-clear rewards or the callback reported
		// isNotScenario; Next is then called at once.
		if (m_Reward != null && m_Reward.Count > 0 && isNotScenario == false)
		{
			PopupADVReward popupADVReward = PopupManager.ShowPopupADVReward(TextLocalizer.GetText(TextKeys.FHANJKPEOBJ, string.Empty), TextLocalizer.GetText(TextKeys.JOMJDAILADK, string.Empty), m_Reward, delegate ()
			{
				Next();
			});
			PopupManager.SetFrontHierarchy(popupADVReward);
		}
		else
		{
			Next();
		}
	}

	/// <summary>
	/// 次の画面を開く
	/// </summary>
	private void Next()
	{
		ScreenManager.LoadingInstance.ShowCanvas();

		// デバッグメニューの指定があったらそっちにまず飛ぶ
		if (DebugMenu.ReturnBootScene(m_BackManu))
		{
			ScreenManager.FadeIn(null);
			return;
		}

		Dictionary<string, object> hash = new Dictionary<string, object>();

		if(m_BackData != null)
        {
			// Back data entries are copied into the new hash first, so the main menu receives them
			// along with open_menu.
			List<string> key = new List<string>(m_BackData.Keys);
			for (int i = 0; i < key.Count; i++)
			{
				hash[key[i]] = m_BackData[key[i]];
			}
		}

		hash.Add("open_menu", m_BackManu);
		UnitySceneManager.LoadScene(SceneName.MainMenu, hash, true);
	}
}
