/*
 * Two hand-written enumerators step through timed gacha-result work, and a helper leaves the
 * result screen for the event battle select menu. The sound enumerator yields Unity WaitForSeconds
 * values for a coroutine to wait on. Navigation removes the render texture and its owner object
 * before loading the menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GachaResultAnimation : BaseMenu
{
	private sealed partial class GachaResultSequence : IEnumerator, IDisposable, IEnumerator<object>
	{
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return CurrentValue;
			}
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			// Leaves the result sequence paused and in the finished state -1.
			IsPaused = true;
			State = -1;
		}
	}

	private sealed class GachaSoundSequence : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal object CurrentYield;

		internal bool Stopped;

		internal int State;

		public bool MoveNext()
		{
			// State is cleared before the switch, so a state left at -1 by Dispose, or any unknown
			// state, falls through and returns false.
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				// Timeline: wait 0.2 s, play 1016, wait 0.2 s, play 1017, wait 0.1 s, play 1018,
				// for 0.5 s in all.
				CurrentYield = new WaitForSeconds(0.2f);
				// When Stopped is set, State stays -1, so the next MoveNext ends the sequence
				// without playing the next sound.
				if (!Stopped)
				{
					State = 1;
				}
				return true;
			case 1:
				SoundManager.PlaySE(1016u, false);
				CurrentYield = new WaitForSeconds(0.2f);
				if (!Stopped)
				{
					State = 2;
				}
				return true;
			case 2:
				SoundManager.PlaySE(1017u, false);
				CurrentYield = new WaitForSeconds(0.1f);
				if (!Stopped)
				{
					State = 3;
				}
				return true;
			case 3:
				SoundManager.PlaySE(1018u, false);
				State = -1;
				break;
			}
			return false;
		}

		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return CurrentYield;
			}
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return CurrentYield;
			}
		}

		[System.Diagnostics.DebuggerHidden]
		public GachaSoundSequence()
		{
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			Stopped = true;
			State = -1;
		}
	}

	private sealed partial class MenuNavigation
	{
		internal Dictionary<string, object> Arguments;

		internal void LoadBattleSelectScene()
		{
			// The texture is deleted before its owner object is destroyed.
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.MenuEventBattleSelect, Arguments, true);
		}
	}
}
