/*
 * Holds the per-request state behind an API failure dialog and reacts to the button the user
 * picked. Each handler takes a choice index. For a handled choice, a non-empty key string makes
 * the handler set ShouldNotify and forward FailureMessage to
 * ApplicationLayerManager.CatchTransMessageSB; otherwise it runs OnSuccess. On choice 0 the
 * handler may also change scene when StatusCodeValue matches one of two constants.
 * ApiRequestEnumerator2 is a two-step iterator that shows a confirm dialog and then ends.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public partial class Api : SingletonMonoBehaviour<Api>
{
	private sealed partial class ApiRequestEnumerator
	{
		private sealed partial class RequestState
		{
			/// <summary>
			/// HandleBootChoice uses this enumerator's Owner to start the OnSuccess coroutine.
			/// </summary>
			internal ApiRequestEnumerator Parent;
			/// <summary>
			/// Produces the routine to run when the relevant key is empty. When it is null, that
			/// path does nothing.
			/// </summary>
			internal Func<IEnumerator> OnSuccess;
			/// <summary>
			/// Each choice-0 branch compares this against its own pair of constants to decide
			/// whether to change scene.
			/// </summary>
			internal ulong StatusCodeValue;
			/// <summary>
			/// Each handler sets this just before forwarding the message, and the value differs by
			/// handler and branch.
			/// </summary>
			internal bool ShouldNotify;
			internal string FailureMessage;
			/// <summary>
			/// Choice 0 checks only whether this is empty, not its contents.
			/// </summary>
			internal string PrimaryKey;
			/// <summary>
			/// Only choice 1 checks this, and only for emptiness.
			/// </summary>
			internal string FallbackKey;

			/// <summary>
			/// Handles choices 0 and 1; any other value does nothing.
			/// </summary>
			internal void HandleBootChoice(int _)
			{
				switch (_)
				{
				case 0:
					if (!CollectionUtil.IsNullOrEmpty<char>(PrimaryKey))
					{
						ShouldNotify = false;
						ApplicationLayerManager.CatchTransMessageSB(FailureMessage, null);
					}
					else if (OnSuccess != null)
					{
						// Runs the routine as a coroutine on the parent's Owner, so it keeps going
						// across frames.
						Parent.Owner.StartCoroutine(OnSuccess());
					}
					// This check runs after either branch, so the Boot scene loads whether the
					// message was forwarded or OnSuccess started.
					if (StatusCodeValue == 18446744073709551558uL || StatusCodeValue == 181)
					{
						UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Boot, null, false);
					}
					break;
				case 1:
					if (!CollectionUtil.IsNullOrEmpty<char>(FallbackKey))
					{
						ShouldNotify = true;
						ApplicationLayerManager.CatchTransMessageSB(FailureMessage, null);
					}
					else if (OnSuccess != null)
					{
						Parent.Owner.StartCoroutine(OnSuccess());
					}
					break;
				}
			}

			internal void HandleBootTransitionChoice(int _)
			{
				// Only choice 0 is handled here; any other index returns without side effects.
				if (_ != 0)
				{
					return;
				}
				if (!CollectionUtil.IsNullOrEmpty<char>(PrimaryKey))
				{
					ShouldNotify = true;
					ApplicationLayerManager.CatchTransMessageSB(FailureMessage, null);
				}
				else if (OnSuccess != null)
				{
					OnSuccess();
				}
				// The scene change does not depend on which branch ran above.
				if (StatusCodeValue == 18446744073709551433uL || StatusCodeValue == 152)
				{
					UnitySceneManager.BeginBootSceneTransition(SceneName.Boot, null, false);
				}
			}

			internal void HandleBootUnlockChoice(int _)
			{
				if (_ != 0)
				{
					return;
				}
				if (!CollectionUtil.IsNullOrEmpty<char>(PrimaryKey))
				{
					ShouldNotify = true;
					ApplicationLayerManager.CatchTransMessageSB(FailureMessage, null);
				}
				else if (OnSuccess != null)
				{
					OnSuccess();
				}
				if (StatusCodeValue == 1uL || StatusCodeValue == 18446744073709551416uL)
				{
					UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Boot, null, false);
				}
			}

			internal void HandleTitleTransitionChoice(int _)
			{
				if (_ != 0)
				{
					return;
				}
				if (!CollectionUtil.IsNullOrEmpty<char>(PrimaryKey))
				{
					ShouldNotify = true;
					ApplicationLayerManager.CatchTransMessageSB(FailureMessage, null);
				}
				else if (OnSuccess != null)
				{
					OnSuccess();
				}
				if (StatusCodeValue == 33uL || StatusCodeValue == 38)
				{
					UnitySceneManager.BeginBootSceneTransition(SceneName.Title, null, true);
				}
			}

			internal void HandleStoryTransitionChoice(int _)
			{
				switch (_)
				{
				case 0:
					if (!CollectionUtil.IsNullOrEmpty<char>(PrimaryKey))
					{
						ShouldNotify = true;
						ApplicationLayerManager.CatchTransMessageSB(FailureMessage, null);
					}
					else if (OnSuccess != null)
					{
						OnSuccess();
					}
					// Matching codes start a story-style transition, but the target is still the
					// Boot scene.
					if (StatusCodeValue == 25uL || StatusCodeValue == 28)
					{
						UnitySceneManager.BeginStorySceneTransition(SceneName.Boot, null, false);
					}
					break;
				// Choice 1 never changes scene; it only forwards the message or runs OnSuccess.
				case 1:
					if (!CollectionUtil.IsNullOrEmpty<char>(FallbackKey))
					{
						ShouldNotify = false;
						ApplicationLayerManager.CatchTransMessageSB(FailureMessage, null);
					}
					else if (OnSuccess != null)
					{
						OnSuccess();
					}
					break;
				}
			}

			internal void HandleTitleChoice(int _)
			{
				switch (_)
				{
				case 0:
					if (!CollectionUtil.IsNullOrEmpty<char>(PrimaryKey))
					{
						ShouldNotify = true;
						ApplicationLayerManager.CatchTransMessageSB(FailureMessage, null);
					}
					else if (OnSuccess != null)
					{
						OnSuccess();
					}
					if (StatusCodeValue == 18446744073709551493uL || StatusCodeValue == 18446744073709551570uL)
					{
						UnitySceneManager.LoadScene(SceneName.Title, null, true);
					}
					break;
				case 1:
					if (!CollectionUtil.IsNullOrEmpty<char>(FallbackKey))
					{
						ShouldNotify = true;
						ApplicationLayerManager.CatchTransMessageSB(FailureMessage, null);
					}
					else if (OnSuccess != null)
					{
						OnSuccess();
					}
					break;
				}
			}

			internal void HandleTitleReturnChoice(int _)
			{
				switch (_)
				{
				case 0:
					if (!CollectionUtil.IsNullOrEmpty<char>(PrimaryKey))
					{
						ShouldNotify = false;
						ApplicationLayerManager.CatchTransMessageSB(FailureMessage, null);
					}
					else if (OnSuccess != null)
					{
						OnSuccess();
					}
					if (StatusCodeValue == 92uL || StatusCodeValue == 17)
					{
						UnitySceneManager.BeginBootSceneTransition(SceneName.Title, null, false);
					}
					break;
				case 1:
					if (!CollectionUtil.IsNullOrEmpty<char>(FallbackKey))
					{
						ShouldNotify = false;
						ApplicationLayerManager.CatchTransMessageSB(FailureMessage, null);
					}
					else if (OnSuccess != null)
					{
						OnSuccess();
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// A hand-written iterator: state 0 starts the dialog, 1 finishes, and -1 means done.
	/// </summary>
	private sealed class ApiRequestEnumerator2 : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal string requestKey;

		internal Api owner;

		internal object current;

		internal bool isDisposed;

		internal int state;

		/// <summary>
		/// The sequence cannot be rewound; create a new instance to show the dialog again.
		/// </summary>
		public void Reset()
		{
			throw new NotSupportedException();
		}

		public bool MoveNext()
		{
			// State is set to -1 before dispatch, so any call that does not set a new state ends
			// the iteration.
			int currentState = state;
			state = -1;
			switch (currentState)
			{
			case 0:
				// Yielding the Coroutine returned by StartCoroutine makes an outer coroutine wait
				// until the dialog routine finishes.
				current = owner.StartCoroutine(owner.BuildConfirmDialogRoutine(Api.AlertTitle, requestKey, null, "OK", ""));
				// If Dispose has run, state stays -1 and the next MoveNext returns false.
				if (!isDisposed)
				{
					state = 1;
				}
				return true;
			// The second MoveNext, after the dialog, ends the sequence.
			case 1:
				state = -1;
				break;
			}
			return false;
		}

		/// <summary>
		/// Stops further iteration but does not stop a dialog coroutine that has already started.
		/// </summary>
		public void Dispose()
		{
			isDisposed = true;
			state = -1;
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}
	}
}
