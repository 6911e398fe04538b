using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// ストーリーのシナリオを管理するクラス
/// </summary>
public partial class StoryScenario : MonoBehaviour
{
	/// <summary>
	/// This is the default auto-play delay before the next command.
	/// </summary>
	private static readonly float DEF_WAIT_TIME = 1.5f;
	private static readonly float SPEED_UP_TIME = 0.1f;
	
	[SerializeField]
	private StoryComChara m_ComChara;
	[SerializeField]
	private StoryComBack m_ComBack;
	[SerializeField]
	private StoryComEffect m_ComEffect;
	[SerializeField]
	private StoryComText m_ComText;
	[SerializeField]
	private StoryComItem m_ComItem;
	[SerializeField]
	private StorySound m_ComSound;


	[SerializeField]
	private StoryMaster m_master;

	[SerializeField]
	private StoryMenu m_Menu;

	[SerializeField]
	private GameObject m_tapArea;

	[SerializeField]
	private GameObject m_EndObj;

	[SerializeField]
	private Image m_FlashImage;

	[SerializeField]
	private SepiaTone m_Sepia;

	[SerializeField]
	private Text m_EndText;

	[SerializeField]
	private UtilObjectMove m_EndTextMove;
	

	private static StoryScenario instance;
	private string m_scenario_Name;

	private System.Action<bool> m_callback;
	private List<RequestParams> m_scenario_list = null;


	private int m_nowCommand_cnt = 0;
	private float m_NextWaitTime;

	private bool m_isTouchPeekTime;

	private bool m_IsEndTextShow = false;

	private StoryScene.StoryType m_StoryType;
	private uint m_StoryID;
	private uint m_ScenarioPathID;

	private TextState m_TextState;

	private VoiceState m_VoiceState;

	public static bool IsSpeedUp
	{
		get
		{
			if (instance == null) return false;
			return instance.m_Menu.IsSpeedUp;
		}
	}
	public static bool IsAut
	{
		get
		{
			if (instance == null) return false;
			return instance.m_Menu.IsAut;
		}
	}
	public static float PlaySpeed
	{
		// Every scaled duration is multiplied by this value, which is 1 unless speed-up is on.
		get { return IsSpeedUp ? UiConstants.DefaultScale : 1f; }
	}
	public static bool IsOpenMenu
	{
		get
		{
			if (instance == null) return false;
			return instance.m_Menu.IsOpen;
		}
	}

	private void Start()
	{
		// The static properties and isTextFull read this. Until Start has run, isTextFull would
		// throw, so Init must come after Start.
		instance = this;

		m_VoiceState = VoiceState.End;
	}

	/// <summary>
	/// 最初に１度だけ読んでください
	/// </summary>
	public void Init(string _scenario, System.Action<bool> _callback, StoryScene.StoryType _type, uint _storyId, uint _id)
	{
		m_scenario_Name = _scenario;
		m_callback = _callback;
		m_NextWaitTime = DEF_WAIT_TIME;
		m_StoryType = _type;
		m_StoryID = _storyId;
		m_ScenarioPathID = _id;

		isTextFull(false);

		ScreenManager.LoadingInstance.AddCount();

		StartCoroutine(Init());
	}

	/// <summary>
	/// 初期化処理
	/// </summary>
	IEnumerator Init()
	{
		m_scenario_list = new List<RequestParams>();
		var x = false;
		m_master.GetScenarioList(m_scenario_Name, Resultcallback);
		while (x == false)
		{
			yield return null;
		}

		void Resultcallback(List<RequestParams> _commandData)
		{
			m_scenario_list = _commandData;

			x = true;
		}

		// A null list ends the scene through the callback with true, and no resources are loaded.
		if (m_scenario_list == null)
		{
			m_callback(true);
			yield break;
		}

		// Run starts at index 1, so the entry at index 0 is never dispatched. LoadResource still
		// scans every entry, including that one.
		m_nowCommand_cnt = 1;

		yield return StartCoroutine(LoadResource());

		Run();

		ScreenManager.LoadingInstance.SubCount();
		ScreenManager.LoadingInstance.HideGauge();
		ScreenManager.FadeEnabled = true;
	}

