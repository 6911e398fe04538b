/*
 * Wraps the GoogleIAB billing plugin in one persistent MonoBehaviour that turns the plugin's
 * global events into per-call callbacks. Install starts the plugin with PublicKey, and the
 * component listens to plugin events only while it is enabled. QueryInventory, BuyItem and
 * ConsumePurchase each store their success and failure delegates in the shared mCallSucceeded and
 * mCallFailed fields, so only the latest request's callbacks are invoked. A successful purchase is
 * consumed at once, so BuyItem's success callback fires from the consume-success handler with the
 * consumed purchase.
 */
using UnityEngine;
using System.Collections;
using System;
using Prime31;

public class BillingManager : SingletonMonoBehaviour<BillingManager>
{
    /// <summary>
    /// Must be assigned before Install, which passes it to GoogleIAB.init.
    /// </summary>
    public static string PublicKey { get; set; }

    /// <summary>
    /// Runs once, before the class is first used. When SharedInstanceSet is false, it builds a
    /// hidden GameObject that carries the component, so the event handlers exist without any scene
    /// setup.
    /// </summary>
    static BillingManager()
    {
        if (!SharedInstanceSet)
        {
            GameObject go = new GameObject("BillingManager");
            go.hideFlags = HideFlags.HideInHierarchy;
            go.AddComponent<BillingManager>();
        }
    }

    #region monobehaviour

