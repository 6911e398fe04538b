/*
 * Covers the tutorial's scene hand-offs and its download step. ProceedMenuContext's methods each
 * fill a new parameter dictionary with three values: a SceneName, Mode and a
 * DownloadMenu.ContentMode. Each then adds ExtraData, after first storing Payload in it, and
 * passes the dictionary to a single UnitySceneManager load or transition call. DownloadCallbacks
 * offers small entry points that either start a download on the owner's download menu and then
 * invoke OnDownloaded, or set or clear the owner's IsDownloadMenuOpen flag. TutorialFlowEnumerator
 * is a coroutine that opens the download menu if there is none and keeps showing it until that
 * flag turns true. It then waits for the panel and a black fade, destroys the menu, advances
 * progress to DLEnd and starts the next tutorial process. IsDownloadMenuOpen is the state shared
 * by the callbacks and the coroutine, so the coroutine moves past its showing step only after the
 * flag is set true, which the SetLoadingFlag callbacks do.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Elnotec;

/** チュートリアル専用のマネージャ
 *   チュートリアルで実際に動く処理をます
 */
public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	private sealed partial class ProceedMenuContext
	{
		/// <summary>
		/// The scene placed in the dictionary need not be the scene loaded: here the dictionary
		/// holds SceneName.Download, while MainMenu is passed as the target with true as the last
		/// argument.
		/// </summary>
		internal void LoadMainMenuWithDownloadParams()
		{
			// Each call builds a new dictionary, so no method's entries reach another method's
			// load; only ExtraData, which is not created here, carries whatever it already holds.
			var param = new Dictionary<string, object>();
			param["dllist/"] = SceneName.Download;
			param["gachaDisplayId"] = Mode;
			param["mst_union_id"] = DownloadMenu.ContentMode.None;
			// Payload is written into ExtraData before ExtraData is stored in param, so the
			// receiving scene finds Payload under this key.
			ExtraData["common_sort"] = Payload;
			param["gacha/gachaEmissions"] = ExtraData;
			UnitySceneManager.LoadSceneWithInputUnlock(SceneName.MainMenu, param, true);
		}

		/// <summary>
		/// Uses the same four-entry layout, with the content mode left at None; the load target is
		/// SceneName.Tutorial and the last argument is false.
		/// </summary>
		internal void LoadSceneIdEightWithRewardParams()
		{
			var param = new Dictionary<string, object>();
			param["skinship_evolution_confirm_popup_title"] = SceneName.MainMenu;
			param["?"] = Mode;
			param["_"] = DownloadMenu.ContentMode.None;
			ExtraData[" MB"] = Payload;
			param["first_rewards"] = ExtraData;
			UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Tutorial, param, false);
		}

		internal void LoadLengthSceneWithSaleParams()
		{
			var param = new Dictionary<string, object>();
			param["sale_item_count"] = SceneName.Boot;
			param["set_title"] = Mode;
			param["currentActivity"] = DownloadMenu.ContentMode.Chara;
			ExtraData["skinship_magic_quartz_yellow"] = Payload;
			param["PopupEventRule"] = ExtraData;
			// Calls the plain LoadScene with SceneName.Length as the target, while the
			// dictionary's scene entry is Boot and its content mode is Chara.
			UnitySceneManager.LoadScene(SceneName.Length, param, false);
		}

		internal void LoadBootSceneWithTutorialParams()
		{
			var param = new Dictionary<string, object>();
			param["mst_chara_id"] = SceneName.MainMenu;
			param["replace_card_id"] = Mode;
			param["user_nickname"] = DownloadMenu.ContentMode.Chara;
			ExtraData["gch_base_army_{0}"] = Payload;
			param["tutorial/selectMainStory"] = ExtraData;
			UnitySceneManager.BeginMainMenuTransition(SceneName.Boot, param, false);
		}

		internal void LoadDownloadSceneWithUserParams()
		{
			var param = new Dictionary<string, object>();
			param["PopupRecovery"] = SceneName.Boot;
			param["date"] = Mode;
			param["userID"] = DownloadMenu.ContentMode.None;
			ExtraData["ElnotecToitu.acb"] = Payload;
			param["user_level"] = ExtraData;
			UnitySceneManager.BeginTestIphone5Transition(SceneName.Download, param, true);
		}

		internal void LoadMainMenuWithPersonalParams()
		{
			var param = new Dictionary<string, object>();
			param["0"] = SceneName.Title;
			param["mstCardId"] = Mode;
			param["com_btn_m_gray"] = DownloadMenu.ContentMode.None;
			ExtraData["info_type"] = Payload;
			param["personal"] = ExtraData;
			UnitySceneManager.BeginStorySceneTransition(SceneName.MainMenu, param, true);
		}

		internal void LoadLengthSceneWithCacheParams()
		{
			var param = new Dictionary<string, object>();
			param["coop_title"] = SceneName.Battle;
			param["scriptName"] = Mode;
			param["1"] = DownloadMenu.ContentMode.Chara;
			ExtraData["normalLoginBonusDataList"] = Payload;
			param["Cache/"] = ExtraData;
			UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Length, param, false);
		}

		internal void LoadMainMenuWithStandParams()
		{
			var param = new Dictionary<string, object>();
			param["user_id"] = SceneName.Story;
			param["chara_form"] = Mode;
			param["stand/st_"] = DownloadMenu.ContentMode.Chara;
			ExtraData["skill_effect2"] = Payload;
			param["menu_prebox_recieved_empty"] = ExtraData;
			UnitySceneManager.BeginBootSceneTransition(SceneName.MainMenu, param, false);
		}

		internal void LoadLengthSceneWithTakeOverParams()
		{
			var param = new Dictionary<string, object>();
			param["hp"] = SceneName.Story;
			param["turnID"] = Mode;
			param["option_gameoption_button_defaultsetting"] = DownloadMenu.ContentMode.Chara;
			ExtraData["0"] = Payload;
			param["PopupTakeOver"] = ExtraData;
			UnitySceneManager.BeginTestIphone5Transition(SceneName.Length, param, true);
		}

		internal void LoadDownloadSceneWithToonParams()
		{
			var param = new Dictionary<string, object>();
			param["MenuEventBattleSelect"] = SceneName.TestIphone5MainMenu;
			param["story_script_name"] = Mode;
			param["Custom/ToonCharacter"] = DownloadMenu.ContentMode.Chara;
			ExtraData["MenuCoopRaid"] = Payload;
			param["targetID"] = ExtraData;
			UnitySceneManager.BeginStorySceneTransition(SceneName.Download, param, true);
		}

		internal void LoadDownloadSceneWithOpenMenuParams()
		{
			var param = new Dictionary<string, object>();
			param["nextScene"] = SceneName.MainMenu;
			param["dlType"] = Mode;
			param["tipsType"] = DownloadMenu.ContentMode.Chara;
			ExtraData["open_menu"] = Payload;
			param["passHash"] = ExtraData;
			UnitySceneManager.LoadScene(SceneName.Download, param, true);
		}

		internal void LoadStorySceneWithGachaParams()
		{
			var param = new Dictionary<string, object>();
			param["cardStoryList"] = SceneName.MainMenu;
			param["userID"] = Mode;
			param["userItemDataList"] = DownloadMenu.ContentMode.None;
			ExtraData["skill_icon_id"] = Payload;
			param["gachaResultList"] = ExtraData;
			UnitySceneManager.LoadScene(SceneName.Story, param, true);
		}

		internal void LoadTitleSceneWithEventStoryParams()
		{
			var param = new Dictionary<string, object>();
			param["coop_item_receive_notachieve"] = SceneName.Battle;
			param["rewardDataList"] = Mode;
			param["atk_max"] = DownloadMenu.ContentMode.Chara;
			ExtraData["y"] = Payload;
			param["story/eventStoryList"] = ExtraData;
			UnitySceneManager.BeginMainMenuTransition(SceneName.Title, param, false);
		}

		internal void LoadBootSceneWithRaidParams()
		{
			var param = new Dictionary<string, object>();
			param["accessToken"] = SceneName.Title;
			param["battle_hispeed_button"] = Mode;
			param["type"] = DownloadMenu.ContentMode.Chara;
			ExtraData["mst_event_raid_id"] = Payload;
			param["chara_face"] = ExtraData;
			UnitySceneManager.BeginBootSceneTransition(SceneName.Boot, param, false);
		}

		internal void LoadTestIphone5SceneWithStatFsParams()
		{
			var param = new Dictionary<string, object>();
			param["maxLevel"] = SceneName.Tutorial;
			param["get_type"] = Mode;
			param["{0} / {1}"] = DownloadMenu.ContentMode.None;
			ExtraData["result_reward_cammaformat"] = Payload;
			param["android.os.StatFs"] = ExtraData;
			UnitySceneManager.BeginTestIphone5Transition(SceneName.TestIphone5MainMenu, param, true);
		}

		internal void LoadDownloadSceneWithEnemyParams()
		{
			var param = new Dictionary<string, object>();
			param["00"] = SceneName.Tutorial;
			param["mst_card"] = Mode;
			param["https://dev-cdn-app2.example"] = DownloadMenu.ContentMode.None;
			ExtraData["enemyDataList"] = Payload;
			param["beforeExp"] = ExtraData;
			UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Download, param, false);
		}

		internal void LoadTitleSceneWithItemParams()
		{
			var param = new Dictionary<string, object>();
			param["download/"] = SceneName.Tutorial;
			param["common/userRegist"] = Mode;
			param["userCardList"] = DownloadMenu.ContentMode.None;
			ExtraData["mstItemID"] = Payload;
			param["get_item_list"] = ExtraData;
			UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Title, param, false);
		}

		internal void LoadTitleSceneWithSkillParams()
		{
			var param = new Dictionary<string, object>();
			param["battlemenu_ereainfo_mission"] = SceneName.TestIphone5MainMenu;
			param["max_level"] = Mode;
			param["option_credit_separation"] = DownloadMenu.ContentMode.Chara;
			ExtraData["bg"] = Payload;
			param["skill_info"] = ExtraData;
			UnitySceneManager.LoadScene(SceneName.Title, param, false);
		}

		internal void LoadDownloadSceneWithRareParams()
		{
			var param = new Dictionary<string, object>();
			param[" is nothing"] = SceneName.Length;
			param["shop_age_confirm_billing_over_popup1_content"] = Mode;
			param["album/addAlbum"] = DownloadMenu.ContentMode.None;
			ExtraData["mode"] = Payload;
			param["card_rare"] = ExtraData;
			UnitySceneManager.BeginMainMenuTransition(SceneName.Download, param, true);
		}

		internal void LoadTestIphone5SceneWithDownloadParams()
		{
			var param = new Dictionary<string, object>();
			param["/"] = SceneName.Story;
			param["red"] = Mode;
			param["item_oneday_used"] = DownloadMenu.ContentMode.None;
			ExtraData["0.00"] = Payload;
			param["downloadList"] = ExtraData;
			UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, param, true);
		}

		internal void LoadMainMenuWithUnionParams()
		{
			var param = new Dictionary<string, object>();
			param["chara_age"] = SceneName.TestIphone5MainMenu;
			param["new_flg"] = Mode;
			param["bottleType"] = DownloadMenu.ContentMode.Chara;
			ExtraData["userCardID"] = Payload;
			param["select_union_id"] = ExtraData;
			UnitySceneManager.LoadScene10(SceneName.MainMenu, param, false);
		}

		internal void LoadLengthSceneWithExpParams()
		{
			var param = new Dictionary<string, object>();
			param["mst_event_raid_id"] = SceneName.TestIphone5MainMenu;
			param["reward_count"] = Mode;
			param["limit_flg"] = DownloadMenu.ContentMode.Chara;
			ExtraData["＜"] = Payload;
			param["common_user_exp"] = ExtraData;
			UnitySceneManager.LoadScene10(SceneName.Length, param, true);
		}

		internal void LoadDownloadSceneWithBackgroundParams()
		{
			var param = new Dictionary<string, object>();
			param["Appear_persons"] = SceneName.Boot;
			param["00000"] = Mode;
			param["recoveryType"] = DownloadMenu.ContentMode.None;
			ExtraData["common_pay_sengokuishi"] = Payload;
			param["event/raid/background_01"] = ExtraData;
			UnitySceneManager.BeginMainMenuTransition(SceneName.Download, param, true);
		}

		internal void LoadBootSceneWithExecParams()
		{
			var param = new Dictionary<string, object>();
			param["mstUnionID"] = SceneName.TestIphone5MainMenu;
			param["area_no"] = Mode;
			param["view_start_datetime"] = DownloadMenu.ContentMode.Chara;
			ExtraData["gacha/gachaExec"] = Payload;
			param["downloadList"] = ExtraData;
			UnitySceneManager.BeginBootSceneTransition(SceneName.Boot, param, false);
		}

		internal void LoadLengthSceneWithPaymentParams()
		{
			var param = new Dictionary<string, object>();
			param["skinshipResult"] = SceneName.Battle;
			param["device_code"] = Mode;
			param["eventstory_error_story_non"] = DownloadMenu.ContentMode.None;
			ExtraData["ElnotecToitu.acb"] = Payload;
			param["card_rare"] = ExtraData;
			UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Length, param, true);
		}

		internal void LoadStorySceneWithRenderParams()
		{
			var param = new Dictionary<string, object>();
			param["Util/RnderTextureCamera"] = SceneName.Story;
			param["name"] = Mode;
			param[" s"] = DownloadMenu.ContentMode.None;
			ExtraData["battlemenu_troopselect_non_card"] = Payload;
			param["nonce"] = ExtraData;
			UnitySceneManager.BeginStorySceneTransition(SceneName.Story, param, false);
		}

		internal void LoadSceneIdEightWithHelpParams()
		{
			var param = new Dictionary<string, object>();
			param["responseType"] = SceneName.Download;
			param["back_menu"] = Mode;
			param["img_thum_{0:D2}"] = DownloadMenu.ContentMode.None;
			ExtraData["tutorialProgress"] = Payload;
			param["/webview/help/"] = ExtraData;
			UnitySceneManager.LoadScene(SceneName.Tutorial, param, false);
		}

		internal void LoadTitleSceneWithDeckParams()
		{
			var param = new Dictionary<string, object>();
			param["option_sns_twitter"] = SceneName.Length;
			param["gacha_consume_item_pt"] = Mode;
			param["card_story_number"] = DownloadMenu.ContentMode.None;
			ExtraData["deckID"] = Payload;
			param["albumListIndex"] = ExtraData;
			UnitySceneManager.LoadScene(SceneName.Title, param, false);
		}

		internal void LoadMainMenuWithPatternParams()
		{
			var param = new Dictionary<string, object>();
			param["mm"] = SceneName.Battle;
			param["pvpBattleData"] = Mode;
			param["_"] = DownloadMenu.ContentMode.None;
			ExtraData["Pattern"] = Payload;
			param["btl_icon_tipe_{0}"] = ExtraData;
			UnitySceneManager.BeginStorySceneTransition(SceneName.MainMenu, param, true);
		}

		internal void LoadTestIphone5SceneWithTotalParams()
		{
			var param = new Dictionary<string, object>();
			param["battlemenu_ereainfo_reward"] = SceneName.Tutorial;
			param["Total Unused Res-Mem:"] = Mode;
			param["personal_value_total"] = DownloadMenu.ContentMode.Chara;
			ExtraData["end_time"] = Payload;
			param["https://dev-cdn-app.example"] = ExtraData;
			UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, param, false);
		}

		internal void LoadMainMenuWithQuestParams()
		{
			var param = new Dictionary<string, object>();
			param["mst_dl_txt_id"] = SceneName.Length;
			param["mainstory_menu_title"] = Mode;
			param["mstCharaIdList"] = DownloadMenu.ContentMode.None;
			ExtraData["album/addAlbum"] = Payload;
			param["mst_quest_id"] = ExtraData;
			UnitySceneManager.LoadSceneWithInputUnlock(SceneName.MainMenu, param, true);
		}

		internal void LoadTitleSceneWithDeckDataParams()
		{
			var param = new Dictionary<string, object>();
			param["type"] = SceneName.Download;
			param["areaID"] = Mode;
			param["shop_minor_popup_content2"] = DownloadMenu.ContentMode.None;
			ExtraData["beforeExp"] = Payload;
			param["deckID"] = ExtraData;
			UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Title, param, false);
		}

		internal void LoadSceneIdEightWithDeckParams()
		{
			var param = new Dictionary<string, object>();
			param["def"] = SceneName.Length;
			param["bgName"] = Mode;
			param["battleTurn"] = DownloadMenu.ContentMode.Chara;
			ExtraData["mst_unit_skill_id"] = Payload;
			param["deckData"] = ExtraData;
			UnitySceneManager.BeginMainMenuTransition(SceneName.Tutorial, param, true);
		}

		internal void LoadDownloadSceneWithRecoveryParams()
		{
			var param = new Dictionary<string, object>();
			param["common_next"] = SceneName.Battle;
			param["raid_boss_name"] = Mode;
			param["battle/recovery"] = DownloadMenu.ContentMode.None;
			ExtraData["Base Layer.Start"] = Payload;
			param["\n\n"] = ExtraData;
			UnitySceneManager.LoadScene10(SceneName.Download, param, false);
		}

		internal void LoadDownloadSceneWithNoticeParams()
		{
			var param = new Dictionary<string, object>();
			param["simpleUserData"] = SceneName.Boot;
			param["appAccessToken"] = Mode;
			param["]"] = DownloadMenu.ContentMode.None;
			ExtraData["mstEventNoticeID"] = Payload;
			param["battlemenu_text"] = ExtraData;
			// This is the last of the builders. It makes the same call with the same target and
			// flag as LoadDownloadSceneWithRecoveryParams and differs only in its keys, its stored
			// scene (Boot) and the key under which Payload is kept.
			UnitySceneManager.LoadScene10(SceneName.Download, param, false);
		}
	}

	/// <summary>
	/// Every download method dereferences Owner, Owner.DownloadMenuInstance and OnDownloaded with
	/// no null check. All three must be set first, or the call throws NullReferenceException before
	/// or after StartDL.
	/// </summary>
	private sealed class DownloadCallbacks
	{
		/// <summary>
		/// Invoked in the same call, right after StartDL returns; nothing in this class waits for
		/// the download to finish before notifying.
		/// </summary>
		internal Action OnDownloaded;
		internal TutorialManager Owner;

		/// <summary>
		/// The ten download methods differ only in the mode they pass: Short2 in five of them,
		/// Normal in two, and Voice, Story and Event in one each.
		/// </summary>
		internal void DownloadShortAndNotifyA()
		{
			Owner.DownloadMenuInstance.StartDL(ResourceDownloader.DownloadMode.Short2);
			OnDownloaded();
		}

		/// <summary>
		/// The flag methods only write Owner.IsDownloadMenuOpen: the ten Clear methods set it false
		/// and the seven Set methods set it true.
		/// </summary>
		internal void ClearLoadingFlagA()
		{
			// Clearing the flag while TutorialFlowEnumerator is in state 1 keeps it in that loop;
			// once the coroutine reaches state 2, the flag is no longer read.
			Owner.IsDownloadMenuOpen = false;
		}

		/// <summary>
		/// Setting the flag true lets TutorialFlowEnumerator leave state 1; while the flag is
		/// false, that state shows the menu again and fades out on every resume.
		/// </summary>
		internal void SetLoadingFlagA()
		{
			Owner.IsDownloadMenuOpen = true;
		}

		internal void ClearLoadingFlagB()
		{
			Owner.IsDownloadMenuOpen = false;
		}

		internal void DownloadVoiceAndNotify()
		{
			Owner.DownloadMenuInstance.StartDL(ResourceDownloader.DownloadMode.Voice);
			OnDownloaded();
		}

		internal void SetLoadingFlagB()
		{
			Owner.IsDownloadMenuOpen = true;
		}

		internal void ClearLoadingFlagC()
		{
			Owner.IsDownloadMenuOpen = false;
		}

		internal void SetLoadingFlagC()
		{
			Owner.IsDownloadMenuOpen = true;
		}

		internal void DownloadType6AndNotify()
		{
			Owner.DownloadMenuInstance.StartDL(ResourceDownloader.DownloadMode.Story);
			OnDownloaded();
		}

		internal void ClearLoadingFlagD()
		{
			Owner.IsDownloadMenuOpen = false;
		}

		internal void ClearLoadingFlagE()
		{
			Owner.IsDownloadMenuOpen = false;
		}

		internal void DownloadNormalAndNotifyA()
		{
			Owner.DownloadMenuInstance.StartDL(ResourceDownloader.DownloadMode.Normal);
			OnDownloaded();
		}

		internal void SetLoadingFlagD()
		{
			Owner.IsDownloadMenuOpen = true;
		}

		internal void ClearLoadingFlagF()
		{
			Owner.IsDownloadMenuOpen = false;
		}

		internal void DownloadShortAndNotifyB()
		{
			Owner.DownloadMenuInstance.StartDL(ResourceDownloader.DownloadMode.Short2);
			OnDownloaded();
		}

		internal void ClearLoadingFlagG()
		{
			Owner.IsDownloadMenuOpen = false;
		}

		internal void SetLoadingFlagE()
		{
			Owner.IsDownloadMenuOpen = true;
		}

		internal void SetLoadingFlagF()
		{
			Owner.IsDownloadMenuOpen = true;
		}

		internal void DownloadShortAndNotifyC()
		{
			Owner.DownloadMenuInstance.StartDL(ResourceDownloader.DownloadMode.Short2);
			OnDownloaded();
		}

		internal void DownloadNormalAndNotifyB()
		{
			Owner.DownloadMenuInstance.StartDL(ResourceDownloader.DownloadMode.Normal);
			OnDownloaded();
		}

		internal void SetLoadingFlagG()
		{
			Owner.IsDownloadMenuOpen = true;
		}

		internal void DownloadShortAndNotifyD()
		{
			Owner.DownloadMenuInstance.StartDL(ResourceDownloader.DownloadMode.Short2);
			OnDownloaded();
		}

		internal void DownloadType7AndNotify()
		{
			Owner.DownloadMenuInstance.StartDL(ResourceDownloader.DownloadMode.Event);
			OnDownloaded();
		}

		internal void ClearLoadingFlagH()
		{
			Owner.IsDownloadMenuOpen = false;
		}

		internal void DownloadShortAndNotifyE()
		{
			Owner.DownloadMenuInstance.StartDL(ResourceDownloader.DownloadMode.Short2);
			OnDownloaded();
		}

		internal void ClearLoadingFlagI()
		{
			Owner.IsDownloadMenuOpen = false;
		}

		internal void ClearLoadingFlagJ()
		{
			Owner.IsDownloadMenuOpen = false;
		}
	}

	/** 始まりの会話の前に、DL系のダイアログ
	 */
	private sealed partial class TutorialFlowEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Supplies the download menu, its open flag, OpenDownloadMenu and AdvanceProgress, so it
		/// must be set before the first MoveNext.
		/// </summary>
		internal TutorialManager Owner;
		/// <summary>
		/// Holds what the runner should wait on after each true return: either a WaitUntil or the
		/// result of ScreenManager.FadeOut.
		/// </summary>
		internal object Current;
		internal bool IsDisposed;
		/// <summary>
		/// The resume point: 0 is the start, and also the default for a new instance; 1 is the
		/// show-menu loop; 2 is the wait for black; -1 means finished or currently running.
		/// </summary>
		internal int State;
		/// <summary>
		/// Kept as a field so that the OpenDownloadMenu callback and the WaitUntil predicate use
		/// the same FlagCapture across frames.
		/// </summary>
		private FlagCapture Capture;

		object IEnumerator<object>.Current
		{
			get { return Current; }
		}

		object IEnumerator.Current
		{
			get { return Current; }
		}

		/// <summary>
		/// Reached through IDisposable.Dispose. Setting State to -1 makes any later MoveNext fall
		/// to default and return false.
		/// </summary>
		public void Reset67()
		{
			IsDisposed = false;
			State = -1;
		}

		/// <summary>
		/// State is cleared to -1 before a step runs, so an exception in the middle of a step
		/// leaves the routine finished rather than re-entering that step. A new state is saved only
		/// while IsDisposed is false; otherwise State stays -1 and the next call ends the routine.
		/// </summary>
		public bool MoveNext54()
		{
			int state = State;
			State = -1;
			while (true)
			{
				switch (state)
				{
					case 0:
						// Opens a menu only when none exists. The capture's SetFlagArm is passed
						// to OpenDownloadMenu, and the routine pauses until IsFlaggedHint returns
						// true, which WaitUntil checks once per frame.
						if (Owner.DownloadMenuInstance == null)
						{
							Capture = new FlagCapture();
							Capture.Routine = this;
							Capture.Flag = true;
							Owner.OpenDownloadMenu(Capture.SetFlagArm);
							Current = new WaitUntil(Capture.IsFlaggedHint);
							if (!IsDisposed)
							{
								State = 1;
							}
							return true;
						}
						// When a menu already exists, state becomes 1 and the break re-enters the
						// switch in the same call, so the open step costs no frame.
						state = 1;
						break;
					case 1:
						// While the flag is false, each resume clears open menus, shows the
						// download menu and yields a fade-out, then returns to this check. For
						// example, if the flag turns true only on the fourth resume, Show will
						// have run three times.
						if (!Owner.IsDownloadMenuOpen)
						{
							UnitySceneManager.ClearOpenMenusA();
							Owner.DownloadMenuInstance.Show();
							Current = ScreenManager.FadeOut(null);
							if (!IsDisposed)
							{
								State = 1;
							}
							return true;
						}
						// Once the flag is true, the routine waits for IsPanelReadyD and then
						// moves on to the fade check.
						Current = new WaitUntil(IsPanelReadyD);
						if (!IsDisposed)
						{
							State = 2;
						}
						return true;
					case 2:
						// FadeOut is repeated until GetCurrentFade reports Black, so the menu is
						// destroyed only behind a black screen.
						if (ScreenManager.GetCurrentFade() != ScreenManager.FadeState2.Black)
						{
							Current = ScreenManager.FadeOut(null);
							if (!IsDisposed)
							{
								State = 2;
							}
							return true;
						}

						// Unity's Destroy takes effect at the end of the frame, so the reference
						// is also cleared right away; otherwise DownloadMenuInstance would still
						// read as non-null until then.
						Destroy(Owner.DownloadMenuInstance.gameObject);
						Owner.DownloadMenuInstance = null;

						// Progress is advanced before TutorialProcessRun, so the next run starts
						// from the DLEnd step and not this one again.
						Owner.AdvanceProgress(TutorialStep.DLEnd, null, true);

						TutorialManager.TutorialProcessRun();
						// The routine hands over to the next tutorial process and ends here: State
						// is -1 and false is returned, so later MoveNext calls do nothing.
						State = -1;
						return false;
					default:
						return false;
				}
			}
		}

		public void Dispose54()
		{
			// Throws on every call; because IEnumerator.Reset routes here, this routine cannot be
			// reset.
			throw new NotSupportedException();
		}

		bool IEnumerator.MoveNext()
		{
			return MoveNext54();
		}

		void IEnumerator.Reset()
		{
			Dispose54();
		}

		void IDisposable.Dispose()
		{
			Reset67();
		}
	}
}