	private void Update()
	{
		
		// Auto-play advances only when both the text and the voice have finished and the menu is
		// closed. It waits m_NextWaitTime before running the next command.
		if (m_Menu.IsAut && IsOpenMenu == false && m_TextState == TextState.End && m_VoiceState == VoiceState.End)
		{
			Next(true);
			SoundManager.StopAllVoice();
			m_ComItem.OnTouchTextEnd();
			m_ComChara.EmotionHide();
		}


		// The end marker appears once every command has been dispatched and the text and voice
		// have finished.
		if (m_TextState == TextState.End && m_VoiceState == VoiceState.End
			&& m_scenario_list.Count <= m_nowCommand_cnt)
		{
			m_EndObj.SetActive(true);
		}
	}

	/// <summary>
	/// リソース読み込み
	/// </summary>
	private IEnumerator LoadResource()
	{
		StoryManager.Instance.OpenLoadResource();

		// After each load that reports true, the loop yields one frame, which spreads the loads
		// over frames. A voice always yields, and a still waits for its own coroutine.
		foreach (var item in m_scenario_list)
		{
			switch (item.Endpoint)
			{
				case "chara_new":
					if (m_ComChara.chara_new(item.Parameters) == true)
					{
						yield return null;
					}
					break;
				case "chara_form":
					if (m_ComChara.chara_form(item.Parameters) == true)
					{
						yield return null;
					}
					break;
				case "chara_face":
					if (m_ComChara.chara_face(item.Parameters) == true)
					{
						yield return null;
					}
					break;
				case "emotion_show":
					if (m_ComChara.emotion_load(item.Parameters) == true)
					{
						yield return null;
					}
					break;

				case "voice":
					m_ComChara.VoiceLoad(item.Parameters);
					yield return null;
					break;

				case "bg_new":
					if (m_ComBack.bg_new(item.Parameters) == true)
					{
						yield return null;
					}
					break;

				case "cg_new":
					if (m_ComBack.cg_new(item.Parameters) == true)
					{
						yield return null;
					}
					break;

				case "item_new":
					if (m_ComItem.item_new(item.Parameters) == true)
					{
						yield return null;
					}
					break;

				case "effect_show":
					if (EffectManager.Instance.LoadEffect(item.Parameters))
					{
						yield return null;
					}
					break;

				case "still_new":
					yield return StartCoroutine(m_ComEffect.LoadStill(item.Parameters));
					break;
			}
		}

		StoryManager.Instance.CloseLoadResource();
	}


	/// <summary>
	/// 次のコマンド
	/// </summary>
	private void Run()
	{
		if (m_scenario_list.Count <= m_nowCommand_cnt)
		{
			ScenarioEnd();
			return;
		}

		RequestParams temp = m_scenario_list[m_nowCommand_cnt];
		// The counter moves past this entry before dispatch, so a handler sees m_nowCommand_cnt as
		// its own index plus one. The command at index 4 sees 5, and that is the value it hands to
		// CommandEnd.
		m_nowCommand_cnt++;

		// Dispatch goes by name to a method on this GameObject, so each handler name must match
		// its Endpoint string exactly. For an unknown name, no handler calls CommandEnd or Next.
		SendMessage(temp.Endpoint, temp.Parameters);
	}

	/// <summary>
	/// 次のコマンドを呼ぶ関数
	/// </summary>
	public void Next(bool wait = false)
	{
		// Clearing the state here keeps Update's auto-play branch from calling Next again on every
		// frame while the delayed NextRun is pending.
		m_TextState = TextState.None;

		StartCoroutine(NextRun(wait ? m_NextWaitTime : 0));
	}

	IEnumerator NextRun(float _time)
	{
		if (_time < Mathf.Epsilon)
		{
			Run();
			yield break;
		}

		yield return new WaitForSeconds(_time);

		Run();
	}

	IEnumerator WaitNextRun(float _waitTime)
	{
		yield return new WaitForSeconds(_waitTime);

		Next(false);
	}

