/*
 * Groups the scene changes used by tutorial code into small nested helper classes, and declares
 * the enums for tutorial steps, guard steps, battle checks and button sizes. A caller fills an
 * instance's fields first: the shared SceneArgs dictionary, plus a TutorialManager or a
 * DownloadManifest where the class has one. It then calls one method, which passes those fields
 * straight on to UnitySceneManager, VoiceFileUtility, CommonUI and SoundManager. No method here
 * assigns any field, so each call's effect lies entirely in those static helpers.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
  private sealed partial class MenuNavigation
  {
    /// <summary>
    /// ReturnToMainMenu and LoadMainMenu make the same LoadScene call for MainMenu. Their only
    /// difference is the last argument: false here, true in LoadMainMenu.
    /// </summary>
    internal void ReturnToMainMenu()
    {
      UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, false);
    }

    /// <summary>
    /// The one method in this class that calls BeginBootSceneTransition rather than LoadScene. It
    /// passes the Download scene with false.
    /// </summary>
    internal void GoToDownload()
    {
      UnitySceneManager.BeginBootSceneTransition(SceneName.Download, SceneArgs, false);
    }

    internal void LoadMainMenu()
    {
      UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, true);
    }
  }

  /// <summary>
  /// Offers one method per scene change, all reading the single SceneArgs field. Whatever a
  /// method's name begins with, its first call hides CommonUI: most use HideAll, while
  /// HideAndOpenTitle and HideAndLoadBattle use Hide. The second call hands a fixed target scene
  /// and SceneArgs to UnitySceneManager.
  /// </summary>
  private sealed class BattleGeneratorContext
  {
    /// <summary>
    /// Passed as is to every scene call in this class, and nothing here creates or copies it. The
    /// caller must therefore set it before any method runs. Because a Dictionary is a reference
    /// type, entries changed later are seen by the next call.
    /// </summary>
    internal Dictionary<string, object> SceneArgs;

    /// <summary>
    /// ShowAndOpenDownload passes true to LoadScene for Download. ShowAndReplaceDownload and
    /// ShowAndLoadDownload both make the identical call LoadScene(Download, SceneArgs, false) after
    /// HideAll.
    /// </summary>
    internal void ShowAndOpenDownload()
    {
      CommonUI.HideAll();
      UnitySceneManager.LoadScene(SceneName.Download, SceneArgs, true);
    }

    /// <summary>
    /// Targets Download like the methods above but goes through LoadSceneAndClearBackKey with
    /// false.
    /// </summary>
    internal void ShowAndSwitchDownload()
    {
      CommonUI.HideAll();
      UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Download, SceneArgs, false);
    }

    internal void ShowAndReplaceDownload()
    {
      CommonUI.HideAll();
      UnitySceneManager.LoadScene(SceneName.Download, SceneArgs, false);
    }

    /// <summary>
    /// The only method in this class that uses LoadScene10, here for MainMenu with false.
    /// </summary>
    internal void ShowAndStackMainMenu()
    {
      CommonUI.HideAll();
      UnitySceneManager.LoadScene10(SceneName.MainMenu, SceneArgs, false);
    }

    internal void ShowAndLoadTestIphone5MainMenu()
    {
      CommonUI.HideAll();
      UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, SceneArgs, true);
    }

    /// <summary>
    /// (SceneName)8 is a raw cast, so it resolves to whichever SceneName member has the value 8.
    /// Renumbering SceneName would silently change the target here and wherever else this cast
    /// appears.
    /// </summary>
    internal void ShowAndOpenSceneEight()
    {
      CommonUI.HideAll();
      UnitySceneManager.LoadSceneWithInputUnlock((SceneName)8, SceneArgs, true);
    }

    /// <summary>
    /// Same target as ShowAndOpenSceneEight but a different entry point. This uses
    /// BeginTestIphone5Transition with false instead of LoadSceneWithInputUnlock with true.
    /// </summary>
    internal void ShowAndReplaceSceneEight()
    {
      CommonUI.HideAll();
      UnitySceneManager.BeginTestIphone5Transition((SceneName)8, SceneArgs, false);
    }

    internal void ShowAndLoadDownload()
    {
      CommonUI.HideAll();
      UnitySceneManager.LoadScene(SceneName.Download, SceneArgs, false);
    }

    /// <summary>
    /// Calls CommonUI.Hide rather than HideAll, then opens Title through LoadSceneAndClearBackKey
    /// with true.
    /// </summary>
    internal void HideAndOpenTitle()
    {
      CommonUI.Hide();
      UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Title, SceneArgs, true);
    }

    internal void ShowAndOpenBattle()
    {
      CommonUI.HideAll();
      UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Battle, SceneArgs, false);
    }

    internal void ShowAndOpenBoot()
    {
      CommonUI.HideAll();
      UnitySceneManager.BeginStorySceneTransition(SceneName.Boot, SceneArgs, false);
    }

    /// <summary>
    /// Like HideAndOpenTitle, this uses CommonUI.Hide rather than HideAll. It then loads Battle
    /// through LoadScene with true.
    /// </summary>
    internal void HideAndLoadBattle()
    {
      CommonUI.Hide();
      UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs, true);
    }
  }

  /// <summary>
  /// Every method runs four steps in this order. First a CommonUI hide (Hide or HideAll), then one
  /// UnitySceneManager call with a fixed scene and SceneArgs, then Manager.ShowTouchGuard, then one
  /// SoundManager call: StopBGM, PauseBGM or ResumeBGM with a bool. Methods differ only in which
  /// variant of each step they pick. Since the calls run in sequence, an exception in any step
  /// skips the steps after it.
  /// </summary>
  private sealed class BattleResultContext
  {
    internal Dictionary<string, object> SceneArgs;
    /// <summary>
    /// Dereferenced in every method for ShowTouchGuard. If it is null, a NullReferenceException is
    /// thrown after the scene call has already returned, and the BGM step is skipped.
    /// </summary>
    internal TutorialManager Manager;

    /// <summary>
    /// The hide and scene call use HideAll and BeginStorySceneTransition((SceneName)8, SceneArgs,
    /// true). The sound step is StopBGM(true).
    /// </summary>
    internal void ShowEightSceneStopBgm()
    {
      CommonUI.HideAll();
      UnitySceneManager.BeginStorySceneTransition((SceneName)8, SceneArgs, true);
      Manager.ShowTouchGuard();
      SoundManager.StopBGM(true);
    }

    /// <summary>
    /// The sound step is PauseBGM(false), whereas HideTitleSceneSoundOff passes true to PauseBGM.
    /// What the bool changes lies in SoundManager.
    /// </summary>
    internal void HideBattleSceneSoundOff()
    {
      CommonUI.Hide();
      UnitySceneManager.BeginBootSceneTransition(SceneName.Battle, SceneArgs, false);
      Manager.ShowTouchGuard();
      SoundManager.PauseBGM(false);
    }

    internal void HideTestIphoneSceneStopBgm()
    {
      CommonUI.Hide();
      UnitySceneManager.BeginMainMenuTransition(SceneName.TestIphone5MainMenu, SceneArgs, false);
      Manager.ShowTouchGuard();
      SoundManager.StopBGM(true);
    }

    internal void HideDownloadSceneSoundOn()
    {
      CommonUI.Hide();
      UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Download, SceneArgs, false);
      Manager.ShowTouchGuard();
      SoundManager.ResumeBGM(true);
    }

    /// <summary>
    /// Uses CommonUI.Hide, BeginTestIphone5Transition((SceneName)8, SceneArgs, true), then
    /// ResumeBGM(true).
    /// </summary>
    internal void HideEightSceneSoundOn()
    {
      CommonUI.Hide();
      UnitySceneManager.BeginTestIphone5Transition((SceneName)8, SceneArgs, true);
      Manager.ShowTouchGuard();
      SoundManager.ResumeBGM(true);
    }

    internal void HideTitleSceneSoundOff()
    {
      CommonUI.Hide();
      UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Title, SceneArgs, false);
      Manager.ShowTouchGuard();
      SoundManager.PauseBGM(true);
    }

    /// <summary>
    /// Uses HideAll, BeginStorySceneTransition(TestIphone5MainMenu, SceneArgs, false), then
    /// PauseBGM(true).
    /// </summary>
    internal void ShowTestIphoneSceneSoundOff()
    {
      CommonUI.HideAll();
      UnitySceneManager.BeginStorySceneTransition(SceneName.TestIphone5MainMenu, SceneArgs, false);
      Manager.ShowTouchGuard();
      SoundManager.PauseBGM(true);
    }

    /// <summary>
    /// Matches HideEightSceneSoundOn step for step, except that it calls CommonUI.HideAll instead
    /// of CommonUI.Hide.
    /// </summary>
    internal void ShowEightSceneSoundOn()
    {
      CommonUI.HideAll();
      UnitySceneManager.BeginTestIphone5Transition((SceneName)8, SceneArgs, true);
      Manager.ShowTouchGuard();
      SoundManager.ResumeBGM(true);
    }

    /// <summary>
    /// Uses HideAll and LoadScene(Battle, SceneArgs, true), then PauseBGM(false).
    /// </summary>
    internal void ShowBattleSceneSoundOff()
    {
      CommonUI.HideAll();
      UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs, true);
      Manager.ShowTouchGuard();
      SoundManager.PauseBGM(false);
    }

    /// <summary>
    /// The sound step is ResumeBGM(false), the same call ShowLengthTransitionSoundOff ends with.
    /// Read a method's last line to learn its BGM call.
    /// </summary>
    internal void ShowBootSceneSoundOff()
    {
      CommonUI.HideAll();
      UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Boot, SceneArgs, false);
      Manager.ShowTouchGuard();
      SoundManager.ResumeBGM(false);
    }

    internal void HideLengthSceneSoundOff()
    {
      CommonUI.Hide();
      UnitySceneManager.BeginBootSceneTransition(SceneName.Length, SceneArgs, false);
      Manager.ShowTouchGuard();
      SoundManager.PauseBGM(false);
    }

    internal void ShowStoryMainMenuSoundOff()
    {
      CommonUI.HideAll();
      UnitySceneManager.BeginTestIphone5Transition(SceneName.Story, SceneArgs, false);
      Manager.ShowTouchGuard();
      SoundManager.PauseBGM(false);
    }

    /// <summary>
    /// Uses LoadScene10 for Length with true, then PauseBGM(true).
    /// </summary>
    internal void ShowLengthSceneSoundOn()
    {
      CommonUI.HideAll();
      UnitySceneManager.LoadScene10(SceneName.Length, SceneArgs, true);
      Manager.ShowTouchGuard();
      SoundManager.PauseBGM(true);
    }

    /// <summary>
    /// Uses CommonUI.Hide and LoadScene10(Length, SceneArgs, false), then StopBGM(true).
    /// </summary>
    internal void HideLengthSceneStopBgm()
    {
      CommonUI.Hide();
      UnitySceneManager.LoadScene10(SceneName.Length, SceneArgs, false);
      Manager.ShowTouchGuard();
      SoundManager.StopBGM(true);
    }

    /// <summary>
    /// Same target and entry point as ShowEightSceneSoundOn, but with different arguments. It
    /// passes false to BeginTestIphone5Transition and ends with PauseBGM(true) instead of
    /// ResumeBGM(true).
    /// </summary>
    internal void ReplaceEightSceneSoundOn()
    {
      CommonUI.HideAll();
      UnitySceneManager.BeginTestIphone5Transition((SceneName)8, SceneArgs, false);
      Manager.ShowTouchGuard();
      SoundManager.PauseBGM(true);
    }

    internal void ShowLengthTransitionSoundOff()
    {
      CommonUI.HideAll();
      UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Length, SceneArgs, false);
      Manager.ShowTouchGuard();
      SoundManager.ResumeBGM(false);
    }

    /// <summary>
    /// Makes the same scene call as ShowBattleSceneSoundOff, LoadScene(Battle, SceneArgs, true). It
    /// differs in using Hide instead of HideAll, and StopBGM(false) instead of PauseBGM(false).
    /// </summary>
    internal void HideBattleSceneMuteBgm()
    {
      CommonUI.Hide();
      UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs, true);
      Manager.ShowTouchGuard();
      SoundManager.StopBGM(false);
    }

    internal void ShowTitleSceneMuteBgm()
    {
      CommonUI.HideAll();
      UnitySceneManager.BeginTestIphone5Transition(SceneName.Title, SceneArgs, true);
      Manager.ShowTouchGuard();
      SoundManager.StopBGM(false);
    }

    internal void HideLengthSceneSilence()
    {
      CommonUI.Hide();
      UnitySceneManager.BeginTestIphone5Transition(SceneName.Length, SceneArgs, false);
      Manager.ShowTouchGuard();
      SoundManager.StopBGM(true);
    }

    internal void ShowStorySceneSilence()
    {
      CommonUI.HideAll();
      UnitySceneManager.BeginStorySceneTransition(SceneName.Story, SceneArgs, false);
      Manager.ShowTouchGuard();
      SoundManager.StopBGM(true);
    }

    /// <summary>
    /// Differs from ShowLengthSceneSoundOn only in passing false instead of true to LoadScene10.
    /// </summary>
    internal void ShowLengthSceneSoundOnLoad()
    {
      CommonUI.HideAll();
      UnitySceneManager.LoadScene10(SceneName.Length, SceneArgs, false);
      Manager.ShowTouchGuard();
      SoundManager.PauseBGM(true);
    }

    /// <summary>
    /// Same scene call as ShowTestIphoneSceneSoundOff,
    /// BeginStorySceneTransition(TestIphone5MainMenu, SceneArgs, false). It differs in using Hide
    /// instead of HideAll, and ending with StopBGM(false) instead of PauseBGM(true).
    /// </summary>
    internal void HideTestIphoneSceneSoundOff()
    {
      CommonUI.Hide();
      UnitySceneManager.BeginStorySceneTransition(SceneName.TestIphone5MainMenu, SceneArgs, false);
      Manager.ShowTouchGuard();
      SoundManager.StopBGM(false);
    }
  }

  /// <summary>
  /// Each method takes one flag. When true, it calls VoiceFileUtility.LoadDownloadScene with
  /// Context, a fixed scene and SceneArgs. When false, it calls UnitySceneManager directly with its
  /// own fixed scene and bool. The two scenes are set per method and are sometimes the same: Boot
  /// in both branches of TransitionToBoot, Story in TransitionToStoryOrLoad, and Download in
  /// TransitionToDownloadOrReload.
  /// </summary>
  private sealed class StoryStartContext
  {
    /// <summary>
    /// Read only on the true branch, as the first argument to LoadDownloadScene. The false branch
    /// never touches it, so it can stay unset when the flag is false.
    /// </summary>
    internal DownloadManifest Context;
    internal Dictionary<string, object> SceneArgs;

    /// <summary>
    /// Worked example: with true the call is LoadDownloadScene(Context, Download, SceneArgs). With
    /// false it is BeginMainMenuTransition(Battle, SceneArgs, true).
    /// </summary>
    internal void TransitionToDownloadOrBattle(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.Download, SceneArgs);
      }
      else
      {
        UnitySceneManager.BeginMainMenuTransition(SceneName.Battle, SceneArgs, true);
      }
    }

    internal void TransitionToBootOrDownload(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.Boot, SceneArgs);
      }
      else
      {
        UnitySceneManager.BeginTestIphone5Transition(SceneName.Download, SceneArgs, true);
      }
    }

    /// <summary>
    /// The direct branch calls LoadScene(Length, SceneArgs, false). TransitionToMainMenuOrLength,
    /// by contrast, uses LoadScene10 with true.
    /// </summary>
    internal void TransitionToMainMenuOrLength2(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.MainMenu, SceneArgs);
      }
      else
      {
        UnitySceneManager.LoadScene(SceneName.Length, SceneArgs, false);
      }
    }

    internal void TransitionToStoryOrDownload(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.Story, SceneArgs);
      }
      else
      {
        UnitySceneManager.BeginBootSceneTransition(SceneName.Download, SceneArgs, true);
      }
    }

    internal void TransitionToBoot(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.Boot, SceneArgs);
      }
      else
      {
        UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Boot, SceneArgs, false);
      }
    }

    /// <summary>
    /// The direct branch loads the raw (SceneName)8 through LoadScene10 with false, the same call
    /// TransitionToTestIphoneOrEight makes.
    /// </summary>
    internal void TransitionToDownloadOrEight(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.Download, SceneArgs);
      }
      else
      {
        UnitySceneManager.LoadScene10((SceneName)8, SceneArgs, false);
      }
    }

    internal void TransitionToBattleOrTitle(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.Battle, SceneArgs);
      }
      else
      {
        UnitySceneManager.BeginStorySceneTransition(SceneName.Title, SceneArgs, true);
      }
    }

    internal void TransitionToStoryOrTestScene(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.Story, SceneArgs);
      }
      else
      {
        UnitySceneManager.LoadSceneWithInputUnlock(SceneName.TestIphone5MainMenu, SceneArgs, false);
      }
    }

    internal void TransitionToDownloadOrBootFade(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.Download, SceneArgs);
      }
      else
      {
        UnitySceneManager.LoadScene10(SceneName.Boot, SceneArgs, true);
      }
    }

    internal void TransitionToStoryOrLayoutScene(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.Story, SceneArgs);
      }
      else
      {
        UnitySceneManager.BeginStorySceneTransition(SceneName.TestIphone5MainMenu, SceneArgs, false);
      }
    }

    /// <summary>
    /// Both branches target Download. True goes through LoadDownloadScene, while false calls
    /// BeginBootSceneTransition with false.
    /// </summary>
    internal void TransitionToDownloadOrReload(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.Download, SceneArgs);
      }
      else
      {
        UnitySceneManager.BeginBootSceneTransition(SceneName.Download, SceneArgs, false);
      }
    }

    internal void TransitionToTitleOrBoot(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.Title, SceneArgs);
      }
      else
      {
        UnitySceneManager.BeginTestIphone5Transition(SceneName.Boot, SceneArgs, false);
      }
    }

    internal void TransitionToMainMenuOrBattle(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.MainMenu, SceneArgs);
      }
      else
      {
        UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Battle, SceneArgs, false);
      }
    }

    /// <summary>
    /// Identical in both branches to TransitionToBattleOrTitle. True sends Battle to
    /// LoadDownloadScene, and false calls BeginStorySceneTransition(Title, SceneArgs, true).
    /// </summary>
    internal void TransitionToBattleOrTitleFallback(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.Battle, SceneArgs);
      }
      else
      {
        UnitySceneManager.BeginStorySceneTransition(SceneName.Title, SceneArgs, true);
      }
    }

    internal void TransitionToDownloadOrBoot(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.Download, SceneArgs);
      }
      else
      {
        UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Boot, SceneArgs, false);
      }
    }

    internal void TransitionToTestIphoneOrEight(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.TestIphone5MainMenu, SceneArgs);
      }
      else
      {
        UnitySceneManager.LoadScene10((SceneName)8, SceneArgs, false);
      }
    }

    internal void TransitionToTestIphoneOrDownload(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.TestIphone5MainMenu, SceneArgs);
      }
      else
      {
        UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Download, SceneArgs, false);
      }
    }

    /// <summary>
    /// The only method here that passes the raw (SceneName)8 to LoadDownloadScene. Its direct
    /// branch goes to MainMenu through BeginTestIphone5Transition with false.
    /// </summary>
    internal void TransitionToEightOrMainMenu(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, (SceneName)8, SceneArgs);
      }
      else
      {
        UnitySceneManager.BeginTestIphone5Transition(SceneName.MainMenu, SceneArgs, false);
      }
    }

    /// <summary>
    /// The direct branch targets MainMenu through BeginMainMenuTransition with true.
    /// </summary>
    internal void TransitionToTitleOrBattle(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.Title, SceneArgs);
      }
      else
      {
        UnitySceneManager.BeginMainMenuTransition(SceneName.MainMenu, SceneArgs, true);
      }
    }

    internal void TransitionToStoryOrLoad(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.Story, SceneArgs);
      }
      else
      {
        UnitySceneManager.LoadScene(SceneName.Story, SceneArgs, true);
      }
    }

    internal void TransitionToTitleOrTestIphone(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.Title, SceneArgs);
      }
      else
      {
        UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, SceneArgs, true);
      }
    }

    internal void TransitionToTestIphoneOrTitle(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.TestIphone5MainMenu, SceneArgs);
      }
      else
      {
        UnitySceneManager.BeginMainMenuTransition(SceneName.Title, SceneArgs, true);
      }
    }

    internal void TransitionToTitleOrMainMenu(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.Title, SceneArgs);
      }
      else
      {
        UnitySceneManager.BeginBootSceneTransition(SceneName.MainMenu, SceneArgs, false);
      }
    }

    /// <summary>
    /// Same download branch as TransitionToMainMenuOrLength2. The direct branch uses
    /// LoadScene10(Length, SceneArgs, true) rather than LoadScene with false.
    /// </summary>
    internal void TransitionToMainMenuOrLength(bool downloadRequired)
    {
      if (downloadRequired)
      {
        VoiceFileUtility.LoadDownloadScene(Context, SceneName.MainMenu, SceneArgs);
      }
      else
      {
        UnitySceneManager.LoadScene10(SceneName.Length, SceneArgs, true);
      }
    }
  }

  /// <summary>
  /// Values rise down the list, so comparing steps with &lt; or &gt; follows declaration order; for
  /// example, BattleEnd (405001) &lt; StoryTypeSelect (502001) &lt; End (999999). The values have
  /// gaps: 302006 is followed by 302013, and no member has 800046, so adding 1 to a step does not
  /// reliably give the next one. An int cast to TutorialStep outside these values still compiles
  /// but matches no name.
  /// </summary>
  public enum TutorialStep
  {
    /// <summary>
    /// The lowest value is 101001, and default(TutorialStep) is 0, which no member has. An unset
    /// TutorialStep field therefore matches no name and sorts below every step.
    /// </summary>
    PrologueADV = 101001,
    PrologueADVEnd = 101002,
    OPMovie = 102001,
    OPMovieEnd = 102002,
    DateDL = 103001,
    DLEnd = 103002,
    UnionSelectStart = 201001,
    UnionSelectDesc = 201002,
    UnionSelect = 201003,
    GachaResult = 202001,
    GachaResultMenu = 202002,
    Story_0_1_Start = 203001,
    Story_0_1_Run = 203002,
    Story_0_1_End = 204001,
    DateDL2 = 205001,
    DLEnd2 = 205002,
    SkinshipMenuStart = 301001,
    SkinshipMenuStartDesc = 301002,
    SkinshipCardSelectStart = 302001,
    SkinshipCardSelect = 302002,
    SkinshipCardSelectOK = 302003,
    SkinshipCardMap = 302004,
    SkinshipItemTransfer = 302005,
    SkinshipItemTransferBef_1 = 302006,
    SkinshipItemTransferAft_4 = 302013,
    SkinshipItemTransferEnd = 302014,
    SkinshipADVStart = 303001,
    SkinshipADVRun = 303002,
    SkinshipADVEnd = 304001,
    SkinshipResult = 305001,
    SkinshipResultMapDesc = 305002,
    BattleTypeSelect = 402001,
    BattleTypeSelectDesc = 402002,
    BattleStageSelect = 403001,
    BattleStageSelectDesc = 403002,
    BattleStageSelectOK = 403003,
    BattleSupportSelect = 403004,
    BattleStartWait = 403005,
    BattleStartOK = 403006,
    BattleStart = 404001,
    BattleRun = 404002,
    BattleEnd = 405001,
    BattleResultLevelUp = 405002,
    BattleResultMission = 405003,
    BattleResultEnd = 405004,
    StoryTypeSelect = 502001,
    StoryTypeSelectDesc = 502002,
    StoryArmySelect = 503001,
    StoryArmySelectDesc = 503002,
    StoryChapterSelectDesc = 503003,
    StoryChapterSelect = 503004,
    StoryChapterOpen = 503005,
    StoryChapterUnlock = 503006,
    StoryChapterUnlockAft = 503007,
    CreditStart = 601001,
    CreditDesc = 601002,
    CreditOptionBtActive = 601003,
    CreditMenuDesc = 601004,
    CreditEnd = 601005,
    ReviewMenuStart = 701001,
    ReviewMenuDesc = 701002,
    /// <summary>
    /// Group 800 holds the steps that the tutorial handlers name beyond the review steps; they sit
    /// after ReviewMenuDesc and before End.
    /// </summary>
    AbilityPanel = 800001,
    AchievementInfoTutorial1 = 800002,
    AchievementInfoTutorial2 = 800003,
    AutoBattleSetting = 800004,
    BattleEndBoost = 800005,
    BattleIntroduceWD1 = 800006,
    BattleIntroduceWD2 = 800007,
    BattleIntroduceWD3 = 800008,
    BattleIntroduceWD4 = 800009,
    BattleIntroduceWD5 = 800010,
    BattleIntroduceWD6 = 800011,
    BattleIntroduceWD6_2_Finished = 800012,
    BattleIntroduceWD7_MovieFinished = 800013,
    BattleIntroduceWD8_TutorialBattleStart = 800014,
    BattleStart1_moveCamera = 800015,
    BattleStart2_moveCamera = 800016,
    BattleStart3_moveCamera = 800017,
    BattleTypeSelectEnd = 800018,
    BattleTypeSelectStart = 800019,
    BossStartPerformanceSkip = 800020,
    CHARA_LEVEL_UP = 800021,
    CHARA_SLOT_UP = 800022,
    CharacterMix1 = 800023,
    CharacterRoomGimmickComplete = 800024,
    ClearReward = 800025,
    ComBoTutorial_ComBoExecuted = 800026,
    ComBoTutorial_Initial = 800027,
    ComBoTutorial_OnlyTwoCharacterUnit = 800028,
    ComveilsForceGetItem = 800029,
    ComveilsForceOpen = 800030,
    ComveilsForceOpenShortStory = 800031,
    ComveilsForceUnlock = 800032,
    ComveilsGetSpecialMission = 800033,
    ComveilsPartyMissionUnlock = 800034,
    ComveilsSignObject = 800035,
    ComveilsSlot = 800036,
    Comveils_Start = 800037,
    CountDownSkipPermission = 800038,
    DeadCharacter1 = 800039,
    DeadCharacter1_2_talk = 800040,
    DeadCharacter1_3_talk = 800041,
    DeadCharacter1_talk = 800042,
    DeadCharacter2 = 800043,
    DeadCharacter2_3_talk = 800044,
    DeadCharacter2_talk = 800045,
    /// <summary>
    /// Error directly follows DeadCharacter2_talk (800045); no member is numbered 800046.
    /// </summary>
    Error = 800047,
    FusionTutorialFinish = 800048,
    GachaAnimationFinished = 800049,
    GachaBattleSkip = 800050,
    GachaDesc = 800051,
    GachaEnd = 800052,
    GachaEvent = 800053,
    GachaSelectIntroduce = 800054,
    GvgGraphModeReward = 800055,
    HowToDefeatTheBoss = 800056,
    /// <summary>
    /// Initial is 800057, so it sorts after every step from PrologueADV through ReviewMenuDesc. A
    /// check such as step &lt; Initial is true for all of them.
    /// </summary>
    Initial = 800057,
    ItemTutorialFinish = 800058,
    KeyTutorialEnd = 800059,
    LIMIT_BREAK_CHARA_SELECT = 800060,
    MainMenu3SkipAnymation = 800061,
    MoveCamera_OK = 800062,
    MoveCamera_Wait = 800063,
    PlayerInGoldCardPlusBoost = 800064,
    PresentBoxMissionTip1 = 800065,
    ProceedCountDown = 800066,
    RaidBossRankingReward = 800067,
    RaidSelectIntroduce = 800068,
    RankUpTutorialStart = 800069,
    RecoverTipsTutorial = 800070,
    RemoteRecruit = 800071,
    SKINSHIP_AWAKING_RESULT = 800072,
    SKINSHIP_END_SEPARATION = 800073,
    SKINSHIP_LEVEL = 800074,
    SKINSHIP_PARAM_UP = 800075,
    SKINSHIP_SEPARATION_RESULT = 800076,
    SKINSHIP_SET = 800077,
    SKINSHIP_SKIP_PRESS = 800078,
    SKINSHIP_STAMP_BONUS = 800079,
    SKINSHIP_TOUCH_BUTTON = 800080,
    Showcharalist2 = 800081,
    Showcharalist3 = 800082,
    Showcharalist4 = 800083,
    SkinshipEnd = 800084,
    SkinshipEndLab = 800085,
    SkinshipEndRankup = 800086,
    SkinshipIntimateUp = 800087,
    /// <summary>
    /// Numbered in group 800, so it sorts after ReviewMenuDesc, far from SkinshipItemTransferBef_1
    /// (302006). A value range check over 302001 to 302014 does not include it.
    /// </summary>
    SkinshipItemTransferBef_2 = 800088,
    SkinshipMemorize = 800089,
    SkinshipMission = 800090,
    SkinshipMissionDesc = 800091,
    SkinshipRank = 800092,
    SkinshipRankUpUnlock = 800093,
    SkinshipUnitSelect = 800094,
    StartBossHP_Wait = 800095,
    StartMethodIntroduce = 800096,
    StartTutorial = 800097,
    StoryCompleteReward = 800098,
    StoryDesc = 800099,
    StoryEnd = 800100,
    StoryLastEnd = 800101,
    StoryStart = 800102,
    SuggestParty = 800103,
    SummonSkipAnimation = 800104,
    Timenotch = 800105,
    TowerRankingReward = 800106,
    TrainingRanking = 800107,
    TrainingRankingReward = 800108,
    Tutorial_Fusion_Introduce = 800109,
    Tutorial_Fusion_baha = 800110,
    Tutorial_Initial_Introduce = 800111,
    Tutorial_Initial_baha = 800112,
    Tutorial_Item_use_Introduce = 800113,
    Tutorial_Item_use_baha = 800114,
    Tutorial_Mechanic_rush_Introduce = 800115,
    Tutorial_Mechanic_rush_baha = 800116,
    Tutorial_Mechanic_start_Introduce = 800117,
    Tutorial_Mechanic_start_baha = 800118,
    Tutorial_Revive_affinity = 800119,
    Tutorial_Revive_affinity_Introduce = 800120,
    UserBattleComplete = 800121,
    UserBattleSkipReward = 800122,
    WaitFriendMessageRead = 800123,
    /// <summary>
    /// End is the largest value, so step &lt; End holds for every other member.
    /// </summary>
    End = 999999,
  }

  /// <summary>
  /// Members are numbered 0 to 9 in declaration order, and Max is 10, the count of members before
  /// it. Inserting a member before Max shifts Max and every later value, which changes what any
  /// stored int maps to.
  /// </summary>
  public enum GuardStep
  {
    SkinshipAwaking,
    SkinshipSeparation,
    BattleLoss,
    BattleSpecialQuest,
    BattlePvP,
    StoryCorrelation,
    GachaArmy,
    EditUnit,
    EventRaid,
    Friend,
    Max,
  }

  /// <summary>
  /// AreaReward is 0, which is also default(BattleCheckKind), so an unset field of this type reads
  /// as AreaReward.
  /// </summary>
  public enum BattleCheckKind
  {
    AreaReward,
    Recovery,
  }

  /// <summary>
  /// Has no access modifier, so as a nested type it is private to TutorialManager. Small, Middle
  /// and Big are 0, 1 and 2, and default(ButtonSize) is Small.
  /// </summary>
  enum ButtonSize
  {
    Small,
    Middle,
    Big,
    /// <summary>Other names of the three sizes used by the step handlers.</summary>
    SmallMini = Small,
    /// <summary>
    /// Aliases share their target's value, so Normal == Middle and Large == Big are both true. A
    /// switch cannot list both case Big and case Large, because those labels have the same value,
    /// and ToString on such a value may return either name.
    /// </summary>
    Normal = Middle,
    Mid = Middle,
    Large = Big,
    SpP = Big,
    Small2 = Small,
  };
}
