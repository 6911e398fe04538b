// Stand-in for the Prime31 Google in-app billing plugin. It is a billing stand-in: it answers unpaid.
// Billing is reported as supported, the inventory is empty, every purchase fails as cancelled by the
// user. Only a test's own call (GoogleIAB.SetOwnedPurchaseForTest) may put a purchase in the inventory.
using System;
using System.Collections.Generic;

namespace Prime31
{
    public class GooglePurchase
    {
        public enum GooglePurchaseState { Purchased, Canceled, Refunded }

        public string packageName;
        public string orderId;
        public string productId;
        public string developerPayload;
        public string type;
        public long purchaseTime;
        public GooglePurchaseState purchaseState;
        public string purchaseToken;
        public string signature;
        public string originalJson;

        public GooglePurchase() { }

        /// <summary>Reads the fields from a dictionary keyed by field name; numbers may come as text.</summary>
        public GooglePurchase(Dictionary<string, object> dict)
        {
            packageName = Text(dict, "packageName");
            orderId = Text(dict, "orderId");
            productId = Text(dict, "productId");
            developerPayload = Text(dict, "developerPayload");
            type = Text(dict, "type");
            long.TryParse(Text(dict, "purchaseTime"), out purchaseTime);
            int state;
            if (int.TryParse(Text(dict, "purchaseState"), out state)) purchaseState = (GooglePurchaseState)state;
            purchaseToken = Text(dict, "purchaseToken");
            signature = Text(dict, "signature");
            originalJson = Text(dict, "originalJson");
        }

        static string Text(Dictionary<string, object> dict, string key)
        {
            object value;
            return dict != null && dict.TryGetValue(key, out value) && value != null ? value.ToString() : null;
        }
    }

    public class GoogleSkuInfo
    {
        public string productId;
        public string title;
        public string price;
        public string type;
        public string description;
    }

    public static class GoogleIABManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
        public static event Action<GooglePurchase> purchaseSucceededEvent;
        public static event Action<string, int> purchaseFailedEvent;
        public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void BillingSupported() { billingSupportedEvent?.Invoke(); }
        internal static void BillingNotSupported(string e) { billingNotSupportedEvent?.Invoke(e); }
        internal static void InventorySucceeded(List<GooglePurchase> p, List<GoogleSkuInfo> s) { queryInventorySucceededEvent?.Invoke(p, s); }
        internal static void InventoryFailed(string e) { queryInventoryFailedEvent?.Invoke(e); }
        internal static void PurchaseFailed(string e, int response) { purchaseFailedEvent?.Invoke(e, response); }
        internal static void ConsumeSucceeded(GooglePurchase p) { consumePurchaseSucceededEvent?.Invoke(p); }
        internal static void ConsumeFailed(string e) { consumePurchaseFailedEvent?.Invoke(e); }
    }

    public static class GoogleIAB
    {
        /// <summary>The billing response code for a purchase cancelled by the user.</summary>
        public const int ResponseUserCancelled = 1;

        static bool bound;
        static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

        public static void init(string publicKey)
        {
            bound = true;
            // Prime31 reports billing support later, through a message from the native plugin.
            // Here billingSupportedEvent fires inside init, so a handler added after init never
            // hears it.
            GoogleIABManager.BillingSupported();
        }

        public static void enableLogging(bool shouldEnable) { }

        public static void setAutoVerifySignatures(bool shouldVerify) { }

        public static void unbindService() { bound = false; }

        public static void queryInventory(string[] skus)
        {
            if (!bound) { GoogleIABManager.InventoryFailed("billing service not bound"); return; }
            // Prime31 lists SKU details for the queried products, but here the details list is
            // always empty. A null skus array matches every owned purchase.
            var purchases = owned.FindAll(p => skus == null || Array.IndexOf(skus, p.productId) >= 0);
            GoogleIABManager.InventorySucceeded(purchases, new List<GoogleSkuInfo>());
        }

        public static void purchaseProduct(string sku, string developerPayload)
        {
            GoogleIABManager.PurchaseFailed("User canceled. (response: " + ResponseUserCancelled + ")", ResponseUserCancelled);
        }

        public static void consumeProduct(string sku)
        {
            GooglePurchase purchase = owned.Find(p => p.productId == sku);
            if (purchase == null) { GoogleIABManager.ConsumeFailed("item not owned: " + sku); return; }
            owned.Remove(purchase);
            GoogleIABManager.ConsumeSucceeded(purchase);
        }

        /// <summary>For tests only: puts a purchase in the stand-in's inventory (null empties it).</summary>
        public static void SetOwnedPurchaseForTest(GooglePurchase purchase)
        {
            if (purchase == null) owned.Clear(); else owned.Add(purchase);
        }
    }
}
