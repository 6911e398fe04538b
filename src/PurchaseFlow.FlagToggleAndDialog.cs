/*
 * Two enumerators that run steps of the purchase flow as coroutines. FlagToggleIterator sets the
 * shared static isWaitingForCheck flag and starts DeleteSettlement with a callback that clears the
 * flag. It then yields null on each step until the flag is false. DialogIterator holds only
 * iterator state and empty static handlers. Neither supports Reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public static partial class PurchaseFlow
{
	private sealed partial class FlagToggleIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		[DebuggerHidden]
		public void Dispose()
		{
			IsDisposed = true;
			State = -1;
		}
		private static void ClearFlagOnStep()
		{
			PurchaseFlow.isWaitingForCheck = false;
		}
		public bool MoveNext()
		{
			// State is read and then set to -1 before the switch, so a step that throws, or any
			// state other than 0 or 1, ends the iteration.
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0:
				PurchaseFlow.isWaitingForCheck = true;
				// The delegates are built once and cached in static fields, so every run reuses
				// the same instances.
				if (ContinueCallback == null)
				{
					ContinueCallback = new Action(ClearFlagOnStep);
				}
				Action action = ContinueCallback;
				if (PurchaseFlow.checkCoroutineFactory == null)
				{
					PurchaseFlow.checkCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				PurchaseFlow.DeleteSettlement(null, action, PurchaseFlow.checkCoroutineFactory);
				break;
			case 1:
				break;
			default:
				return false;
			}
			// If DeleteSettlement runs the callback before returning, the flag is already false
			// here, and the first MoveNext returns false without yielding anything.
			if (PurchaseFlow.isWaitingForCheck)
			{
				this.CurrentValue = null;
				// After Dispose, State stays -1, so the next MoveNext returns false.
				if (!this.IsDisposed)
				{
					this.State = 1;
				}
				return true;
			}
			this.State = -1;
			return false;
		}
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}
	}
	private sealed partial class DialogIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal object CurrentValue;
		internal bool IsDisposed;
		internal int State;
		private PurchaseFlow.DialogIterator.CoroutineClosure DialogFlags;
		private static Action ContinueCallback;
		private static Action FinishCallback;
		private static void OnFlowEnded()
		{
		}
		private static void OnStepDone()
		{
		}
		private static void OnLoadDialogClosed()
		{
		}
		private static void OnLoadDialogCancelled()
		{
		}
		private static void OnConfirmClosed()
		{
		}
		private static void OnErrorClosed()
		{
		}
		private static void OnInfoClosed()
		{
		}
		private static void OnWarningClosed()
		{
		}
		private static void OnProgressClosed()
		{
		}
		private static void OnFlowDone()
		{
		}
		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}

		object IEnumerator.Current
		{
			get
			{
				return this.CurrentValue;
			}
		}

		public void Dispose()
		{
			this.IsDisposed = true;
			this.State = -1;
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}
	}
}
