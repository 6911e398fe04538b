/*
 * Two helpers nested in BattleManager. CharaSlotUpdater holds a slot array, an index and a
 * callback; each of its methods sets a StoryChara's form, flag and face to fixed values, stores it
 * at CharaSlots[SlotIndex] and fires OnSlotUpdated. BattleFlowIterator is a hand-written coroutine
 * whose MoveNext resumes at the step saved in State: a screen fade, ally then opponent unit-skill
 * direction, a player slide-in, and finally releasing input and calling OnComplete. It runs only
 * when Owner.m_NowWaveNum is 0; otherwise it completes at once. A shared PendingCounter, starting
 * at 1 and decremented by CallbackScope methods passed as completion callbacks, decides when the
 * waiting states move on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	/// <summary>
	/// Callers must set CharaSlots, SlotIndex and OnSlotUpdated before any Apply method runs. A
	/// null array or callback throws, and an index outside the array throws
	/// IndexOutOfRangeException after the chara has already been changed.
	/// </summary>
	private sealed class CharaSlotUpdater
	{
		internal StoryChara[] CharaSlots;

		internal int SlotIndex;

		internal System.Action OnSlotUpdated;

		/// <summary>
		/// Every Apply method has this same four-step body and differs only in the arguments to
		/// SetForm and SetFace; some, such as 04, 05 and 07, pass the same values. The chara is
		/// changed before it is stored, so OnSlotUpdated always runs after the slot holds the
		/// updated chara.
		/// </summary>
		internal void ApplyCharaFormOneUnflaggedFaceZero01(StoryChara chara)
		{
			chara.SetForm(1, false);
			chara.SetFace(0);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneFlaggedFaceZero02(StoryChara chara)
		{
			chara.SetForm(1, true);
			chara.SetFace(0);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormZeroFlaggedFaceZero03(StoryChara chara)
		{
			chara.SetForm(0, true);
			chara.SetFace(0);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneUnflaggedFaceOne04(StoryChara chara)
		{
			chara.SetForm(1, false);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneUnflaggedFaceOne05(StoryChara chara)
		{
			chara.SetForm(1, false);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneFlaggedFaceOne06(StoryChara chara)
		{
			chara.SetForm(1, true);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneUnflaggedFaceOne07(StoryChara chara)
		{
			chara.SetForm(1, false);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneUnflaggedFaceOne08(StoryChara chara)
		{
			chara.SetForm(1, false);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneUnflaggedFaceOne09(StoryChara chara)
		{
			chara.SetForm(1, false);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormZeroFlaggedFaceOne10(StoryChara chara)
		{
			chara.SetForm(0, true);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormZeroUnflaggedFaceOne11(StoryChara chara)
		{
			chara.SetForm(0, false);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormZeroFlaggedFaceZero12(StoryChara chara)
		{
			chara.SetForm(0, true);
			chara.SetFace(0);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormZeroFlaggedFaceZero13(StoryChara chara)
		{
			chara.SetForm(0, true);
			chara.SetFace(0);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneFlaggedFaceOne14(StoryChara chara)
		{
			chara.SetForm(1, true);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormZeroUnflaggedFaceOne15(StoryChara chara)
		{
			chara.SetForm(0, false);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormZeroFlaggedFaceZero16(StoryChara chara)
		{
			chara.SetForm(0, true);
			chara.SetFace(0);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneUnflaggedFaceZero17(StoryChara chara)
		{
			chara.SetForm(1, false);
			chara.SetFace(0);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneFlaggedFaceOne18(StoryChara chara)
		{
			chara.SetForm(1, true);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormZeroFlaggedFaceOne19(StoryChara chara)
		{
			chara.SetForm(0, true);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneFlaggedFaceOne20(StoryChara chara)
		{
			chara.SetForm(1, true);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormZeroFlaggedFaceOne21(StoryChara chara)
		{
			chara.SetForm(0, true);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneFlaggedFaceZero22(StoryChara chara)
		{
			chara.SetForm(1, true);
			chara.SetFace(0);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneUnflaggedFaceOne23(StoryChara chara)
		{
			chara.SetForm(1, false);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneUnflaggedFaceOne24(StoryChara chara)
		{
			chara.SetForm(1, false);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneFlaggedFaceOne25(StoryChara chara)
		{
			chara.SetForm(1, true);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormZeroFlaggedFaceOne26(StoryChara chara)
		{
			chara.SetForm(0, true);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneUnflaggedFaceZero27(StoryChara chara)
		{
			chara.SetForm(1, false);
			chara.SetFace(0);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneFlaggedFaceOne28(StoryChara chara)
		{
			chara.SetForm(1, true);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneFlaggedFaceZero29(StoryChara chara)
		{
			chara.SetForm(1, true);
			chara.SetFace(0);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneFlaggedFaceZero30(StoryChara chara)
		{
			chara.SetForm(1, true);
			chara.SetFace(0);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneUnflaggedFaceZero31(StoryChara chara)
		{
			chara.SetForm(1, false);
			chara.SetFace(0);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneFlaggedFaceZero32(StoryChara chara)
		{
			chara.SetForm(1, true);
			chara.SetFace(0);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormZeroFlaggedFaceZero33(StoryChara chara)
		{
			chara.SetForm(0, true);
			chara.SetFace(0);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormZeroUnflaggedFaceZero34(StoryChara chara)
		{
			chara.SetForm(0, false);
			chara.SetFace(0);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormZeroFlaggedFaceOne35(StoryChara chara)
		{
			chara.SetForm(0, true);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneFlaggedFaceOne36(StoryChara chara)
		{
			chara.SetForm(1, true);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormOneUnflaggedFaceZero37(StoryChara chara)
		{
			chara.SetForm(1, false);
			chara.SetFace(0);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}

		internal void ApplyCharaFormZeroUnflaggedFaceOne38(StoryChara chara)
		{
			chara.SetForm(0, false);
			chara.SetFace(1);
			CharaSlots[SlotIndex] = chara;
			OnSlotUpdated();
		}
	}

	private sealed partial class BattleFlowIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Taken from index 1 of GetWaves() in state 0; its ally and opponent skill lists decide
		/// whether each skill step runs.
		/// </summary>
		internal BattleUnit CurrentUnit;

		/// <summary>
		/// Set by StartSlideIn to FinishStep18 and passed to every SlideInPlayer call.
		/// </summary>
		internal System.Action OnSlideInDone;

		/// <summary>
		/// Invoked by Complete on both the early exit and the normal end, so it must be set before
		/// the first MoveNext.
		/// </summary>
		internal System.Action OnComplete;

		internal BattleManager Owner;

		internal object CurrentValue;

		internal bool IsDisposed;

		/// <summary>
		/// Step to resume at on the next MoveNext: 0 starts, 1 to 5 are waits, and -1 or any value
		/// outside 0..5 ends the iteration with false.
		/// </summary>
		internal int State;

		private PendingCounter pendingCounter;

		private CallbackScope callbackScope;

		public bool MoveNext14()
		{
			// State is cleared before the step runs, so if a step throws or finishes without
			// saving a new state, every later MoveNext returns false. The uint cast sends -1 and
			// any negative value to default.
			uint state = (uint)State;
			State = -1;
			switch (state)
			{
			case 0:
				// The count starts at 1 and each Finish callback subtracts 1. Example: with ally
				// skills it stays 1 while they play, the callback drops it to 0, and state 3 then
				// moves on.
				pendingCounter = new PendingCounter();
				pendingCounter.Sequence = this;
				pendingCounter.PendingCount = 1;
				if (Owner.m_NowWaveNum != 0)
				{
					return Complete();
				}
				callbackScope = new CallbackScope();
				callbackScope.Sequence = this;
				callbackScope.Counter = pendingCounter;
				CurrentUnit = Owner.m_battleData.GetWaves()[1];
				ScreenManager.FadeEnabled = false;
				// Set true first so that with no ScreenManager instance no fade runs and state 1
				// goes straight to the half-second wait; with an instance it is cleared and set
				// true again by the FadeOut callback.
				callbackScope.IsWaiting = true;
				if (ScreenManager.IsHaveInstance())
				{
					callbackScope.IsWaiting = false;
					ScreenManager.FadeOut(new System.Action(callbackScope.SetWaitTrue01));
				}
				return YieldNull(1);
			case 1:
				// Polls once per frame until the fade callback has run, then yields a 0.5 second
				// wait before the skill steps.
				if (callbackScope.IsWaiting)
				{
					CurrentValue = UtilBattle.CreateWaitForSeconds(0.5f);
					if (!IsDisposed)
					{
						State = 2;
					}
					return true;
				}
				return YieldNull(1);
			case 2:
				return DirectAllySkills();
			case 3:
				if (pendingCounter.PendingCount > 0)
				{
					return YieldNull(3);
				}
				return DirectEnemySkills();
			case 4:
				if (pendingCounter.PendingCount > 0)
				{
					return YieldNull(4);
				}
				return StartSlideIn();
			case 5:
				// Repeats the slide-in call while the count is above 1; at 1 or less the directing
				// ends.
				if (pendingCounter.PendingCount > 1)
				{
					return SlideInPlayer();
				}
				return EndDirecting();
			default:
				return false;
			}
		}

		object IEnumerator.Current => CurrentValue;

		object IEnumerator<object>.Current => CurrentValue;

		bool IEnumerator.MoveNext() => MoveNext14();

		void IEnumerator.Reset() => throw new NotSupportedException();

		/// <summary>
		/// Ends the iteration: State becomes -1 and YieldNull and state 1 stop saving new states,
		/// so the next MoveNext returns false.
		/// </summary>
		public void Dispose()
		{
			IsDisposed = true;
			State = -1;
		}

		/// <summary>演出の完了待ちの数.</summary>
		private sealed class PendingCounter
		{
			internal BattleFlowIterator Sequence;
			internal int PendingCount;
		}

		/// <summary>フェードやユニットスキル演出の終了コールバック.</summary>
		private sealed class CallbackScope
		{
			internal BattleFlowIterator Sequence;
			internal PendingCounter Counter;
			internal bool IsWaiting;

			/// <summary>
			/// FadeOut completion; state 1 polls IsWaiting.
			/// </summary>
			internal void SetWaitTrue01() { IsWaiting = true; }
			/// <summary>
			/// Each Finish method takes one completion off the shared counter, with no lower bound,
			/// so it can drop below 0.
			/// </summary>
			internal void FinishIdleStep04() { Counter.PendingCount = Counter.PendingCount - 1; }
			internal void FinishStep06() { Counter.PendingCount = Counter.PendingCount - 1; }
			internal void FinishStep18() { Counter.PendingCount = Counter.PendingCount - 1; }
		}

		/// <summary>
		/// A null yield makes a Unity coroutine wait one frame. nextState is saved only if not
		/// disposed, and returning true keeps the enumeration alive for that frame.
		/// </summary>
		private bool YieldNull(int nextState)
		{
			CurrentValue = null;
			if (!IsDisposed)
			{
				State = nextState;
			}
			return true;
		}

		/// <summary>
		/// Directs ally unit skills against the lead wave enemies using the chara card sprites,
		/// then waits in state 3 for FinishIdleStep04. With no ally skills it falls through to the
		/// opponent step in the same MoveNext.
		/// </summary>
		private bool DirectAllySkills()
		{
			if (CurrentUnit.GetUnitSkillList().Count == 0)
			{
				return DirectEnemySkills();
			}
			// Adding 0 leaves the count unchanged, so the starting 1 is what this step's callback
			// removes.
			pendingCounter.PendingCount = pendingCounter.PendingCount + 0;
			Owner.DirectingUnitSkill(Owner.m_battleData.LeadWaveEnemies, CurrentUnit.GetUnitSkillList(), Owner.m_CharaCardSprList, new System.Action(callbackScope.FinishIdleStep04));
			return YieldNull(3);
		}

		/// <summary>
		/// Same pattern for opponent skills, using the opponent caster data and PvP enemy card
		/// sprites, then waiting in state 4 for FinishStep06. State 4 resumes once the count is not
		/// positive, so a count already at 0 from the ally step ends the wait on the next frame.
		/// </summary>
		private bool DirectEnemySkills()
		{
			if (CurrentUnit.GetOpponentSkillList().Count == 0)
			{
				return StartSlideIn();
			}
			pendingCounter.PendingCount = pendingCounter.PendingCount + 0;
			Owner.DirectingUnitSkill(CurrentUnit.GetOpponentCasterUnitData(), CurrentUnit.GetOpponentSkillList(), Owner.m_PvPEnemyCardSprList, new System.Action(callbackScope.FinishStep06));
			return YieldNull(4);
		}

		/// <summary>
		/// Slide-in runs only when m_BattleType is 0 or CoopBattle; any other type ends the
		/// directing at once. InitMove is called before the first SlideInPlayer.
		/// </summary>
		private bool StartSlideIn()
		{
			if (Owner.m_BattleType != 0 && Owner.m_BattleType != BattleType.CoopBattle)
			{
				return EndDirecting();
			}
			Owner.m_BattleUIMgr.InitMove();
			pendingCounter.PendingCount = pendingCounter.PendingCount + 0;
			OnSlideInDone = new System.Action(callbackScope.FinishStep18);
			return SlideInPlayer();
		}

		/// <summary>
		/// When WaitSkipCheck is false it yields a frame and resumes in state 5; when true it ends
		/// if the count is 1 or less, and otherwise calls the slide-in again without yielding.
		/// Example: a count of 0 with a true skip check ends the directing within this MoveNext.
		/// </summary>
		private bool SlideInPlayer()
		{
			while (true)
			{
				Owner.m_BattleUIMgr.SlideInPlayer(OnSlideInDone, Owner.m_IsSkip);
				if (!Owner.WaitSkipCheck())
				{
					return YieldNull(5);
				}
				if (pendingCounter.PendingCount <= 1)
				{
					return EndDirecting();
				}
			}
		}

		/// <summary>
		/// Deactivates the battle menu and releases the back-key lock before signalling completion.
		/// </summary>
		private bool EndDirecting()
		{
			Owner.m_BattleMenu.ChangeActive(false);
			InputManager.BackKeyEventLock(false);
			return Complete();
		}

		/// <summary>
		/// Returns true, so the caller gets one more step with the last CurrentValue; the following
		/// MoveNext hits default and returns false.
		/// </summary>
		private bool Complete()
		{
			OnComplete();
			State = -1;
			return true;
		}
	}
}