	/// <summary>
	/// A completion only advances when its captured count still equals the live counter. A late
	/// callback from a command already passed by a tap or a skip is then ignored instead of
	/// advancing twice.
	/// </summary>
	void CommandEnd(int cmdCnt)
	{
		if (cmdCnt == m_nowCommand_cnt)
		{
			Next(false);
		}
	}

	void text(object obj)
	{
		Dictionary<string, object> temp = obj as Dictionary<string, object>;

		var isLipSync = m_ComChara.StartLipSync();

		isTextFull(true);

		m_TextState = TextState.Play;
		m_ComText.Run(temp, () =>
		{
			m_TextState = TextState.End;
			m_ComChara.StopLipSync();
		}, isLipSync);
	}

	void text_config(object obj)
	{
		Dictionary<string, object> temp = obj as Dictionary<string, object>;

		m_ComText.SetConfigration(temp);

		CommandEnd(m_nowCommand_cnt);
	}

	void voice(object obj)
	{
		StartCoroutine(PlayVoice(obj));
		// The voice plays on under the next command (the text that it speaks).
		CommandEnd(m_nowCommand_cnt);
	}

	IEnumerator PlayVoice(object obj)
	{
		var dic = obj as Dictionary<string, object>;
		var name = "";
		GlobalDefine.Voice.Actor type;

		// A missing name falls back to "00", and a missing type falls back to STORY.
		if (dic.ContainsKey("name"))
		{
            name = dic["name"] as string;
		}
		else
		{
			name = "00";
		}
		if (dic.ContainsKey("type"))
		{
			type = DataMng.GetVoiceActorType(dic["type"] as string);
		}
		else
		{
			type = GlobalDefine.Voice.Actor.STORY;
		}

		var cv = m_ComChara.GetSpeakCVName();

		// This state gates both auto-play and the end marker, alongside m_TextState.
		m_VoiceState = VoiceState.Play;
		yield return StartCoroutine(SoundManager.PlayVoice(name, type, cv));
		m_VoiceState = VoiceState.End;
	}

	void play_bgm(object obj)
	{
		Dictionary<string, object> temp = obj as Dictionary<string, object>;
		m_ComSound.PlayBGM(temp);

		CommandEnd(m_nowCommand_cnt);
	}

	void play_se(object obj)
	{
		Dictionary<string, object> temp = obj as Dictionary<string, object>;

		var tempCnt = m_nowCommand_cnt;
		// With speed-up on, the sound is not played and the scene moves on at once. Otherwise it
		// waits for the sound to finish.
		if (IsSpeedUp == false)
		{
			m_ComSound.PlaySE(temp, () =>
			{
				CommandEnd(tempCnt);
			});
		}
		else
		{
			CommandEnd(tempCnt);
		}
	}

	void stop_se(object obj)
	{
		Dictionary<string, object> temp = obj as Dictionary<string, object>;

		m_ComSound.StopSE(temp);

		CommandEnd(m_nowCommand_cnt);
	}

	void set_names(object obj)
	{
		Dictionary<string, object> temp = obj as Dictionary<string, object>;
		m_ComText.SetName(ParamReader.GetValue<string>(temp, "name", string.Empty));
		m_ComChara.SetSpeakChara(ParamReader.GetValue<string>(temp, "chara", string.Empty));
		CommandEnd(m_nowCommand_cnt);
	}

	void chara_new(object obj)
	{
		CommandEnd(m_nowCommand_cnt);
	}

	void chara_show(object obj)
	{
		Dictionary<string, object> temp = obj as Dictionary<string, object>;
		// The count is captured now so that the later callback is checked against this command,
		// not whatever is current then.
		var tempCnt = m_nowCommand_cnt;
		m_ComChara.Show(temp, () =>
		{
			CommandEnd(tempCnt);
		});
	}

	void chara_hide(object obj)
	{
		Dictionary<string, object> temp = obj as Dictionary<string, object>;

		var tempCnt = m_nowCommand_cnt;
		m_ComChara.Hide(temp, () =>
		{
			CommandEnd(tempCnt);
		});
	}

	void chara_form(object obj)
	{
		Dictionary<string, object> temp = obj as Dictionary<string, object>;

		m_ComChara.ChangeForm(temp);

		CommandEnd(m_nowCommand_cnt);
	}

