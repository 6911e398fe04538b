/*
 * Runs a step-by-step tutorial whose current step is kept as an integer and read back as a
 * TutorialStep. The static TutorialProcessRun entry points forward to TutorialProcess, which
 * switches on that step and calls the handler for it. Handlers usually show a description popup,
 * raise or drop the touch guard, move progress forward with SetFirstProgress or AdvanceProgress,
 * and fade out into a scene or menu load. AdvanceProgress records the new step and sends analytics
 * events, and at the battle-type-select step it can instead send a mission request and return a
 * WaitUntil. A second round is tracked in a bool array indexed by GuardStep and filled by
 * InitSetProgress, and the static helpers treat a missing instance as a finished tutorial.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// チュートリアル管理
/// </summary>
public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager> {
	//ボタンの点滅エフェクト
	[Header("--ボタン強調エフェクト")]
	[SerializeField]
	private GameObject m_ButtonAnimParticle = null;

	//DL画面プレハブ
	[Header("--DL画面プレハブ")]
	[SerializeField]
	private DownloadMenu m_DownloadMenuPrefab = null;

	//予備フラグ
	private uint ReservedFlags;
	//チュートリアル進行を整数型で保持
	private int CurrentProgress;

	//初心者ミッション確認済みか
	private bool BeginnerMissionDone = false;
	//アイテム受け渡し用オブジェクト
	private GameObject TransferItemObject = null;
	//カード用オブジェクト
	private GameObject CardObject = null;

	//２周目の進行フラグ
	private bool[] ProgressFlags = null;

	//DL進行状況関係
	private bool IsDownloadMenuOpen = false;
	/// <summary>
	/// OpenDownloadMenu creates this instance from m_DownloadMenuPrefab, parents it to the scene
	/// root and hides it before initialising it.
	/// </summary>
	private DownloadMenu DownloadMenuInstance = null;

	//ステージ選択用の赤枠カード格納
	private int PendingCount = -1;

	//部隊選択で選択されたユニオンＩＤ
	private int PendingIndex = -1;
	//タッチガードタッチ時のコールバック
	private System.Action OnTouchCallback = null;

	/// <summary>
	/// StepFlags is reset to a single element before progress is set to Story_0_1_End.
	/// StartBattleRunProgress is passed as the completion callback, and the third argument is
	/// false, where most calls here pass true.
	/// </summary>
	private void InitFirstStep()
	{
		StepFlags = new bool[1];

		SetFirstProgress(TutorialStep.Story_0_1_End, StartBattleRunProgress, false);
	}

	/// <summary>
	/// ２周目の進行が終わっているか
	/// </summary>
	/// <returns></returns>
	public static bool IsSeccondProgress(GuardStep targetDone)
	{
		//インスタンスがない場合
		if (!SharedInstanceSet) {
			// With no manager there is nothing to guard, so callers are told the step is done and
			// can carry on.
			return true;
		}

		// With a manager, the step counts as done only when no tutorial is pending and the flag at
		// the GuardStep's integer value is set. That value must be below the array length, which
		// InitSetProgress makes 10 when no array is supplied.
		return !IsTutorialPending && Instance.ProgressFlags[(int)targetDone];
	}

	//Canvas関連コンポーネントを削除する
	private void DestroyCanvasComponents(object target)
	{
		// The parameter is object because callers pass entries from their args arrays. Null, or
		// anything that is not a GameObject, is ignored.
		if (target == null)
		{
			return;
		}

		GameObject popup = target as GameObject;

		if (null == popup)
		{
			return;
		}

		// Unity's GraphicRaycaster depends on Canvas, so the raycaster is destroyed before the
		// Canvas. Once both are gone the object no longer draws or takes raycasts as a nested
		// canvas of its own.
		if (popup.GetComponent<GraphicRaycaster>())
		{
			GameObject.Destroy(popup.GetComponent<GraphicRaycaster>());
		}

		if (popup.GetComponent<Canvas>())
		{
			GameObject.Destroy(popup.GetComponent<Canvas>());
		}
	}

	//[チュートリアル１周目]
	//戦闘終了
	private void ProcessBattleEndProgress()
	{
		//チュートリアル進行セット
		SetFirstProgress(TutorialStep.BattleEnd, null, true);

		// Two steps are set one after the other: BattleEnd first, then BattleResultLevelUp.
		SetFirstProgress(TutorialStep.BattleResultLevelUp, null, true);
	}

	//[チュートリアル１周目]
	//レビューメニュー開始
	private void ProcessReviewMenuStart()
	{
		// The guard blocks input while the screen fades. ReturnToMainMenuAfterReview runs only
		// once the fade-out finishes.
		ShowTouchGuard();
		ScreenManager.FadeOut(ReturnToMainMenuAfterReview);
	}

	private void ProcessStoryArmySelectDesc(object[] args)
	{
		var context = new ArmySelectDescContext();
		context.Arguments = args;
		context.Owner = this;
		// The context keeps args and this manager, and one of its methods runs when the popup
		// closes. The overload without a key reads CurrentProgress when it is called, so the popup
		// shows the current step's text. Progress moves on only after that, without waiting for
		// the popup to close.
		ShowTutorialDescription(context.ShowTutorialMiddleForArg0OnTransform0Variant16);

		//チュートリアル進行
		SetFirstProgress(TutorialStep.StoryChapterSelectDesc, null, true);
	}

	private void ProcessSkinshipItemTransferEnd(object[] args)
	{
		// args[0] is expected to be the popup whose canvas parts are stripped. The stored transfer
		// item object is destroyed here.
		DestroyCanvasComponents(args[0]);
		Destroy(TransferItemObject);

		//チュートリアル進行
		SetFirstProgress(TutorialStep.SkinshipADVStart, () =>
		{
			//チュートリアル進行
			SetFirstProgress(TutorialStep.SkinshipADVRun, null, true);

			// The guard is lifted only inside the completion callback, after SkinshipADVRun has
			// been set.
			HideTouchGuard();
		}, true);

		UserSession.JDCNIMDFHKM();
		UserSession.JPOBPDJCHLK();
	}

	//進行中のチュートリアル（１周目）に対する吹き出し表示を行うのだ
	//１周目専用
	private void ShowTutorialDescription(string key, System.Action onComplete = null)
	{
		// The same key selects both the popup title and its pages.
		PopupManager.ShowDescription(GetStepTitle(key), onComplete, LoadDescriptionPages(key));
	}

	/// <summary>
	/// チュートリアル進行　２周目
	/// </summary>
	public static void TutorialProcessRun(params object[] args)
	{
		// Does nothing when no manager exists, so callers need not check.
		if (SingletonMonoBehaviour<TutorialManager>.SharedInstanceSet)
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.TutorialProcess(args);
		}
	}

	//メニューへの画面遷移
	private void ProceedToMenu(int mode, global::SceneId menuId, Dictionary<string, object> extraData, object[] args)
	{
		// The menu id, mode and extra data are packed into a context so that one of its methods
		// can be handed on as a plain Action.
		var context = new ProceedMenuContext();
		context.Mode = mode;
		context.Payload = menuId;
		context.ExtraData = extraData;

		//フェード開始
		bool withFade = !CollectionUtil.IsNullOrEmpty(args) && bool.Parse(args[0].ToString());
		if (null == context.ExtraData)
		{
			// An empty dictionary replaces null, so the context never carries null extra data.
			context.ExtraData = new Dictionary<string, object>();
		}

		{
			System.Action proceed = context.LoadDownloadSceneWithOpenMenuParams;

			if (withFade)
			{
				// With a fade, the download scene loads after the fade-out; otherwise it loads at
				// once.
				ScreenManager.FadeOut(proceed);
			}
			else
			{
				proceed();
			}
		}
	}

	//チュートリアルリトライメッセージを出したいので表示オーバーフラグ
	public void ShowTouchGuard()
	{
		// Showing the guard only sets ScreenManager.FadeActive through the TouchGuardActive
		// setter.
		TouchGuardActive = true;
	}

	//チュートリアルリトライメッセージを出したいので表示オーバーフラグ
	public void HideTouchGuard()
	{
		TouchGuardActive = false;
	}

	///戻り値：コルーチン継続するか
	/// <summary>
	/// チュートリアル進行設定
	/// </summary>
	public CustomYieldInstruction AdvanceProgress(
		TutorialStep targetProgress, System.Action onComplete = null, bool sendRequest = true)
	{
		// The context carries the target step as an integer, the completion callback and this
		// manager, for use by the mission-request callbacks.
		var context = new ProgressContext();
		context.OnComplete = onComplete;
		context.Owner = this;
		context.MinimumProgress = (int)targetProgress;

		// The patch-download analytics event fires only when the step actually changes, and it
		// carries the new step number as text.
		if (CurrentProgress != context.MinimumProgress)
		{
			AppsFlyerTracker.TrackRichEvent01(AppsFlyerTracker.AppsFlyerEventType.af_patchdl, context.MinimumProgress.ToString());
		}

		// Reaching End also sends the tutorial-end analytics event.
		if (targetProgress == TutorialStep.End)
		{
			AppsFlyerTracker.TrackEvent04(AppsFlyerTracker.AppsFlyerEventType.af_tutorial_end, string.Empty);
		}

		// A mission request is considered only when the target is BattleTypeSelect. It is sent
		// only when sendRequest is also true.
		bool sendMission = !context.MinimumProgress.ToString().EndsWith("PopupShopList") && targetProgress == TutorialStep.BattleTypeSelect;
		if (sendMission && sendRequest)
		{
			//ミッション取得通信送信
			var missionContext = new MissionCompleteContext();
			missionContext.State = context;
			missionContext.IsActive = true;

			// The step number is sent as the mst_union_id parameter.
			Hashtable parameters = new Hashtable { { "mst_union_id", context.MinimumProgress } };
			Api.Request("mission1_complete_flg", parameters,
				missionContext.OnStepCompletedSetTrue,
				missionContext.ClearCompletedFlag, true);

			// This branch returns before CurrentProgress is assigned and before onComplete is
			// called here. A coroutine can yield on the WaitUntil, which ends once
			// missionContext.IsStepMarked returns true.
			return new WaitUntil(missionContext.IsStepMarked);
		}

		CurrentProgress = context.MinimumProgress;
		if (null != context.OnComplete)
		{
			context.OnComplete();
		}

		// Null tells the caller there is nothing to wait for; in a coroutine, yielding it waits
		// one frame.
		return null;
	}

	//DL画面を直接起動
	private void OpenDownloadMenu(System.Action onDownloaded)
	{
		var callbacks = new DownloadCallbacks();
		callbacks.OnDownloaded = onDownloaded;
		callbacks.Owner = this;

		// The open flag is cleared before each new instance is created.
		IsDownloadMenuOpen = false;
		DownloadMenuInstance = Instantiate(m_DownloadMenuPrefab);
		UnitySceneManager.SetObjParentRoot(DownloadMenuInstance.gameObject);

		DownloadMenuInstance.Hide();
		// The menu is initialised while hidden, with two callbacks from the callbacks object and
		// the Chara content mode.
		DownloadMenuInstance.Init(callbacks.SetLoadingFlagF,
						callbacks.DownloadShortAndNotifyD, DownloadMenu.ContentMode.Chara);
	}

	private void ProcessSkinshipItemTransfer(object[] args)
	{
		var context = new SkinshipTransferContext();
		context.Labels = args;
		context.Owner = this;
		// The transfer logic itself runs in the context's method after the description popup for
		// the current step closes.
		ShowTutorialDescription(context.RunItemTransferBeforeThenShowBig0);
	}

	//第二進行状況を設定
	public void SetSeccondProgress(int step, System.Action onComplete)
	{
		var context = new SecondProgressContext();
		context.slotIndex = step;
		context.onSlotChanged = onComplete;
		context.owner = this;

		// The server number is one-based: step 0 is sent as tutorialNo 1.
		Hashtable parameters = new Hashtable { { "tutorialNo", context.slotIndex + 1 } };
		// On success MarkNextSlotOnChange runs on the context; the failure callback only returns
		// null.
		Api.Request("tutorial/dialogProgress", parameters,
				context.MarkNextSlotOnChange,
				() =>
				{
					return null;
				});
	}

	/// <summary>
	/// チュートリアル２周目ミッションクリア確認
	/// </summary>
	/// <returns></returns>
	public static bool BeginnerMissionEndTutorial()
	{
		// Returns true when there is no manager or the beginner mission has already been checked.
		if (!SingletonMonoBehaviour<TutorialManager>.SharedInstanceSet ||
			(SingletonMonoBehaviour<TutorialManager>.SharedInstanceSet &&
			 SingletonMonoBehaviour<TutorialManager>.Instance.BeginnerMissionDone))
		{
			return true;
		}

		ScreenManager.FadeOut(() =>
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object> {
				{ "dlType", 4 },
				{ "tipsType", DownloadMenu.ContentMode.Chara }
			};

			UnitySceneManager.LoadScene(SceneName.Download, dictionary, true);
		});
		// The flag is set straight away, before the fade finishes, so a second call returns true
		// instead of starting another Download scene load with dlType 4.
		SingletonMonoBehaviour<TutorialManager>.Instance.BeginnerMissionDone = true;

		//ミッションクリア確認処理とDLチュートリアルのシーン遷移が同時進行しないように停止状態にしておく
		return false;
	}

	//[チュートリアル１周目]
	//スキンシップADV開始
	private void ProcessSkinshipADVStart()
	{
		//チュートリアル進行セット
		SetFirstProgress(TutorialStep.SkinshipADVRun, null, true);

		// Progress is already SkinshipADVRun when the request goes out. The callback stores the
		// result data, then fades into the story scene, which returns to SkinShipCardStatus.
		RequestSkinshipProcess((story, card) =>
		{
			SkinShipCardStatusMenu.SetSkinShipResultData(true, card, story);

			var sceneParams = new Dictionary<string, object>
			{
				{ "story_name", story.Script },
				{ "type", StoryScene.StoryType.SKINSHIP },
				{ "back_menu", global::SceneId.SkinShipCardStatus },
			};
			ScreenManager.FadeOut(() =>
			{
				UnitySceneManager.LoadScene(
						SceneName.Story,
						sceneParams,
						false
					);
			});
		});
	}

	/// <summary>
	/// チュートリアルの進行
	/// </summary>
	public static void TutorialProcessRun() {
		// The cast selects the params overload with args set to null, so handlers receive a null
		// array. A call with no arguments would resolve to this same method and recurse.
		TutorialProcessRun((object[])null);
	}

	private void FinishBeginnerStep()
	{
		// sendRequest is false, and StoryChapterSelect is not the mission step, so this only
		// records progress and returns null.
		AdvanceProgress(TutorialStep.StoryChapterSelect, null, false);

		//状況不明だけど何かしらの理由でTouchGuardが残っている場合があるので解除処理（たぶん前の画面のやつ）
		HideTouchGuard();
	}

	private void ProcessBattleResultMission()
	{
		ShowTouchGuard();

		// The guard stays up while the coroutine runs.
		StartCoroutine(WaitForUnionSelect());
	}

	private void ProcessStoryChapterUnlockAft()
	{
		StartCoroutine(CanMomentAnx());
	}

	//情報表示
	private void ProcessSkinshipResultMapDesc()
	{
		// The guard stays up while the popup is shown. Closing it sets BattleTypeSelect, and that
		// step's completion then fades out and loads MenuEmpty.
		ShowTouchGuard();

		ShowTutorialDescription(() =>
		{
			//チュートリアル進行
			SetFirstProgress(TutorialStep.BattleTypeSelect, () =>
			{
				ScreenManager.FadeOut(() =>
				{
					UnitySceneManager.LoadMenu(global::SceneId.MenuEmpty, null, true);
				});
			}, true);
		});
	}

	//ログイン時処理
	private void ProcessDateDL(params object[] args)
	{
		// Same rule as ProceedToMenu: true asks the user to confirm the download popup, then fades
		// to the main menu with MenuEmpty open and no BGM. Otherwise a coroutine takes over.
		bool withFade = !CollectionUtil.IsNullOrEmpty(args) && bool.Parse(args[0].ToString());
		if (withFade) {
			PopupManager.PopupDLStart(() =>
			{
				ScreenManager.FadeOut(() =>
				{
					var sceneParams = new Dictionary<string, object>
					{
						{ "open_menu", global::SceneId.MenuEmpty },
						{ "bgm_play", false },
					};
					UnitySceneManager.LoadScene(SceneName.MainMenu, sceneParams, false);
				});
			});
		} else {
			StartCoroutine(WaitForStoryTutorial());
		}
	}

	private void ProcessSkinshipCardSelect(object[] args)
	{
		var context = new CardSelectContext();
		context.Arguments = args;
		context.Owner = this;

		ShowTouchGuard();
		// The guard is raised before the popup, and the context's method runs when the popup
		// closes.
		ShowTutorialDescription(context.RunSkinshipCardSelectOKThenShowBig);
	}

	//別で表示中にブロック
	private bool TouchGuardActive
	{
		// The property only has a setter, and it forwards the value to ScreenManager.FadeActive.
		set
		{
			ScreenManager.FadeActive = value;
		}
	}

	//２周目チュートリアルを起動する
	public static bool SeccondTutorialRun(GuardStep step, System.Action onComplete = null)
	{
		// Returns false without a manager or while a tutorial is pending; otherwise the result of
		// TryStartSeccondProgress is returned.
		if (!SharedInstanceSet || IsTutorialPending) {
			return false;
		}

		return Instance.TryStartSeccondProgress(step, onComplete);
	}

	//進行中のチュートリアル（１周目）に対する吹き出し表示を行うのだ
	//１周目専用
	private void ShowTutorialDescription(System.Action onComplete = null)
	{
		// The key is the enum name of the current step; for example, the value of
		// TutorialStep.BattleTypeSelect gives "BattleTypeSelect". A value that is not a defined
		// member gives its digits instead.
		string key = ((TutorialStep)CurrentProgress).ToString();
		PopupManager.ShowDescription(GetStepTitle(key), onComplete, LoadDescriptionPages(key));
	}

	/// <summary>
	/// タッチガードがタッチされた時のコールバックを実行する
	/// </summary>
	public void OnTouchTouchGuard()
	{
		// The callback runs at most once per registration. It is cleared after it runs, so a
		// callback registered from inside it is wiped as well.
		if (OnTouchCallback != null) {
			OnTouchCallback();
			OnTouchCallback = null;
		}
	}

	/// <summary>
	/// チュートリアル進行　２周目
	/// </summary>
	public void TutorialProcess(params object[] args)
	{
		// Each case passes args on to the handler for the current step, and most handlers move
		// progress forward. Three movie-related steps share HandleMovieResult, End does nothing,
		// and any undefined value is logged as an error.
		switch ((TutorialStep)CurrentProgress) {
		case TutorialStep.PrologueADV:
			HandleMovieResult(args);
			break;
		case TutorialStep.PrologueADVEnd:
			HandleMovieResult(args);
			break;
		case TutorialStep.OPMovie:
			HandleMovieResult(args);
			break;
		case TutorialStep.OPMovieEnd:
			StartDateDownloadTutorial();
			break;

		case TutorialStep.DateDL:
			ProcessDateDL(args);
			break;

		case TutorialStep.UnionSelectStart:
			StartUnionSelectDescStep();
			break;

		case TutorialStep.DLEnd:
			StartUnionSelectTutorial();
			break;

		case TutorialStep.UnionSelect:
			ShowUnionSelectPopup(args);
			break;

		case TutorialStep.UnionSelectDesc:
			StartUnionSelectWait();
			break;

		case TutorialStep.GachaResult:
			RequestGachaExecution(args);
			break;

		case TutorialStep.GachaResultMenu:
			OnStory01StartTriggered(args);
			break;

		case TutorialStep.Story_0_1_Start:
			RequestMainStorySelect();
			break;

		case TutorialStep.Story_0_1_Run:
			StartStory01EndTutorial();
			break;

		case TutorialStep.Story_0_1_End:
			ShowDateTutorial();
			break;

		case TutorialStep.DateDL2:
			ProcessDateDL2(args);
			break;

		case TutorialStep.DLEnd2:
			StartSkinshipMenuTutorial();
			break;

		case TutorialStep.SkinshipMenuStart:
			ProcessSkinshipMenuStart();
			break;

		case TutorialStep.SkinshipMenuStartDesc:
			ShowSkinshipCardSelect(args);
			break;

		case TutorialStep.SkinshipCardSelectStart:
			OpenSkinshipCardSelect();
			break;

		case TutorialStep.SkinshipCardSelect:
			ProcessSkinshipCardSelect(args);
			break;

		case TutorialStep.SkinshipCardSelectOK:
			ProcessSkinshipCardSelectOK();
			break;

		case TutorialStep.SkinshipCardMap:
			OnItemTransferStarted(args);
			break;

		case TutorialStep.SkinshipItemTransfer:
			ProcessSkinshipItemTransfer(args);
			break;

		case TutorialStep.SkinshipItemTransferBef_1:
			OnSkinshipItemTransferred(args);
			break;

		case TutorialStep.SkinshipItemTransferAft_4:
			ProcessSkinshipItemTransferAft(args);
			break;

		case TutorialStep.SkinshipItemTransferEnd:
			ProcessSkinshipItemTransferEnd(args);
			break;

		case TutorialStep.SkinshipADVStart:
			ProcessSkinshipADVStart();
			break;

		case TutorialStep.SkinshipADVRun:
			StartSkinshipResultStep();
			break;

		case TutorialStep.SkinshipADVEnd:
			StartSkinshipResultTutorial();
			break;

		case TutorialStep.SkinshipResult:
			ShowSkinShipResultMenu();
			break;

		//情報表示
		case TutorialStep.SkinshipResultMapDesc:
			ProcessSkinshipResultMapDesc();
			break;

		//戦闘タイプ選択
		case TutorialStep.BattleTypeSelect:
			RunDeckSelectTutorial(args);
			break;

		case TutorialStep.BattleTypeSelectDesc:
			RunTimedStep(args);
			break;

		case TutorialStep.BattleStageSelect:
			FadeToMainMenuFromStageSelect();
			break;

		case TutorialStep.BattleStageSelectDesc:
			ProcessBattleStageSelectDesc(args);
			break;

		case TutorialStep.BattleStageSelectOK:
			OnBattleSupportSelected(args);
			break;

		//援軍選択
		case TutorialStep.BattleSupportSelect:
			OnSupportSelectStarted(args);
			break;

		case TutorialStep.BattleStartWait:
			OnStoryStepStarted(args);
			break;

		case TutorialStep.BattleStartOK:
			ProcessBattleStartOK();
			break;

		case TutorialStep.BattleStart:
			RequestBattleGenerator();
			break;

		//戦闘開始
		case TutorialStep.BattleRun:
			ProcessBattleEndProgress();
			break;

		//戦闘終了
		case TutorialStep.BattleEnd:
			RequestBattleResult();
			break;

		case TutorialStep.BattleResultLevelUp:
			StartTouchGuardWait();
			break;

		case TutorialStep.BattleResultMission:
			ProcessBattleResultMission();
			break;

		case TutorialStep.BattleResultEnd:
			StartStoryTypeSelect();
			break;

		case TutorialStep.StoryTypeSelect:
			RunMissionTutorial(args);
			break;

		case TutorialStep.StoryTypeSelectDesc:
			ProcessStoryTypeSelectDesc(args);
			break;

		case TutorialStep.StoryArmySelect:
			RequestMainStoryList();
			break;

		case TutorialStep.StoryArmySelectDesc:
			ProcessStoryArmySelectDesc(args);
			break;

		case TutorialStep.StoryChapterSelectDesc:
			ProcessStoryChapterSelectDesc(args);
			break;

		case TutorialStep.StoryChapterSelect:
			OnStoryChapterOpened(args);
			break;

		case TutorialStep.StoryChapterOpen:
			OnStoryChapterUnlocked(args);
			break;

		case TutorialStep.StoryChapterUnlock:
			FinishSkinshipCardSelect();
			break;

		case TutorialStep.StoryChapterUnlockAft:
			ProcessStoryChapterUnlockAft();
			break;

		//クレジット
		case TutorialStep.CreditStart:
			ReturnToMainMenuFromCredit();
			break;

		//クレジット
		case TutorialStep.CreditDesc:
			OnCreditOptionOpened(args);
			break;

		case TutorialStep.CreditOptionBtActive:
			StartWaitRoutine(args);
			break;

		case TutorialStep.CreditMenuDesc:
			RunCardSelection(args);
			break;

		case TutorialStep.CreditEnd:
			ShowReviewMenuTutorial();
			break;

		//レビューメニュー
		case TutorialStep.ReviewMenuStart:
			ProcessReviewMenuStart();
			break;

		//レビューメニュー
		case TutorialStep.ReviewMenuDesc:
			CompleteTutorialEnd();
			break;

		//終了：チュートリアル進行を抜ける
		case TutorialStep.End:
			break;

		default:
			DebugLog.ReportErrorLine("不正なチュートリアル進行度:" + CurrentProgress.ToString());
			break;
		}
	}

	private void StartGameObjectCoroutine(object[] args)
	{
		// A first argument that is not a GameObject leaves the target null.
		StartCoroutine(CreateGameObjectRoutine(args[0] as GameObject));
	}

	private IEnumerator CreateGameObjectRoutine(GameObject target)
	{
		// The context object itself is returned as the IEnumerator that StartCoroutine drives.
		var routine = new ButtonAnimContext();
		routine.Target = target;
		routine.Owner = this;
		return routine;
	}

	private void ProcessStoryTypeSelectDesc(object[] args)
	{
		var handlers = new ResponseHandlers();
		handlers.Arguments = args;
		handlers.Manager = this;

		// The header request is sent with no parameters, and RefreshResourceUI runs at once
		// without waiting for the response.
		Api.Request("tutorial/userHeader", null, handlers.ApplyUserItemResponse, null, false);

		RefreshResourceUI();

		// The coroutine waits on args[0] before the handler's sound-and-step method runs.
		// Meanwhile the description popup is shown.
		StartCoroutine(WaitThenInvoke(handlers.Arguments[0], handlers.PlaySoundAndStartStep5));

		ShowTutorialDescription(handlers.ProcessSlot0Big);
	}

	//アイテム渡し処理（確認画面遷移時用分け）
	private void ProcessSkinshipItemTransferAft(object[] args)
	{
		var context = new ItemTransferContext2();
		context.Labels = args;
		context.Owner = this;

		// Labels[0] holds the item count as text, Labels[1] the object whose canvas is stripped,
		// and Labels[2] the target to highlight.
		int itemCount = int.Parse(context.Labels[0].ToString());

		ShowTouchGuard();
		// The transfer finishes once the count reaches the required amount. For example, 3 against
		// a requirement of 3 moves to SkinshipItemTransferEnd. A count of 2 goes back to
		// SkinshipItemTransferBef_1 and shows a message whose confirm callback is on the context.
		if (itemCount >= UserSession.MagicQuarts1Count) {
			DestroyCanvasComponents(context.Labels[1]);

			SetFirstProgress(TutorialStep.SkinshipItemTransferEnd, null, true);

			ShowTutorialTarget(context.Labels[2], null, ButtonSize.Middle);
		} else {
			SetFirstProgress(TutorialStep.SkinshipItemTransferBef_1, null, true);
			PopupManager.ShowMessage(
				TextLocalizer.GetText(TextKeys.CMGPFDIHACL, string.Empty),
				TextLocalizer.GetText(TextKeys.CDHGAPOCOKO, string.Empty),
			context.InvokeThenShowBigAndPlaySe2, null);
		}
	}

	private void ProcessSkinshipMenuStart()
	{
		// Progress is set inside the fade callback, just before the main menu scene loads.
		ScreenManager.FadeOut(() =>
		{
			//チュートリアル進行
			SetFirstProgress(TutorialStep.SkinshipMenuStartDesc, null, true);

			var sceneParams = new Dictionary<string, object>
			{
				{ "open_menu", global::SceneId.MainMenu },
			};
			UnitySceneManager.LoadScene(
					SceneName.MainMenu,
					sceneParams,
					false
				);
		});
	}

	private void ProcessBattleStartOK()
	{
		// StepFlags is reset to two elements before BattleStart is set with StartBattleRunProgress
		// as its completion.
		StepFlags = new bool[2];

		SetFirstProgress(TutorialStep.BattleStart, StartBattleRunProgress, true);
	}

	private void ProcessDateDL2(object[] args)
	{
		SetFirstProgress(TutorialStep.DLEnd2, null, true);

		// Mode 3 is forwarded with the main-menu id; the fade decision comes from args.
		ProceedToMenu(3, global::SceneId.MainMenu, null, args);
	}

	/// <summary>
	/// 進行度の初期化
	/// </summary>
	public void InitSetProgress(int progress, bool[] flags, bool missionDone)
	{
		// The stored values are replaced outright. A null flags array becomes 10 false entries,
		// which are the indices IsSeccondProgress reads.
		CurrentProgress = progress;
		ProgressFlags = flags;
		BeginnerMissionDone = missionDone;

		if (null == ProgressFlags) {
			ProgressFlags = new bool[10];
		}
	}

	private static readonly string MovieFileName = "op.usm";
	private static readonly int MissionTutorialId = 190;
	private static readonly int SkinshipTutorialId = 99;
	private static readonly string BeginnerMissionKey = "beginner_mission";

	//カードマップ画面で戻るが実行された時の演出
	private void ProcessSkinshipCardSelectOK()
	{
		// The stored card object loses its canvas parts before the step moves to SkinshipCardMap.
		DestroyCanvasComponents(CardObject);
		SetFirstProgress(TutorialStep.SkinshipCardMap, null, true);
	}

	private void ProcessBattleStageSelectDesc(object[] args)
	{
		var handlers = new ProgressStepHandlers();
		handlers.DialogTargets = args;
		handlers.Owner = this;

		// Step handling continues in the handler's method after the popup for the current step
		// closes.
		ShowTutorialDescription(handlers.ApplyProgressStep14);
	}

	//[チュートリアル１周目]
	//レビュー後にメインメニューへ戻る
	private void ReturnToMainMenuAfterReview()
	{
		//チュートリアル進行
		SetFirstProgress(TutorialStep.ReviewMenuDesc, null, true);

		// This runs as the fade-out callback from ProcessReviewMenuStart, after ReviewMenuDesc has
		// been set.
		var sceneParams = new Dictionary<string, object>
		{
			{ "open_menu", global::SceneId.MainMenu },
		};
		UnitySceneManager.LoadScene(
				SceneName.MainMenu,
				sceneParams,
				false
			);
	}

	private void ProcessStoryChapterSelectDesc(object[] args)
	{
		var context = new ChapterSelectContext();
		context.Arguments = args;
		context.Owner = this;

		// As with the army-select step, the popup text comes from the current step, and progress
		// advances to StoryChapterSelect without waiting for the popup to close.
		ShowTutorialDescription(context.ShowTutorialSmallForArg0OnTransform0Variant1);

		//チュートリアル進行
		SetFirstProgress(TutorialStep.StoryChapterSelect, null, true);
	}
}