    void Awake()
    {
        base.Awake();
        // Keeps the object, and with it the event subscriptions, across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    void OnEnable()
    {
        // OnDisable removes these same handlers, so a disabled or destroyed component is never
        // called back.
        GoogleIABManager.billingSupportedEvent += OnBillingSupported;
        GoogleIABManager.billingNotSupportedEvent += OnBillingNotSupported;
        GoogleIABManager.queryInventorySucceededEvent += OnQueryInventorySucceeded;
        GoogleIABManager.queryInventoryFailedEvent += OnQueryInventoryFailed;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += OnPurchaseCompleteAwaitingVerification;
        GoogleIABManager.purchaseSucceededEvent += OnPurchaseSucceeded;
        GoogleIABManager.purchaseFailedEvent += OnPurchaseFailed;
        GoogleIABManager.consumePurchaseSucceededEvent += OnConsumePurchaseSucceeded;
        GoogleIABManager.consumePurchaseFailedEvent += OnConsumePurchaseFailed;
    }

    void OnDisable()
    {
        GoogleIABManager.billingSupportedEvent -= OnBillingSupported;
        GoogleIABManager.billingNotSupportedEvent -= OnBillingNotSupported;
        GoogleIABManager.queryInventorySucceededEvent -= OnQueryInventorySucceeded;
        GoogleIABManager.queryInventoryFailedEvent -= OnQueryInventoryFailed;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= OnPurchaseCompleteAwaitingVerification;
        GoogleIABManager.purchaseSucceededEvent -= OnPurchaseSucceeded;
        GoogleIABManager.purchaseFailedEvent -= OnPurchaseFailed;
        GoogleIABManager.consumePurchaseSucceededEvent -= OnConsumePurchaseSucceeded;
        GoogleIABManager.consumePurchaseFailedEvent -= OnConsumePurchaseFailed;
    }

    protected override void OnDestroy()
    {
        // Only the registered instance unbinds the service, so destroying a duplicate leaves the
        // billing connection open.
        if (this == Instance)
        {
            Uninstall();
        }
        base.OnDestroy();
    }

    #endregion

    #region install and unstall

    public static void Install()
    {
        GoogleIAB.init(PublicKey);
        GoogleIAB.enableLogging(false);
        GoogleIAB.setAutoVerifySignatures(true);
    }

    public static void Uninstall()
    {
        GoogleIAB.unbindService();
    }

    #endregion

    #region billing support

    private void OnBillingSupported()
    {
    }

    /// <summary>
    /// The bool passed to the failure callback is false for setup and query failures and true for
    /// purchase and consume failures.
    /// </summary>
    private void OnBillingNotSupported(string error)
    {
        if (mCallFailed != null) { mCallFailed("billingNotSupportedEvent: " + error, false); }
    }

    #endregion

    #region inventory

    /// <summary>
    /// QueryInventory and ConsumePurchase set this, and their result handlers clear it. The
    /// WaitWhileBusy coroutine yields one frame at a time until it clears.
    /// </summary>
    bool mBusy = false;

    /// <summary>
    /// All requests share these two fields, and each public call overwrites both. For example, if
    /// BuyItem starts while a query is pending, the query result reaches BuyItem's callbacks.
    /// </summary>
    private Action<System.Object> mCallSucceeded;
    private Action<string, bool> mCallFailed;

    private IEnumerator WaitWhileBusy()
    {
        while (mBusy)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Queries the inventory.
    /// </summary>
    /// <param name="skus">Skus.</param>
    /// <param name="onQueryInventorySuccceeded">On query inventory succcereded.</param>
    /// <param name="onQueryInventoryFailed">On query inventory failed.</param>
    public void QueryInventory(string[] skus, Action<System.Object> onQueryInventorySuccceeded = null, Action<string, bool> onQueryInventoryFailed = null)
    {
        mCallFailed = onQueryInventoryFailed;
        mCallSucceeded = onQueryInventorySuccceeded;
        mBusy = true;
        StartCoroutine(WaitWhileBusy());
        GoogleIAB.queryInventory(skus);
    }

    private void OnQueryInventoryFailed(string error)
    {
        mBusy = false;
        if (mCallFailed != null) { mCallFailed("queryInventoryFailedEvent: " + error, false); }
    }

    private void OnQueryInventorySucceeded(System.Collections.Generic.List<GooglePurchase> purchases, System.Collections.Generic.List<GoogleSkuInfo> skus)
    {
        DebugLog.LogObject(purchases);
        DebugLog.LogObject(skus);

        mBusy = false;

        // Only the owned-purchase list is passed on; the sku details are only logged.
        if (mCallSucceeded != null) { mCallSucceeded(purchases); }
    }

    #endregion

    #region purchase

    public void BuyItem(string sku, string developerPayload, Action<System.Object> onPurchaseSuccceeded, Action<string, bool> onPurchaseFailed)
    {
        mCallSucceeded = onPurchaseSuccceeded;
        mCallFailed = onPurchaseFailed;
        // Unlike the query and consume calls, this does not set mBusy.
        GoogleIAB.purchaseProduct(sku, developerPayload);
    }

    private void OnPurchaseSucceeded(GooglePurchase purchase)
    {
        // Consumes the product right away so it can be bought again. The success callback fires
        // later, from OnConsumePurchaseSucceeded, with the consumed GooglePurchase.
        GoogleIAB.consumeProduct(purchase.productId);
    }

    private void OnPurchaseFailed(string error, int response)
    {
        // The numeric response is dropped; only the error text reaches the callback.
        if (mCallFailed != null) { mCallFailed("purchaseFailedEvent: " + error, true); }
    }

    private void OnPurchaseCompleteAwaitingVerification(string purchaseData, string signature) { }

    #endregion

    #region consume

    /// <summary>
    /// Consumes the purchase.
    /// </summary>
    /// <param name="sku">sku</param>
    /// <param name="onPurchaseSuccceeded">On purchase succceeded.</param>
    /// <param name="onPurchaseFailed">On purchase failed.</param>
    public void ConsumePurchase(string sku, Action<System.Object> onPurchaseSuccceeded = null, Action<string, bool> onPurchaseFailed = null)
    {
        mCallFailed = onPurchaseFailed;
        mCallSucceeded = onPurchaseSuccceeded;
        mBusy = true;
        StartCoroutine(WaitWhileBusy());
        GoogleIAB.consumeProduct(sku);
    }

    private void OnConsumePurchaseSucceeded(GooglePurchase purchase)
    {
        // The callback runs before mBusy is cleared, so code inside it still sees the manager as
        // busy.
        if (mCallSucceeded != null)
        {
            mCallSucceeded(purchase);
        }
        mBusy = false;
    }

    private void OnConsumePurchaseFailed(string error)
    {
        mBusy = false;
        if (mCallFailed != null) { mCallFailed("consumePurchaseFailedEvent: " + error, true); }
    }

    #endregion
}