	void chara_face(object obj)
	{
		Dictionary<string, object> temp = obj as Dictionary<string, object>;

		m_ComChara.ChangeFece(temp);

		CommandEnd(m_nowCommand_cnt);
	}

	void emotion_show(object obj)
	{
		Dictionary<string, object> temp = obj as Dictionary<string, object>;

		m_ComChara.EmotionShow(temp);

		CommandEnd(m_nowCommand_cnt);
	}

	void bg_new(object obj)
	{
		CommandEnd(m_nowCommand_cnt);
	}

	void bg_show(object obj)
	{
		Dictionary<string, object> temp = obj as Dictionary<string, object>;
		var tempCnt = m_nowCommand_cnt;
		m_ComBack.Show(temp, () =>
		{
			CommandEnd(tempCnt);
		}, _isFade =>
		{
			// The tap area is off while the background fades.
			SetTapAreaActive(_isFade == false);
		});
	}

	void cg_new(object obj)
	{
		CommandEnd(m_nowCommand_cnt);
	}

	void item_new(object obj)
	{
		CommandEnd(m_nowCommand_cnt);
	}

	void item_show(object obj)
	{
		Dictionary<string, object> temp = obj as Dictionary<string, object>;

		// The item display uses the text state, so it waits for a tap or auto-play the same way
		// text does.
		m_TextState = TextState.Play;
		m_ComItem.Show(temp, () =>
		{
			m_TextState = TextState.End;
		});
	}

	void item_hide(object obj)
	{
		m_ComItem.Hide(true);
		CommandEnd(m_nowCommand_cnt);
	}

	void shake(object obj)
	{
		Dictionary<string, object> temp = obj as Dictionary<string, object>;


		var x = ParamReader.GetValue<float>(temp, "x", 0f);
		var y = ParamReader.GetValue<float>(temp, "y", 0f);
		var time = ParamReader.GetValue<float>(temp, "time", 0f);

		var chara = ParamReader.GetValue<string>(temp, "chara", string.Empty);
		var bg = ParamReader.GetValue<bool>(temp, "bg", false);
		var item = ParamReader.GetValue<bool>(temp, "item", false);
		var baloon = ParamReader.GetValue<bool>(temp, "baloon", false);

		var wait = ParamReader.GetValue<bool>(temp, "wait", true);


		// When no target is named, everything shakes, with chara set to "All".
		if (chara == string.Empty && bg == false && item == false && baloon == false)
		{
			item = bg = baloon = true;
			chara = "All";
		}

		time *= PlaySpeed;

		if (string.IsNullOrEmpty(chara) == false)
		{
			m_ComChara.Shake(chara, x, y, time);
		}

		if (bg == true)
		{
			m_ComBack.Shake(x, y, time);
		}

		if (item == true)
		{

		}

		if (baloon == true)
		{
			m_ComText.Shake(x, y, time);
			m_Menu.Shake(x, y, time);
		}

		// With wait, the next command runs 0.1s after the shake ends. For example, time 1 at
		// PlaySpeed 1 gives 1.1s.
		StartCoroutine(WaitNextRun(wait ? time + 0.1f : 0f));
	}

	void vibration(object obj)
	{
		Dictionary<string, object> temp = obj as Dictionary<string, object>;

		float time = ParamReader.GetValue<float>(temp, "time", 0f);
		time *= PlaySpeed;
		StartCoroutine(VibrationLoop(time));
		CommandEnd(m_nowCommand_cnt);
	}

	IEnumerator VibrationLoop(float _time)
	{
		// There is one pulse every 0.1s while time is above zero. A time of 0.35 gives four
		// pulses.
		while (_time > 0f)
		{
			GlobalDefine.Vibration();
			yield return new WaitForSeconds(0.1f);
			_time -= 0.1f;
		}

	}

