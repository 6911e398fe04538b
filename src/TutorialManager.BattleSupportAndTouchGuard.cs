/*
 * Step handlers nested in TutorialManager each pair a ShowTutorialTarget call on element 0 or 1 of
 * a captured array with a SetFirstProgress or AdvanceProgress call that names a TutorialStep.
 * Every call passes null as its second argument. OpeningStepActions and BattleSupportContext hold
 * only such pairs. TouchGuardSequence adds handlers that record a step and then call
 * HideTouchGuard, plus three enumerator-style bodies that first store a Unity WaitForSeconds and,
 * on the next call, pass a bound step method to ShowTutorialDescription. Every nested object
 * reaches the shared TutorialManager through its Manager field, so Manager must be assigned before
 * any member runs, or a NullReferenceException follows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	private sealed partial class OpeningStepActions
	{
		/// <summary>
		/// OpeningStepN handlers take no arguments and return nothing, so each fits an Action
		/// delegate. Each reads Manager and DialogTargets, so both must be set first, and
		/// DialogTargets must have elements at indexes 0 and 1. The target is always shown before
		/// the step is recorded, so if ShowTutorialTarget throws, the progress call is never made.
		/// </summary>
		internal void OpeningStep01()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[0], null, TutorialManager.ButtonSize.Small);
			// Across these handlers the array index, button size, progress method and trailing
			// bool vary independently with no fixed pairing, so each handler's four choices must
			// be checked one by one when editing.
			this.Manager.SetFirstProgress(TutorialStep.StartTutorial, null, true);
		}

		/// <summary>
		/// Tutorial_Initial_baha is also sent by FollowUpStep17, but there through SetFirstProgress
		/// with false; changing one handler leaves the other as it is.
		/// </summary>
		internal void OpeningStep02()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[0], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.Tutorial_Initial_baha, null, false);
		}

		/// <summary>
		/// Timenotch is also sent by FollowUpStep10 through SetFirstProgress, with true there and
		/// false here.
		/// </summary>
		internal void OpeningStep03()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[1], null, TutorialManager.ButtonSize.Middle);
			this.Manager.SetFirstProgress(TutorialStep.Timenotch, null, false);
		}

		/// <summary>
		/// Tutorial_Initial_Introduce is also sent by FollowUpStep21 through AdvanceProgress, with
		/// false there and true here.
		/// </summary>
		internal void OpeningStep04()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[0], null, TutorialManager.ButtonSize.Middle);
			this.Manager.AdvanceProgress(TutorialStep.Tutorial_Initial_Introduce, null, true);
		}

		internal void OpeningStep05()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[1], null, TutorialManager.ButtonSize.Middle);
			this.Manager.SetFirstProgress(TutorialStep.Comveils_Start, null, true);
		}

		internal void OpeningStep06()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[0], null, TutorialManager.ButtonSize.Middle);
			this.Manager.SetFirstProgress(TutorialStep.Tutorial_Fusion_baha, null, false);
		}

		internal void OpeningStep07()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[1], null, TutorialManager.ButtonSize.Middle);
			this.Manager.AdvanceProgress(TutorialStep.Tutorial_Fusion_Introduce, null, false);
		}

		internal void OpeningStep08()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.Tutorial_Item_use_baha, null, false);
		}

		internal void OpeningStep09()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[0], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.Tutorial_Item_use_Introduce, null, true);
		}

		internal void OpeningStep10()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[1], null, TutorialManager.ButtonSize.Middle);
			this.Manager.AdvanceProgress(TutorialStep.Tutorial_Mechanic_start_baha, null, false);
		}

		internal void OpeningStep11()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[0], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.Tutorial_Mechanic_start_Introduce, null, true);
		}

		internal void OpeningStep12()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[1], null, TutorialManager.ButtonSize.Middle);
			this.Manager.SetFirstProgress(TutorialStep.Tutorial_Mechanic_rush_baha, null, true);
		}

		/// <summary>
		/// OpeningStep12 and OpeningStep13 send the two rush steps in the same way,
		/// SetFirstProgress with true, and differ in the array element and button size.
		/// </summary>
		internal void OpeningStep13()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.Tutorial_Mechanic_rush_Introduce, null, true);
		}

		internal void OpeningStep14()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[0], null, TutorialManager.ButtonSize.Middle);
			this.Manager.SetFirstProgress(TutorialStep.Tutorial_Revive_affinity, null, true);
		}

		internal void OpeningStep15()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[1], null, TutorialManager.ButtonSize.Middle);
			this.Manager.SetFirstProgress(TutorialStep.Tutorial_Revive_affinity_Introduce, null, false);
		}

		/// <summary>
		/// Step Initial is also sent by FollowUpStep20, but through SetFirstProgress rather than
		/// AdvanceProgress, both with true.
		/// </summary>
		internal void OpeningStep16()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.Initial, null, true);
		}

		internal void OpeningStep17()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[0], null, TutorialManager.ButtonSize.Middle);
			this.Manager.SetFirstProgress(TutorialStep.Showcharalist2, null, true);
		}

		/// <summary>
		/// Showcharalist2, 3 and 4 are sent by OpeningStep17, 18 and 19 in that order: the first
		/// through SetFirstProgress, the other two through AdvanceProgress.
		/// </summary>
		internal void OpeningStep18()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.Showcharalist3, null, true);
		}

		/// <summary>
		/// Showcharalist4 is also sent by FollowUpStep48 through AdvanceProgress, with false there
		/// and true here.
		/// </summary>
		internal void OpeningStep19()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[1], null, TutorialManager.ButtonSize.Middle);
			this.Manager.AdvanceProgress(TutorialStep.Showcharalist4, null, true);
		}

		internal void OpeningStep20()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[0], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.ComveilsSlot, null, false);
		}

		internal void OpeningStep21()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[0], null, TutorialManager.ButtonSize.Middle);
			this.Manager.SetFirstProgress(TutorialStep.BattleStartWait, null, true);
		}

		internal void OpeningStep22()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[0], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.PresentBoxMissionTip1, null, false);
		}

		internal void OpeningStep23()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[0], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.CharacterRoomGimmickComplete, null, true);
		}

		internal void OpeningStep24()
		{
			this.Manager.ShowTutorialTarget(this.DialogTargets[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.RaidSelectIntroduce, null, false);
		}
	}

	/// <summary>
	/// Holds the dialogue array and the manager that the FollowUpStep handlers work on. Every
	/// handler indexes DialogueLines at 0 or 1, so the array needs at least two elements, or an
	/// IndexOutOfRangeException is thrown before any progress call runs.
	/// </summary>
	private sealed class BattleSupportContext
	{
		/// <summary>
		/// Elements are passed to ShowTutorialTarget as object, so whatever type each entry holds
		/// is decided by whoever fills this array.
		/// </summary>
		internal object[] DialogueLines;

		/// <summary>
		/// Shared by all handlers below; the same manager receives both the target call and the
		/// progress call of each step.
		/// </summary>
		internal TutorialManager Manager;

		/// <summary>
		/// Same two-call pattern as the opening handlers. Which dialogue line a step shows is fixed
		/// per method: for example, FollowUpStep01 uses index 1 and FollowUpStep03 uses index 0.
		/// </summary>
		internal void FollowUpStep01()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.GachaSelectIntroduce, null, true);
		}

		internal void FollowUpStep02()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Middle);
			this.Manager.SetFirstProgress(TutorialStep.GachaAnimationFinished, null, false);
		}

		internal void FollowUpStep03()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Middle);
			this.Manager.SetFirstProgress(TutorialStep.BattleStart1_moveCamera, null, false);
		}

		internal void FollowUpStep04()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.BattleStart2_moveCamera, null, false);
		}

		internal void FollowUpStep05()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Middle);
			this.Manager.SetFirstProgress(TutorialStep.SummonSkipAnimation, null, true);
		}

		internal void FollowUpStep06()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Middle);
			this.Manager.AdvanceProgress(TutorialStep.MoveCamera_Wait, null, true);
		}

		internal void FollowUpStep07()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.MoveCamera_OK, null, true);
		}

		internal void FollowUpStep08()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Middle);
			this.Manager.AdvanceProgress(TutorialStep.BattleIntroduceWD1, null, true);
		}

		internal void FollowUpStep09()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.BattleIntroduceWD2, null, true);
		}

		/// <summary>
		/// Sends Timenotch through SetFirstProgress with true, whereas OpeningStep03 sends it with
		/// false.
		/// </summary>
		internal void FollowUpStep10()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.Timenotch, null, true);
		}

		internal void FollowUpStep11()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Middle);
			this.Manager.SetFirstProgress(TutorialStep.BattleIntroduceWD3, null, false);
		}

		internal void FollowUpStep12()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.BattleIntroduceWD4, null, true);
		}

		internal void FollowUpStep13()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.BattleIntroduceWD5, null, false);
		}

		internal void FollowUpStep14()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.BattleIntroduceWD6, null, false);
		}

		internal void FollowUpStep15()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Middle);
			this.Manager.SetFirstProgress(TutorialStep.BattleIntroduceWD6_2_Finished, null, false);
		}

		internal void FollowUpStep16()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.BattleIntroduceWD7_MovieFinished, null, true);
		}

		/// <summary>
		/// Sends Tutorial_Initial_baha through SetFirstProgress, whereas OpeningStep02 uses
		/// AdvanceProgress, both with false.
		/// </summary>
		internal void FollowUpStep17()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Middle);
			this.Manager.SetFirstProgress(TutorialStep.Tutorial_Initial_baha, null, false);
		}

		internal void FollowUpStep18()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Middle);
			this.Manager.AdvanceProgress(TutorialStep.BattleIntroduceWD8_TutorialBattleStart, null, false);
		}

		internal void FollowUpStep19()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Middle);
			this.Manager.AdvanceProgress(TutorialStep.ComBoTutorial_Initial, null, false);
		}

		/// <summary>
		/// Sends Initial through SetFirstProgress, whereas OpeningStep16 uses AdvanceProgress, both
		/// with true.
		/// </summary>
		internal void FollowUpStep20()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.Initial, null, true);
		}

		/// <summary>
		/// Sends Tutorial_Initial_Introduce with false, whereas OpeningStep04 sends the same step
		/// and method with true.
		/// </summary>
		internal void FollowUpStep21()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.Tutorial_Initial_Introduce, null, false);
		}

		internal void FollowUpStep22()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.ComBoTutorial_ComBoExecuted, null, false);
		}

		internal void FollowUpStep23()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.ComBoTutorial_OnlyTwoCharacterUnit, null, true);
		}

		internal void FollowUpStep24()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Middle);
			this.Manager.SetFirstProgress(TutorialStep.BossStartPerformanceSkip, null, true);
		}

		internal void FollowUpStep25()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Middle);
			this.Manager.AdvanceProgress(TutorialStep.AutoBattleSetting, null, true);
		}

		internal void FollowUpStep26()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.MainMenu3SkipAnymation, null, true);
		}

		internal void FollowUpStep27()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Middle);
			this.Manager.AdvanceProgress(TutorialStep.FusionTutorialFinish, null, true);
		}

		internal void FollowUpStep28()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.ItemTutorialFinish, null, true);
		}

		internal void FollowUpStep29()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.BattleStart3_moveCamera, null, false);
		}

		internal void FollowUpStep30()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.ComveilsGetSpecialMission, null, true);
		}

		internal void FollowUpStep31()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.ComveilsSignObject, null, false);
		}

		internal void FollowUpStep32()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.RankUpTutorialStart, null, true);
		}

		internal void FollowUpStep33()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Middle);
			this.Manager.AdvanceProgress(TutorialStep.StartMethodIntroduce, null, true);
		}

		internal void FollowUpStep34()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Middle);
			this.Manager.SetFirstProgress(TutorialStep.ComveilsForceUnlock, null, false);
		}

		internal void FollowUpStep35()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.AchievementInfoTutorial1, null, false);
		}

		internal void FollowUpStep36()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Middle);
			this.Manager.AdvanceProgress(TutorialStep.ComveilsForceOpen, null, true);
		}

		internal void FollowUpStep37()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.ComveilsForceOpenShortStory, null, true);
		}

		internal void FollowUpStep38()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.ComveilsForceOpenShortStory, null, false);
		}

		internal void FollowUpStep39()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.ComveilsForceGetItem, null, false);
		}

		/// <summary>
		/// AchievementInfoTutorial2 is also sent by FollowUpStep50, there through AdvanceProgress
		/// with false.
		/// </summary>
		internal void FollowUpStep40()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.AchievementInfoTutorial2, null, true);
		}

		internal void FollowUpStep41()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Middle);
			this.Manager.SetFirstProgress(TutorialStep.BattleStartOK, null, true);
		}

		internal void FollowUpStep42()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.WaitFriendMessageRead, null, false);
		}

		internal void FollowUpStep43()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.StartBossHP_Wait, null, true);
		}

		internal void FollowUpStep44()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Middle);
			this.Manager.SetFirstProgress(TutorialStep.AutoBattleSetting, null, false);
		}

		internal void FollowUpStep45()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Middle);
			this.Manager.AdvanceProgress(TutorialStep.ComveilsPartyMissionUnlock, null, false);
		}

		internal void FollowUpStep46()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Middle);
			this.Manager.SetFirstProgress(TutorialStep.CountDownSkipPermission, null, true);
		}

		internal void FollowUpStep47()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Middle);
			this.Manager.SetFirstProgress(TutorialStep.HowToDefeatTheBoss, null, true);
		}

		/// <summary>
		/// Sends Showcharalist4 with false, whereas OpeningStep19 sends it with true; both use
		/// AdvanceProgress.
		/// </summary>
		internal void FollowUpStep48()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.Showcharalist4, null, false);
		}

		internal void FollowUpStep49()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.ProceedCountDown, null, true);
		}

		internal void FollowUpStep50()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[0], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.AchievementInfoTutorial2, null, false);
		}

		internal void FollowUpStep51()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.SetFirstProgress(TutorialStep.DeadCharacter1, null, false);
		}

		/// <summary>
		/// Sends DeadCharacter1_talk; the DeadCharacter1_2_talk and later DeadCharacter steps are
		/// sent by the TouchGuardSequence handlers.
		/// </summary>
		internal void FollowUpStep52()
		{
			this.Manager.ShowTutorialTarget(this.DialogueLines[1], null, TutorialManager.ButtonSize.Small);
			this.Manager.AdvanceProgress(TutorialStep.DeadCharacter1_talk, null, true);
		}
	}

	private sealed partial class TouchGuardSequence : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Read by every Finish handler and by the case-1 branch of each wait body, so it must be
		/// set before the first call.
		/// </summary>
		internal TutorialManager Manager;

		/// <summary>
		/// Set only in case 0 of a wait body and never cleared, so it keeps the last WaitForSeconds
		/// even after State has moved on.
		/// </summary>
		internal object CurrentValue;

		/// <summary>
		/// Checked only right after the wait is stored: when true, State stays -1, so the following
		/// call skips the ShowTutorialDescription branch.
		/// </summary>
		internal bool IsDisposing;

		/// <summary>
		/// 0 selects the wait branch and 1 the callback branch. Any other value, including the -1
		/// written at the start of each call, matches no case and runs nothing.
		/// </summary>
		internal int State;

		/// <summary>
		/// Returns the stored field without side effects, so reading it repeatedly or before the
		/// first call is harmless; before any call it holds the field's default.
		/// </summary>
		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}

		[DebuggerHidden]
		public void Reset()
		{
			// The sequence cannot be rewound; to run the waits again, a new instance with State
			// set to 0 is needed.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Each Finish handler records its step before calling HideTouchGuard. If the progress call
		/// throws, HideTouchGuard is never reached and the guard stays visible.
		/// </summary>
		internal void FinishFirstPhaseA()
		{
			this.Manager.SetFirstProgress(TutorialStep.DeadCharacter1_2_talk, null, true);
			this.Manager.HideTouchGuard();
		}

		internal void FinishFirstPhaseB()
		{
			this.Manager.SetFirstProgress(TutorialStep.DeadCharacter1_3_talk, null, false);
			this.Manager.HideTouchGuard();
		}

		/// <summary>
		/// The Second/First Phase names don't group the bodies by behaviour: each handler differs
		/// only in step, progress method and bool, for example SetFirstProgress in
		/// FinishSecondPhaseB and AdvanceProgress in FinishSecondPhaseA.
		/// </summary>
		internal void FinishSecondPhaseA()
		{
			this.Manager.AdvanceProgress(TutorialStep.DeadCharacter2, null, false);
			this.Manager.HideTouchGuard();
		}

		internal void FinishFirstPhaseC()
		{
			this.Manager.SetFirstProgress(TutorialStep.DeadCharacter2_talk, null, false);
			this.Manager.HideTouchGuard();
		}

		internal void FinishFirstPhaseD()
		{
			this.Manager.SetFirstProgress(TutorialStep.DeadCharacter2_3_talk, null, true);
			this.Manager.HideTouchGuard();
		}

		internal void FinishSecondPhaseB()
		{
			this.Manager.SetFirstProgress(TutorialStep.RemoteRecruit, null, true);
			this.Manager.HideTouchGuard();
		}

		internal void FinishSecondPhaseC()
		{
			this.Manager.AdvanceProgress(TutorialStep.RecoverTipsTutorial, null, false);
			this.Manager.HideTouchGuard();
		}

		internal void FinishSecondPhaseD()
		{
			this.Manager.AdvanceProgress(TutorialStep.CharacterMix1, null, true);
			this.Manager.HideTouchGuard();
		}

		/// <summary>
		/// Trace from State 0: the first call stores a 1292-second wait, sets State to 1 and
		/// returns false. The second call hands a ProgressStepMinus115 delegate to
		/// ShowTutorialDescription, sets State to -1 and returns false. Later calls match no case
		/// and return false.
		/// </summary>
		public bool WaitThenRegisterCallbackA()
		{
			int num = this.State;
			// State is reset before the switch, so any exit other than the explicit assignments
			// below leaves it at -1 and a repeated call does nothing.
			this.State = -1;
			switch (num)
			{
			case 0:
				// WaitForSeconds counts scaled game time in seconds. It only delays anything if
				// the object read from Current is handed to a coroutine runner.
				this.CurrentValue = new WaitForSeconds(1292f);
				if (!this.IsDisposing)
				{
					// If IsDisposing is true, State stays -1 and the next call falls through the
					// switch without registering the callback.
					this.State = 1;
				}
				return false;
			case 1:
				// Creates a new delegate bound to this instance on each pass; it keeps the
				// sequence, and through it Manager, reachable for as long as
				// ShowTutorialDescription holds the delegate.
				this.Manager.ShowTutorialDescription(new Action(this.ProgressStepMinus115));
				this.State = -1;
				break;
			}
			return false;
		}

		/// <summary>
		/// Same steps as WaitThenRegisterCallbackA with a 525-second wait and ProgressStep145. The
		/// return value is false after the wait step and true after the callback step and on every
		/// call once State is -1.
		/// </summary>
		public bool WaitThenRegisterCallbackB()
		{
			int num = this.State;
			this.State = -1;
			switch (num)
			{
			case 0:
				this.CurrentValue = new WaitForSeconds(525f);
				if (!this.IsDisposing)
				{
					this.State = 1;
				}
				return false;
			case 1:
				// Unlike the other two bodies, which both register ProgressStepMinus115, this one
				// is the only one that registers ProgressStep145.
				this.Manager.ShowTutorialDescription(new Action(this.ProgressStep145));
				this.State = -1;
				break;
			}
			return true;
		}

		/// <summary>
		/// Same steps and return values as WaitThenRegisterCallbackB, with a 317-second wait and
		/// the ProgressStepMinus115 callback that A also registers.
		/// </summary>
		public bool WaitThenRegisterCallbackC()
		{
			int num = this.State;
			this.State = -1;
			switch (num)
			{
			case 0:
				this.CurrentValue = new WaitForSeconds(317f);
				if (!this.IsDisposing)
				{
					this.State = 1;
				}
				return false;
			case 1:
				// State goes back to -1 right after the callback is handed over, so a further call
				// cannot register ProgressStepMinus115 a second time.
				this.Manager.ShowTutorialDescription(new Action(this.ProgressStepMinus115));
				this.State = -1;
				break;
			}
			return true;
		}
	}
}
