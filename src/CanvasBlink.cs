/*
 * Holds two unrelated pieces: purchase-recovery helpers inside PurchaseFlow and a blinking canvas
 * fader. Each sync method reads a temporary settlement id, then passes it to RecoverStoredPurchase
 * with each listed purchase and that purchase's index. It then writes temporary billing data with
 * an empty string and a pair of numbers, so the purchases field must be filled before any of these
 * methods runs. The variants differ only in starting at index 0 or 1 and in whether the pair
 * written is 0,0, 0,1 or 1,1. CanvasBlink advances a timer each frame and maps it to the alpha of
 * a CanvasGroup.
 */
using System;
using System.Collections;
using System.Diagnostics;
using UnityEngine;

public static partial class PurchaseFlow {
    /// <summary>
    /// Values are set explicitly and are not in declaration order, so any stored or sent number
    /// keeps its meaning if members are reordered; a new member needs an unused number.
    /// </summary>
    public enum PurchaseStatus {
        TenGacha = 2, 
        StoryOpen = 6, 
        PayTenGacha = 8, 
        PayOnceGacha = 7, 
        OnceGacha = 1, 
        HealSP = 4, 
        HealBP = 5, 
        BattleContinue = 3, 
    }

    private sealed partial class PurchaseSyncEnumerator : IEnumerator,
System.IDisposable,
System.Collections.Generic.IEnumerator<object> {
        private sealed class PurchaseSyncWorker {
            /// <summary>
            /// Must be non-null before a sync method is called; an empty list skips the loop but
            /// still reaches the save call.
            /// </summary>
            internal System.Collections.Generic.List<Prime31.GooglePurchase> purchases;

            public PurchaseSyncWorker() {
            }

            internal void SyncFromSecondSteppedEnd11() {
                ulong settlementId = PurchaseFlow.LoadTempSettlementId();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;

                // Starting at 1 leaves the first purchase out of recovery; with a one-item list
                // the loop runs zero times.
                for (int i = 1; i < purchases.Count; i++) {
                    PurchaseFlow.RecoverStoredPurchase(settlementId, purchases[i], i);
                }

                // Runs after the loop, so the temporary data is rewritten only once recovery of
                // every listed item has been attempted.
                PurchaseFlow.SaveTempBillingData("", 1UL, 1UL);
            }
            internal void SyncFromFirstSteppedEnd00() {
                ulong settlementId = PurchaseFlow.LoadTempSettlementId();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;

                for (int i = 0; i < purchases.Count; i++) {
                    PurchaseFlow.RecoverStoredPurchase(settlementId, purchases[i], i);
                }

                PurchaseFlow.SaveTempBillingData("", 0UL, 0UL);
            }
            internal void SyncFromFirstSteppedEnd00Alt() {
                ulong settlementId = PurchaseFlow.LoadTempSettlementId();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;

                for (int i = 0; i < purchases.Count; i++) {
                    PurchaseFlow.RecoverStoredPurchase(settlementId, purchases[i], i);
                }

                PurchaseFlow.SaveTempBillingData("", 0UL, 0UL);
            }
            internal void SyncFromSecondSteppedEnd01() {
                ulong settlementId = PurchaseFlow.LoadTempSettlementId();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;

                for (int i = 1; i < purchases.Count; i++) {
                    PurchaseFlow.RecoverStoredPurchase(settlementId, purchases[i], i);
                }

                PurchaseFlow.SaveTempBillingData("", 0UL, 1UL);
            }
            internal void SyncFromFirstSteppedEnd11() {
                ulong settlementId = PurchaseFlow.LoadTempSettlementId();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;

                for (int i = 0; i < purchases.Count; i++) {
                    PurchaseFlow.RecoverStoredPurchase(settlementId, purchases[i], i);
                }

                PurchaseFlow.SaveTempBillingData("", 1UL, 1UL);
            }
            internal void SyncFromSecondSteppedEnd11Alt() {
                ulong settlementId = PurchaseFlow.LoadTempSettlementId();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;

                for (int i = 1; i < purchases.Count; i++) {
                    PurchaseFlow.RecoverStoredPurchase(settlementId, purchases[i], i);
                }

                PurchaseFlow.SaveTempBillingData("", 1UL, 1UL);
            }
            internal void SyncFromFirstSteppedEnd00Beta() {
                ulong settlementId = PurchaseFlow.LoadTempSettlementId();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;

                for (int i = 0; i < purchases.Count; i++) {
                    PurchaseFlow.RecoverStoredPurchase(settlementId, purchases[i], i);
                }

                PurchaseFlow.SaveTempBillingData("", 0UL, 0UL);
            }
        }

        [DebuggerHidden]
        public void Reset() {
            // Reset is not supported, so the sequence can be walked only once.
            throw new NotSupportedException();
        }

        object System.Collections.Generic.IEnumerator<object>.Current {
            [DebuggerHidden]
            get {
                return current;
            }
        }

        private object GetCurrentObject() {
            return current;
        }
    }
}

/// <summary>
/// m_CanvasGroup has to be assigned in the Inspector, since Update writes to it every frame.
/// </summary>
public class CanvasBlink : MonoBehaviour {
    [SerializeField]
    private CanvasGroup m_CanvasGroup;
    private float m_Alpha;
    private float m_Time;
private void Start () {
// Starting the timer at 1 puts Mathf.PingPong at its peak of 1, so the first frames begin at the
// top of the cycle rather than at zero.
m_Alpha = 0f;m_Time = 1f;
}
private void Update () {
// PingPong with length 1 repeats every 2 time units, for example 1.5 gives 0.5, and the eased
// result becomes the alpha. Subtracting 10000, a whole multiple of that period, keeps the phase
// unchanged while stopping the float from growing large and losing precision. The timer follows
// BattleManager.masterDeltaTime rather than Time.deltaTime.
m_Time += BattleManager.masterDeltaTime;float pingPong = Mathf.PingPong(m_Time, 1f);m_Alpha = UtilBattle.Ease_Cubic_Out(pingPong, 0f, 1f, 1f);m_CanvasGroup.alpha = m_Alpha;if(m_Time >= 10000f){m_Time -= 10000f;}
}
}