	void flash(object obj)
	{
		// Taps stay blocked for the whole flash and are re-enabled only after Next has been
		// called.
		SetTapAreaActive(false);

		Dictionary<string, object> temp = obj as Dictionary<string, object>;

		Color color = ParamReader.GetValue<Color>(temp, "color", Color.white);
		float _inTime = ParamReader.GetValue<float>(temp, "in_time", 0.5f);
		float _outTime = ParamReader.GetValue<float>(temp, "out_time", 0.5f);
		float _waitTime = ParamReader.GetValue<float>(temp, "wait", 1f);

		_inTime *= PlaySpeed;
		_outTime *= PlaySpeed;
		_waitTime *= PlaySpeed;

		StartCoroutine(FlashAnim(_inTime, _outTime, _waitTime, color));

	}

	IEnumerator FlashAnim(float _inTime, float _outTime, float _waitTime, Color _col)
	{
		GlobalDefine.Vibration();

		m_FlashImage.gameObject.SetActive(true);

		var start = m_FlashImage.color;
		start.a = 0f;

		m_FlashImage.color = start;

		_col.a = 1f;
		var end = _col;

		for (float _amount = 0; _amount <= _inTime; _amount += Time.deltaTime)
		{
			m_FlashImage.color = Color.Lerp(start, end, _amount / _inTime);
			
			yield return null;
		}

		m_FlashImage.color = end;

		yield return new WaitForSeconds(_waitTime);

		end = m_FlashImage.color;
		start = end;
		start.a = 0f;

		for (float _amount = 0; _amount <= _outTime; _amount += Time.deltaTime)
		{
			m_FlashImage.color = Color.Lerp(end, start, _amount / _outTime);
			
			yield return null;
		}

		m_FlashImage.gameObject.SetActive(false);

		// The flash advances by calling Next directly rather than through CommandEnd.
		Next(false);

		SetTapAreaActive(true);

	}

	void fade_in(object obj)
	{
		Dictionary<string, object> temp = obj as Dictionary<string, object>;

		float _time = ParamReader.GetValue<float>(temp, "time", 0.5f);
		Color _col = ParamReader.GetValue<Color>(temp, "color", Color.black);

		_time *= PlaySpeed;

		var tempCnt = m_nowCommand_cnt;
		ScreenManager.FadeIn(_time, _col, () =>
		{
			CommandEnd(tempCnt);
		});
	}

	void fade_out(object obj)
	{
		SetTapAreaActive(false);

		Dictionary<string, object> temp = obj as Dictionary<string, object>;

		float _time = ParamReader.GetValue<float>(temp, "time", 0.5f);
		Color _col = ParamReader.GetValue<Color>(temp, "color", Color.black);

		_time *= PlaySpeed;

		var tempCnt = m_nowCommand_cnt;
		ScreenManager.FadeOut(_time, _col, () =>
		{
			CommandEnd(tempCnt);
		});
	}

	void scene_disc(object obj)
	{
		CommandEnd(m_nowCommand_cnt);
	}

	void balloon_active(object obj)
	{
		isTextFull(ParamReader.GetValue<bool>(obj as Dictionary<string, object>, "active", true));
		CommandEnd(m_nowCommand_cnt);
	}

	void wait(object obj)
	{
		// Unlike the other timed commands, this time is not scaled by PlaySpeed. It defaults to
		// 0.5s.
		StartCoroutine(WaitNextRun(ParamReader.GetValue<float>(obj as Dictionary<string, object>, "time", 0.5f)));
	}

	void sepia_on(object obj)
	{
		m_Sepia.enabled = true;
		CommandEnd(m_nowCommand_cnt);
	}

	void sepia_off(object obj)
	{
		m_Sepia.enabled = false;
		CommandEnd(m_nowCommand_cnt);
	}

	void still_new(object obj)
	{
		CommandEnd(m_nowCommand_cnt);
	}

	void effect_show(object obj)
	{
		var tempCnt = m_nowCommand_cnt;
		m_ComEffect.ShowEffect(obj as Dictionary<string, object>, () =>
		{
			CommandEnd(tempCnt);
		});
	}

	void effect_hide(object obj)
	{
		var tempCnt = m_nowCommand_cnt;
		m_ComEffect.HideEffect(obj as Dictionary<string, object>, () =>
		{
			CommandEnd(tempCnt);
		});
	}

