/*
 * Wraps a call to ShowBillingMessage in a hand-written enumerator and also writes purchase records
 * to a data writer. The first step of the enumerator builds a CallbackState, hands one of its
 * bound methods to ShowBillingMessage, and later steps yield null for as long as the shared IsDone
 * flag reads false. Each CallbackState method sets IsDone and then invokes the caller's Callback,
 * so the flag it writes is what the enumerator checks on its next step. The explicit IEnumerator,
 * IEnumerator<object> and IDisposable members forward to MoveNext61, GetCurrent1, GetCurrent2,
 * Reset76 and Dispose60. PurchaseWriter writes a request id and then the fields of a
 * GooglePurchase, in a fixed order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;

public static partial class PurchaseFlow
{
	private sealed partial class RequestEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Passed unchanged, together with Label, to ShowBillingMessage on the first step of
		/// MoveNext61 and of every AdvanceStep method.
		/// </summary>
		internal string SourceName;
		internal string Label;
		/// <summary>
		/// Copied into each new CallbackState at step 0. Whichever CallbackState method fires
		/// invokes it after setting IsDone.
		/// </summary>
		internal Action Callback;
		/// <summary>
		/// Returned by every GetCurrent method. The stepping methods only ever assign null to it.
		/// </summary>
		internal object CurrentValue;
		/// <summary>
		/// Set by both Dispose methods. Once it is true, a waiting step no longer restores State,
		/// so the following step falls into default.
		/// </summary>
		internal bool IsStopped;
		/// <summary>
		/// 0 means not started and 1 means waiting. -1 means finished, disposed or mid-step.
		/// AdvanceStep2, AdvanceStep4 and AdvanceStep5 wait at 0 instead of 1.
		/// </summary>
		internal int State;
		/// <summary>
		/// Created fresh on each pass through case 0. ShowBillingMessage reaches it only through
		/// the bound method delegate, so its IsDone flag is the one channel back to this
		/// enumerator.
		/// </summary>
		private CallbackState callbackState;

		/// <summary>
		/// IEnumerator.MoveNext forwards here. Returns true with Current null while IsDone is
		/// false. Returns false once IsDone is true, or when State is neither 0 nor 1.
		/// </summary>
		public bool MoveNext61()
		{
			// The uint cast turns -1 into 4294967295, so a finished or disposed enumerator matches
			// neither case and takes default.
			uint step = (uint)State;
			// State is cleared before any work, so if ShowBillingMessage or the callback throws,
			// the enumerator is left finished rather than able to re-enter step 0.
			State = -1;
			switch (step)
			{
			case 0u:
				callbackState = new CallbackState();
				callbackState.Callback = Callback;
				// IsDone starts true and CallbackStep12 clears it. Trace: if the callback has not
				// run by the check below, IsDone is still true and this first call returns false.
				// If it already ran, the call yields and returns true.
				callbackState.IsDone = true;
				// The delegate is bound to this callbackState instance, so any invocation writes
				// to the same object this enumerator checks.
				ShowBillingMessage(SourceName, Label, callbackState.CallbackStep12);
				break;
			// Covers every state other than 0 and 1, including -1 after completion or disposal. It
			// ends enumeration without touching callbackState.
			default:
				return false;
			// Resuming after a yield: nothing is sent again, only the flag is checked again.
			case 1u:
				break;
			}
			// While the flag is false, the step yields null. State goes to 1, so the next call
			// skips straight back to this check.
			if (!callbackState.IsDone)
			{
				CurrentValue = null;
				// If IsStopped is already set, State stays -1. This call still returns true, but
				// the next one ends in default.
				if (!IsStopped)
				{
					State = 1;
				}
				return true;
			}
			// Pins State at -1 so that any further call takes default.
			State = -1;
			return false;
		}

		/// <summary>
		/// Has the same effect as Dispose60. It does not touch callbackState or the delegate
		/// already handed to ShowBillingMessage.
		/// </summary>
		public void Dispose2()
		{
			IsStopped = true;
			State = -1;
		}

		/// <summary>
		/// Follows the same flow as MoveNext61 with the results inverted: false while waiting, true
		/// when IsDone is true or State is outside 0 and 1. Both the initial value and
		/// CallbackStep40 write false to IsDone.
		/// </summary>
		public bool AdvanceStep1()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				callbackState = new CallbackState();
				callbackState.Callback = Callback;
				callbackState.IsDone = false;
				ShowBillingMessage(SourceName, Label, callbackState.CallbackStep40);
				break;
			default:
				return true;
			case 1u:
				break;
			}
			if (!callbackState.IsDone)
			{
				CurrentValue = null;
				if (!IsStopped)
				{
					State = 1;
				}
				return false;
			}
			State = -1;
			return true;
		}

		/// <summary>
		/// Waits by setting State to 0 rather than 1. The next call therefore re-enters case 0,
		/// builds a new CallbackState and calls ShowBillingMessage again. Returns false while
		/// waiting and true otherwise.
		/// </summary>
		public bool AdvanceStep2()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				callbackState = new CallbackState();
				callbackState.Callback = Callback;
				callbackState.IsDone = false;
				ShowBillingMessage(SourceName, Label, callbackState.CallbackStep38);
				break;
			default:
				return true;
			case 1u:
				break;
			}
			if (!callbackState.IsDone)
			{
				CurrentValue = null;
				if (!IsStopped)
				{
					// Trace: on call one, if CallbackStep38 has not run, State goes to 0 and the
					// call returns false. Call two then sends a second request with a second
					// CallbackState.
					State = 0;
				}
				return false;
			}
			State = -1;
			return true;
		}

		/// <summary>
		/// IEnumerator.Reset forwards here. It always throws NotSupportedException, so the
		/// enumerator cannot be rewound and a new instance is needed.
		/// </summary>
		public void Reset76()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns true on every path. Only State and CurrentValue differ: State is 1 while IsDone
		/// is false and -1 once CallbackStep11 has set it true.
		/// </summary>
		public bool AdvanceStep3()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				callbackState = new CallbackState();
				callbackState.Callback = Callback;
				callbackState.IsDone = false;
				ShowBillingMessage(SourceName, Label, callbackState.CallbackStep11);
				break;
			default:
				return true;
			case 1u:
				break;
			}
			if (!callbackState.IsDone)
			{
				CurrentValue = null;
				if (!IsStopped)
				{
					State = 1;
				}
				return true;
			}
			State = -1;
			return true;
		}

		/// <summary>
		/// Leaves State at 0, so the first step takes case 0. Callback, SourceName and Label must
		/// be assigned before that step, because case 0 reads them.
		/// </summary>
		[System.Diagnostics.DebuggerHiddenAttribute]
		public RequestEnumerator()
		{
		}

		/// <summary>
		/// Backs IEnumerator&lt;object&gt;.Current. Before the first step it returns the default
		/// null.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent1()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Backs the non-generic IEnumerator.Current with the same value.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent2()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Has the same body as GetCurrent1. Reading Current never advances or alters State.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent3()
		{
			return CurrentValue;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent4()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Throws in the same way as Reset76.
		/// </summary>
		public void ResetUnsupported1()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// IDisposable.Dispose forwards here. If disposal happens while a step is inside
		/// ShowBillingMessage, the step has already set State to -1, and IsStopped keeps it from
		/// setting State back to 1.
		/// </summary>
		public void Dispose60()
		{
			IsStopped = true;
			State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent5()
		{
			return CurrentValue;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent6()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Returns like MoveNext61 (true while waiting, false when done) but waits at State 0. Each
		/// waiting call therefore sends a new request with a fresh CallbackState. CallbackStep08
		/// writes false.
		/// </summary>
		public bool AdvanceStep4()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				callbackState = new CallbackState();
				callbackState.Callback = Callback;
				callbackState.IsDone = false;
				ShowBillingMessage(SourceName, Label, callbackState.CallbackStep08);
				break;
			default:
				return false;
			case 1u:
				break;
			}
			if (!callbackState.IsDone)
			{
				CurrentValue = null;
				if (!IsStopped)
				{
					// Returning to 0 rather than 1 is what makes the next call repeat case 0.
					State = 0;
				}
				return true;
			}
			State = -1;
			return false;
		}

		/// <summary>
		/// Throws in the same way as Reset76.
		/// </summary>
		public void ResetUnsupported2()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Steps the same way as AdvanceStep4 but passes CallbackStep34, which sets IsDone true
		/// before invoking Callback.
		/// </summary>
		public bool AdvanceStep5()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				callbackState = new CallbackState();
				callbackState.Callback = Callback;
				callbackState.IsDone = false;
				ShowBillingMessage(SourceName, Label, callbackState.CallbackStep34);
				break;
			default:
				return false;
			case 1u:
				break;
			}
			if (!callbackState.IsDone)
			{
				CurrentValue = null;
				if (!IsStopped)
				{
					State = 0;
				}
				return true;
			}
			State = -1;
			return false;
		}

		/// <summary>
		/// Has the same body as GetCurrent1.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent7()
		{
			return CurrentValue;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent8()
		{
			return CurrentValue;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent9()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Callers holding the interface type reach MoveNext61 through this explicit member.
		/// </summary>
		bool IEnumerator.MoveNext()
		{
			return MoveNext61();
		}

		/// <summary>
		/// Forwards to Reset76 and so always throws.
		/// </summary>
		void IEnumerator.Reset()
		{
			Reset76();
		}

		/// <summary>
		/// Forwards to Dispose60.
		/// </summary>
		void IDisposable.Dispose()
		{
			Dispose60();
		}

		/// <summary>
		/// Both Current properties return CurrentValue, through GetCurrent1 and GetCurrent2.
		/// </summary>
		object IEnumerator<object>.Current
		{
			get { return GetCurrent1(); }
		}

		object IEnumerator.Current
		{
			get { return GetCurrent2(); }
		}

		/// <summary>
		/// Holds the flag the enumerator polls and the delegate to pass control on. Each method
		/// writes IsDone before calling Callback, so the flag is already updated if Callback
		/// throws. A null Callback throws NullReferenceException after the write.
		/// </summary>
		private sealed class CallbackState
		{
			internal bool IsDone;

			internal Action Callback;

			/// <summary>
			/// Writes false, then invokes Callback. The methods that write true are otherwise
			/// identical.
			/// </summary>
			internal void CallbackStep01()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep02()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep03()
			{
				IsDone = true;
				Callback();
			}

			internal void CallbackStep04()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep05()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep06()
			{
				IsDone = true;
				Callback();
			}

			internal void CallbackStep07()
			{
				IsDone = true;
				Callback();
			}

			/// <summary>
			/// The method AdvanceStep4 passes to ShowBillingMessage.
			/// </summary>
			internal void CallbackStep08()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep09()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep10()
			{
				IsDone = false;
				Callback();
			}

			/// <summary>
			/// The method AdvanceStep3 passes to ShowBillingMessage.
			/// </summary>
			internal void CallbackStep11()
			{
				IsDone = true;
				Callback();
			}

			/// <summary>
			/// The method MoveNext61 passes. Writing false here is what makes MoveNext61 yield
			/// instead of finishing.
			/// </summary>
			internal void CallbackStep12()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep13()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep14()
			{
				IsDone = true;
				Callback();
			}

			internal void CallbackStep15()
			{
				IsDone = true;
				Callback();
			}

			internal void CallbackStep16()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep17()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep18()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep19()
			{
				IsDone = true;
				Callback();
			}

			internal void CallbackStep20()
			{
				IsDone = true;
				Callback();
			}

			internal void CallbackStep21()
			{
				IsDone = true;
				Callback();
			}

			internal void CallbackStep22()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep23()
			{
				IsDone = true;
				Callback();
			}

			internal void CallbackStep24()
			{
				IsDone = true;
				Callback();
			}

			/// <summary>
			/// IsDone defaults to false and Callback to null until the enumerator assigns them in
			/// case 0.
			/// </summary>
			public CallbackState()
			{
			}

			internal void CallbackStep25()
			{
				IsDone = true;
				Callback();
			}

			internal void CallbackStep26()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep27()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep28()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep29()
			{
				IsDone = true;
				Callback();
			}

			internal void CallbackStep30()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep31()
			{
				IsDone = true;
				Callback();
			}

			internal void CallbackStep32()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep33()
			{
				IsDone = true;
				Callback();
			}

			/// <summary>
			/// The method AdvanceStep5 passes to ShowBillingMessage.
			/// </summary>
			internal void CallbackStep34()
			{
				IsDone = true;
				Callback();
			}

			internal void CallbackStep35()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep36()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep37()
			{
				IsDone = true;
				Callback();
			}

			/// <summary>
			/// The method AdvanceStep2 passes. Setting true lets AdvanceStep2 stop re-sending on
			/// its next call.
			/// </summary>
			internal void CallbackStep38()
			{
				IsDone = true;
				Callback();
			}

			internal void CallbackStep39()
			{
				IsDone = true;
				Callback();
			}

			/// <summary>
			/// The method AdvanceStep1 passes to ShowBillingMessage.
			/// </summary>
			internal void CallbackStep40()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep41()
			{
				IsDone = true;
				Callback();
			}

			internal void CallbackStep42()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep43()
			{
				IsDone = true;
				Callback();
			}

			internal void CallbackStep44()
			{
				IsDone = false;
				Callback();
			}

			internal void CallbackStep45()
			{
				IsDone = true;
				Callback();
			}

			internal void CallbackStep46()
			{
				IsDone = true;
				Callback();
			}
		}
	}

	private sealed partial class PurchaseWriter
	{
		/// <summary>
		/// Written first in every record, passed to Write2 as a ulong.
		/// </summary>
		internal ulong RequestId;

		/// <summary>
		/// Typed as object, but every WritePurchase method reads it as GooglePurchase.
		/// </summary>
		internal object Purchase;

		/// <summary>
		/// The write order fixes the record layout: request id, package name, order id, product id,
		/// payload, type, time, state, token, signature, JSON. Every WritePurchase method writes
		/// this identical sequence, so a reader has to consume fields in the same order.
		/// </summary>
		internal void WritePurchase01(FileHelper.IDataWriter writer)
		{
			writer.Write2(RequestId);
			// `as` yields null if Purchase is null or of another type. The next line then throws
			// NullReferenceException, after RequestId has already gone to the writer.
			GooglePurchase googlePurchase = Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			// orderId, developerPayload and type become empty strings when null. packageName,
			// productId, purchaseToken, signature and originalJson are passed unchanged.
			writer.Write8((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write8((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			// purchaseTime goes through Write10. purchaseState is written as its int value through
			// Write11.
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		/// <summary>
		/// Writes the same sequence as WritePurchase01, with the same null handling.
		/// </summary>
		internal void WritePurchase02(FileHelper.IDataWriter writer)
		{
			writer.Write2(RequestId);
			GooglePurchase googlePurchase = Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write8((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchase03(FileHelper.IDataWriter writer)
		{
			writer.Write2(RequestId);
			GooglePurchase googlePurchase = Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write8((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		/// <summary>
		/// Writes the same sequence as WritePurchase01. A Purchase that is not a GooglePurchase
		/// fails after the id is written.
		/// </summary>
		internal void WritePurchase04(FileHelper.IDataWriter writer)
		{
			writer.Write2(RequestId);
			GooglePurchase googlePurchase = Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write8((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchase05(FileHelper.IDataWriter writer)
		{
			writer.Write2(RequestId);
			GooglePurchase googlePurchase = Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write8((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchase06(FileHelper.IDataWriter writer)
		{
			writer.Write2(RequestId);
			GooglePurchase googlePurchase = Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write8((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		/// <summary>
		/// Writes the same fields in the same order as WritePurchase01.
		/// </summary>
		internal void WritePurchase07(FileHelper.IDataWriter writer)
		{
			writer.Write2(RequestId);
			GooglePurchase googlePurchase = Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write8((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchase08(FileHelper.IDataWriter writer)
		{
			writer.Write2(RequestId);
			GooglePurchase googlePurchase = Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write8((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchase09(FileHelper.IDataWriter writer)
		{
			writer.Write2(RequestId);
			GooglePurchase googlePurchase = Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write8((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchase10(FileHelper.IDataWriter writer)
		{
			writer.Write2(RequestId);
			GooglePurchase googlePurchase = Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write8((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		/// <summary>
		/// Writes the same sequence as WritePurchase01, with the same empty-string substitution for
		/// orderId, developerPayload and type.
		/// </summary>
		internal void WritePurchase11(FileHelper.IDataWriter writer)
		{
			writer.Write2(RequestId);
			GooglePurchase googlePurchase = Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write8((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchase12(FileHelper.IDataWriter writer)
		{
			writer.Write2(RequestId);
			GooglePurchase googlePurchase = Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write8((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchase13(FileHelper.IDataWriter writer)
		{
			writer.Write2(RequestId);
			GooglePurchase googlePurchase = Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write8((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		/// <summary>
		/// Writes the same sequence as WritePurchase01. Changing the field order here alone would
		/// give records a layout different from the other methods.
		/// </summary>
		internal void WritePurchase14(FileHelper.IDataWriter writer)
		{
			writer.Write2(RequestId);
			GooglePurchase googlePurchase = Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write8((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}
	}
}
