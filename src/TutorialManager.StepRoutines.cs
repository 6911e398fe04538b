/*
 * Runs individual tutorial steps for the tutorial manager singleton. Handlers take object[] event
 * arguments, record a step through SetFirstProgress, then chain the next action:
 * TutorialProcessRun, a menu load, a fade-out scene load or a coroutine. Several coroutines are
 * hand-built enumerator objects that keep this manager as their owner. Description popups are
 * built from numbered localized pages, and per-kind StepFlags let each battle description show
 * once. Init creates the prefab instance unless progress is 999999 and every revision flag is
 * true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	/// <summary>
	/// ProgressIndex is only an alias, so reading or writing it uses the same stored ReservedFlags
	/// value.
	/// </summary>
	public uint ProgressIndex {
		get {
			return ReservedFlags;
		}
		set {
			ReservedFlags = value;
		}
	}

	/// <summary>
	/// ムービー再生後の処理
	/// </summary>
	private void HandleMovieResult(params object[] args)
	{
		// スキップした場合はメインメニューへ
		if (!CollectionUtil.IsNullOrEmpty<object>(args) && bool.Parse(args[0].ToString()))
		{
			// args[0] is parsed as a bool from its string form. When it is true, the main menu
			// loads only after the fade-out completes, with open_menu set to MenuEmpty and
			// bgm_play set to false.
			ScreenManager.FadeOut(delegate
			{
				var param = new Dictionary<string, object>();
				param.Add("open_menu", global::SceneId.MenuEmpty);
				param.Add("bgm_play", false);
				UnitySceneManager.LoadScene(SceneName.MainMenu, param, false);
			});
		}
		else
		{
			// Otherwise OPMovieEnd is recorded first. The download menu then opens, and its
			// callback loads the movie menu for MovieFileName with next_menu set to MenuEmpty.
			SetFirstProgress(TutorialStep.OPMovieEnd, null, true);
			OpenDownloadMenu(delegate
			{
				var param = new Dictionary<string, object>();
				param["next_menu"] = global::SceneId.MenuEmpty;
				param["file_name"] = MovieFileName;
				UnitySceneManager.LoadMenu(global::SceneId.MenuMovie, param, true);
			});
		}
	}

	private IEnumerator WaitForStoryEnd()
	{
		// Returns an enumerator object bound to this manager, which does nothing until the caller
		// iterates it, for example through StartCoroutine.
		var routine = new LoadSequenceEnumerator();
		routine.Owner = this;
		return routine;
	}

	/// <summary>
	/// バトル内チュートリアルで「逃げる」を求められたイベント
	/// </summary>
	private void StartBattleRunProgress()
	{
		SetFirstProgress(TutorialStep.BattleRun, null, true);
	}

	private void RunCardSelection(object[] args)
	{
		// args[0] is cast with as, so a non-GameObject argument reaches TutorialProcess as null.
		StartCoroutine(TutorialProcess(args[0] as GameObject));
	}

	private IEnumerator SkinshipRoutine()
	{
		var routine = new SkinshipSequenceIterator();
		routine.owner = this;
		return routine;
	}

	/// <summary>
	/// チュートリアル用スキンシップ処理をサーバに要求する
	/// </summary>
	private void RequestSkinshipProcess(System.Action<SkinshipResponse, CardData3> onDataLoaded)
	{
		// Every card id and skinship point is sent as 0. The response goes to
		// loader.LoadMenuDataByIdThenNotify, which holds onDataLoaded, and the IEnumerator factory
		// passed to the request yields null.
		var loader = new MenuDataLoader();
		loader.OnDataLoaded = onDataLoaded;
		loader.Owner = this;
		var param = new Hashtable();
		param["userCardID"] = 0;
		param["mstCardID"] = 0;
		param["skinshipPoint1"] = 0;
		param["skinshipPoint2"] = 0;
		param["skinshipPoint3"] = 0;
		param["skinshipPoint4"] = 0;
		Api.Request("tutorial/skinshipProcess", param, new System.Action<object>(loader.LoadMenuDataByIdThenNotify), new System.Func<IEnumerator>(() => null), true);
	}

	private void FinishSkinshipCardSelect()
	{
		// Canvas components are removed from CardObject before the step moves to
		// StoryChapterUnlockAft, and the key count is then reset to 0.
		DestroyCanvasComponents(CardObject);
		SetFirstProgress(TutorialStep.StoryChapterUnlockAft, null, true);
		CommonUI.SetKeyNum(0);
	}

	private void StartWaitRoutine(object[] args)
	{
		StartCoroutine(WaitForObjectTouch(args[0]));
	}

	private void RunTimedStep(object[] args)
	{
		// The closure keeps the whole args array so that both of its methods can read it. The wait
		// on args[0] starts before the description opens, and each one calls its own closure
		// method.
		var closure = new TimedStepClosure();
		closure.DialogTargets = args;
		closure.Owner = this;
		StartCoroutine(WaitThenInvoke(closure.DialogTargets[0], new System.Action(closure.RunTutorialStep22)));
		ShowTutorialDescription(new System.Action(closure.RunTutorialStep02));
	}

	private void ShowSkinshipCardSelect(object[] args)
	{
		// The description opens without a callback and the target is highlighted at Middle size
		// under the touch guard. Touching args[0] plays the effect, clears the card canvas,
		// records SkinshipCardSelectStart and then continues the flow.
		ShowTutorialDescription((System.Action)null);
		ShowTutorialTarget(args[0], null, ButtonSize.Middle);
		ShowTouchGuard();
		StartCoroutine(WaitThenInvoke(args[0], delegate
		{
			SoundManager.PlaySE(2u, false);
			DestroyCanvasComponents(CardObject);
			SetFirstProgress(TutorialStep.SkinshipCardSelectStart, delegate
			{
				TutorialProcessRun();
			}, true);
		}));
	}

	/// <summary>
	/// 説明文の各ページを取得する
	/// </summary>
	private string[] LoadDescriptionPages(string _key)
	{
		// Pages are looked up as key_1, key_2 and onward until the first empty text. For example,
		// with only X_1 and X_2 defined, the loop stops at i = 3 and returns two pages, and it
		// returns an empty array if X_1 is missing.
		var datas = new List<string>();
		var key = _key + "_";
		for (var i = 1; true; i++)
		{
			var notif = TextLocalizer.GetText(key + i, string.Empty);
			if (string.IsNullOrEmpty(notif) == true)
			{
				break;
			}
			datas.Add(notif);
		}
		return datas.ToArray();
	}

	/// <summary>
	/// 画面遷移（必要なら暗転してから）
	/// </summary>
	/// <param name="_nextNumber"></param>
	/// <param name="_menu"></param>
	/// <param name="_param"></param>
	/// <param name="args"></param>
	private void ChangeSceneWithFade(int _nextNumber, global::SceneId _menu, Dictionary<string, object> _param, object[] args)
	{
		var context = new ProceedMenuContext();
		context.Mode = _nextNumber;
		context.Payload = _menu;
		context.ExtraData = _param;

		// 画面を暗くするかどうか
		var isFade = (!CollectionUtil.IsNullOrEmpty<object>(args) && bool.Parse(args[0].ToString()));

		// 初期化
		if (context.ExtraData == null)
		{
			// A null parameter dictionary is replaced here, so the context always passes a
			// dictionary to the scene load.
			context.ExtraData = new Dictionary<string, object>();
		}
		// 画面遷移処理
		System.Action callable = new System.Action(context.LoadLengthSceneWithTakeOverParams);

		// The same load action runs either at once or as the fade-out callback.
		if (isFade == true)
		{
			// 画面暗転（コールバックで画面遷移）
			ScreenManager.FadeOut(callable);
		}
		else
		{
			callable();
		}
	}

	/// <summary>
	/// 説明を開く（初回のみ）
	/// </summary>
	public void TutorialBattleDesc(BattleCheckKind _desc)
	{
		// StepFlags is indexed by the enum value. The flag is set before the popup opens, so later
		// calls for the same kind do nothing. The title and pages both use the enum name as their
		// key.
		if (StepFlags[(int)_desc] == false)
		{
			StepFlags[(int)_desc] = true;
			ShowTouchGuard();

			var key = _desc.ToString();
			PopupManager.ShowDescription(GetStepTitle(key), delegate
			{
				HideTouchGuard();
			}, LoadDescriptionPages(key));
		}
	}

	/// <summary>
	/// インスタンスの生成
	/// </summary>
	/// <param name="_progress"></param>
	public static void Init(int _progress, bool[] _isTutorialRevs, bool isProgress)
	{
		// 全部trueならInstantiateしない
		var isCheck = true;
		// A null or empty array leaves isCheck true, and then only _progress decides.
		if (_isTutorialRevs != null)
		{
			for (var i = 0; i < _isTutorialRevs.Length; i++)
			{
				if (_isTutorialRevs[i] == false)
				{
					isCheck = false;
				}
			}
		}

		// For example, progress 999999 with all flags true creates nothing. Any other progress, or
		// any false flag, loads the prefab and passes the same arguments to the new singleton
		// instance.
		if (_progress != 999999 || isCheck != true)
		{
			var prefab = Resources.Load("MenuPrefabs/TutorialManager");
			Instantiate(prefab);
			SingletonMonoBehaviour<TutorialManager>.Instance.InitSetProgress(_progress, _isTutorialRevs, isProgress);
		}
	}

	void ApplyUserData(object _recv)
	{
		var _tmp = new SettingsReader(_recv);

		var users = _tmp.ReadObjectList<InventoryRecord>("user_id", null);
		UserSession.SetUserList(users);
		// The user list must be stored before this line, because this line reads
		// UserSession.UserId. RefreshResourceUI runs only after every value is set.
		PendingCount = (int)UserSession.UserId;

		PendingIndex = _tmp.ReadValue<int>("?");
		loginTableKey = _tmp.ReadValue<int>("common/userLogin");
		cardThumbKey = _tmp.ReadValue<int>("card_list_thum/ca_list_thum_");

		RefreshResourceUI();
	}

	void ShowDateTutorial()
	{
		SetFirstProgress(TutorialStep.DateDL2, delegate
		{
			TutorialProcessRun();
		}, true);
	}

	/// <summary>
	/// GraphicRaycasterとCanvasを取り除く
	/// </summary>
	private void RemoveCanvasComponents(object _target)
	{
		if (_target == null)
		{
			return;
		}

		// Null or non-GameObject targets are ignored, and each component is destroyed only if it
		// is present.
		var prefab = _target as GameObject;
		if (null == prefab)
		{
			return;
		}

		if (prefab.GetComponent<GraphicRaycaster>()) Destroy(prefab.GetComponent<GraphicRaycaster>());
		if (prefab.GetComponent<Canvas>()) Destroy(prefab.GetComponent<Canvas>());
	}

	private void ShowReviewMenuTutorial()
	{
		// The review step is recorded only after the description closes.
		ShowTutorialDescription(delegate
		{
			SetFirstProgress(TutorialStep.ReviewMenuStart, delegate
			{
				TutorialProcessRun();
			}, true);
		});
	}

	private IEnumerator WaitForTutorialEnd()
	{
		// The level up's guide, then BattleResultMission: the whole copy of this routine.
		return BattleResult();
	}

	/// <summary>
	/// 対象オブジェクトのボタンを差し替えてコールバックを登録する
	/// </summary>
	private sealed partial class ButtonBindingIterator : IEnumerator, System.IDisposable, IEnumerator<object>
	{
		internal object Target;
		internal GameObject ButtonObject;
		internal Button ButtonComponent;
		internal System.Action Callback;
		internal object CurrentValue;
		/// <summary>
		/// Dispose sets this flag. If it is already set at the first step, the enumerator ends
		/// without adding the new Button.
		/// </summary>
		internal bool IsSuspended;
		/// <summary>
		/// 0 means start, 1 means after the one-frame wait, and -1 means finished.
		/// </summary>
		internal int State;
		private ButtonClickClosure Closure;

		public bool MoveNext()
		{
			// Setting State to -1 first makes any call after completion return false.
			var state = State;
			State = -1;
			switch (state)
			{
			case 0:
				Closure = new ButtonClickClosure();
				Closure.Callback = Callback;
				ButtonObject = Target as GameObject;
				if (null != ButtonObject.GetComponent<MenuButtonContents>())
				{
					UnityEngine.Object.Destroy(ButtonObject.GetComponent<MenuButtonContents>());
				}
				if (null != ButtonObject.GetComponent<Button>())
				{
					UnityEngine.Object.Destroy(ButtonObject.GetComponent<Button>());
				}
				// 1フレーム待つ
				CurrentValue = null;
				if (!IsSuspended)
				{
					State = 1;
				}
				return true;
			case 1:
				// The old components were destroyed on the previous step. Clearing the listeners
				// before adding the closure listener means a click runs Callback once.
				ButtonComponent = ButtonObject.AddComponent<Button>();
				ButtonComponent.onClick.RemoveAllListeners();
				ButtonComponent.onClick.AddListener(Closure.InvokeCallback24);
				State = -1;
				break;
			}
			return false;
		}

		public void Dispose()
		{
			IsSuspended = true;
			State = -1;
		}

		public void Reset()
		{
			throw new System.NotSupportedException();
		}
	}
}
