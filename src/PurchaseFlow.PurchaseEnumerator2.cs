/*
 * Replays stored purchases one at a time as a coroutine. It raises the loading counter, lists the
 * billing directory and loads the first stored file as a GooglePurchase. It then asks for a
 * receipt check and polls each step until hasPendingPurchase turns true. If Api.ResourceVersion is
 * then 0 it lists the directory again. Otherwise, or when no files remain, it lowers the loading
 * counter and either shows the billing error dialog or runs onComplete.
 */
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System;
using Prime31;

public static partial class PurchaseFlow
{
	private sealed partial class PurchaseEnumerator2 : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal bool showDialog;
		internal ArrayList loadedItems;
		internal object purchaseObject;
		internal GooglePurchase purchase;
		internal Action onDialogDone;
		internal Action onComplete;
		internal object current;
		internal bool disposing;
		/// <summary>
		/// Step to run on the next MoveNext: 0 starts, 1 lists and verifies, 2 waits, -1 ends.
		/// </summary>
		internal int state;
		private PurchaseContext context;

		[DebuggerHidden]
		public PurchaseEnumerator2()
		{
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get { return current; }
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get { return current; }
		}

		[DebuggerHidden]
		public void Dispose()
		{
			// YieldStep then leaves state at -1, so the next MoveNext returns false.
			disposing = true;
			state = -1;
		}

		public bool MoveNext()
		{
			int step = state;
			// Cleared first so that any path which does not yield ends the enumeration.
			state = -1;
			switch (step)
			{
				case 0:
					ScreenManager.LoadingAddCount();
					return YieldStep(1);
				case 1:
					showDialog = false;
					loadedItems = new ArrayList();
					if (HasStoredPurchases())
					{
						FileUtility.GetFileList(billingDirectory, "*", ref loadedItems, false);
					}
					else
					{
						// The list stays empty here, so the flow ends at once and CompleteFlow
						// shows the error dialog.
						showDialog = true;
					}
					if (loadedItems.Count <= 0)
					{
						ClearStoredPurchases();
						return CompleteFlow();
					}
					context = new PurchaseContext();
					// Cleared before the request so the wait below ends only once the flag is set
					// again.
					hasPendingPurchase = false;
					context.key = (string)loadedItems[0];
					purchaseObject = LoadStoredPurchase(context.key);
					context.productId = string.Empty;
					purchase = purchaseObject as GooglePurchase;
					context.productId = purchase.productId;
					RequestReceiptCheck(purchase, currentSettlementId, new Action<object>(context.OnVerified));
					return WaitForVerification();
				case 2:
					return WaitForVerification();
				default:
					return false;
			}
		}

		private bool YieldStep(int nextState)
		{
			current = null;
			if (!disposing)
				state = nextState;
			return true;
		}

		private bool WaitForVerification()
		{
			if (!hasPendingPurchase)
			{
				return YieldStep(2);
			}
			if (Api.ResourceVersion == 0)
			{
				// Going back to step 1 lists the directory again and takes whichever stored file
				// is first.
				return YieldStep(1);
			}
			return CompleteFlow();
		}

		private bool CompleteFlow()
		{
			ScreenManager.LoadingSubCount();
			if (showDialog)
			{
				ShowBillingMessage(TextLocalizer.GetText("billing_error_title", "注意"), TextLocalizer.GetText("billing_purchase_error_message", "決済処理が完了できませんでした。\n時間をおいて再度、同額の「購入」ボタンをタップしてください。\n※決済処理再開による新たな課金は発生いたしません。"), onDialogDone);
			}
			else
			{
				if (onComplete != null)
				{
					onComplete();
				}
			}
			state = -1;
			return false;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}
}
