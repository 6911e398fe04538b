/*
 * Supplies helpers nested in CardStatus: a one-step enumerator that yields a single null and then
 * ends, a closure that holds scene arguments and the owning CardStatus, and a three-value zoom
 * mode enum. Each closure method clears the owner's card info and then opens the owner's back menu
 * with the stored arguments. Both closure fields must be set before any of its methods runs,
 * because each method dereferences owner.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public partial class CardStatus : BaseMenu
{
	private sealed partial class CardLockFailIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal object current;
		internal bool isDisposed;
		/// <summary>
		/// 0 before the first step, 1 after yielding, and -1 when finished or disposed.
		/// </summary>
		internal int state;
		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Reset()
		{
			// The sequence cannot be rewound, so a new instance is needed to run it again.
			throw new NotSupportedException();
		}
		public bool MoveNext()
		{
			// The state is read and then set to -1 first, so any unmatched value, including -1
			// after Dispose, falls through to return false.
			uint step = (uint)state;
			state = -1;
			switch (step)
			{
			case 0u:
				current = null;
				// Example: a fresh instance (state 0) yields null once, and the next call sees
				// state 1 and returns false.
				if (!isDisposed)
				{
					state = 1;
				}
				return true;
			case 1u:
				state = -1;
				break;
			}
			return false;
		}
		object System.Collections.Generic.IEnumerator<System.Object>.Current
		{
			[System.Diagnostics.DebuggerHiddenAttribute]
			get
			{
				return current;
			}
		}
		object System.Collections.IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHiddenAttribute]
			get
			{
				return current;
			}
		}
		[System.Diagnostics.DebuggerHiddenAttribute]
		public CardLockFailIterator()
		{
		}
		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Dispose()
		{
			// Setting state to -1 makes every later MoveNext return false, even before the first
			// step.
			isDisposed = true;
			state = -1;
		}
	}

	/// <summary>
	/// Captures the navigation arguments and the owning screen so that a back action can run later
	/// without parameters.
	/// </summary>
	private sealed class BackClosure
	{
		internal Dictionary<string, object> sceneArgs;

		internal CardStatus owner;

		/// <summary>
		/// Each Navigate method clears the owner's card info before loading, then passes the same
		/// back menu and arguments. The methods differ only in which loader they call and the
		/// boolean they pass.
		/// </summary>
		internal void NavigateBackOnce()
		{
			owner.CardInfoDelete();
			UnitySceneManager.LoadMenu(owner.m_BackMenu, sceneArgs, false);
		}
		internal void NavigateBackAgain()
		{
			owner.CardInfoDelete();
			UnitySceneManager.LoadMenu(owner.m_BackMenu, sceneArgs, false);
		}
		internal void NavigateBackFast()
		{
			owner.CardInfoDelete();
			UnitySceneManager.LoadMenu(owner.m_BackMenu, sceneArgs, true);
		}
		internal void NavigateBackSlow()
		{
			owner.CardInfoDelete();
			UnitySceneManager.LoadMenu(owner.m_BackMenu, sceneArgs, true);
		}
		internal void NavigateBackKeep()
		{
			owner.CardInfoDelete();
			UnitySceneManager.LoadMenuWithScreen(owner.m_BackMenu, sceneArgs, true);
		}
		internal void NavigateBackReplace()
		{
			owner.CardInfoDelete();
			UnitySceneManager.LoadMenu(owner.m_BackMenu, sceneArgs, false);
		}
		internal void NavigateBackAdditive()
		{
			owner.CardInfoDelete();
			UnitySceneManager.ShowMenuWithLoading(owner.m_BackMenu, sceneArgs, true);
		}
		internal void NavigateBackSingle()
		{
			owner.CardInfoDelete();
			UnitySceneManager.LoadMenu(owner.m_BackMenu, sceneArgs, true);
		}
		internal void NavigateBackStacked()
		{
			owner.CardInfoDelete();
			UnitySceneManager.ShowMenuWithLoading(owner.m_BackMenu, sceneArgs, true);
		}
		internal void NavigateBackDeferred()
		{
			owner.CardInfoDelete();
			UnitySceneManager.LoadMenu(owner.m_BackMenu, sceneArgs, true);
		}
		internal void NavigateBackImmediate()
		{
			owner.CardInfoDelete();
			UnitySceneManager.LoadMenu(owner.m_BackMenu, sceneArgs, false);
		}
		internal void NavigateBackQueued()
		{
			owner.CardInfoDelete();
			UnitySceneManager.LoadMenu(owner.m_BackMenu, sceneArgs, false);
		}
		internal void NavigateBackForced()
		{
			owner.CardInfoDelete();
			UnitySceneManager.ShowMenuWithLoading(owner.m_BackMenu, sceneArgs, false);
		}
		internal void NavigateBackSilent()
		{
			owner.CardInfoDelete();
			UnitySceneManager.ShowMenuWithLoading(owner.m_BackMenu, sceneArgs, false);
		}
		internal void NavigateBackCleared()
		{
			owner.CardInfoDelete();
			UnitySceneManager.ShowMenuWithLoading(owner.m_BackMenu, sceneArgs, true);
		}
		internal void NavigateBackPreserved()
		{
			owner.CardInfoDelete();
			UnitySceneManager.LoadMenu(owner.m_BackMenu, sceneArgs, false);
		}
		internal void NavigateBackReloaded()
		{
			owner.CardInfoDelete();
			UnitySceneManager.LoadMenu(owner.m_BackMenu, sceneArgs, false);
		}
		internal void NavigateBackPrepared()
		{
			owner.CardInfoDelete();
			UnitySceneManager.LoadMenu(owner.m_BackMenu, sceneArgs, false);
		}
		internal void NavigateBackFinal()
		{
			owner.CardInfoDelete();
			UnitySceneManager.LoadMenu(owner.m_BackMenu, sceneArgs, true);
		}
		public BackClosure()
		{
		}
	}

	private enum CardZoomMode
	{
		NORMAL = 0,
		ZOOM_DECO = 1,
		ZOOM = 2,
	}
}