	void title_show(object obj)
	{
		// The text area and taps stay off until the title effect completes.
		isTextFull(false);
		SetTapAreaActive(false);
		m_ComEffect.ShowTitleEfect(obj as Dictionary<string, object>, () =>
		{
			CommandEnd(m_nowCommand_cnt);
			isTextFull(true);
			SetTapAreaActive(true);
		});
	}

	void end(object obj)
	{
		SetEndText(obj);
		m_EndObj.SetActive(true);
		ScenarioEnd();
	}

	private void SetEndText(object obj)
	{

		string _value = ParamReader.GetValue<string>(obj as Dictionary<string, object>, "name", string.Empty);

		m_EndText.text = _value;
		m_IsEndTextShow = !string.IsNullOrEmpty(_value);
	}

	public void ScenarioEnd(bool _skip = false)
	{
		// This needs a non-empty list and throws on an empty one. When the last entry is "end",
		// its name becomes the end text even if skipping jumped past it.
		if (m_scenario_list[m_scenario_list.Count - 1].Endpoint == "end")
		{
			var obj = m_scenario_list[m_scenario_list.Count - 1];
			SetEndText(obj.Parameters);
		}
		m_EndObj.SetActive(false);
		m_Menu.MessageHide(false);

		ScreenManager.FadeOut(() =>
		{


			StartCoroutine(ScenarioEndCoru());

		});

		// This runs right away, before the fade-out callback starts ScenarioEndCoru.
		RenderTextureCreate.DeleteRenderTexture();
	}

	IEnumerator ScenarioEndCoru()
	{

		EndCommand();
#if STORY_TRANSITION_FRAMEWORK
		
		StoryMaster TempMaster = new StoryMaster();
		StoryScene.StoryMasterData TempStoryData;
		TempStoryData = TempMaster.StoryMasterGetData(m_StoryID);
		// The completion log is sent only for Main stories whose back is "first".
		if (TempStoryData.back == "first" && m_StoryType == StoryScene.StoryType.Main)
		{
			Log.BI_LogStoryComplete(TempStoryData.id);
		}

		StoryManager.GetInstance().LoadResRelease();

		//次へ行くとき用のデータをセーブ
		if (StoryScene.StoryType.Main == m_StoryType)
		{
			// The flag makes sure the follow-up save is written once.
			if (DataMng.Instance().GetSaveFlagStory() == false)
			{
				DataMng.Instance().SetSaveFlagStory(true);
				StoryScene.SAVE_STORY_DATA _saveData = new StoryScene.SAVE_STORY_DATA();
				_saveData.type = m_StoryType;
				_saveData.id = m_StoryID;
				_saveData.TrustPathId = m_ScenarioPathID;
				_saveData.Page = StoryScene.PAGE_NUM.After;
				_saveData.byTrans = (byte)SceneLoadPacket.TransType.SceneFade;
				StoryScene.SaveLoadStoryData(_saveData);
			}

			TransitionManager.Instance.StartTransition(
				TransitionData.FrontScene.Create()
				.SetNext(SceneManager.Scene.TRUST)
				.SetFade(TransitionData.FadeType.FadeOut_Quick)
				.SetIsTransEffect(true)
				.SetAllTimeKeepRenderTex(TransitionScreenShot.SCREEN_SHOT_KEEP_TIME)
			);
		}
		else
		{
			Value _value = new Value();
			_value.Value_BackPageNumber = 1;
			_value.Value_BackSceneName = BackScene.SCENE.QUEST;
			_value.Value_FadeType = FadeManager.FADE_TYPE.RENDER_TEXTURE;
			_value.Value_TransEffect = true;
			SceneManager.instance.TransScene(SceneManager.Scene.HOME_BACK, true, _value);
			SceneManager.instance.TransSceneHomeBackScene(SceneManager.Scene.QUEST, true);
			yield return null;
		}

		yield return null;
#else
		// The transition framework above (TransitionManager, DataMng, SceneManager.instance ...) is
		// held by no file of this game: StoryScene's end callback goes on to the next screen.
		m_callback(false);
		yield return null;
#endif
	}

