/*
 * Holds per-request state and callback targets for querying Google purchases and for syncing them
 * afterwards. InventoryQueryContext's methods do one of two things. Some hand an error to
 * RetryOrFail with the stored request id and actions, then set the Completed and NotifyFailure
 * flags. Others keep an untyped result as a purchase list and set Completed. RetryCounter forwards
 * its stored success and failure actions to StartRetryLoop with a count that some methods lower by
 * one and others pass unchanged. PurchaseSyncEnumerator is a hand-written enumerator whose state-0
 * step builds a PurchaseSyncWorker, shows a billing message wired to one of its sync methods and
 * starts a callback coroutine on the BillingManager singleton.
 */
using Prime31;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public static partial class PurchaseFlow
{
	private sealed partial class InventoryQueryEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class InventoryQueryContext
		{
			/// <summary>
			/// Enumerator that owns this context.
			/// </summary>
			internal InventoryQueryEnumerator Owner;
			/// <summary>
			/// Passed as-is to RetryOrFail by every CompleteVerifyStep method, so it needs to hold
			/// the request's id before any of them runs.
			/// </summary>
			internal int RequestId;
			/// <summary>
			/// Success action handed on to RetryOrFail alongside RequestId and OnFailure.
			/// </summary>
			internal Action OnSuccess;
			/// <summary>
			/// Failure action handed on to RetryOrFail alongside RequestId and OnSuccess.
			/// </summary>
			internal Action OnFailure;
			/// <summary>
			/// Set by every callback in this class. Whether it ends true or false depends only on
			/// which method ran, never on the error or result passed in.
			/// </summary>
			internal bool Completed;
			/// <summary>
			/// Written only by the CompleteVerifyStep methods. The StorePurchaseList methods leave
			/// it as it was.
			/// </summary>
			internal bool NotifyFailure;
			/// <summary>
			/// Replaced by each StorePurchaseList call. The as cast yields null when the result is
			/// null or is not a List&lt;GooglePurchase&gt;, so readers must handle a null list.
			/// </summary>
			internal List<GooglePurchase> Purchases;

			/// <summary>
			/// Error callback: reports the error through RetryOrFail, then clears Completed and
			/// sets NotifyFailure. The bool argument is not read.
			/// </summary>
			internal void CompleteVerifyStep01(string error, bool flag)
			{
				// RetryOrFail runs before the flags change, so anything it triggers synchronously
				// still sees the previous Completed and NotifyFailure values.
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = false;
				NotifyFailure = true;
			}

			/// <summary>
			/// Same as CompleteVerifyStep01 except that NotifyFailure ends false.
			/// </summary>
			internal void CompleteVerifyStep02(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = false;
				NotifyFailure = false;
			}

			/// <summary>
			/// Result callback: stores the cast list and leaves Completed false. NotifyFailure is
			/// not touched.
			/// </summary>
			internal void StorePurchaseList01(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = false;
			}

			/// <summary>
			/// Ends with both Completed and NotifyFailure true.
			/// </summary>
			internal void CompleteVerifyStep03(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = true;
				NotifyFailure = true;
			}

			/// <summary>
			/// Like StorePurchaseList01, but marks the context completed.
			/// </summary>
			internal void StorePurchaseList02(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = true;
			}

			internal void CompleteVerifyStep04(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = true;
				NotifyFailure = false;
			}

			internal void CompleteVerifyStep05(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = true;
				NotifyFailure = false;
			}

			internal void StorePurchaseList03(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = false;
			}

			internal void CompleteVerifyStep06(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = true;
				NotifyFailure = true;
			}

			internal void StorePurchaseList04(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = true;
			}

			internal void StorePurchaseList05(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = true;
			}

			/// <summary>
			/// Ends with both flags false, the same outcome as CompleteVerifyStep02.
			/// </summary>
			internal void CompleteVerifyStep07(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = false;
				NotifyFailure = false;
			}

			internal void StorePurchaseList06(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = false;
			}

			internal void CompleteVerifyStep08(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = true;
				NotifyFailure = false;
			}

			internal void StorePurchaseList07(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = false;
			}

			internal void CompleteVerifyStep09(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = true;
				NotifyFailure = false;
			}

			internal void CompleteVerifyStep10(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = true;
				NotifyFailure = true;
			}

			internal void StorePurchaseList08(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = false;
			}

			internal void StorePurchaseList09(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = true;
			}

			internal void CompleteVerifyStep11(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = true;
				NotifyFailure = false;
			}

			internal void StorePurchaseList10(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = false;
			}

			internal void CompleteVerifyStep12(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = false;
				NotifyFailure = false;
			}

			internal void StorePurchaseList11(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = false;
			}

			/// <summary>
			/// Ends with Completed false and NotifyFailure true, the same outcome as
			/// CompleteVerifyStep01.
			/// </summary>
			internal void CompleteVerifyStep13(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = false;
				NotifyFailure = true;
			}

			internal void StorePurchaseList12(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = false;
			}

			internal void StorePurchaseList13(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = false;
			}

			internal void CompleteVerifyStep14(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = true;
				NotifyFailure = false;
			}

			internal void StorePurchaseList14(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = false;
			}

			internal void StorePurchaseList15(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = false;
			}

			internal void StorePurchaseList16(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = true;
			}

			internal void StorePurchaseList17(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = true;
			}

			/// <summary>
			/// Ends with both flags true, matching CompleteVerifyStep03.
			/// </summary>
			internal void CompleteVerifyStep15(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = true;
				NotifyFailure = true;
			}

			internal void CompleteVerifyStep16(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = false;
				NotifyFailure = false;
			}

			internal void CompleteVerifyStep17(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = false;
				NotifyFailure = false;
			}

			internal void CompleteVerifyStep18(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = true;
				NotifyFailure = false;
			}

			internal void CompleteVerifyStep19(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = true;
				NotifyFailure = false;
			}

			internal void StorePurchaseList18(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = false;
			}

			internal void StorePurchaseList19(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = false;
			}

			internal void CompleteVerifyStep20(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = true;
				NotifyFailure = true;
			}

			/// <summary>
			/// Stores the list and sets Completed true, matching StorePurchaseList02.
			/// </summary>
			internal void StorePurchaseList20(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = true;
			}

			internal void CompleteVerifyStep21(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = false;
				NotifyFailure = true;
			}

			internal void CompleteVerifyStep22(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = true;
				NotifyFailure = true;
			}

			internal void StorePurchaseList21(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = false;
			}

			internal void StorePurchaseList22(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = true;
			}

			internal void CompleteVerifyStep23(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = false;
				NotifyFailure = true;
			}

			internal void CompleteVerifyStep24(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = true;
				NotifyFailure = false;
			}

			internal void StorePurchaseList23(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = true;
			}

			internal void CompleteVerifyStep25(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = false;
				NotifyFailure = false;
			}

			internal void CompleteVerifyStep26(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = false;
				NotifyFailure = true;
			}

			internal void StorePurchaseList24(object result)
			{
				Purchases = (result as List<GooglePurchase>);
				Completed = true;
			}

			/// <summary>
			/// Last error callback. Like CompleteVerifyStep01, it leaves Completed false and
			/// NotifyFailure true.
			/// </summary>
			internal void CompleteVerifyStep27(string error, bool flag)
			{
				RetryOrFail(error, RequestId, OnSuccess, OnFailure);
				Completed = false;
				NotifyFailure = true;
			}
		}
	}

	/// <summary>
	/// Carries a success action, a failure action and a remaining count into each StartRetryLoop
	/// call.
	/// </summary>
	private sealed class RetryCounter
	{
		public Action onSuccess;

		public Action onFailure;

		/// <summary>
		/// Updated in place before being passed on. For example, starting at 3, three RetryAttempt
		/// calls pass 2, 1 and 0 in turn.
		/// </summary>
		public int retryCount;

		/// <summary>
		/// The int code argument is not read. The lowered value is both stored and passed, so the
		/// field and the argument always agree.
		/// </summary>
		internal void RetryAttempt01(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 1);
		}

		/// <summary>
		/// Subtracting zero passes the count unchanged. For example, with retryCount 2 this passes
		/// 2 and stores 2.
		/// </summary>
		internal void ReissueAttempt02(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 0);
		}

		internal void RetryAttempt03(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 1);
		}

		internal void RetryAttempt04(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 1);
		}

		internal void RetryAttempt05(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 1);
		}

		internal void RetryAttempt06(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 1);
		}

		internal void ReissueAttempt07(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 0);
		}

		internal void RetryAttempt08(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 1);
		}

		internal void RetryAttempt09(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 1);
		}

		internal void ReissueAttempt10(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 0);
		}

		internal void ReissueAttempt11(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 0);
		}

		internal void RetryAttempt12(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 1);
		}

		internal void RetryAttempt13(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 1);
		}

		internal void ReissueAttempt14(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 0);
		}

		internal void RetryAttempt15(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 1);
		}

		internal void ReissueAttempt16(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 0);
		}

		internal void RetryAttempt17(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 1);
		}

		internal void ReissueAttempt18(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 0);
		}

		internal void RetryAttempt19(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 1);
		}

		internal void RetryAttempt20(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 1);
		}

		internal void ReissueAttempt21(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 0);
		}

		internal void RetryAttempt22(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 1);
		}

		internal void ReissueAttempt23(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 0);
		}

		internal void ReissueAttempt24(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 0);
		}

		internal void ReissueAttempt25(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 0);
		}

		internal void ReissueAttempt26(int code)
		{
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 0);
		}

		internal void ReissueAttempt27(int code)
		{
			// Last of the variants that pass the count unchanged.
			StartRetryLoop(onSuccess, onFailure, retryCount = retryCount - 0);
		}
	}

	private sealed partial class PurchaseSyncEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// List handed to each new PurchaseSyncWorker in the state-0 step, so it must be set before
		/// the first advance.
		/// </summary>
		internal List<GooglePurchase> purchases;

		/// <summary>
		/// Coroutine handle from StartCoroutine. IEnumerator.Current and every ReadCurrentValue
		/// method return it.
		/// </summary>
		internal object current;

		/// <summary>
		/// Set by Dispose and the Cancel methods. While it is true, a setup step leaves state at -1
		/// instead of moving on.
		/// </summary>
		internal bool disposed;

		/// <summary>
		/// State 0 runs the setup step and state 1 finishes. Every advance first writes -1, so any
		/// other value falls through with nothing done.
		/// </summary>
		internal int state;

		/// <summary>
		/// Worker created fresh in each setup step, replacing any earlier one.
		/// </summary>
		private PurchaseSyncWorker callbacks;

		/// <summary>
		/// Same setup as MoveNext, but wired to SyncFromFirstSteppedEnd00Alt. It stores state 0
		/// rather than 1 when not disposed, and returns true in every case.
		/// </summary>
		public bool AdvanceRestoreOne()
		{
			// Capturing state and writing -1 before the work means an exception thrown during
			// setup leaves the enumerator in the finished state.
			uint num = (uint)state;
			state = -1;
			switch (num)
			{
			case 0u:
				callbacks = new PurchaseSyncWorker();
				callbacks.purchases = purchases;
				// The worker method is passed as a callback, which is why the worker must exist
				// and hold the purchases before this call.
				ShowBillingMessage(string.Empty, string.Empty, callbacks.SyncFromFirstSteppedEnd00Alt);
				// Both delegates given to CreateCallbackRoutine have empty bodies. The returned
				// Coroutine becomes current for the caller to yield on.
				current = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(CreateCallbackRoutine(delegate
				{
				}, delegate
				{
				}));
				if (!disposed)
				{
					state = 0;
				}
				return true;
			case 1u:
				state = -1;
				break;
			}
			return true;
		}

		/// <summary>
		/// Sets disposed and ends the enumerator, with the same effect as Dispose.
		/// </summary>
		public void CancelRestoreOne()
		{
			disposed = true;
			state = -1;
		}

		private object ReadCurrentValue1()
		{
			return current;
		}

		public void CancelRestoreTwo()
		{
			disposed = true;
			state = -1;
		}

		/// <summary>
		/// Same shape as MoveNext, but registers SyncFromSecondSteppedEnd11 and returns true even
		/// after the finishing step.
		/// </summary>
		public bool AdvanceRestoreTwo()
		{
			uint num = (uint)state;
			state = -1;
			switch (num)
			{
			case 0u:
				callbacks = new PurchaseSyncWorker();
				callbacks.purchases = purchases;
				ShowBillingMessage(string.Empty, string.Empty, callbacks.SyncFromSecondSteppedEnd11);
				current = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(CreateCallbackRoutine(delegate
				{
				}, delegate
				{
				}));
				if (!disposed)
				{
					state = 1;
				}
				return true;
			case 1u:
				state = -1;
				break;
			}
			return true;
		}

		/// <summary>
		/// Two-step advance: state 0 does the setup and returns true with current holding the
		/// coroutine, and state 1 returns false. For example, the first call returns true, the
		/// second false, and any later call (state -1) also false.
		/// </summary>
		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			switch (num)
			{
			case 0u:
				callbacks = new PurchaseSyncWorker();
				callbacks.purchases = purchases;
				ShowBillingMessage(string.Empty, string.Empty, callbacks.SyncFromFirstSteppedEnd00Alt);
				current = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(CreateCallbackRoutine(delegate
				{
				}, delegate
				{
				}));
				if (!disposed)
				{
					// Moves to the finishing state only when not disposed. A Dispose during setup
					// keeps state at -1, so the next call returns false.
					state = 1;
				}
				return true;
			case 1u:
				state = -1;
				break;
			}
			return false;
		}

		[DebuggerHidden]
		public void Dispose()
		{
			disposed = true;
			state = -1;
		}

		private object ReadCurrentValue2()
		{
			return current;
		}

		private object ReadCurrentValue3()
		{
			return current;
		}

		/// <summary>
		/// Clears disposed but parks state at -1, so a following advance still does nothing; it
		/// does not rewind to 0.
		/// </summary>
		public void ResetRestoreOne()
		{
			disposed = false;
			state = -1;
		}

		public void ResetRestoreTwo()
		{
			disposed = false;
			state = -1;
		}

		/// <summary>
		/// Explicit IEnumerator member. It returns the coroutine stored by the last setup step, or
		/// null before any setup has run.
		/// </summary>
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		/// <summary>
		/// Throws NotSupportedException, so this enumerator cannot be rewound through this method.
		/// </summary>
		public void Reset32()
		{
			throw new NotSupportedException();
		}

		public void ResetUnsupported()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Registers SyncFromSecondSteppedEnd11Alt. Unlike MoveNext, it returns false from the
		/// setup step as well, so a caller looping on it stops right after setup without yielding
		/// current.
		/// </summary>
		public bool AdvanceRestoreThree()
		{
			uint num = (uint)state;
			state = -1;
			switch (num)
			{
			case 0u:
				callbacks = new PurchaseSyncWorker();
				callbacks.purchases = purchases;
				ShowBillingMessage(string.Empty, string.Empty, callbacks.SyncFromSecondSteppedEnd11Alt);
				current = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(CreateCallbackRoutine(delegate
				{
				}, delegate
				{
				}));
				if (!disposed)
				{
					state = 1;
				}
				return false;
			case 1u:
				state = -1;
				break;
			}
			return false;
		}

		/// <summary>
		/// Returns the same coroutine handle as the other ReadCurrentValue methods.
		/// </summary>
		private object ReadCurrentValue4()
		{
			return current;
		}
	}
}
