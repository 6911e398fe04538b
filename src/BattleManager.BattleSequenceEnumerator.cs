/*
 * Runs the battle intro as a hand-written coroutine: an enemy-appear cut-in, an enemy fade-in and
 * slide-in, a short pause, then moving the player and enemy UI panels out, and finally a sound
 * effect. MoveNext dispatches on State to helper methods. Each helper chains straight into the
 * next phase and returns true whenever a frame must pass, first storing the state to resume at.
 * Completion callbacks from the cut-in and the UI calls write into a shared IntroContext, and the
 * loops poll its step counter and moved flags. When WaitSkipCheck is true, the cut-in and the
 * pause are left out and the loops poll without yielding.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	private sealed partial class BattleSequenceEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		public bool MoveNext()
		{
			int state = this.State;
			// State is cleared first, so any path that sets no new state ends the sequence, and
			// later MoveNext calls fall to default and return false.
			this.State = -1;
			switch (state)
			{
			case 0:
				this.Context = new BattleManager.BattleSequenceEnumerator.IntroContext();
				this.Context.sequence = this;
				this.Context.step = 0;
				if (this.Owner.WaitSkipCheck())
				{
					return this.StartEnemyFadeIn();
				}
				// step becomes 1 here, and the cut-in callback lowers it back to 0; state 1 yields
				// once per frame until that happens.
				this.Context.step++;
				this.CutInParams = new Hashtable();
				this.CutInParams.Add("battle_num", this.Owner.m_battleData.Waves[this.Owner.m_NowWaveNum].BattleNum);
				SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.EnemyAppear, this.CutInParams, new Action(this.Context.DecrementStep02));
				return this.YieldNull(1);
			case 1:
				if (this.Context.step > 0)
				{
					return this.YieldNull(1);
				}
				return this.StartEnemyFadeIn();
			case 2:
				if (this.Context.step > 0)
				{
					return this.SlideInEnemyUntilDone();
				}
				return this.WaitAfterSlideIn();
			case 3:
				return this.BeginMoveOut();
			case 4:
				if (!this.Context.playerMoved || !this.Context.enemyMoved)
				{
					return this.MoveOutPanels();
				}
				return this.Finish();
			default:
				return false;
			}
		}

		internal BattleManager Owner;
		internal int State;
		internal object Current;
		internal bool IsDisposed;
		private Hashtable CutInParams;
		private IntroContext Context;
		private Action PlayerUiMoveOutDone;
		private Action EnemyUiMoveOutDone;
		private static Action CachedFadeInCallback;

		object IEnumerator<object>.Current => this.Current;

		public void Dispose()
		{
			// Once disposed, YieldNull and WaitAfterSlideIn no longer store a resume state, so the
			// next MoveNext returns false.
			this.IsDisposed = true;
			this.State = -1;
		}

		/// <summary>カットインとUI移動の終了コールバックが書き込む状態.</summary>
		private sealed class IntroContext
		{
			internal BattleSequenceEnumerator sequence;
			internal int step;
			internal bool playerMoved;
			internal bool enemyMoved;

			internal void DecrementStep02() { step--; }
			internal void DecrementStep05() { step--; }
			internal void SetPlayerMoved02() { playerMoved = true; }
			internal void SetEnemyMoved07() { enemyMoved = true; }
		}

		private bool YieldNull(int nextState)
		{
			this.Current = null;
			if (!this.IsDisposed)
			{
				this.State = nextState;
			}
			return true;
		}

		private bool StartEnemyFadeIn()
		{
			// step is raised so that the slide-in callback, which lowers it, marks the slide as
			// done.
			this.Context.step++;
			this.Owner.m_BattleUIMgr.InitMove();
			BattleUI battleUI = this.Owner.m_BattleUIMgr;
			if (BattleSequenceEnumerator.CachedFadeInCallback == null)
			{
				BattleSequenceEnumerator.CachedFadeInCallback = new Action(BattleSequenceEnumerator.NoOpCallback8);
			}
			battleUI.FadeInEnemy(BattleSequenceEnumerator.CachedFadeInCallback, this.Owner.m_IsSkip, 0f);
			return this.SlideInEnemyUntilDone();
		}

		private bool SlideInEnemyUntilDone()
		{
			// SlideInEnemy is called again on every pass, and the loop ends once step is zero or
			// below.
			do
			{
				this.Owner.m_BattleUIMgr.SlideInEnemy(new Action(this.Context.DecrementStep05), this.Owner.m_IsSkip);
				if (!this.Owner.WaitSkipCheck())
				{
					return this.YieldNull(2);
				}
			}
			while (this.Context.step > 0);
			return this.WaitAfterSlideIn();
		}

		private bool WaitAfterSlideIn()
		{
			if (!this.Owner.WaitSkipCheck())
			{
				// When not skipping, the sequence pauses 0.3 seconds and then resumes in state 3
				// to start the move-out.
				this.Current = UtilBattle.CreateWaitForSeconds(0.3f);
				if (!this.IsDisposed)
				{
					this.State = 3;
				}
				return true;
			}
			return this.BeginMoveOut();
		}

		private bool BeginMoveOut()
		{
			this.Context.playerMoved = false;
			this.Context.enemyMoved = false;
			this.Owner.m_BattleUIMgr.InitMove();
			// The delegates are built once here, so every MoveOutPanels pass hands the same
			// instances to the UI.
			this.PlayerUiMoveOutDone = new Action(this.Context.SetPlayerMoved02);
			this.EnemyUiMoveOutDone = new Action(this.Context.SetEnemyMoved07);
			return this.MoveOutPanels();
		}

		private bool MoveOutPanels()
		{
			do
			{
				this.Owner.m_BattleUIMgr.MoveOutPlayerUI(this.PlayerUiMoveOutDone, this.Owner.m_IsSkip);
				this.Owner.m_BattleUIMgr.MoveOutEnemyUI(this.EnemyUiMoveOutDone, this.Owner.m_IsSkip);
				if (!this.Owner.WaitSkipCheck())
				{
					return this.YieldNull(4);
				}
			}
			while (!this.Context.playerMoved || !this.Context.enemyMoved);
			return this.Finish();
		}

		private bool Finish()
		{
			SoundManager.PlaySE(18u, false);
			// Setting State to -1 and returning false marks the coroutine as finished.
			this.State = -1;
			return false;
		}

		private static void NoOpCallback8()
		{
		}

		object IEnumerator.Current
		{
			get
			{
				return this.Current;
			}
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}
	}
}
