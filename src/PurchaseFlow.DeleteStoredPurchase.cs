/*
 * Coroutines that delete the stored purchase at the first path listed in billingDirectory, then
 * call ClearStoredPurchases.
 */
using System.Collections;

public static partial class PurchaseFlow {
	public static System.Collections.IEnumerator DeleteFirstStoredPurchase() {
		System.Collections.ArrayList result = new System.Collections.ArrayList();
		FileUtility.GetFiles ( billingDirectory, "*" , ref result, false);
		// If no files are listed, the coroutine ends without yielding and nothing is deleted or
		// cleared.
		if (result.Count > 0) {
			string url = (string)result[0];
			DeleteStoredPurchase(url);
			ClearStoredPurchases();
			yield return null;
		}
	}

    public static System.Collections.IEnumerator WaitOneFrame() {
        yield return null;
    }
}
