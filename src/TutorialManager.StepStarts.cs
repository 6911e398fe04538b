/*
 * Starts and advances the steps of the first tutorial. Most handlers record a step with
 * SetFirstProgress, then highlight a button, show a description or touch guard, send a tutorial
 * server request, or fade out and load the MainMenu scene with an "open_menu" argument.
 * SetFirstProgress is the shared path: it reports step changes to AppsFlyerTracker. For steps
 * whose number ends in "01", and for End, it posts tutorial/progress and returns a WaitUntil;
 * otherwise it sets CurrentProgress at once and runs the callback. The handlers share
 * CurrentProgress, the highlighted CardObject, its particle in TransferItemObject, and the header
 * values that RefreshResourceUI pushes to CommonUI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	//１周目の進行フラグ
	private bool[] StepFlags = new bool[2];

	/// <summary>
	/// Holds the maximum BP that UpdateHeaderAPI reads from "user_max_bp". It stays at 20 until
	/// that response arrives.
	/// </summary>
	private int loginTableKey = 20;

	/// <summary>
	/// Holds the current BP that UpdateHeaderAPI reads from "user_bp". With both defaults,
	/// RefreshResourceUI shows the text "20/20".
	/// </summary>
	private int cardThumbKey = 20;

	/// <summary>
	/// Casts the raw int CurrentProgress to the enum. An int with no matching member still casts
	/// without an error.
	/// </summary>
	public TutorialManager.TutorialStep CurrentStep
	{
		get
		{
			return (TutorialManager.TutorialStep)this.CurrentProgress;
		}
	}

	public static bool IsTutorialPending
	{
		get
		{
			// True while a tutorial instance exists and its progress is not End. Init creates no
			// instance for a finished tutorial, so none means no tutorial is pending.
			return SingletonMonoBehaviour<TutorialManager>.SharedInstanceSet && !TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.End);
		}
	}

	/// <summary>
	/// Moves the tutorial to the Error step. It then strips the touch components from the
	/// highlighted object in args[0] and destroys its particle effect.
	/// </summary>
	private void OnButtonEffectConfirmed(object[] args)
	{
		this.SetFirstProgress(TutorialManager.TutorialStep.Error, null, true);
		this.RemoveCanvasComponents(args[0]);
		UnityEngine.Object.Destroy(this.TransferItemObject);
	}

	/// <summary>
	/// The step's int value decides the path. For example, 1201 becomes "1201" and ends in "01", so
	/// with sendRequest true the server is told and the caller gets a WaitUntil. 1202, or any step
	/// with sendRequest false, is applied locally and returns null. A value of 1 becomes "1", which
	/// does not end in "01".
	/// </summary>
	public CustomYieldInstruction SetFirstProgress(TutorialManager.TutorialStep step, Action onComplete = null, bool sendRequest = true)
	{
		TutorialManager.ProgressContext progressContext = new TutorialManager.ProgressContext();
		progressContext.OnComplete = onComplete;
		progressContext.Owner = this;
		progressContext.MinimumProgress = (int)step;
		// The tutorial analytics event is sent only when the step really changes, so repeating the
		// current step does not report it again.
		if (this.CurrentProgress != progressContext.MinimumProgress)
		{
			AppsFlyerTracker.TrackRichEvent16(AppsFlyerTracker.AppsFlyerEventType.af_tutorial, progressContext.MinimumProgress.ToString());
		}
		if (step == TutorialManager.TutorialStep.End)
		{
			AppsFlyerTracker.TrackEvent04(AppsFlyerTracker.AppsFlyerEventType.af_tutorial_end, string.Empty);
		}
		// This is an ordinal suffix test on the decimal text, so negative values such as -101 also
		// match.
		bool flag = progressContext.MinimumProgress.ToString().EndsWith("01", StringComparison.Ordinal) || step == TutorialManager.TutorialStep.End;
		if (flag && sendRequest)
		{
			// On the request path this method leaves CurrentProgress and OnComplete alone. They
			// travel in progressContext to the completion context that the API callbacks use.
			TutorialManager.MissionCompleteContext completeContext = new TutorialManager.MissionCompleteContext();
			completeContext.State = progressContext;
			completeContext.IsActive = false;
			Hashtable hashtable = new Hashtable();
			hashtable["progress"] = progressContext.MinimumProgress;
			Api.Request("tutorial/progress", hashtable, new Action<object>(completeContext.OnStepCompletedSetTrue), new Func<IEnumerator>(completeContext.MarkStepCompleteRoutine), false);
			// A coroutine can yield this to wait until IsStepMarked turns true. Callers that
			// ignore it continue while the request is still pending.
			return new WaitUntil(new Func<bool>(completeContext.IsStepMarked));
		}
		this.CurrentProgress = progressContext.MinimumProgress;
		if (progressContext.OnComplete != null)
		{
			progressContext.OnComplete();
		}
		// The step is already applied here. Yielding this null inside a coroutine only waits one
		// frame.
		return null;
	}

	/// <summary>
	/// Records whether a shared instance existed before base.Awake. Only the object that becomes
	/// the shared instance during this call is kept across scene loads.
	/// </summary>
	private void AwakeSingleton()
	{
		bool instanceSet = SingletonMonoBehaviour<TutorialManager>.SharedInstanceSet;
		base.Awake();
		if (!instanceSet && SingletonMonoBehaviour<TutorialManager>.SharedInstanceSet)
		{
			UnityEngine.Object.DontDestroyOnLoad(this);
		}
	}

	/// <summary>
	/// The touch guard blocks input during the fade. The step is set inside the fade callback, just
	/// before MainMenu loads with the stage battle select menu open.
	/// </summary>
	private void FadeToMainMenuFromStageSelect()
	{
		this.ShowTouchGuard();
		ScreenManager.FadeOut(delegate
		{
			this.SetFirstProgress(TutorialManager.TutorialStep.BattleStageSelectDesc, null, true);
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["open_menu"] = SceneId.MenuStageBattleSelect;
			UnitySceneManager.LoadScene(SceneName.MainMenu, dictionary, false);
		});
	}

	/// <summary>
	/// Runs inside the skinship response callback. It records the result step and stores the card
	/// and response for SkinShipCardStatusMenu, then fades to the card status menu.
	/// </summary>
	private void ShowSkinShipResultMenu()
	{
		this.RequestSkinshipProcess(delegate(SkinshipResponse skinshipResponse, CardData3 cardData)
		{
			TutorialManager.MenuNavigation navigation = new TutorialManager.MenuNavigation();
			this.SetFirstProgress(TutorialManager.TutorialStep.SkinshipResultMapDesc, null, true);
			SkinShipCardStatusMenu.SetSkinShipResultData(true, cardData, skinshipResponse);
			navigation.SceneArgs = new Dictionary<string, object>();
			navigation.SceneArgs["open_menu"] = SceneId.SkinShipCardStatus;
			ScreenManager.FadeOut(new Action(navigation.LoadMainMenu));
		});
	}

	/// <summary>
	/// Both steps are set back to back. The second call does not wait for any WaitUntil that the
	/// first one returns.
	/// </summary>
	private void StartSkinshipMenuTutorial()
	{
		this.SetFirstProgress(TutorialManager.TutorialStep.SkinshipMenuStart, null, true);
		this.SetFirstProgress(TutorialManager.TutorialStep.SkinshipMenuStartDesc, null, true);
	}

	private static void ResumeTutorialRun()
	{
		TutorialManager.TutorialProcessRun();
	}

	/// <summary>
	/// Indexes StepFlags by the enum's int value. The array has two entries, so only kinds 0 and 1
	/// are in range, and any other kind throws IndexOutOfRangeException.
	/// </summary>
	public bool IsBattleCheck(TutorialManager.BattleCheckKind kind)
	{
		return this.StepFlags[(int)kind];
	}

	/// <summary>
	/// Marks BattleRun before the request. The battle result response is passed on under
	/// "resultData" to the context that fades and changes scene.
	/// </summary>
	private void RequestBattleResult()
	{
		this.SetFirstProgress(TutorialManager.TutorialStep.BattleRun, null, true);
		Api.Request("tutorial/battleResult", null, delegate(object response)
		{
			TutorialManager.BattleResultContext resultContext = new TutorialManager.BattleResultContext();
			resultContext.Manager = this;
			resultContext.SceneArgs = new Dictionary<string, object>();
			resultContext.SceneArgs.Add("resultData", response);
			ScreenManager.FadeOut(new Action(resultContext.HideBattleSceneMuteBgm));
		}, () => null);
	}

	/// <summary>
	/// The patch download event is sent first. The tutorial run continues only when
	/// SetFirstProgress invokes the callback.
	/// </summary>
	private void StartUnionSelectTutorial()
	{
		AppsFlyerTracker.TrackEvent04(AppsFlyerTracker.AppsFlyerEventType.af_patchdl, string.Empty);
		this.SetFirstProgress(TutorialManager.TutorialStep.UnionSelectStart, delegate
		{
			TutorialManager.TutorialProcessRun();
		}, true);
	}

	private void StartDateDownloadTutorial()
	{
		this.SetFirstProgress(TutorialManager.TutorialStep.DateDL, delegate
		{
			TutorialManager.TutorialProcessRun();
		}, true);
	}

	/// <summary>
	/// Returns ButtonAnimContext itself as the enumerator. Its work runs only when the caller
	/// passes it to StartCoroutine or moves it by hand.
	/// </summary>
	[DebuggerHidden]
	private IEnumerator AnimateButtonHighlight(GameObject target)
	{
		TutorialManager.ButtonAnimContext animContext = new TutorialManager.ButtonAnimContext();
		animContext.Target = target;
		animContext.Owner = this;
		return animContext;
	}

	/// <summary>
	/// For example, "a.json" becomes "Tutorial/a.json", using the platform's directory separator.
	/// </summary>
	public static string GetTutorialPathCombine(string fileName)
	{
		return Path.Combine("Tutorial", fileName);
	}

	/// <summary>
	/// The button in args[0] is highlighted at Middle size under a touch guard.
	/// CreditOptionBtActive is set only after the description closes.
	/// </summary>
	private void OnCreditOptionOpened(object[] args)
	{
		this.ShowTutorialDescription(delegate
		{
			this.SetFirstProgress(TutorialManager.TutorialStep.CreditOptionBtActive, null, true);
		});
		this.ShowTutorialTarget(args[0], null, TutorialManager.ButtonSize.Middle);
		this.ShowTouchGuard();
	}

	/// <summary>
	/// After the fade, sends the master version and turns the response into story scene arguments.
	/// It then checks the voice download data, and TransitionToStoryOrLoad receives the result.
	/// </summary>
	private void RequestMainStorySelect()
	{
		ScreenManager.FadeOut(delegate
		{
			Hashtable hashtable = new Hashtable();
			hashtable["masterVersion"] = UserSession.MasterVersion;
			Api.Request("tutorial/selectMainStory", hashtable, delegate(object response)
			{
				TutorialManager.StoryStartContext storyContext = new TutorialManager.StoryStartContext();
				this.SetFirstProgress(TutorialManager.TutorialStep.Story_0_1_Run, null, true);
				SettingsReader reader = new SettingsReader(response);
				storyContext.SceneArgs = new Dictionary<string, object>();
				storyContext.SceneArgs.Add("story_name", reader.ReadValue<string>("scriptName"));
				storyContext.SceneArgs.Add("back_menu", SceneId.MenuEmpty);
				storyContext.SceneArgs.Add("first_rewards", reader.ReadObjectList<GameDataRecord>("rewardDataList", null));
				storyContext.SceneArgs.Add("type", StoryScene.StoryType.MAIN);
				storyContext.SceneArgs.Add("story_id", reader.ReadValue<uint>("chapter_id"));
				storyContext.SceneArgs.Add("id", reader.ReadValue<uint>("mst_union_id"));
				this.HideTouchGuard();
				// The voice data must be wrapped in a DownloadManifest before the downloadable
				// check, so that the context can use the same manifest in its transition.
				storyContext.Context = new DownloadManifest(reader.ReadValue<object>("voiceDownloadData"));
				VoiceFileUtility.CheckDownloadable(storyContext.Context, new Action<bool>(storyContext.TransitionToStoryOrLoad));
			}, () => null);
		});
	}

	[DebuggerHidden]
	private IEnumerator WaitForStoryTutorial()
	{
		TutorialManager.TutorialFlowEnumerator flowEnumerator = new TutorialManager.TutorialFlowEnumerator();
		flowEnumerator.Owner = this;
		return flowEnumerator;
	}

	/// <summary>
	/// The description shows first. FollowUpStep41 then works on the args saved in the context.
	/// </summary>
	private void OnStoryStepStarted(object[] args)
	{
		TutorialManager.BattleSupportContext supportContext = new TutorialManager.BattleSupportContext();
		supportContext.DialogueLines = args;
		supportContext.Manager = this;
		this.ShowTutorialDescription(new Action(supportContext.FollowUpStep41));
	}

	/// <summary>
	/// Saves args for OpeningStep21, which runs after the description closes.
	/// </summary>
	private void OnSupportSelectStarted(object[] args)
	{
		TutorialManager.OpeningStepActions openingActions = new TutorialManager.OpeningStepActions();
		openingActions.DialogTargets = args;
		openingActions.Manager = this;
		this.ShowTutorialDescription(new Action(openingActions.OpeningStep21));
	}

	/// <summary>
	/// Records the support selection, then removes the touch components and the effect from the
	/// selected object in args[0].
	/// </summary>
	private void OnBattleSupportSelected(object[] args)
	{
		this.SetFirstProgress(TutorialManager.TutorialStep.BattleSupportSelect, null, true);
		this.DestroyCanvasComponents(args[0]);
		UnityEngine.Object.Destroy(this.TransferItemObject);
	}

	/// <summary>
	/// Every ID in the request is sent as 0. The battle itself comes from the response, which is
	/// stored under "battleData".
	/// </summary>
	private void RequestBattleGenerator()
	{
		this.SetFirstProgress(TutorialManager.TutorialStep.BattleRun, null, true);
		Hashtable hashtable = new Hashtable();
		hashtable["areaID"] = 0;
		hashtable["deckID"] = 0;
		hashtable["mstCardID1"] = 0;
		hashtable["mstCardID2"] = 0;
		hashtable["mstCardID3"] = 0;
		hashtable["mstCardID4"] = 0;
		hashtable["mstCardID5"] = 0;
		hashtable["helpUserID"] = 0;
		hashtable["helpCardID"] = 0;
		Api.Request("tutorial/battleGenerator", hashtable, delegate(object response)
		{
			TutorialManager.BattleGeneratorContext battleContext = new TutorialManager.BattleGeneratorContext();
			battleContext.SceneArgs = new Dictionary<string, object>();
			battleContext.SceneArgs.Add("battleData", response);
			// areaID is passed as a uint 0, matching the 0 sent in the request.
			uint value = 0u;
			battleContext.SceneArgs.Add("areaID", value);
			this.ShowTouchGuard();
			ScreenManager.FadeOut(new Action(battleContext.HideAndLoadBattle));
		}, () => null);
	}

	/// <summary>
	/// When IsSeccondProgress(step) is true the back key is unlocked; when it is false the key is
	/// locked.
	/// </summary>
	public static void SeccondTutorialBackKeyLock(TutorialManager.GuardStep step)
	{
		InputManager.BackKeyEventLock(!TutorialManager.IsSeccondProgress(step));
	}

	/// <summary>
	/// If args[0] reads as true (bool.Parse ignores case), the scene switch waits for a fade-out;
	/// otherwise it runs at once. Text other than true or false makes bool.Parse throw.
	/// </summary>
	private void RunDeckSelectTutorial(object[] args)
	{
		TutorialManager.DeckSelectContext deckContext = new TutorialManager.DeckSelectContext();
		deckContext.Owner = this;
		this.ShowTouchGuard();
		this.RefreshResourceUI();
		deckContext.Callback = new Action(deckContext.TransitionToBattleSelectMenu);
		if (!CollectionUtil.IsNullOrEmpty<object>(args) && bool.Parse(args[0].ToString()))
		{
			ScreenManager.FadeOut(new Action(deckContext.InvokeStoredCallbackC));
		}
		else
		{
			deckContext.Callback();
		}
	}

	/// <summary>
	/// Saves args for the transfer action, which runs after the description closes.
	/// </summary>
	private void OnItemTransferStarted(object[] args)
	{
		TutorialManager.ItemTransferContext transferContext = new TutorialManager.ItemTransferContext();
		transferContext.Labels = args;
		transferContext.Owner = this;
		this.ShowTutorialDescription(new Action(transferContext.RunSkinshipItemTransferThenShowMiddle0));
	}

	/// <summary>
	/// Blocks touches while WaitForTutorialEnd runs as a coroutine on this object.
	/// </summary>
	private void StartLateTutorialCoroutine()
	{
		this.ShowTouchGuard();
		base.StartCoroutine(this.WaitForTutorialEnd());
	}

	/// <summary>
	/// Same fade choice as RunDeckSelectTutorial: args[0] set to "True" fades out before
	/// OpenMenuFromStoryType runs, and null or empty args run it immediately.
	/// </summary>
	private void RunMissionTutorial(object[] args)
	{
		TutorialManager.MissionContext missionContext = new TutorialManager.MissionContext();
		missionContext.Manager = this;
		this.ShowTouchGuard();
		missionContext.OnComplete = new Action(missionContext.OpenMenuFromStoryType);
		if (!CollectionUtil.IsNullOrEmpty<object>(args) && bool.Parse(args[0].ToString()))
		{
			ScreenManager.FadeOut(new Action(missionContext.InvokeCompletion03));
		}
		else
		{
			missionContext.OnComplete();
		}
	}

	private void StartSkinshipResultTutorial()
	{
		this.SetFirstProgress(TutorialManager.TutorialStep.SkinshipResult, null, true);
		TutorialManager.TutorialProcessRun();
	}

	/// <summary>
	/// Records the post-transfer step and destroys the effect and touch components. It then
	/// disables the Button on args[1] so the same button cannot fire again, which needs args[1] to
	/// be a GameObject with a Button.
	/// </summary>
	private void OnSkinshipItemTransferred(object[] args)
	{
		this.HideTouchGuard();
		this.SetFirstProgress(TutorialManager.TutorialStep.SkinshipItemTransferAft_4, null, true);
		UnityEngine.Object.Destroy(this.TransferItemObject.gameObject);
		this.DestroyCanvasComponents(args[0]);
		(args[1] as GameObject).GetComponent<Button>().enabled = false;
	}

	/// <summary>
	/// Does nothing when no instance exists or the beginner mission is already done. Otherwise it
	/// shows the beginner mission description, then sets the second-tutorial step just below
	/// SkinshipTutorialId and hides the guard.
	/// </summary>
	public static void BeginnerMissionTutorial()
	{
		if (!SingletonMonoBehaviour<TutorialManager>.SharedInstanceSet || (SingletonMonoBehaviour<TutorialManager>.SharedInstanceSet && SingletonMonoBehaviour<TutorialManager>.Instance.BeginnerMissionDone))
		{
			return;
		}
		SingletonMonoBehaviour<TutorialManager>.Instance.ShowTouchGuard();
		SingletonMonoBehaviour<TutorialManager>.Instance.ShowTutorialDescription(TutorialManager.BeginnerMissionKey, delegate
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.SetSeccondProgress(TutorialManager.SkinshipTutorialId - 1, null);
			SingletonMonoBehaviour<TutorialManager>.Instance.HideTouchGuard();
		});
	}

	/// <summary>
	/// Returns ButtonBindingIterator as the enumerator, carrying the target and the callback that
	/// runs once its wait ends.
	/// </summary>
	[DebuggerHidden]
	private IEnumerator WaitThenInvoke(object target, Action callback)
	{
		TutorialManager.ButtonBindingIterator bindingIterator = new TutorialManager.ButtonBindingIterator();
		bindingIterator.Target = target;
		bindingIterator.Callback = callback;
		return bindingIterator;
	}

	public void CreditOptionOpen()
	{
		this.DestroyCanvasComponents(this.CardObject);
	}

	/// <summary>
	/// CardObject is stored first so that later handlers, such as CreditOptionOpen and
	/// OpenSkinshipCardSelect, can strip this object's touch components. A target that is not a
	/// GameObject becomes null here.
	/// </summary>
	private void ShowTutorialTarget(object target, Transform parent = null, TutorialManager.ButtonSize size = TutorialManager.ButtonSize.Small)
	{
		GameObject gameObject = target as GameObject;
		this.CardObject = gameObject;
		this.SpawnButtonEffect(gameObject, parent, size);
		this.SetObjectTouch(gameObject);
	}

	private void Awake()
	{
		bool instanceSet = SingletonMonoBehaviour<TutorialManager>.SharedInstanceSet;
		base.Awake();
		if (!instanceSet && SingletonMonoBehaviour<TutorialManager>.SharedInstanceSet)
		{
			UnityEngine.Object.DontDestroyOnLoad(this);
		}
	}

	private void StartTouchGuardWait()
	{
		this.ShowTouchGuard();
		base.StartCoroutine(this.WaitForTutorialEnd());
	}

	private static void ResumeTutorialRunStatic()
	{
		TutorialManager.TutorialProcessRun();
	}

	private void OnStoryChapterUnlocked(object[] args)
	{
		this.ShowTutorialTarget(args[0], null, TutorialManager.ButtonSize.Small);
		this.SetFirstProgress(TutorialManager.TutorialStep.StoryChapterUnlock, null, true);
	}

	/// <summary>
	/// Lifts the target above the touch guard with an override sorting order of MissionTutorialId.
	/// An existing Canvas is reused, but a GraphicRaycaster is added on every call.
	/// </summary>
	public void SetObjectTouch(GameObject target)
	{
		Canvas canvas = target.GetComponent<Canvas>();
		if (canvas == null)
		{
			canvas = target.AddComponent<Canvas>();
		}
		target.AddComponent<GraphicRaycaster>();
		canvas.overrideSorting = true;
		canvas.sortingOrder = TutorialManager.MissionTutorialId;
	}

	/// <summary>
	/// Returns ObjectTouchContext as the enumerator, holding the target and this manager.
	/// </summary>
	[DebuggerHidden]
	private IEnumerator WaitForObjectTouch(object target)
	{
		TutorialManager.ObjectTouchContext touchContext = new TutorialManager.ObjectTouchContext();
		touchContext.argument = target;
		touchContext.owner = this;
		return touchContext;
	}

	/// <summary>
	/// Clears the highlight on CardObject before the step change, then fades to the card selection
	/// menu in skinship mode.
	/// </summary>
	private void OpenSkinshipCardSelect()
	{
		TutorialManager.SceneLoadBinder loadBinder = new TutorialManager.SceneLoadBinder();
		this.RefreshResourceUI();
		this.DestroyCanvasComponents(this.CardObject);
		this.SetFirstProgress(TutorialManager.TutorialStep.SkinshipCardSelect, null, true);
		loadBinder.Parameters = new Dictionary<string, object>();
		loadBinder.Parameters["open_menu"] = SceneId.CardSelectBase;
		loadBinder.Parameters["type"] = CardSelectBase.CardSelectMode.SkinShip;
		ScreenManager.FadeOut(new Action(loadBinder.LoadMainMenuSceneLoad));
	}

	private void StartStory01EndTutorial()
	{
		this.SetFirstProgress(TutorialManager.TutorialStep.Story_0_1_End, null, true);
	}

	/// <summary>
	/// args[0] is used as the UnionMaster key for the popup title. SetFirstProgressGachaResult runs
	/// only when the popup calls it.
	/// </summary>
	private void ShowUnionSelectPopup(object[] args)
	{
		TutorialManager.StepProcessBinder processBinder = new TutorialManager.StepProcessBinder();
		processBinder.Owner = this;
		processBinder.ProcessArgument = args[0].ToString();
		PopupManager.ShowPopupUnionSelect(MasterTable<UnionMaster>.Get(processBinder.ProcessArgument).UnionName, TextLocalizer.GetText(TextKeys.UnionSelectConfirm, string.Empty), new Action(processBinder.SetFirstProgressGachaResult));
	}

	/// <summary>
	/// Forwards to the overload with null arguments.
	/// </summary>
	public void TutorialProcess()
	{
		this.TutorialProcess((object[])null);
	}

	/// <summary>
	/// Starts three things at once: the story/selectEvent request, a wait on the button in args[1],
	/// and a description. args therefore needs at least two entries.
	/// </summary>
	private void RequestStoryEventSelect(object[] args)
	{
		TutorialManager.ResponseHandlers handlers = new TutorialManager.ResponseHandlers();
		handlers.Arguments = args;
		handlers.Manager = this;
		Api.Request("story/selectEvent", null, new Action<object>(handlers.ApplyFirstResponse), null, false);
		this.RefreshResourceUI();
		base.StartCoroutine(this.WaitThenInvoke(handlers.Arguments[1], new Action(handlers.PlaySoundAndStepNeg40)));
		this.ShowTutorialDescription(new Action(handlers.ProcessSlot0Step6));
	}

	private void StartStoryTypeSelect()
	{
		this.SetFirstProgress(TutorialManager.TutorialStep.StoryTypeSelect, delegate
		{
			TutorialManager.TutorialProcessRun();
		}, true);
	}

	/// <summary>
	/// The response replaces the battle setup and item list. RefreshResourceUI then shows
	/// PendingIndex as stones and PendingCount as keys before the fade to ArmySelect.
	/// </summary>
	private void RequestMainStoryList()
	{
		this.SetFirstProgress(TutorialManager.TutorialStep.StoryArmySelectDesc, null, true);
		Api.Request("tutorial/mainStoryList", null, delegate(object response)
		{
			this.ShowTouchGuard();
			UserSession.BattleSetup = new BattleSetupResponse(response);
			SettingsReader reader = new SettingsReader(response);
			List<InventoryRecord> itemList = reader.ReadObjectList<InventoryRecord>("userItemDataList", null);
			UserSession.SetItemList(itemList);
			this.PendingCount = (int)UserSession.UserId;
			this.PendingIndex = reader.ReadValue<int>("stone");
			this.RefreshResourceUI();
			ScreenManager.FadeOut(delegate
			{
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				dictionary["open_menu"] = SceneId.ArmySelect;
				UnitySceneManager.LoadScene(SceneName.MainMenu, dictionary, true);
			});
		}, () => null);
	}

	/// <summary>
	/// End always matches the request rule, so the server is told. The login flow starts only after
	/// End completes.
	/// </summary>
	private void CompleteTutorialEnd()
	{
		this.ShowTutorialDescription(delegate
		{
			ScreenManager.FadeEnabled = true;
			this.SetFirstProgress(TutorialManager.TutorialStep.End, delegate
			{
				DownloadManager.StartLoginFlow();
				this.HideTouchGuard();
			}, true);
		});
	}

	/// <summary>
	/// Only one effect exists at a time; the previous one is destroyed before a new one is created.
	/// </summary>
	private void SpawnButtonEffect(GameObject target, Transform parent, TutorialManager.ButtonSize size)
	{
		if (null != this.TransferItemObject)
		{
			UnityEngine.Object.Destroy(this.TransferItemObject);
		}
		// The instance is parented to the target. The next two lines reset its scale and position
		// so it sits on the target's pivot at unit size.
		this.TransferItemObject = (UnityEngine.Object.Instantiate<GameObject>(this.m_ButtonAnimParticle, target.transform, true));
		this.TransferItemObject.transform.localScale = Vector3.one;
		this.TransferItemObject.transform.localPosition = Vector3.zero;
		EffectGroup effectGroup = this.TransferItemObject.AddComponent<EffectGroup>();
		// Small, Middle and Big map to scales 1, 1.5 and 2. Any other value keeps the effect's
		// default size.
		switch (size)
		{
		case TutorialManager.ButtonSize.Small:
			effectGroup.SetSize(1f);
			break;
		case TutorialManager.ButtonSize.Middle:
			effectGroup.SetSize(1.5f);
			break;
		case TutorialManager.ButtonSize.Big:
			effectGroup.SetSize(2f);
			break;
		}
		effectGroup.Play(true);
	}

	private void ShowDLStartPopup(Action onComplete)
	{
		PopupManager.PopupDLStart(onComplete);
	}

	/// <summary>
	/// Gacha points and magic quartz are always shown as 0. BP is shown as current over maximum.
	/// </summary>
	private void RefreshResourceUI()
	{
		CommonUI.SetStoneNum(this.PendingIndex);
		CommonUI.SetKeyNum(this.PendingCount);
		CommonUI.SetBP(this.loginTableKey, this.cardThumbKey, this.cardThumbKey + "/" + this.loginTableKey);
		CommonUI.SetGachaPointNum(0);
		CommonUI.SetMagicQuartz1(0);
	}

	/// <summary>
	/// For example, "Intro" looks up "Intro_Title", with an empty string as the fallback.
	/// </summary>
	private string GetStepTitle(string key)
	{
		return TextLocalizer.GetText(key + "_Title", string.Empty);
	}

	/// <summary>
	/// Returns false when no instance exists, so a finished tutorial never matches any step.
	/// </summary>
	public static bool IsFirstProgress(TutorialManager.TutorialStep step)
	{
		return SingletonMonoBehaviour<TutorialManager>.SharedInstanceSet && SingletonMonoBehaviour<TutorialManager>.Instance.CurrentProgress == (int)step;
	}

	/// <summary>
	/// Returns false and ignores onComplete when the flag for this step is already set. Otherwise
	/// it starts the step and BeginStep30 runs on completion.
	/// </summary>
	private bool TryStartSeccondProgress(TutorialManager.GuardStep step, Action onComplete)
	{
		TutorialManager.SeccondProgressContext progressContext = new TutorialManager.SeccondProgressContext();
		progressContext.Step = step;
		progressContext.OnComplete = onComplete;
		progressContext.Manager = this;
		if (!this.ProgressFlags[(int)progressContext.Step])
		{
			this.SetSeccondProgress((int)progressContext.Step, new Action(progressContext.BeginStep30));
			return true;
		}
		return false;
	}

	private void StartBgmTutorial()
	{
		this.ShowTouchGuard();
		ScreenManager.FadeOut(new Action(ReturnToMainMenuAfterReview));
	}

	/// <summary>
	/// If the screen is already faded out, the menu loads immediately; otherwise the load waits for
	/// a fade. Either way the union select menu opens with bgm_play false.
	/// </summary>
	private void StartUnionSelectDescStep()
	{
		TutorialManager.CallbackInvoker invoker = new TutorialManager.CallbackInvoker();
		this.SetFirstProgress(TutorialManager.TutorialStep.UnionSelectDesc, null, true);
		invoker.Callback = delegate()
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["open_menu"] = SceneId.MenuUnionSelect;
			dictionary["type"] = 0;
			dictionary["bgm_play"] = false;
			UnitySceneManager.LoadScene(SceneName.MainMenu, dictionary, true);
		};
		if (ScreenManager.FadeState == ScreenManager.FadeState2.FinishFadeOut)
		{
			invoker.Callback();
		}
		else
		{
			ScreenManager.FadeOut(new Action(invoker.InvokeCallbackCancel));
		}
	}

	/// <summary>
	/// The map description step is set only from the result step's completion callback.
	/// </summary>
	private void StartSkinshipResultStep()
	{
		this.RefreshResourceUI();
		this.SetFirstProgress(TutorialManager.TutorialStep.SkinshipResult, delegate
		{
			this.SetFirstProgress(TutorialManager.TutorialStep.SkinshipResultMapDesc, null, true);
		}, true);
	}

	private void OnStoryChapterOpened(object[] args)
	{
		this.SetFirstProgress(TutorialManager.TutorialStep.StoryChapterOpen, null, true);
		this.DestroyCanvasComponents(args[0]);
		UnityEngine.Object.Destroy(this.TransferItemObject);
	}

	/// <summary>
	/// Refreshes stones, keys and both BP values from the server. The four values update together,
	/// and only then is the UI refreshed.
	/// </summary>
	public void UpdateHeaderAPI()
	{
		Api.Request("tutorial/userHeader", null, delegate(object response)
		{
			SettingsReader reader = new SettingsReader(response);
			List<InventoryRecord> itemList = reader.ReadObjectList<InventoryRecord>("userItemDataList", null);
			UserSession.SetItemList(itemList);
			this.PendingCount = (int)UserSession.UserId;
			this.PendingIndex = reader.ReadValue<int>("stone");
			this.loginTableKey = reader.ReadValue<int>("user_max_bp");
			this.cardThumbKey = reader.ReadValue<int>("user_bp");
			this.RefreshResourceUI();
		}, null);
	}

	/// <summary>
	/// sendRequest is false, so the step is always applied locally and the callback runs at once,
	/// even when the step's number ends in "01".
	/// </summary>
	private void OnStory01StartTriggered(object[] args)
	{
		this.ShowTutorialTarget(args[0], null, TutorialManager.ButtonSize.Small);
		this.ShowTouchGuard();
		base.StartCoroutine(this.WaitThenInvoke(args[0], delegate
		{
			SoundManager.PlaySE(2u, false);
			this.ShowTutorialDescription(delegate
			{
				this.SetFirstProgress(TutorialManager.TutorialStep.Story_0_1_Start, delegate
				{
					TutorialManager.TutorialProcessRun();
				}, false);
			});
		}));
	}

	/// <summary>
	/// Records UnionSelect, then waits in WaitForStoryEnd as a coroutine.
	/// </summary>
	private void StartUnionSelectWait()
	{
		this.SetFirstProgress(TutorialManager.TutorialStep.UnionSelect, null, true);
		base.StartCoroutine(this.WaitForStoryEnd());
	}

	[DebuggerHidden]
	private IEnumerator WaitForUnionSelect()
	{
		// The mission's guide, then BattleResultEnd: the whole copy of this routine.
		return this.BattleResult_MissionEnd();
	}

	/// <summary>
	/// The touch guard covers the fade. CreditDesc is set just before MainMenu loads.
	/// </summary>
	private void ReturnToMainMenuFromCredit()
	{
		this.ShowTouchGuard();
		ScreenManager.FadeOut(delegate
		{
			this.SetFirstProgress(TutorialManager.TutorialStep.CreditDesc, null, true);
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["open_menu"] = SceneId.MainMenu;
			UnitySceneManager.LoadScene(SceneName.MainMenu, dictionary, false);
		});
	}

	/// <summary>
	/// Uses AdvanceProgress, not SetFirstProgress, and shows one key in the header.
	/// </summary>
	private void CompleteKeyTutorial()
	{
		this.RemoveCanvasComponents(this.CardObject);
		this.AdvanceProgress(TutorialManager.TutorialStep.KeyTutorialEnd, null, true);
		CommonUI.SetKeyNum(1);
	}

	/// <summary>
	/// Null args send union ID 0, and text that does not parse also leaves 0. For example, args
	/// {"3"} sends 3.
	/// </summary>
	private void RequestGachaExecution(object[] args)
	{
		this.SetFirstProgress(TutorialManager.TutorialStep.GachaResultMenu, null, true);
		this.RefreshResourceUI();
		string text = (args != null) ? args[0].ToString() : "0";
		int mstUnionId = 0;
		int.TryParse(text, out mstUnionId);
		Hashtable hashtable = new Hashtable();
		hashtable["mstUnionID"] = mstUnionId;
		Api.Request("tutorial/gachaExec", hashtable, delegate(object response)
		{
			TutorialManager.GachaResultContext resultContext = new TutorialManager.GachaResultContext();
			resultContext.owner = this;
			ConfigLoader gachaResultList = new ConfigLoader(response);
			resultContext.sceneParams = new Dictionary<string, object>();
			resultContext.sceneParams["gachaResultList"] = gachaResultList;
			ScreenManager.FadeOut(new Action(resultContext.HideGuardThenOpenGachaResult));
		}, () => null);
	}
}
