/*
 * Supports the purchase flow's coroutines with three pieces: an iterator that ends at once, a
 * holder that lets one parameterless Action serve as many one-argument callbacks, and a routine
 * that resumes an unfinished payment. That routine shows a confirmation dialog, then runs a
 * callback routine whose success handler sets a flag and shows a completion message, and then
 * yields once per frame while the flag is set. Both inner routines are started on the
 * BillingManager singleton, so Unity's coroutine scheduler drives the steps.
 */
using System;
using System.Collections.Generic;
using System.Collections;

public static partial class PurchaseFlow
{
	[System.Runtime.CompilerServices.CompilerGeneratedAttribute]
	private sealed partial class EmptyItemIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		internal object current;

		internal bool disposing;

		/// <summary>
		/// Step marker: -1 means finished.
		/// </summary>
		internal int state;

		object System.Collections.Generic.IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHiddenAttribute]
			get
			{
				return current;
			}
		}

		/// <summary>
		/// Yields no items: the first call marks the iterator finished and returns false, so a
		/// coroutine built on it ends at once.
		/// </summary>
		public bool MoveNext()
		{
			state = -1;
			return false;
		}
	}

	[System.Runtime.CompilerServices.CompilerGeneratedAttribute]
	private sealed class CallbackInvoker
	{
		/// <summary>
		/// Shared by all 35 InvokeCallback methods, so each one runs the same action.
		/// </summary>
		public System.Action callback;

		/// <summary>
		/// Each InvokeCallback method has the same body: it ignores result and runs callback only
		/// when it is set, so a null callback is a no-op. They differ only in name, so each can be
		/// passed where a one-argument handler is expected.
		/// </summary>
		public void InvokeCallback01(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback02(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback03(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback04(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback05(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback06(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback07(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback08(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback09(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback10(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback11(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback12(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback13(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback14(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback15(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback16(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback17(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback18(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback19(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback20(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback21(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback22(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback23(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback24(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback25(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback26(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback27(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback28(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback29(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback30(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback31(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback32(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback33(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback34(object result)
		{
			if (callback != null)
			{
				callback();
			}
		}

		public void InvokeCallback35(object result)
		{
			if (callback != null)
			{
				// Because callback is called with no arguments, result is always dropped.
				callback();
			}
		}
	}

	[System.Runtime.CompilerServices.CompilerGeneratedAttribute]
	private sealed partial class DialogIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		[System.Runtime.CompilerServices.CompilerGeneratedAttribute]
		private sealed class CoroutineClosure
		{
			/// <summary>
			/// Cleared before the second step and set by SetDialogAndPrompt08; MoveNext keeps
			/// yielding while it is true.
			/// </summary>
			public bool dialogShown;

			/// <summary>
			/// Created on first use and then reused by every closure instance, because
			/// OnFinishClosed is static.
			/// </summary>
			private static System.Action cachedFinishAction;

			/// <summary>
			/// Runs as the success handler of the callback routine. It sets the flag first, then
			/// shows the completion message with localized title and text, each with a built-in
			/// fallback.
			/// </summary>
			public void SetDialogAndPrompt08()
			{
				dialogShown = true;
				string title = TextLocalizer.GetText("billing_finish", "購入完了");
				string message = TextLocalizer.GetText("billing_untreated_finish_message", "未処理の戦刻石を購入しました");
				if (cachedFinishAction == null)
				{
					cachedFinishAction = new System.Action(OnFinishClosed);
				}
				PurchaseFlow.ShowBillingMessage(title, message, cachedFinishAction);
			}

			/// <summary>
			/// Closing the completion message does nothing further.
			/// </summary>
			private static void OnFinishClosed()
			{
			}
		}

		/// <summary>
		/// Advances one step per call: 0 shows the confirmation dialog, 1 runs the callback
		/// routine, and 2 or 3 waits on the flag.
		/// </summary>
		public bool MoveNext()
		{
			int step = State;
			// Resetting before the switch means that an unknown step, or an exception in a step,
			// leaves the iterator finished.
			State = -1;
			switch (step)
			{
				case 0:
				{
					// A new closure per run keeps the flag apart from any other run.
					DialogFlags = new CoroutineClosure();
					string title = TextLocalizer.GetText("billing_Confirmation", "購入確認");
					string message = TextLocalizer.GetText("billing_Confirmation_message", "未処理の決済アイテムがあるため、\n決済処理を再開します。\n\n※この処理による新たな課金は発生いたしません。");
					if (FinishCallback == null)
					{
						FinishCallback = new System.Action(OnFlowEnded);
					}
					// Yields the started coroutine, so the scheduler resumes this iterator only
					// after the dialog routine has finished.
					CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateBillingMessageRoutine(title, message, FinishCallback));
					// The next step is stored only when not disposed; otherwise the next call hits
					// the default case and ends.
					if (!IsDisposed)
					{
						State = 1;
					}
					return true;
				}
				case 1:
				{
					// Cleared before the callback routine starts, so only a success handled during
					// this run can set it.
					DialogFlags.dialogShown = false;
					System.Action onSucceeded = new System.Action(DialogFlags.SetDialogAndPrompt08);
					if (ContinueCallback == null)
					{
						ContinueCallback = new System.Action(OnStepDone);
					}
					CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateCallbackRoutine(onSucceeded, ContinueCallback));
					if (!IsDisposed)
					{
						State = 2;
					}
					return true;
				}
				// Step 3 repeats this check: a null yield waits one frame and the check runs
				// again.
				case 2:
				case 3:
					if (DialogFlags.dialogShown)
					{
						CurrentValue = null;
						if (!IsDisposed)
						{
							State = 3;
						}
						return true;
					}
					// The flag is false at this point, so the routine ends.
					State = -1;
					return false;
				// Any other step, including -1 after finishing, returns false.
				default:
					return false;
			}
		}
	}
}
