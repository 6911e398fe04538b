/*
 * Plays the all-win sequence as a hand-written iterator state machine. It slides the enemy UI out
 * and back in, builds cut-in parameters from the acting player, plays a jingle and starts the
 * all-win cut-in. It then yields null until the cut-in's completion callback clears a shared flag,
 * and at that point it invokes OnComplete and ends. State holds the resume point, and IsDisposing
 * stops further state advances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

/// <summary>
/// バトル統括マネージャークラス
/// </summary>
public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	private sealed partial class MoveSearchEnumerator
	{
		internal List<GameDataRecord> Rewards;

		private sealed partial class MoveFilter
		{
			internal MoveSearchEnumerator Closure;
			internal int Index;

			internal bool MatchGroupAndCode(GameDataRecord record)
			{
				// A record matches only when both its RewardType and RewardTypeValue equal those
				// of the reward at Index, so Index must be within the range of Rewards.
				return record.RewardType == Closure.Rewards[Index].RewardType && record.RewardTypeValue == Closure.Rewards[Index].RewardTypeValue;
			}
		}
	}

	private sealed partial class AllWinRoutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal BattlePlayer ActingPlayer;

		internal System.Collections.Hashtable CutInParams;

		internal bool IsStoryBattle;

		internal System.Action OnComplete;

		internal BattleManager Owner;

		internal object CurrentValue;

		internal bool IsDisposing;

		internal int State;

		private BattleManager.AllWinRoutine.CutInClosure Closure;

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentValue;
			}
		}

		public void Dispose9()
		{
			IsDisposing = true;
			State = -1;
		}

		public void Reset2()
		{
			// Restarting is not supported, so the routine can only run once from state 0.
			throw new System.NotSupportedException();
		}

		void IEnumerator.Reset() => Reset2();

		void IDisposable.Dispose() => Dispose9();

		object IEnumerator<object>.Current => CurrentValue;

		/// <summary>勝利カットインの終了待ち: isDone はカットインの終了コールバックで false になる.</summary>
		private sealed class CutInClosure
		{
			internal AllWinRoutine sequence;
			internal bool isDone;

			internal void ClearCutInDone9()
			{
				isDone = false;
			}
		}

		public bool MoveNext()
		{
			// State is set to -1 before branching, so a disposed or failed step leaves the machine
			// finished. Each case sets the next state only when not disposing.
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				Closure = new BattleManager.AllWinRoutine.CutInClosure();
				Closure.sequence = this;
				GameClock.Scale = 1f;
				CurrentValue = Owner.StartCoroutine(Owner.NextMoveUIOutEnemy());
				if (!IsDisposing)
				{
					State = 1;
				}
				return true;
			case 1u:
				CurrentValue = Owner.StartCoroutine(Owner.NextMoveUIInEnemy());
				if (!IsDisposing)
				{
					State = 2;
				}
				return true;
			case 2u:
				ActingPlayer = (Owner.m_NowActChara as BattlePlayer);
				// The flag is set to true before StartCutIn, so state 3 keeps waiting until
				// ClearCutInDone9 sets it to false.
				Closure.isDone = true;
				CutInParams = new System.Collections.Hashtable();
				if (IsStoryBattle)
				{
					CutInParams.Add("chara", ActingPlayer.GetStoryChara());
				}
				else
				{
					CutInParams.Add("chara", null);
				}
				CutInParams.Add("chara_form", ActingPlayer.GetForm());
				CutInParams.Add("chara_face", ActingPlayer.GetFace());
				CutInParams.Add("charaID", ActingPlayer.CharaId);
				CutInParams.Add("skip", IsStoryBattle);
				SoundManager.PlayJingle(2u);
				SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.AllWin, CutInParams, new System.Action(Closure.ClearCutInDone9));
				break;
			case 3u:
				// The flag is inverted here: a false value means the cut-in has finished.
				if (!Closure.isDone)
				{
					OnComplete();
					State = -1;
					return false;
				}
				break;
			default:
				return false;
			}
			// Cases 2 and 3 both reach this point. It yields null and parks the routine at state 3
			// for polling.
			CurrentValue = null;
			if (!IsDisposing)
			{
				State = 3;
			}
			return true;
		}
	}
}
