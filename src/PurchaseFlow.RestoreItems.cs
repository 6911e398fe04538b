/*
 * Restores store purchases that are paid but not yet settled, for the signed-in user.
 * RestoreAsyncByCoroutine first checks the saved user id and product code against the current
 * session, then queries the store inventory for that one product. It passes any purchases it finds
 * to CreateRestoreItemsRoutine. Both coroutines wait on flags that store and server callbacks set,
 * yielding one frame per check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;
using UnityEngine;

public static partial class PurchaseFlow
{
    public static IEnumerator RestoreAsyncByCoroutine(int retryCount, Action onSuccess, Action onFailure)
    {
        BillingManager manager = SingletonMonoBehaviour<BillingManager>.Instance;
        bool waiting = true;
        bool failed = false;
        string sku = LoadTempProductCode();
        ulong userId = LoadTempUserId();
        // With no saved product code, or a saved user id that differs from the session, it fails
        // at once without querying the store.
        if (userId != UserSession.CurrentSession || string.IsNullOrEmpty(sku))
        {
            onFailure();
            yield break;
        }
        List<GooglePurchase> purchases = null;
        // On a query error, RetryOrFail decides the outcome and failed keeps onSuccess from also
        // running; a result that is not a List<GooglePurchase> leaves purchases null.
        manager.QueryInventory(
            new string[] { sku },
            ((result) => { purchases = result as List<GooglePurchase>; waiting = false; }),
            (error, flag) => { RetryOrFail(error, retryCount, onSuccess, onFailure); waiting = false; failed = true; });
        while (waiting) { yield return null; }
        if (purchases != null && 0 < purchases.Count)
        {
            yield return manager.StartCoroutine(CreateRestoreItemsRoutine(purchases));
        }
        // onSuccess still runs when no purchase was found or a receipt check stopped the restore
        // early.
        if (!failed)
        {
            onSuccess();
        }
    }

    /// <summary>
    /// Settles purchases the store still holds (paid, not yet consumed): each receipt goes to the
    /// server's receipt check, and only a purchase the server accepted is consumed in the store.
    /// A refused or failed check leaves the purchase in the store for a later restore.
    /// </summary>
    private static IEnumerator CreateRestoreItemsRoutine(List<GooglePurchase> purchases)
    {
        BillingManager manager = SingletonMonoBehaviour<BillingManager>.Instance;
        foreach (GooglePurchase purchase in purchases)
        {
            bool answered = false;
            bool accepted = false;
            Hashtable parameters = new Hashtable();
            parameters["userID"] = UserSession.CurrentSession;
            parameters["deviceCd"] = GameConfig.SharedValue;
            parameters["productID"] = purchase.productId;
            parameters["settlementID"] = LoadTempSettlementId();
            parameters["receipt"] = purchase.originalJson;
            parameters["signature"] = purchase.signature;
            ScreenManager.LoadingAddCount();
            Api.Request("shop/receiptCheck", parameters, (response) =>
            {
                ScreenManager.LoadingSubCount();
                answered = true;
                accepted = true;
            }, () =>
            {
                answered = true;
                return CreateReceiptCheckRoutine();
            });
            while (!answered) { yield return null; }
            // Stopping here also leaves every later purchase in the list unsettled.
            if (!accepted)
            {
                yield break;
            }
            bool consumed = false;
            // Both callbacks end the wait, so a failed consume still moves on to the next
            // purchase.
            manager.ConsumePurchase(purchase.productId, (result) => { consumed = true; }, (error, flag) => { consumed = true; });
            while (!consumed) { yield return null; }
        }
    }
}
