/*
 * Runs an in-app purchase from server check to stored purchase record. StartPurchase stores the
 * callbacks and starts a coroutine on the BillingManager singleton. That coroutine asks the server
 * for unsettled items, then calls shop/purchaseStart for a settlement ID and opens the store
 * purchase through BillingManager.BuyItem. While the store purchase is open, the product code,
 * user and settlement ID sit in PlayerPrefs. On success CompletePurchase writes the purchase and
 * that settlement ID to a file in a Billing folder under the app-data directory and clears
 * PlayerPrefs; on cancel OnPurchaseFinished clears PlayerPrefs and runs the cancel path. The
 * callbacks, settlement IDs, popup and check flag are shared statics, so a second StartPurchase
 * overwrites the first one's callbacks and settlement ID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;
using System;
using System.IO;

public static partial class PurchaseFlow
{
	// File path
	static readonly string billingDirectory = Path.Combine(NumberFormatter.GetAppDataDirectory(), "Billing");

	// File name
	static readonly string fileBaseName = "billing";
    static readonly bool isBillingEnabled = true;

	// Completion callbacks
	static Action onPurchaseSuccess;
	/// <summary>
	/// Set by StartPurchase and run by OnPurchaseFinished, either at once or when the error popup
	/// is closed.
	/// </summary>
	static Action onPurchaseCancel;

    /// <summary>
    /// Set to false by ConsumeStoredPurchases and LoadFirstStoredPurchase whenever stored purchase
    /// files are found.
    /// </summary>
    static bool hasPendingPurchase;
	/// <summary>
	/// Reset to 0 by StartPurchase and ReportPurchaseResult, then filled from the purchaseStart
	/// response and saved to PlayerPrefs by BuyItem.
	/// </summary>
	static UInt64 currentSettlementId;
    static UInt64 pendingSettlementId;

    // Popup
    static PopupMultiSelect activePopup;

	// Unsettled flag
	static bool isWaitingForCheck;

	static readonly string billingPublicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

    /// <summary>
    /// Cleared by BuyItem right after the store purchase is requested and by
    /// HandlePendingPurchases.
    /// </summary>
    static bool isBusy;

    // Routine factories made once and handed on by the purchase routines (settlement deletion,
    // loading and check steps).
    static Func<IEnumerator> cancelCoroutineFactory;
    static Func<IEnumerator> loadingCoroutineFactory;
    static Func<IEnumerator> checkCoroutineFactory;

    /// <summary>
    /// Runs once, before PurchaseFlow is first used. The key is assigned and Install is called only
    /// when BillingManager has no public key yet; if one was set earlier, both steps are skipped.
    /// </summary>
    static PurchaseFlow()
	{
		if (string.IsNullOrEmpty(BillingManager.PublicKey))
		{
			BillingManager.PublicKey = billingPublicKey;
			BillingManager.Install();
		}
	}

    #region 公開処理

    /// <summary>
    /// The two callbacks are kept in static fields, not passed along, because the completion and
    /// cancel paths that read them run later from store and popup callbacks.
    /// </summary>
    public static void StartPurchase
    (
        UInt32 shopId,
        Dictionary<string, int> itemIndexes,
        string productCode,
        Action<UInt32, SettingsReader> onResult,
        Action onSuccess,
        Action onCancel
    )
    {
        // Cleared so no settlement ID from an earlier purchase is carried into this one.
        currentSettlementId = 0;
        onPurchaseSuccess = onSuccess;
        onPurchaseCancel = onCancel;
        // PurchaseFlow is static and cannot start coroutines itself, so the routine runs on the
        // BillingManager singleton and stops if that object is destroyed.
        SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(CreatePurchaseRoutine(shopId, itemIndexes, productCode));
    }
    private static IEnumerator CreatePurchaseRoutine
    (
        UInt32 shopId,
        Dictionary<string, int> itemIndexes,
        string productCode
    )
    {
        // Stays false if the check routine ends without calling back. That happens when
        // CreateFinishCheckRoutine sets isWaitingForCheck before the server answers, so that case
        // does not start a purchase.
        bool succeeded = false;

        // Check all items are settled
        yield return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(CreateCheckRoutine(itemIndexes, (result) =>
        {
            succeeded = !result;
        }));

        // In the else branch this count is taken back at once by LoadingSubCount.
        ScreenManager.LoadingAddCount();
        // The check reports true when an item is still unsettled: the purchase is started only
        // when it reports false.
        if (succeeded)
        {
            // Start billing
            RequestPurchaseStart(shopId, (response) =>
            {
                // The settlement ID comes from the purchaseStart response and must be set before
                // QueueBuyItem, because BuyItem saves currentSettlementId to PlayerPrefs.
                currentSettlementId = new SettingsReader(response).ReadValue<ulong>("settlementID");
                QueueBuyItem(itemIndexes, productCode);
            }, string.Empty);
        }
        else
        {
            ScreenManager.LoadingSubCount();
        }
    }

	// Purchase start confirmation
	private static void RequestPurchaseStart
	(
        UInt32 shopId,
		Action<object> onResponse,
        string receipt = ""
	)
	{
        // A receipt is added only when a non-empty one is passed; CreatePurchaseRoutine passes
        // string.Empty, so it sends only user, device and shop ID.
        Hashtable parameters = new Hashtable();
        parameters["userID"] = UserSession.CurrentSession;
        parameters["deviceCd"] = GameConfig.SharedValue;
        parameters["mstShopID"] = shopId;
        if (!string.IsNullOrEmpty(receipt))
        {
            parameters["receipt"] = receipt;
        }

		// CreateIdleRoutine is handed over as the follow-up routine; it lowers the loading count
		// and resets the loading display.
		Api.Request("shop/purchaseStart", parameters, onResponse, CreateIdleRoutine);
	}

	// Purchase
	private static void QueueBuyItem
	(
		Dictionary<string, int> itemIndexes,
		string productCode
	)
	{
        // Forwards straight to BuyItem with the same arguments.
        BuyItem(itemIndexes, productCode);
	}

    private static IEnumerator CreateIdleRoutine()
    {
        ScreenManager.LoadingSubCount();
        ScreenManager.ResetLoading();
        yield break;
    }

	// Purchase processing
	private static void BuyItem
	(
		Dictionary<string, int> itemIndexes,
		string productCode
	)
	{
		// Taken back by CompletePurchase on success or by OnPurchaseFinished on cancel.
		ScreenManager.LoadingAddCount();
        Action<string, bool> onFinished = OnPurchaseFinished;	// Processing on cancellation
		// start buying
		Action<object> onBought = (purchase) =>
		{
			// The YieldInstruction returned by CompletePurchase is discarded here, so nothing
			// waits for its callback routine.
			CompletePurchase(purchase, -1);
		};

		// Saved before the store purchase opens, so the product, user and settlement ID are still
		// in PlayerPrefs if the flow stops before either completion path clears them.
		SaveTempBillingData(productCode, UserSession.CurrentSession, currentSettlementId);
        // The second argument is the current session as text. onBought and onFinished are the
        // success and cancel paths.
        SingletonMonoBehaviour<BillingManager>.Instance.BuyItem(productCode, UserSession.CurrentSession.ToString(), onBought, onFinished);

        // Cleared as soon as the purchase is requested, not when it completes.
        isBusy = false;
	}

	// Billing post-completion confirmation
	private static YieldInstruction CompletePurchase
	(
		object purchase,
        int fileIndex = -1
	)
	{
		ScreenManager.LoadingSubCount();
		UInt64 settlementId = LoadTempSettlementId();
		RecoverStoredPurchase(settlementId, purchase, fileIndex);
		SaveTempBillingData(string.Empty, 0, 0);
		// Only the loading display is reset by the returned routine.
		return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(CreateCallbackRoutine(onPurchaseSuccess, onPurchaseCancel));
	}

    // Cancel on purchase processing
    private static void OnPurchaseFinished(string message, bool showError)
	{
		SaveTempBillingData(string.Empty, 0, 0);
		ScreenManager.LoadingSubCount();
		// The settlement opened for this purchase is deleted on the server.
		SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(new FlagToggleIterator());
        // With showError the cancel callback runs only when the popup is closed. If another
        // billing popup is already open, ShowBillingMessage shows nothing and the callback does
        // not run on this path.
        if (showError)
        {
            // The second argument of each GetText call is the Japanese fallback text used for the
            // title and message.
            ShowBillingMessage(TextLocalizer.GetText("billing_error_title", "注意"), TextLocalizer.GetText("billing_error_message", "購入がキャンセルされました。"), onPurchaseCancel);
        }
        else if (onPurchaseCancel != null)
        {
            onPurchaseCancel();
        }
	}

	/// <summary>
	/// Resets the loading display and ends on its first step.
	/// </summary>
	private static IEnumerator CreateCallbackRoutine
	(
		Action onSuccess,
		Action onCancel
	)
	{
		ScreenManager.ResetLoading();

		yield break;
	}

	// Processing of billing contents
    private static void RequestReceiptCheck
    (
        GooglePurchase purchase,
        UInt64 settlementId,
        Action<object> onResponse
    )
    {
        // Request settlement processing
        Hashtable parameters = new Hashtable();
        // Sends the store's original JSON and its signature with the product and settlement IDs to
        // shop/receiptCheck.
        parameters["userID"] = UserSession.CurrentSession;
        parameters["deviceCd"] = GameConfig.SharedValue;
        parameters["productID"] = purchase.productId;
        parameters["settlementID"] = settlementId;
        parameters["receipt"] = purchase.originalJson;
        parameters["signature"] = purchase.signature;

        // CreateReceiptCheckRoutine lowers the loading count and resets loading, like
        // CreateIdleRoutine.
        Api.Request("shop/receiptCheck", parameters, onResponse, CreateReceiptCheckRoutine);
    }

	private static void IgnoreResult
	(
		object result,
		string productCode
	)
	{
	}

    private static IEnumerator CreateReceiptCheckRoutine()
    {
        ScreenManager.LoadingSubCount();
        ScreenManager.ResetLoading();
        yield break;
    }

	// Temporary billing information
	private static void SaveTempBillingData
	(
		string productCode,
        UInt64 userId,
        UInt64 settlementId
	)
	{
		// All three values are stored as strings. CompletePurchase and OnPurchaseFinished pass
		// (string.Empty, 0, 0) to clear the record.
		PlayerPrefs.SetString("TempBillingData_ProductCode", productCode);
		PlayerPrefs.SetString("TempBillingData_UserID", userId.ToString());
		PlayerPrefs.SetString("TempBillingData_SettlementID", settlementId.ToString());
	}

	// Temporary billing information product code
	private static string LoadTempProductCode()
	{
		// Returns an empty string when no product code was ever saved.
		return PlayerPrefs.GetString("TempBillingData_ProductCode", string.Empty);
	}

	// Temporary billing information user ID
	private static UInt64 LoadTempUserId()
	{
		// The "0" default gives 0 when nothing was saved. Text that is not a number makes Parse
		// throw.
		return UInt64.Parse(PlayerPrefs.GetString("TempBillingData_UserID", "0"));
	}

	// Temporary billing information settlement ID
	private static UInt64 LoadTempSettlementId()
	{
		// The "0" default gives 0 when nothing was saved.
		return UInt32.Parse(PlayerPrefs.GetString("TempBillingData_SettlementID", "0"));
	}

	// Show OK message
	private static void ShowBillingMessage
	(
		string title,
		string message,
		Action onClosed
	)
	{
		// Only one billing popup is shown at a time. A call made while one is open is dropped, and
		// its onClosed never runs.
		if (activePopup != null)
		{
			return;
		}
		activePopup = PopupManager.ShowMessage(title, message, (closePopup) =>
		{
			// The popup is closed and the field cleared before onClosed runs, so onClosed can open
			// the next billing popup.
			closePopup();
			activePopup = null;
            if (onClosed != null)
                onClosed();
		}, null);
	}

	// Show OK message end
	private static IEnumerator CreateBillingMessageRoutine
	(
		string title,
		string message,
		Action onClosed
	)
	{
		// Same one-popup rule as ShowBillingMessage, as a routine. The popup is shown on the first
		// step and the routine then ends.
		if (activePopup != null)
		{
			yield break;
		}
		activePopup = PopupManager.ShowMessage(title, message, (closePopup) =>
		{
			closePopup();
			activePopup = null;
			if (onClosed != null)
                onClosed();
		}, null);
		yield break;
	}

	// File operation
	private static void RecoverStoredPurchase
	(
		UInt64 settlementId,
		object purchase,
        int fileIndex
	)
	{
        // A fileIndex of 3 gives billing3, and -1 gives billing. Purchases stored with the same
        // index overwrite one another.
        string suffix = fileIndex >= 0 ? fileIndex.ToString() : string.Empty;
		// Write file
		FileUtility.WriteSaveFile(Path.Combine(billingDirectory, fileBaseName + suffix), (FileHelper.IDataWriter writer) =>
		{
			// Temporarily save information
			PurchaseWriter record = new PurchaseWriter();
			// The settlement ID is stored beside the purchase so that it can be matched again when
			// the file is read back.
			record.RequestId = settlementId;
			record.Purchase = purchase;
			record.WritePurchase01(writer);
		}, null, null, false);
	}

	// Get purchase data from file storage
    private static object LoadStoredPurchase
    (
        string key
    )
    {
        // Cache temporary information
        object purchase = null;
        // Reset on every load.
        pendingSettlementId = 0;
        // The error handler is empty, so a failed read leaves purchase null and null is returned.
        FileUtility.ReadSaveFile(key, (FileHelper.IDataReader reader) =>
        {
            PurchaseCapture record = new PurchaseCapture();
            record.BuildPurchase14(reader);
            purchase = record.Purchase;

        }, (FileHelper.FileError error) =>
        {
        }, null, false);

        // Restore temporary information
        return purchase;
    }

	// Delete file
	private static void DeleteStoredPurchase
	(
		string key
	)
	{
		// Deleting only existing files lets callers pass keys that may already be gone.
		if (FileUtility.FileExists(key))
		{
			FileUtility.DeleteFile(key);
		}
	}

	// Delete purchased content that has not been processed
	private static void ClearStoredPurchases()
	{
		// Removes the whole Billing folder, including every stored purchase file in it.
		if (HasStoredPurchases())
		{
            FileUtility.DeleteDirectory(billingDirectory);
		}
	}

	// Unprocessed files exist
	private static bool HasStoredPurchases()
	{
		bool exists = false;

		// Do you have a Billing folder?
		if (FileUtility.DirectoryExists(billingDirectory))
		{
			exists = true; ;
		}
		return exists;
	}

	// Discard purchased content not processed
	public static void ConsumeStoredPurchases()
	{
		// File existence
		ArrayList files = new ArrayList();
		if (HasStoredPurchases())
		{
            // When the folder is missing, files stays empty and the loop below is skipped.
            FileUtility.GetFiles(billingDirectory, "*", ref files, false);
		}
		else
		{
		}

		if (files.Count > 0)
		{
			hasPendingPurchase = false;

			// Each file is deleted one by one before the folder itself is removed.
			foreach (string file in files)
			{
				DeleteStoredPurchase(file);
			}
		}

		// Delete directory
		if (HasStoredPurchases())
		{
			// Checked again after the loop, so a folder that was empty from the start is removed
			// as well.
			FileUtility.DeleteDirectory(billingDirectory);
		}
	}

	// Get purchased content not processed
	public static object LoadFirstStoredPurchase()
	{
		ArrayList files = new ArrayList();
		// Check if file exists
		if (HasStoredPurchases())
		{
            FileUtility.GetFiles(billingDirectory, "*", ref files, false);
		}
		else
		{
		}

		// Restore if there is a file and it is the first one
		if (files.Count > 0)
		{
			hasPendingPurchase = false;
			// Only the first entry GetFiles returns is loaded; any others stay on disk.
			string firstFile = (string)files[0];
			object purchase = LoadStoredPurchase(firstFile);
			return purchase;
		}
		// Also returned when the folder holds no files. A failed read returns null from
		// LoadStoredPurchase too.
		return null;
	}

    // Start pay with unprocessed
    private static void HandlePendingPurchases
    (
        object purchaseList,
        Action onFound,
        Action onEmpty
    )
    {
        List<Prime31.GooglePurchase> purchases = purchaseList as List<Prime31.GooglePurchase>;
        if (purchases.Count != 0)
        {
            // At least 1
            ShowBillingMessage(string.Empty, "未決済のアイテムがあるので処理を行います", () =>
            {
                ScreenManager.LoadingAddCount();
                // The loading count raised here is not taken back by CreateCleanupRoutine, which
                // only closes popups.
                SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(CreateCleanupRoutine());
            });
            if (onFound != null)
                onFound();
        }
        else
        {
            if (onEmpty != null)
                onEmpty();
        }

        isBusy = false;
    }

    private static void ScheduleRetry
    (
        string key,
        Action<int> onCounted
    )
    {
    }

    #endregion
    #region 購入課金実処理
    //----------------------------------

    public static IEnumerator CreateWaitRoutine(Action onComplete)
    {
        // Stays false when the check routine ends through CreateFinishCheckRoutine without calling
        // back. In that case onComplete still runs, unlike in CreatePurchaseRoutine.
        bool hasUnsettled = false;

        // Check all items are completed
        yield return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(CreateCheckRoutine(null, (result) =>
        {
            hasUnsettled = result;
        }));

        // Processing if there is an unsettled item
        if (hasUnsettled)
        {
            yield break;
        }

        // No unsettled
        if (onComplete != null) onComplete();
    }

    // Do you have any settled items?
    private static IEnumerator CreateCheckRoutine
    (
        Dictionary<string, int> itemIndexes,
        Action<bool> onComplete
    )
    {
        ScreenManager.LoadingSubCount();
        // Reset before the request, so a flag left by an earlier check cannot end this check's
        // wait loop at once.
        isWaitingForCheck = false;

        // Request a list of purchased items.
        Hashtable parameters = new Hashtable();
        parameters["userID"] = UserSession.GetStore().Revision;

        // The wait loop below exits when this is set by the response or when the finish routine
        // sets isWaitingForCheck.
        bool answered = false;
        Api.Request("shop/nonReceipt", parameters, (response) =>
        {
            answered = true;
            ScreenManager.LoadingSubCount();

            // If the finish routine has already set the flag when the response arrives, the check
            // reports true, which means unsettled.
            if (isWaitingForCheck)
            {
                if (onComplete != null) onComplete(true);
                return;
            }

            if (onComplete != null) onComplete(false);
        }, CreateFinishCheckRoutine);
        // The purchase routine reads the result when this ends: wait for the answer or the finish routine.
        while (!answered && !isWaitingForCheck) yield return null;
    }

    private static IEnumerator CreateFinishCheckRoutine()
    {
        FinishCheck((result) =>
        {
        });
        isWaitingForCheck = true;
        ScreenManager.LoadingSubCount();
        yield break;
    }

    // Do you have any settled items?
    private static void FinishCheck
    (
        Action<bool> onComplete
    )
    {
        // Clears the flag and reports false to its callback when one is given.
        ScreenManager.LoadingSubCount();
        isWaitingForCheck = false;
        if (onComplete != null)
            onComplete(false);
    }

    private static IEnumerator CreateRestoreRoutine()
    {
        // Close all popup screens
        PopupManager.CloseAllPopups();
        yield break;
    }

    private static IEnumerator CreateCleanupRoutine()
    {
        // Close all popup screens
        PopupManager.CloseAllPopups();
        yield break;
    }

    /// <summary>
    /// Requests mst/getMstVersion with no parameters while the fade is active, then hands the
    /// response and the given follow-up routine to Api.Request.
    /// </summary>
    private static IEnumerator CreateVerifyRoutine
    (
        Action<object> onResponse,
        Func<IEnumerator> nextRoutine
    )
    {
        ScreenManager.FadeActive = true;
        Hashtable parameters = new Hashtable();
        Api.Request("mst/getMstVersion", parameters, onResponse, nextRoutine);
        yield break;
    }

    private static IEnumerator CreateReportRoutine()
    {
        yield break;
    }

    private static IEnumerator CreateRetryRoutine()
    {
        // Close all popup screens
        PopupManager.CloseAllPopups();
        yield break;
    }

    // Delete settlement
    private static void DeleteSettlement
    (
        Hashtable parameters,
        Action onComplete,
        Func<IEnumerator> nextRoutine
    )
    {
        // SendApiRequest sets userID, so callers pass only the settlement-specific parameters.
        SendApiRequest("shop/deleteSettlement", parameters, onComplete, nextRoutine);
    }

    // Cancel consumption of a settlement
    private static void CancelConsumption
    (
        UInt64 settlementId,
        Hashtable parameters,
        Action onComplete
    )
    {
        // A null table is replaced with a new one, and a given table gets settlementID added to
        // it.
        if (parameters == null)
        {
            parameters = new Hashtable();
        }
        parameters["settlementID"] = settlementId;

        SendApiRequest("shop/consumptionCancel", parameters, onComplete, CreateCancelRoutine);
    }

    // Send settlement request
    private static void SendApiRequest
    (
        string apiPath,
        Hashtable parameters,
        Action onComplete,
        Func<IEnumerator> nextRoutine
    )
    {
        if (parameters == null)
        {
            parameters = new Hashtable();
        }
        // Any userID the caller put in the table is overwritten here.
        parameters["userID"] = UserSession.GetStore().Revision;
        Api.Request(apiPath, parameters, (response) =>
        {
            // The response body is ignored; onComplete only signals that an answer arrived.
            if (onComplete != null) onComplete();
        }, nextRoutine);
    }

    private static IEnumerator CreateCancelRoutine()
    {
        ScreenManager.FadeActive = true;
        yield break;
    }

    /// <summary>
    /// onComplete is called without a null check, so it must not be null.
    /// </summary>
    private static IEnumerator CreateValidateRoutine
    (
        Dictionary<string, int> itemIndexes,
        Action<bool> onComplete
    )
    {
        // Disable button until the confirmation window is closed
        ScreenManager.FadeActive = true;
        onComplete(false);
        yield break;
    }
    // Consume the bought products in the store, one per product code; reports true when all were
    // consumed. A failed consume cancels the settlement's consumption on the server.
    private static IEnumerator CreateConsumeRoutine
    (
        UInt64 settlementId,
        Dictionary<string, int> itemIndexes,
        Action<bool> onComplete
    )
    {
        // Starts true, so a null or empty itemIndexes reports true without any store call.
        bool allConsumed = true;
        if (itemIndexes != null)
        {
            foreach (string productCode in itemIndexes.Keys)
            {
                bool answered = false;
                SingletonMonoBehaviour<BillingManager>.Instance.ConsumePurchase(productCode, (result) =>
                {
                    answered = true;
                }, (error, showError) =>
                {
                    allConsumed = false;
                    answered = true;
                });
                // Consumes run one at a time; the next product code starts only after the store
                // answers this one.
                while (!answered)
                {
                    yield return null;
                }
            }
        }
        // Example: for codes A and B where A fails, B is still consumed, then CancelConsumption is
        // sent once and onComplete gets false.
        if (!allConsumed)
        {
            CancelConsumption(settlementId, null, null);
        }
        if (onComplete != null) onComplete(allConsumed);
    }
    #endregion
    #region 購入課金メソッド

    /// <summary>
    /// Resets the settlement ID, then runs onComplete only when the wait routine finds no unsettled
    /// item.
    /// </summary>
    public static void ReportPurchaseResult(uint shopId, PurchaseStatus status, Action onComplete)
    {
        currentSettlementId = 0;
        SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(CreateWaitRoutine(() =>
        {
            if (onComplete != null) onComplete();
        }));
    }

    public static void StartRetryLoop(Action onSuccess, Action onFailure, int retryCount = 5)
    {
        // Null callbacks are replaced with empty actions, so RetryOrFail can call them without
        // checks.
        if (onSuccess == null)
        {
            onSuccess = () => { };
        }
        if (onFailure == null)
        {
            onFailure = () => { };
        }
        SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(RestoreAsyncByCoroutine(retryCount, onSuccess, onFailure));
    }

    /// <summary>
    /// When retries remain, the callback from ScheduleRetry decides the outcome: 0 remaining means
    /// success, and any other count restarts the loop with one fewer retry. For example, starting
    /// at 5, failure comes after five restarts.
    /// </summary>
    private static void RetryOrFail(string key, int retryCount, Action onSuccess, Action onFailure)
    {
        if (retryCount > 0)
        {
            ScheduleRetry(key, (remaining) =>
            {
                if (remaining == 0)
                {
                    onSuccess();
                }
                else
                {
                    StartRetryLoop(onSuccess, onFailure, retryCount - 1);
                }
            });
        }
        else
        {
            onFailure();
        }
    }

    public static void ResetBilling()
    {
    }

    public static string ReadFileAsBase64(string path)
    {
        path = path.Replace("file://", string.Empty);
        if (!File.Exists(path))
        {
            // A missing file gives an empty string rather than an exception.
            return string.Empty;
        }
        byte[] bytes = File.ReadAllBytes(path);
        string encoded = Convert.ToBase64String(bytes);
        return encoded;
    }

    public static void OnBillingConnected()
    {
    }

    public static void OnBillingDisconnected()
    {
    }

    public static void OnSetupComplete()
    {
    }

    public static void OnSetupFailed()
    {
    }

    #endregion
}
