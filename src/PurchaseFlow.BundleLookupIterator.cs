/*
 * Drives a one-shot purchase lookup as an enumerator. On the first step, if purchases are stored,
 * it lists the billing directory's files. If any files exist, it clears the pending-purchase flag
 * and marks a match when the pending settlement id equals the expected version. It then yields
 * null once, and the next step passes the result to the callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public static partial class PurchaseFlow {
	private sealed partial class EmptyItemIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		[System.Diagnostics.DebuggerHidden]
		public EmptyItemIterator()
		{
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return current;
			}
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
		}
	}

	private sealed partial class BundleLookupIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal bool matched;

		internal ArrayList matches;

		internal ulong expectedVersion;

		internal Action<bool> onComplete;

		internal object current;

		internal bool disposed;

		internal int state;

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			disposed = true;
			// A state of -1 makes later MoveNext calls return false without invoking onComplete.
			state = -1;
		}

		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return current;
			}
		}

		public bool MoveNext()
		{
			switch (state)
			{
			case 0:
				state = -1;
				// Starts false so the callback reports false when nothing is stored or no files
				// are found.
				matched = false;
				if (HasStoredPurchases())
				{
					matches = new ArrayList();
					FileUtility.GetFiles(billingDirectory, "*", ref matches, false);
					if (matches.Count > 0)
					{
						hasPendingPurchase = false;
						if (pendingSettlementId == expectedVersion)
						{
							matched = true;
						}
					}
					current = null;
					// If disposed meanwhile, state stays -1, so the next step ends without calling
					// onComplete.
					if (!disposed)
					{
						state = 1;
					}
					return true;
				}
				// With no stored purchases this skips yielding and reports false straight away.
				break;
			case 1:
				state = -1;
				break;
			default:
				return false;
			}
			// Reached on the second step, or on the first when nothing is stored; onComplete may
			// be null.
			if (onComplete != null)
			{
				onComplete(matched);
			}
			state = -1;
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}
}