	/// <summary>
	/// ストーリー終わるときの共通処理
	/// </summary>
	void EndCommand()
	{
		//テキスト終わらす
		m_ComText.OnTouchTextEnd();
		//立ち絵をスキップしてとめる
		m_ComChara.OnTouchTextEnd();
		m_ComBack.OnTouchTextEnd();
		m_ComItem.OnTouchTextEnd();

		m_ComSound.OnTouchTextEnd();
	}


	/// <summary>
	/// テキストエリアをタッチした時に
	/// </summary>
	public void OnTouchTextEria()
	{
		//メニューできてたら
		if (m_Menu.IsFull)
		{
			m_Menu.OnTouchTextEnd();
			return;
		}

		// m_isTouchPeekTime stays set until the text component reports it has finished, so
		// repeated taps meanwhile are dropped.
		if (m_isTouchPeekTime || IsOpenMenu)
		{
			return;
		}

		m_Menu.OnTouchTextEnd();

		// 表示し終わったテキストのタップで次のコマンドへ
		if (m_TextState == TextState.End)
		{
			CommandWaitSequence next = new CommandWaitSequence();
			next.Owner = this;
			StartCoroutine(next);
			return;
		}

		m_isTouchPeekTime = true;
		

		StartCoroutine(TextProc());
	}

	IEnumerator TextProc()
	{
		var recvMessage = false;

		//テキスト終了待ちメッセージ受け取る
		void Waiting(object _obj)
		{
			recvMessage = true;
		}

		//テキスト終了待ちメッセージ登録
		var id = m_ComText.RegisterWaitingFinishMessage(Waiting);
		
		// The waiter is registered before the text is forced to finish, so a finish message raised
		// during these calls still sets recvMessage.
		m_ComText.OnTouchTextEnd();
		m_ComChara.OnTouchTextEnd();
		m_ComBack.OnTouchTextEnd();
		m_ComItem.OnTouchTextEnd();
		m_ComSound.OnTouchTextEnd();

		EffectManager.Instance.StopVoice();

		if (m_ComEffect.anotherStillPlay)
		{
			m_ComEffect.background.OnTouchTextEnd();
			m_ComEffect.character.OnTouchTextEnd();
		}

		m_ComEffect.OnTouchTextEnd();

		while (recvMessage == false)
		{
			yield return null;
		}

		//コールバック削除
		m_ComText.DestoryCallback(id);

		m_isTouchPeekTime = false;
	}

	public void TouchMenu()
	{
		m_ComChara.OnTouchMenu();
		m_ComBack.OnTouchTextEnd();

		// Voices, sounds and effects pause while the menu is open and resume when it closes.
		if (IsOpenMenu)
		{
			SoundManager.PauseAllVoice();
			SoundManager.PauseAllSE();

			m_ComEffect.Pause();
		}
		else
		{
			SoundManager.ResumeAllVoice();
			SoundManager.ResumeAllSE();

			m_ComEffect.Resume();
		}

	}

	public void ToucnSkip()
	{
		// Moving the counter to Count makes Run and Update treat every command as already
		// dispatched.
		m_nowCommand_cnt = m_scenario_list.Count;
		ScenarioEnd(true);
	}

	public void TouchSpeedUp()
	{
		if (m_Menu.IsSpeedUp)
		{
			// With speed-up on, the auto-play delay drops from 1.5s to 0.1s.
			m_NextWaitTime = SPEED_UP_TIME;
		}
		else
		{
			m_NextWaitTime = DEF_WAIT_TIME;
		}

	}

	public void TouchLogShow()
	{
		m_ComText.LogShow(true);		//ログ見るよ
	}

	public void TouchLogHide()
	{
		m_ComText.LogShow(false);		//ログ見るのやめるよ
	}

	public void TouchFull()
	{
		m_ComText.TextAreaEnable(m_Menu.IsFull == false);
	}
	private void SetTapAreaActive(bool _flag)
	{
		m_tapArea.SetActive(_flag);
	}


	public static void isTextFull(bool active)
	{
		// Both the text area and the menu button show only when the menu is not in full mode and
		// active is true.
		instance.m_ComText.TextAreaEnable(instance.m_Menu.IsFull == false && active);
		instance.m_Menu.MenuButtonSetActiev(instance.m_Menu.IsFull == false && active);
	}
}
