/*
 * Coroutines that clear stored purchases: HandleCards looks up three path patterns in the billing
 * directory, deletes one match for each pattern found, then clears the waiting flag, resets
 * loading and runs the callback.
 */
using System;
using System.Collections;

public static partial class PurchaseFlow {
    public static System.Collections.IEnumerator CopyWardToRes()
    {
        // Lowers the loading count and ends without waiting a frame.
        ScreenManager.LoadingSubCount();
        isWaitingForCheck=false;

        yield break;
    }

    public static bool byUrl=false;
    
    public static IEnumerator HandleCards(Action onComplete=null){
        ScreenManager.ResetLoadingState();
        ArrayList paths = new ArrayList();

        byUrl = false;

        FileUtility.GetFiles(billingDirectory, "card/", ref paths, false);

        if (paths.Count > 0)
        {
            string url = (string)paths[0];
            DeleteStoredPurchase(url);
            ClearStoredPurchases();
            // Each deletion is followed by a one-frame pause.
            yield return null;
        }

        paths = new ArrayList();
        FileUtility.GetFiles(billingDirectory, "back_menu", ref paths, false);

        // Needs at least two matches and deletes the second; a lone match stays.
        if (paths.Count > 1)
        {
            string url = (string)paths[1];
            DeleteStoredPurchase(url);
            ClearStoredPurchases();
            yield return null;
        }

        paths = new ArrayList();
        FileUtility.GetFiles(billingDirectory, "name", ref paths, false);

        if (paths.Count > 1)
        {
            string url = (string)paths[1];
            DeleteStoredPurchase(url);
            ClearStoredPurchases();
            yield return null;
        }

        
            isWaitingForCheck = false;

        // The callback runs only after loading has been reset.
        ScreenManager.ResetLoading(); if (onComplete != null) onComplete();

        yield break;
    }
}
