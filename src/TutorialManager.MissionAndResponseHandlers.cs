/*
 * Nested helpers that drive the tutorial's scene changes, server-response handling and step
 * transitions. The enumerator piece maps both Current properties onto one stored value.
 * MissionContext holds a completion callback and the owning manager; each scene method first
 * records a tutorial step on the manager, then requests a scene load with a one-entry parameter
 * dictionary. ResponseHandlers reads server responses into the user inventory and four manager
 * fields, highlights targets taken from its Arguments array, and plays a sound effect before
 * stepping the tutorial on with a callback that resumes TutorialProcessRun.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager> {
	private sealed partial class EndTutorialContext : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
		/// <summary>
		/// The generic and non-generic Current both end at the same CurrentValue, so a caller sees
		/// the same object whichever interface it enumerates through.
		/// </summary>
		System.Object System.Collections.Generic.IEnumerator<System.Object>.Current {
			get {
				return ReadCurrent();
			}
		}
		/// <summary>
		/// The non-generic view used by a plain IEnumerator loop goes through its own reader but
		/// returns the same value as the generic one.
		/// </summary>
		System.Object System.Collections.IEnumerator.Current {
			get {
				return ReadCurrentGeneric();
			}
		}
		/// <summary>
		/// Returns CurrentValue unchanged; the enumerator state that sets it lives on the other
		/// part of this partial class.
		/// </summary>
		private object ReadCurrent() {
			return CurrentValue;
		}
		/// <summary>
		/// Identical to ReadCurrent, so switching between the two interface views never gives
		/// different results.
		/// </summary>
		private object ReadCurrentGeneric() {
			return CurrentValue;
		}
	}
	/// <summary>
	/// Per-mission state captured by closures: a completion delegate and the manager that the scene
	/// methods report progress to. Both fields must be assigned before any method here runs, or the
	/// call throws a NullReferenceException.
	/// </summary>
	private sealed class MissionContext {
		/// <summary>
		/// Called by every InvokeCompletionNN method; if it is null, those methods throw
		/// NullReferenceException instead of silently doing nothing.
		/// </summary>
		internal System.Action OnComplete;
		/// <summary>
		/// Target of every AdvanceProgress and SetFirstProgress call in the scene methods below.
		/// </summary>
		internal TutorialManager Manager;
		/// <summary>
		/// Each of the numbered InvokeCompletion methods has the same body; they exist as separate
		/// instance methods, so each can be handed out as its own delegate bound to this context.
		/// </summary>
		internal void InvokeCompletion16() {
			OnComplete.Invoke();
		}
		internal void InvokeCompletion01() {
			OnComplete.Invoke();
		}
		internal void InvokeCompletion17() {
			OnComplete.Invoke();
		}
		internal void InvokeCompletion02() {
			OnComplete.Invoke();
		}
		/// <summary>
		/// Like every scene method in this class, it calls a progress method on the manager first
		/// and only then asks UnitySceneManager to load a scene, so the step is recorded before the
		/// transition starts.
		/// </summary>
		internal void LoadCardThumbnailMenu() {
			Manager.AdvanceProgress((TutorialStep)(-159), null, true);
			// A new dictionary is built on every call, so no key from an earlier transition leaks
			// into this one; it always holds exactly one entry.
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["card_thum/ca_thum_"] = global::SceneId.ArmySelect;
			UnitySceneManager.LoadScene10(SceneName.TestIphone5MainMenu, parameters, false);
		}
		internal void InvokeCompletion03() {
			OnComplete.Invoke();
		}
		internal void InvokeCompletion18() {
			OnComplete.Invoke();
		}
		/// <summary>
		/// Uses SetFirstProgress rather than AdvanceProgress; the class mixes both manager calls,
		/// and each method keeps its own choice of call, step value and flag.
		/// </summary>
		internal void OpenStoryMenuScene() {
			Manager.SetFirstProgress((TutorialStep)(-34), null, false);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters[" "] = global::SceneId.StoryMenuSelect;
			UnitySceneManager.LoadScene10(SceneName.TestIphone5MainMenu, parameters, false);
		}
		internal void InvokeCompletion04() {
			OnComplete.Invoke();
		}
		/// <summary>
		/// Passes SceneName.Length as the scene argument, and that value reaches LoadScene as is.
		/// </summary>
		internal void LoadFriendTypeScene() {
			Manager.SetFirstProgress((TutorialStep)176, null, false);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["friendType"] = global::SceneId.SkinShipTransferPerfume;
			UnitySceneManager.LoadScene(SceneName.Length, parameters, false);
		}
		internal void ShowSizedLabelScene() {
			Manager.SetFirstProgress((TutorialStep)(-155), null, true);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["{0}/<size=24>{1}</size>"] = global::SceneId.ArmySelect;
			UnitySceneManager.LoadScene(SceneName.Title, parameters, false);
		}
		internal void InvokeCompletion05() {
			OnComplete.Invoke();
		}
		/// <summary>
		/// Hands off through BeginBootSceneTransition instead of LoadScene; the third argument true
		/// is forwarded unchanged.
		/// </summary>
		internal void OpenTitleWithZeroCode() {
			Manager.AdvanceProgress((TutorialStep)(-88), null, false);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["0000000"] = global::SceneId.PresentBox;
			UnitySceneManager.BeginBootSceneTransition(SceneName.Title, parameters, true);
		}
		internal void InvokeCompletion06() {
			OnComplete.Invoke();
		}
		internal void InvokeCompletion19() {
			OnComplete.Invoke();
		}
		/// <summary>
		/// Advances to its step, then starts a boot-scene transition carrying MainStorySelect under
		/// a single key.
		/// </summary>
		internal void ReturnToBootWithMainStory() {
			Manager.AdvanceProgress((TutorialStep)(-122), null, false);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["In"] = global::SceneId.MainStorySelect;
			UnitySceneManager.BeginBootSceneTransition(SceneName.Boot, parameters, false);
		}
		/// <summary>
		/// Worked trace: SetFirstProgress(StoryTypeSelectDesc, null, true) runs first, then the
		/// dictionary becomes {"open_menu": StoryMenuSelect}, and LoadScene(MainMenu, that
		/// dictionary, false) is called.
		/// </summary>
		internal void OpenMenuFromStoryType() {
			Manager.SetFirstProgress(TutorialStep.StoryTypeSelectDesc, null, true);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["open_menu"] = global::SceneId.StoryMenuSelect;
			UnitySceneManager.LoadScene(SceneName.MainMenu, parameters, false);
		}
		internal void InvokeCompletion20() {
			OnComplete.Invoke();
		}
		/// <summary>
		/// Loads through LoadSceneWithInputUnlock, one of several UnitySceneManager entry points
		/// these methods choose between; callers pick a method, not a loader.
		/// </summary>
		internal void LoadFormattedSkinScene() {
			Manager.AdvanceProgress((TutorialStep)104, null, false);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["{0}{1}{2}{3}"] = global::SceneId.SkinShipTransferPerfume;
			UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Length, parameters, true);
		}
		internal void InvokeCompletion21() {
			OnComplete.Invoke();
		}
		/// <summary>
		/// Advances to the step, then loads Title through the input-unlock loader with PresentBox
		/// as the only parameter value.
		/// </summary>
		internal void ShowTipsOnTitle() {
			Manager.AdvanceProgress((TutorialStep)198, null, false);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["tips"] = global::SceneId.PresentBox;
			UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Title, parameters, true);
		}
		/// <summary>
		/// Marks the step with SetFirstProgress and the flag true, then loads the Story scene with
		/// a single SkinShipCardStatus parameter.
		/// </summary>
		internal void OpenStoryForUser() {
			Manager.SetFirstProgress((TutorialStep)106, null, true);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["user_id"] = global::SceneId.SkinShipCardStatus;
			UnitySceneManager.LoadScene(SceneName.Story, parameters, true);
		}
		internal void InvokeCompletion22() {
			OnComplete.Invoke();
		}
		internal void InvokeCompletion12() {
			OnComplete.Invoke();
		}
		internal void InvokeCompletion23() {
			OnComplete.Invoke();
		}
		/// <summary>
		/// AdvanceProgress is passed a null callback, as in every MissionContext method, so nothing
		/// runs on completion; continuation must come from elsewhere.
		/// </summary>
		internal void LoadAlbumAddScene() {
			Manager.AdvanceProgress((TutorialStep)140, null, true);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["album/addAlbum"] = global::SceneId.SkinShipCardStatus;
			UnitySceneManager.LoadScene(SceneName.MainMenu, parameters, false);
		}
		/// <summary>
		/// Uses the same step value as LoadFriendTypeScene but a different flag, loader and scene,
		/// so the two are not interchangeable.
		/// </summary>
		internal void DownloadEventLoginBonus() {
			Manager.SetFirstProgress((TutorialStep)176, null, true);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["eventLoginBonusDataList"] = global::SceneId.MenuCardStorySelect;
			UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Download, parameters, false);
		}
		internal void InvokeCompletion13() {
			OnComplete.Invoke();
		}
		internal void InvokeCompletion24() {
			OnComplete.Invoke();
		}
		/// <summary>
		/// Advances and then begins a boot-scene transition toward MainMenu, passing LoginBonus as
		/// the parameter value.
		/// </summary>
		internal void ReturnToMainMenuWithStatus() {
			Manager.AdvanceProgress((TutorialStep)154, null, true);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["status_lvl2"] = global::SceneId.LoginBonus;
			UnitySceneManager.BeginBootSceneTransition(SceneName.MainMenu, parameters, true);
		}
		/// <summary>
		/// Advances the step, then performs a plain LoadScene with MenuCardStorySelect as the only
		/// parameter value.
		/// </summary>
		internal void LoadEventBattleMenu() {
			Manager.AdvanceProgress((TutorialStep)125, null, false);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["MenuEventBattleSelect"] = global::SceneId.MenuCardStorySelect;
			UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, parameters, false);
		}
		internal void InvokeCompletion14() {
			OnComplete.Invoke();
		}
		internal void InvokeCompletion15() {
			OnComplete.Invoke();
		}
		/// <summary>
		/// The scene is given as a raw cast (SceneName)8; it is passed to LoadScene unchanged.
		/// </summary>
		internal void OpenMenuForUserCard() {
			Manager.SetFirstProgress((TutorialStep)(-106), null, true);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["user_card_id"] = global::SceneId.PresentBox;
			UnitySceneManager.LoadScene((SceneName)8, parameters, true);
		}
		/// <summary>
		/// Same target and parameter value as ReturnToBootWithMainStory, but it records the step
		/// with SetFirstProgress and a different step value.
		/// </summary>
		internal void ReloadBootOnZeros() {
			Manager.SetFirstProgress((TutorialStep)(-28), null, true);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["000000000"] = global::SceneId.MainStorySelect;
			UnitySceneManager.BeginBootSceneTransition(SceneName.Boot, parameters, false);
		}
		/// <summary>
		/// Transitions through BeginTestIphone5Transition toward Title after SetFirstProgress with
		/// the flag true.
		/// </summary>
		internal void OpenTitleAfterMessageBox() {
			Manager.SetFirstProgress((TutorialStep)84, null, true);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters[" MB"] = global::SceneId.StoryMenuSelect;
			UnitySceneManager.BeginTestIphone5Transition(SceneName.Title, parameters, true);
		}
		/// <summary>
		/// Uses LoadSceneAndClearBackKey, which goes toward Download with a SkinShipTransferPerfume
		/// parameter.
		/// </summary>
		internal void StartDownloadOnConfirm() {
			Manager.SetFirstProgress((TutorialStep)(-31), null, true);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["common_yes"] = global::SceneId.SkinShipTransferPerfume;
			UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Download, parameters, false);
		}
		/// <summary>
		/// Records the step first, then reloads Boot through LoadScene10 with a SkinShipCardStatus
		/// parameter.
		/// </summary>
		internal void ReloadBootFromFriendList() {
			Manager.SetFirstProgress((TutorialStep)(-111), null, false);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["friend_list_not_follower"] = global::SceneId.SkinShipCardStatus;
			UnitySceneManager.LoadScene10(SceneName.Boot, parameters, false);
		}
		internal void InvokeCompletion10() {
			OnComplete.Invoke();
		}
		/// <summary>
		/// Advances the step, then loads Download and clears the back key with the flag true.
		/// </summary>
		internal void DownloadFromMainMenuStep() {
			Manager.AdvanceProgress((TutorialStep)94, null, false);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["MainMenu"] = global::SceneId.SkinShipCardStatus;
			UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Download, parameters, true);
		}
		/// <summary>
		/// Loads through the input-unlock loader, passing SceneName.Length and LoginBonus.
		/// </summary>
		internal void LoadBytesAssetScene() {
			Manager.SetFirstProgress((TutorialStep)197, null, true);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters[".bytes"] = global::SceneId.LoginBonus;
			UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Length, parameters, true);
		}
		/// <summary>
		/// The only method here that loads the Battle scene; its parameter value is
		/// SceneId.MainMenu.
		/// </summary>
		internal void LoadBattleForCardStory() {
			Manager.SetFirstProgress((TutorialStep)(-130), null, true);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["cardstory_release_config"] = global::SceneId.MainMenu;
			UnitySceneManager.LoadScene(SceneName.Battle, parameters, true);
		}
		internal void InvokeCompletion28() {
			OnComplete.Invoke();
		}
		internal void InvokeCompletion11() {
			OnComplete.Invoke();
		}
		/// <summary>
		/// Follows the same pattern as LoadFriendTypeScene, differing only in step value and key.
		/// </summary>
		internal void LoadEmissionsScene() {
			Manager.SetFirstProgress((TutorialStep)(-170), null, false);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["emissions"] = global::SceneId.SkinShipTransferPerfume;
			UnitySceneManager.LoadScene(SceneName.Length, parameters, false);
		}
		/// <summary>
		/// The only caller of BeginMainMenuTransition in this class; progress is recorded before
		/// the transition begins.
		/// </summary>
		internal void OpenObjectScene() {
			Manager.SetFirstProgress((TutorialStep)(-5), null, false);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters[" Object"] = global::SceneId.MainStorySelect;
			UnitySceneManager.BeginMainMenuTransition(SceneName.MainMenu, parameters, true);
		}
		/// <summary>
		/// Uses LoadScene10 with SceneName.Length and the flag true, after recording step 96.
		/// </summary>
		internal void LoadCorrelationCharaScene() {
			Manager.SetFirstProgress((TutorialStep)96, null, false);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["correlation_chara_id"] = global::SceneId.PresentBox;
			UnitySceneManager.LoadScene10(SceneName.Length, parameters, true);
		}
		/// <summary>
		/// Transitions toward TestIphone5MainMenu with a StoryMenuSelect parameter value.
		/// </summary>
		internal void LoadCharaMiniScene() {
			Manager.SetFirstProgress((TutorialStep)92, null, false);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["chara_mini/chara_mini_"] = global::SceneId.StoryMenuSelect;
			UnitySceneManager.BeginTestIphone5Transition(SceneName.TestIphone5MainMenu, parameters, true);
		}
		/// <summary>
		/// Marks step 12 first, then begins a transition toward Story with PresentBox as the
		/// parameter value.
		/// </summary>
		internal void OpenStoryAfterGachaConsume() {
			Manager.SetFirstProgress((TutorialStep)12, null, false);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["gacha_consume_confirm_popup_get_event"] = global::SceneId.PresentBox;
			UnitySceneManager.BeginTestIphone5Transition(SceneName.Story, parameters, true);
		}
		internal void InvokeCompletion07() {
			OnComplete.Invoke();
		}
		internal void InvokeCompletion08() {
			OnComplete.Invoke();
		}
		internal void InvokeCompletion09() {
			OnComplete.Invoke();
		}
		/// <summary>
		/// Combines AdvanceProgress with the raw (SceneName)8 target through LoadScene10.
		/// </summary>
		internal void LoadSkinShipTransferScene() {
			Manager.AdvanceProgress((TutorialStep)(-200), null, false);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["{0}"] = global::SceneId.SkinShipTransferPerfume;
			UnitySceneManager.LoadScene10((SceneName)8, parameters, true);
		}
		internal void InvokeCompletion25() {
			OnComplete.Invoke();
		}
		internal void InvokeCompletion26() {
			OnComplete.Invoke();
		}
		internal void InvokeCompletion27() {
			OnComplete.Invoke();
		}
		/// <summary>
		/// Records step 64, then loads the menu scene through the loader that clears the back key.
		/// </summary>
		internal void LoadHelpUserData() {
			Manager.SetFirstProgress((TutorialStep)64, null, false);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["helpUserDataList"] = global::SceneId.MainMenu;
			UnitySceneManager.LoadSceneAndClearBackKey(SceneName.TestIphone5MainMenu, parameters, false);
		}
		/// <summary>
		/// Advances to the same step value that ShowSizedLabelScene sets with SetFirstProgress; it
		/// loads Title with LoginBonus.
		/// </summary>
		internal void LoadStoryUnlockScene() {
			Manager.AdvanceProgress((TutorialStep)(-155), null, true);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["ストーリー解放"] = global::SceneId.LoginBonus;
			UnitySceneManager.LoadScene(SceneName.Title, parameters, false);
		}
		/// <summary>
		/// Advances the step, then loads the raw (SceneName)8 scene and clears the back key.
		/// </summary>
		internal void LoadGachaResultScene() {
			Manager.AdvanceProgress((TutorialStep)(-181), null, true);
			System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
			parameters["gachaResultList"] = global::SceneId.ArmySelect;
			UnitySceneManager.LoadSceneAndClearBackKey((SceneName)8, parameters, false);
		}
	}
	private sealed partial class ResponseHandlers {
		/// <summary>
		/// Indexed directly by the ProcessSlot methods: slot 0 needs at least one element and slot
		/// 1 at least two. Otherwise IndexOutOfRangeException is thrown, or NullReferenceException
		/// if the array is unset.
		/// </summary>
		internal object[] Arguments;
		/// <summary>
		/// Receives every field write, canvas change and progress call made by the handlers.
		/// </summary>
		internal TutorialManager Manager;
		private static System.Action CachedCallback;
		/// <summary>
		/// Highlights the object in slot 1 with button size 3 and no callback; it has the same body
		/// as ProcessSlot1Step3Retry.
		/// </summary>
		internal void ProcessSlot1Step3() {
			Manager.ShowTutorialTarget(Arguments[1], null, (ButtonSize)3);
		}
		/// <summary>
		/// Each Apply*Response handler follows one sequence: wrap the response, read an object
		/// list, store it as the inventory, then overwrite PendingCount, PendingIndex,
		/// loginTableKey and cardThumbKey. Whichever handler runs last decides all four fields.
		/// </summary>
		internal void ApplyFirstResponse(object response) {
			SettingsReader reader = new SettingsReader(response);
			// Passes null as the fallback, so if the key is absent the inventory is set from that
			// fallback rather than left unchanged.
			System.Collections.Generic.List<InventoryRecord> records = reader.ReadObjectList<InventoryRecord>("000", null);
			UserSession.SetInventory(records);
			// UserSession.UserId is read after SetInventory, so any change the inventory update
			// makes to the session shows up here, and the value is cast to int.
			Manager.PendingCount = (int)UserSession.UserId;
			// Each ReadValue<int> looks up a single key in the same reader; the three reads are
			// independent and could be reordered.
			Manager.PendingIndex = reader.ReadValue<int>("バトル演出");
			Manager.loginTableKey = reader.ReadValue<int>("{0}/<size=26>{1}</size>");
			Manager.cardThumbKey = reader.ReadValue<int>("btl_icon_tipe_{0}");
		}
		/// <summary>
		/// Same steps as ApplyFirstResponse, using a different list key and three different value
		/// keys.
		/// </summary>
		internal void ApplySkinshipResult(object response) {
			SettingsReader reader = new SettingsReader(response);
			System.Collections.Generic.List<InventoryRecord> records = reader.ReadObjectList<InventoryRecord>("skinshipResult", null);
			UserSession.SetInventory(records);
			Manager.PendingCount = (int)UserSession.UserId;
			Manager.PendingIndex = reader.ReadValue<int>("chara_face");
			Manager.loginTableKey = reader.ReadValue<int>("chara_message");
			Manager.cardThumbKey = reader.ReadValue<int>("gacha/gachaEmissions");
		}
		/// <summary>
		/// Plays the effect, tears down canvas components on CardObject, then sets the step with a
		/// callback that runs TutorialProcessRun, so the tutorial loop continues only when the
		/// manager invokes that callback.
		/// </summary>
		internal void PlaySoundAndStartStep176() {
			SoundManager.PlaySE(3u, false);
			Manager.DestroyCanvasComponents(Manager.CardObject);
			// The anonymous delegate captures nothing and only restarts the process loop, like the
			// static ResumeProcess methods.
			Manager.SetFirstProgress((TutorialStep)(-176), (System.Action)delegate {
				TutorialProcessRun();
			}, true);
		}
		/// <summary>
		/// Same call as ProcessSlot1Step3, kept as a separate method so each one can be bound as
		/// its own delegate.
		/// </summary>
		internal void ProcessSlot1Step3Retry() {
			Manager.ShowTutorialTarget(Arguments[1], null, (ButtonSize)3);
		}
		/// <summary>
		/// Uses the first argument with button size 6; it needs Arguments to hold at least one
		/// element.
		/// </summary>
		internal void ProcessSlot0Step6() {
			Manager.ShowTutorialTarget(Arguments[0], null, (ButtonSize)6);
		}
		/// <summary>
		/// Stores the list read under the help-card key as the inventory, then refreshes the four
		/// manager fields from the same response.
		/// </summary>
		internal void ApplyHelpCardResponse(object response) {
			SettingsReader reader = new SettingsReader(response);
			System.Collections.Generic.List<InventoryRecord> records = reader.ReadObjectList<InventoryRecord>("helpCardID", null);
			UserSession.SetInventory(records);
			Manager.PendingCount = (int)UserSession.UserId;
			Manager.PendingIndex = reader.ReadValue<int>("raid_boss_image");
			Manager.loginTableKey = reader.ReadValue<int>("story_id");
			Manager.cardThumbKey = reader.ReadValue<int>("message");
		}
		/// <summary>
		/// Follows the same read-store-overwrite sequence; only the keys differ from the other
		/// Apply handlers.
		/// </summary>
		internal void ApplyUserItemResponse(object response) {
			SettingsReader reader = new SettingsReader(response);
			System.Collections.Generic.List<InventoryRecord> records = reader.ReadObjectList<InventoryRecord>("userItemDataList", null);
			UserSession.SetInventory(records);
			Manager.PendingCount = (int)UserSession.UserId;
			Manager.PendingIndex = reader.ReadValue<int>("stone");
			Manager.loginTableKey = reader.ReadValue<int>("user_max_bp");
			Manager.cardThumbKey = reader.ReadValue<int>("user_bp");
		}
		/// <summary>
		/// Shows the slot 0 target at ButtonSize.Big without a completion callback.
		/// </summary>
		internal void ProcessSlot0Big() {
			Manager.ShowTutorialTarget(Arguments[0], null, ButtonSize.Big);
		}
		/// <summary>
		/// Uses RemoveCanvasComponents rather than DestroyCanvasComponents before advancing; which
		/// one is called differs per handler and is kept as written.
		/// </summary>
		internal void PlaySoundAndStepNeg40() {
			SoundManager.PlaySE(7u, false);
			Manager.RemoveCanvasComponents(Manager.CardObject);
			Manager.AdvanceProgress((TutorialStep)(-40), (System.Action)delegate {
				TutorialProcessRun();
			}, true);
		}
		/// <summary>
		/// Same sequence again; the list key here contains a format placeholder and is passed to
		/// ReadObjectList as a literal.
		/// </summary>
		internal void ApplyVersionResponse(object response) {
			SettingsReader reader = new SettingsReader(response);
			System.Collections.Generic.List<InventoryRecord> records = reader.ReadObjectList<InventoryRecord>("APPver={0}", null);
			UserSession.SetInventory(records);
			Manager.PendingCount = (int)UserSession.UserId;
			Manager.PendingIndex = reader.ReadValue<int>("status_lvl2");
			Manager.loginTableKey = reader.ReadValue<int>("password");
			Manager.cardThumbKey = reader.ReadValue<int>("lock_flg");
		}
		/// <summary>
		/// Uses slot 0 with button size 5 and no callback.
		/// </summary>
		internal void ProcessSlot0Step5() {
			Manager.ShowTutorialTarget(Arguments[0], null, (ButtonSize)5);
		}
		/// <summary>
		/// Uses slot 1 with button size 7, so Arguments must have at least two elements.
		/// </summary>
		internal void ProcessSlot1Step7() {
			Manager.ShowTutorialTarget(Arguments[1], null, (ButtonSize)7);
		}
		/// <summary>
		/// Reads the inventory list, stores it, and then overwrites the same four manager fields
		/// from the turn-related keys.
		/// </summary>
		internal void ApplyTurnResponse(object response) {
			SettingsReader reader = new SettingsReader(response);
			System.Collections.Generic.List<InventoryRecord> records = reader.ReadObjectList<InventoryRecord>("00", null);
			UserSession.SetInventory(records);
			Manager.PendingCount = (int)UserSession.UserId;
			Manager.PendingIndex = reader.ReadValue<int>("turnID");
			Manager.loginTableKey = reader.ReadValue<int>("result_mission_title_reward");
			Manager.cardThumbKey = reader.ReadValue<int>("atkSeNo");
		}
		/// <summary>
		/// Plays sound 2, strips the canvas on CardObject, then sets the named StoryArmySelect
		/// step, resuming the process loop through the callback.
		/// </summary>
		internal void PlaySoundAndStartStep5() {
			SoundManager.PlaySE(2u, true);
			Manager.RemoveCanvasComponents(Manager.CardObject);
			Manager.SetFirstProgress(TutorialStep.StoryArmySelect, (System.Action)delegate {
				TutorialProcessRun();
			}, true);
		}
		/// <summary>
		/// The same pattern with sound 6 and a SetFirstProgress call instead of AdvanceProgress.
		/// </summary>
		internal void PlaySoundAndStepNeg19() {
			SoundManager.PlaySE(6u, false);
			Manager.RemoveCanvasComponents(Manager.CardObject);
			Manager.SetFirstProgress((TutorialStep)(-19), (System.Action)delegate {
				TutorialProcessRun();
			}, true);
		}
		/// <summary>
		/// The only sound-and-step handler that passes false as the last progress argument; the
		/// others all pass true.
		/// </summary>
		internal void PlaySoundAndStepPos122() {
			SoundManager.PlaySE(3u, false);
			Manager.DestroyCanvasComponents(Manager.CardObject);
			Manager.AdvanceProgress((TutorialStep)122, (System.Action)delegate {
				TutorialProcessRun();
			}, false);
		}
		/// <summary>
		/// Plays sound 8 with the flag true, destroys the canvas components, and then advances to
		/// the step.
		/// </summary>
		internal void PlayMusicAndStepNeg32() {
			SoundManager.PlaySE(8u, true);
			Manager.DestroyCanvasComponents(Manager.CardObject);
			Manager.AdvanceProgress((TutorialStep)(-32), (System.Action)delegate {
				TutorialProcessRun();
			}, true);
		}
		/// <summary>
		/// Same shape as PlayMusicAndStepNeg32, with sound 4 and a different step value.
		/// </summary>
		internal void PlaySoundAndStepNeg101() {
			SoundManager.PlaySE(4u, true);
			Manager.DestroyCanvasComponents(Manager.CardObject);
			Manager.AdvanceProgress((TutorialStep)(-101), (System.Action)delegate {
				TutorialProcessRun();
			}, true);
		}
		/// <summary>
		/// The list key here includes a trailing separator, and it is used as a literal key.
		/// </summary>
		internal void ApplyEffectResponse(object response) {
			SettingsReader reader = new SettingsReader(response);
			System.Collections.Generic.List<InventoryRecord> records = reader.ReadObjectList<InventoryRecord>("effectResouse : ", null);
			UserSession.SetInventory(records);
			Manager.PendingCount = (int)UserSession.UserId;
			Manager.PendingIndex = reader.ReadValue<int>("card_status_takeout_album_content");
			Manager.loginTableKey = reader.ReadValue<int>("friend_type");
			Manager.cardThumbKey = reader.ReadValue<int>("followType");
		}
		/// <summary>
		/// Refreshes the inventory and all four manager fields from the response's enemy-related
		/// keys.
		/// </summary>
		internal void ApplyEnemyResponse(object response) {
			SettingsReader reader = new SettingsReader(response);
			System.Collections.Generic.List<InventoryRecord> records = reader.ReadObjectList<InventoryRecord>("enemyUserName", null);
			UserSession.SetInventory(records);
			Manager.PendingCount = (int)UserSession.UserId;
			Manager.PendingIndex = reader.ReadValue<int>("common_stamina_recovery_title");
			Manager.loginTableKey = reader.ReadValue<int>("mstCardID4");
			Manager.cardThumbKey = reader.ReadValue<int>("mstShopID");
		}
		/// <summary>
		/// Plays sound 4, then removes rather than destroys the canvas components before advancing
		/// to the step.
		/// </summary>
		internal void PlayMusicAndStepNeg70() {
			SoundManager.PlaySE(4u, true);
			Manager.RemoveCanvasComponents(Manager.CardObject);
			Manager.AdvanceProgress((TutorialStep)(-70), (System.Action)delegate {
				TutorialProcessRun();
			}, true);
		}
		/// <summary>
		/// Shows the slot 1 target at ButtonSize.Middle; the next method shows slot 0 at the same
		/// size.
		/// </summary>
		internal void ProcessSlot1Middle() {
			Manager.ShowTutorialTarget(Arguments[1], null, ButtonSize.Middle);
		}
		/// <summary>
		/// Slot 0 at ButtonSize.Middle; Arguments needs at least one element.
		/// </summary>
		internal void ProcessSlot0Middle() {
			Manager.ShowTutorialTarget(Arguments[0], null, ButtonSize.Middle);
		}
		/// <summary>
		/// The static ResumeProcess methods all just re-enter TutorialProcessRun; being static,
		/// they need no ResponseHandlers instance to serve as callbacks.
		/// </summary>
		private static void ResumeProcess01() {
			TutorialProcessRun();
		}
		private static void ResumeProcess02() {
			TutorialProcessRun();
		}
		private static void ResumeProcess03() {
			TutorialProcessRun();
		}
		private static void ResumeProcess04() {
			TutorialProcessRun();
		}
		private static void ResumeProcess05() {
			TutorialProcessRun();
		}
		private static void ResumeProcess06() {
			TutorialProcessRun();
		}
		private static void ResumeProcess07() {
			TutorialProcessRun();
		}
		private static void ResumeProcess08() {
			TutorialProcessRun();
		}
		private static void ResumeProcess09() {
			TutorialProcessRun();
		}
	}
}
