/*
 * Runs a billing check as a hand-written resumable state machine. Each step method reads
 * StateIndex, resets it to -1 and runs one step, which usually starts a coroutine on the
 * BillingManager singleton and leaves its handle in CoroutineHandle so the caller can wait on it.
 * Results come back through small context objects (PurchaseContext, BuyContext, LoadContext):
 * their callbacks store a response or a bool, and the next step reads it. MoveNext3 and
 * MoveNextRestore share the same case layout but differ in the flags they set, the request kind
 * they send, the callbacks they bind and the bool they pass to OnComplete. Static PurchaseFlow
 * fields such as isWaitingForCheck, currentSettlementId and the cached coroutine factories are
 * shared by every run.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public static partial class PurchaseFlow
{
	private sealed partial class PurchaseCoroutine2 : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Does no setup of its own. Case 0 of each step method copies OnComplete from this
		/// instance into a fresh PurchaseContext, so OnComplete is read when that first step runs.
		/// </summary>
		public PurchaseCoroutine2()
		{
		}

		/// <summary>
		/// Yields whatever the last step stored. When this is driven as a Unity coroutine, a
		/// started Coroutine makes the caller wait until it finishes, and null resumes on the next
		/// frame.
		/// </summary>
		object IEnumerator<object>.Current
		{
			get
			{
				return CoroutineHandle;
			}
		}

		/// <summary>
		/// Advances one step. Every branch returns true, so it never reports the end of the
		/// sequence. It stops doing work only when StateIndex holds a value outside 0–9.
		/// </summary>
		public bool MoveNext3()
		{
			// Reading the state and then writing -1 means a step that returns without setting a
			// new index leaves -1. Cast to uint, -1 becomes 4294967295, which hits the default
			// case and returns true without doing anything.
			uint state = (uint)StateIndex;
			StateIndex = -1;
			bool finishing = false;
			bool checkingWait = false;
			bool retrying = false;
			switch (state)
			{
				case 0u:
					// A new context per run, so the verify and dialog callbacks bound below write
					// into this run's Handle and OnComplete, not into an earlier run's.
					CallScope = new PurchaseContext();
					CallScope.owner = this;
					CallScope.OnComplete = OnComplete;
					ScreenManager.ClearLoadingScreen();
					// A null handle yields one frame before the next step.
					CoroutineHandle = null;
					// Once disposed, the index stays at -1, so later calls fall into the default
					// case.
					if (!IsDisposed)
					{
						StateIndex = 0;
					}
					return true;
				case 1u:
				{
					CallScope.Handle = null;
					// Set before the verify routine starts. The waiting branch of the common tail
					// reads it later.
					PurchaseFlow.isWaitingForCheck = true;
					Action<object> onVerified = new Action<object>(CallScope.SetVerifyResult);
					// The factory is cached in a static field and created once. Later runs of
					// either step method reuse the same delegate.
					if (PurchaseFlow.loadingCoroutineFactory == null)
					{
						PurchaseFlow.loadingCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
					}
					// The verify routine reports through onVerified, which wraps the response into
					// CallScope.Handle for the step that reads Handle.Response.
					CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateVerifyRoutine(onVerified, PurchaseFlow.loadingCoroutineFactory));
					if (!IsDisposed)
					{
						StateIndex = 4;
					}
					return true;
				}
				case 2u:
					// Handle was cleared in case 1, so this step depends on the verify callback
					// having already stored a response.
					CurrentResult = CallScope.Handle.Response;
					switch (CurrentResult)
					{
						// An error clears the loading state and shows a message. The dialog's
						// callback deletes the settlement and reports false through OnComplete.
						// Returning here leaves StateIndex at -1, so this run takes no further
						// steps.
						case ActionResponse.ResponseType.Error:
							ScreenManager.ResetLoadingState();
							PurchaseFlow.ShowBillingMessage(TextLocalizer.GetText("skinship_magic_quartz_yellow", "mst_event_story_id"), TextLocalizer.GetText("bpFullMessage", "story_name"), new Action(CallScope.ReloadAndReportFailureOnDialog));
							return true;
						case ActionResponse.ResponseType.IsSettlement:
							// Stored statically so the consume, cancel and report routines started
							// afterwards work on the same settlement id.
							PurchaseFlow.currentSettlementId = CallScope.Handle.SettlementId;
							if (CallScope.Handle.CurrentPhase == ActionResponse.Phase.Start)
							{
								if (CallScope.Handle.CurrentProcess == ActionResponse.ProcessType.Buy)
								{
									// The flag is preset to true. The consume routine's callback
									// overwrites it, and a later step reads it to choose a retry.
									RestoreCallbackScope = new BuyContext();
									RestoreCallbackScope.Owner = this;
									RestoreCallbackScope.Flag = true;
									// The consume routine receives the settlement id, the product
									// counts and a callback that stores its bool result in
									// RestoreCallbackScope.Flag.
									CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateConsumeRoutine(PurchaseFlow.currentSettlementId, ProductCounts, new Action<bool>(RestoreCallbackScope.SetFlag1)));
									if (!IsDisposed)
									{
										StateIndex = 3;
									}
									return true;
								}
								if (CallScope.Handle.CurrentProcess == ActionResponse.ProcessType.Buy)
								{
									PurchaseFlow.CancelConsumption(PurchaseFlow.currentSettlementId, null, null);
								}
							}
							else if (CallScope.Handle.CurrentProcess == ActionResponse.ProcessType.Buy)
							{
								// A buy that is not at its start phase restores stored purchases
								// only when some exist. Otherwise control falls through to the
								// common tail.
								if (PurchaseFlow.HasStoredPurchases())
								{
									CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateRestoreRoutine());
									if (!IsDisposed)
									{
										StateIndex = 1;
									}
									return true;
								}
							}
							else if (CallScope.Handle.CurrentProcess == ActionResponse.ProcessType.Buy)
							{
								PurchaseFlow.CancelConsumption(PurchaseFlow.currentSettlementId, null, null);
							}
							break;
					}
					// Leaving the switch with no flag set reaches the tail's last path, which
					// starts the report routine.
					break;
				case 3u:
					// True from the consume callback means: clear the loading state and start the
					// retry routine. False falls to the report path.
					if (RestoreCallbackScope.Flag)
					{
						ScreenManager.ResetLoadingState();
						CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateRetryRoutine());
						if (!IsDisposed)
						{
							StateIndex = 6;
						}
						return true;
					}
					break;
				case 4u:
				case 5u:
					break;
				case 6u:
					// When billing is disabled, the run skips validation and goes straight to the
					// finishing path.
					if (!PurchaseFlow.isBillingEnabled)
					{
						finishing = true;
						break;
					}
					ReceiptScope = new LoadContext();
					ReceiptScope.Owner = this;
					ReceiptScope.Flag = false;
					// The validate routine's bool result lands in ReceiptScope.Flag through
					// SetToggle5.
					CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateValidateRoutine(ProductCounts, new Action<bool>(ReceiptScope.SetToggle5)));
					if (!IsDisposed)
					{
						StateIndex = 3;
					}
					return true;
				case 7u:
					// A failed validation finishes the run instead of reading stored purchases.
					if (!ReceiptScope.Flag)
					{
						finishing = true;
						break;
					}
					// A fresh list each time, filled from the billing directory only when stored
					// purchases exist.
					CardDataList = new ArrayList();
					if (PurchaseFlow.HasStoredPurchases())
					{
						FileUtility.ReadEntries(PurchaseFlow.billingDirectory, "start_time", ref CardDataList, true);
					}
					// With no entries, the run starts the retry routine rather than sending a
					// request.
					if (CardDataList.Count <= 0)
					{
						retrying = true;
						break;
					}
					PurchaseFlow.hasPendingPurchase = false;
					OriginalJson = string.Empty;
					// Only the first stored entry is processed per pass. It must be a string for
					// this cast.
					PurchaseData = (string)CardDataList[0];
					ParsedPurchase = PurchaseFlow.LoadStoredPurchase(PurchaseData);
					// The next line reads originalJson, so the loaded entry has to be a Prime31
					// GooglePurchase.
					Purchase = ParsedPurchase as Prime31.GooglePurchase;
					OriginalJson = Purchase.originalJson;
					// Cleared just before the request. Right after it, the tail waits a frame if
					// the flag has been set back to true, and retries if it is still false.
					PurchaseFlow.isWaitingForCheck = false;
					// The continuation is created once per instance and reused if this step runs
					// again.
					if (ContinuationCallback == null)
					{
						ContinuationCallback = new Action<object>(SaveSettlementId);
					}
					// Request kind 0u carries the purchase's original JSON, with SaveSettlementId
					// as the continuation.
					PurchaseFlow.RequestPurchaseStart(0u, ContinuationCallback, OriginalJson);
					checkingWait = true;
					break;
				case 8u:
					checkingWait = true;
					break;
				case 9u:
					finishing = true;
					break;
				default:
					return true;
			}
			// Finishing decrements the loading count, reports true to OnComplete if one is set,
			// and parks the machine at -1.
			if (finishing)
			{
				ScreenManager.LoadingSubCount();
				if (CallScope.OnComplete != null)
				{
					CallScope.OnComplete(true);
				}
				StateIndex = -1;
				return true;
			}
			// While isWaitingForCheck stays true, each pass yields null and returns to the waiting
			// state. Once it is false, control moves on to the retry path.
			if (checkingWait)
			{
				if (PurchaseFlow.isWaitingForCheck)
				{
					CoroutineHandle = null;
					if (!IsDisposed)
					{
						StateIndex = 2;
					}
					return true;
				}
				retrying = true;
			}
			if (retrying)
			{
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateRetryRoutine());
				if (!IsDisposed)
				{
					StateIndex = -41;
				}
				return true;
			}
			// Reached when a step breaks out without finishing, waiting or retrying, for example
			// after a settlement response that starts nothing.
			CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateReportRoutine());
			if (!IsDisposed)
			{
				StateIndex = 7;
			}
			return true;
		}

		/// <summary>
		/// Reads a ulong setting from the given data and overwrites the shared currentSettlementId
		/// with it.
		/// </summary>
		private static void ParseDisplayCode(object data)
		{
			SettingsReader reader = new SettingsReader(data);
			PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("com_display_{0}");
		}

		/// <summary>
		/// Same case layout as MoveNext3, with these differences. isWaitingForCheck starts false.
		/// The verify result is stored through SetPurchaseResult. A None response finishes the
		/// check. The request kind is 1u, and it sets hasPendingPurchase to true. Finishing calls
		/// ResetLoading and reports false.
		/// </summary>
		public bool MoveNextRestore()
		{
			uint state = (uint)StateIndex;
			StateIndex = -1;
			bool finishing = false;
			bool checkingWait = false;
			bool retrying = false;
			switch (state)
			{
				case 0u:
					CallScope = new PurchaseContext();
					CallScope.owner = this;
					CallScope.OnComplete = OnComplete;
					ScreenManager.ClearLoadingScreen();
					CoroutineHandle = null;
					if (!IsDisposed)
					{
						StateIndex = 1;
					}
					return true;
				case 1u:
				{
					CallScope.Handle = null;
					// Unlike MoveNext3, the wait flag is cleared before verification. It is set to
					// true only after a stored purchase is sent.
					PurchaseFlow.isWaitingForCheck = false;
					Action<object> onVerified = new Action<object>(CallScope.SetPurchaseResult);
					if (PurchaseFlow.loadingCoroutineFactory == null)
					{
						PurchaseFlow.loadingCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
					}
					CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateVerifyRoutine(onVerified, PurchaseFlow.loadingCoroutineFactory));
					if (!IsDisposed)
					{
						StateIndex = 5;
					}
					return true;
				}
				case 2u:
					CurrentResult = CallScope.Handle.Response;
					switch (CurrentResult)
					{
						// No response type: FinishCheck receives the completion callback and the
						// run stops with StateIndex at -1.
						case ActionResponse.ResponseType.None:
							PurchaseFlow.FinishCheck(CallScope.OnComplete);
							return true;
						case ActionResponse.ResponseType.Error:
							ScreenManager.ResetLoadingState();
							PurchaseFlow.ShowBillingMessage(TextLocalizer.GetText("result_reward_cammaformat", "id"), TextLocalizer.GetText("getPersonalBonusIDs", "userCardParamData"), new Action(CallScope.ReloadAndReportFailureOnDialog));
							return true;
						case ActionResponse.ResponseType.IsSettlement:
							PurchaseFlow.currentSettlementId = CallScope.Handle.SettlementId;
							if (CallScope.Handle.CurrentPhase == ActionResponse.Phase.Start)
							{
								if (CallScope.Handle.CurrentProcess == ActionResponse.ProcessType.Buy)
								{
									RestoreCallbackScope = new BuyContext();
									RestoreCallbackScope.Owner = this;
									// The consume flag is preset to false here, so only a true
									// answer from the consume routine takes the retry path in case
									// 3.
									RestoreCallbackScope.Flag = false;
									CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateConsumeRoutine(PurchaseFlow.currentSettlementId, ProductCounts, new Action<bool>(RestoreCallbackScope.SetFlag20)));
									if (!IsDisposed)
									{
										StateIndex = 4;
									}
									return true;
								}
								if (CallScope.Handle.CurrentProcess == ActionResponse.ProcessType.Buy)
								{
									PurchaseFlow.CancelConsumption(PurchaseFlow.currentSettlementId, null, null);
								}
							}
							else if (CallScope.Handle.CurrentProcess == ActionResponse.ProcessType.Buy)
							{
								if (PurchaseFlow.HasStoredPurchases())
								{
									CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateRestoreRoutine());
									if (!IsDisposed)
									{
										StateIndex = 0;
									}
									return true;
								}
							}
							else if (CallScope.Handle.CurrentProcess == ActionResponse.ProcessType.Use)
							{
								PurchaseFlow.CancelConsumption(PurchaseFlow.currentSettlementId, null, null);
							}
							break;
					}
					break;
				case 3u:
					if (RestoreCallbackScope.Flag)
					{
						ScreenManager.ResetLoadingState();
						CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateRetryRoutine());
						if (!IsDisposed)
						{
							StateIndex = 8;
						}
						return true;
					}
					break;
				case 4u:
				case 5u:
					break;
				case 6u:
					if (!PurchaseFlow.isBillingEnabled)
					{
						finishing = true;
						break;
					}
					ReceiptScope = new LoadContext();
					ReceiptScope.Owner = this;
					ReceiptScope.Flag = false;
					CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateValidateRoutine(ProductCounts, new Action<bool>(ReceiptScope.SetToggle1)));
					if (!IsDisposed)
					{
						StateIndex = 1;
					}
					return true;
				case 7u:
					if (!ReceiptScope.Flag)
					{
						finishing = true;
						break;
					}
					CardDataList = new ArrayList();
					if (PurchaseFlow.HasStoredPurchases())
					{
						// Entries are read with a comma as the second argument, where MoveNext3
						// passes a different string.
						FileUtility.ReadEntries(PurchaseFlow.billingDirectory, ",", ref CardDataList, true);
					}
					if (CardDataList.Count <= 0)
					{
						retrying = true;
						break;
					}
					// Marks a pending purchase before the stored entry is sent with request kind
					// 1u.
					PurchaseFlow.hasPendingPurchase = true;
					OriginalJson = string.Empty;
					PurchaseData = (string)CardDataList[0];
					ParsedPurchase = PurchaseFlow.LoadStoredPurchase(PurchaseData);
					Purchase = ParsedPurchase as Prime31.GooglePurchase;
					OriginalJson = Purchase.originalJson;
					// Set true before the request. The tail therefore yields and waits until
					// something clears it.
					PurchaseFlow.isWaitingForCheck = true;
					if (ContinuationCallback == null)
					{
						ContinuationCallback = new Action<object>(ReadPendingId);
					}
					PurchaseFlow.RequestPurchaseStart(1u, ContinuationCallback, OriginalJson);
					checkingWait = true;
					break;
				case 8u:
					checkingWait = true;
					break;
				case 9u:
					finishing = true;
					break;
				default:
					return true;
			}
			// The finishing path here reports false to OnComplete, where MoveNext3 reports true.
			if (finishing)
			{
				ScreenManager.ResetLoading();
				if (CallScope.OnComplete != null)
				{
					CallScope.OnComplete(false);
				}
				StateIndex = -1;
				return true;
			}
			if (checkingWait)
			{
				if (PurchaseFlow.isWaitingForCheck)
				{
					CoroutineHandle = null;
					if (!IsDisposed)
					{
						StateIndex = 8;
					}
					return true;
				}
				retrying = true;
			}
			if (retrying)
			{
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateRetryRoutine());
				if (!IsDisposed)
				{
					StateIndex = 11;
				}
				return true;
			}
			CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateReportRoutine());
			if (!IsDisposed)
			{
				StateIndex = 1;
			}
			return true;
		}

		/// <summary>
		/// Like Current, returns the handle from the last step, or null after a frame-wait step.
		/// </summary>
		private object GetCurrent3()
		{
			return CoroutineHandle;
		}

		private object GetCurrentValue2()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// The sequence can't be rewound. Running it again needs a new instance.
		/// </summary>
		public void Reset2()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentCoroutine()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Holds the answer of the consume step's callback; the routine reads Flag on its next step.
		/// </summary>
		private sealed class BuyContext
		{
			internal bool Flag;

			internal PurchaseCoroutine2 Owner;

			/// <summary>
			/// The three setters behave the same: each overwrites Flag with the callback's bool.
			/// </summary>
			internal void SetFlag1(bool value) { Flag = value; }

			internal void SetFlag16(bool value) { Flag = value; }

			internal void SetFlag20(bool value) { Flag = value; }
		}

		/// <summary>
		/// Holds the answer of the validate step's callback; the routine reads Flag on its next step.
		/// </summary>
		private sealed class LoadContext
		{
			internal bool Flag;

			internal PurchaseCoroutine2 Owner;

			/// <summary>
			/// Each setter stores the validate routine's answer. Case 7 reads it to choose between
			/// finishing and reading stored purchases.
			/// </summary>
			internal void SetToggle1(bool value) { Flag = value; }

			internal void SetToggle5(bool value) { Flag = value; }

			internal void SetToggle9(bool value) { Flag = value; }
		}

		private sealed partial class PurchaseContext
		{
			/// <summary>
			/// Response wrapper read by case 2. It is null between the verify request and its
			/// callback.
			/// </summary>
			internal ActionResponse Handle;

			/// <summary>
			/// Copied from the owning coroutine in case 0. Each completion path checks it for null
			/// before calling.
			/// </summary>
			internal Action<bool> OnComplete;

			internal PurchaseCoroutine2 owner;

			/// <summary>
			/// Every Set…Result method in this class does the same thing: it wraps the raw response
			/// in a new ActionResponse, replacing any earlier Handle.
			/// </summary>
			internal void SetPurchaseResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			/// <summary>
			/// Each ReloadAndReport… method creates the shared cancel factory if needed, deletes
			/// the settlement, then reports to OnComplete. The Failure variants pass false and the
			/// Success variants pass true.
			/// </summary>
			internal void ReloadAndReportFailure()
			{
				if (PurchaseFlow.cancelCoroutineFactory == null)
				{
					PurchaseFlow.cancelCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				PurchaseFlow.DeleteSettlement(null, null, PurchaseFlow.cancelCoroutineFactory);
				if (OnComplete != null)
				{
					OnComplete(false);
				}
			}

			/// <summary>
			/// Passed as the dialog callback in the error case of both step methods, so closing the
			/// message ends the run with false.
			/// </summary>
			internal void ReloadAndReportFailureOnDialog()
			{
				if (PurchaseFlow.cancelCoroutineFactory == null)
				{
					PurchaseFlow.cancelCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				PurchaseFlow.DeleteSettlement(null, null, PurchaseFlow.cancelCoroutineFactory);
				if (OnComplete != null)
				{
					OnComplete(false);
				}
			}

			internal void ReloadAndReportFailureQuietly()
			{
				if (PurchaseFlow.cancelCoroutineFactory == null)
				{
					PurchaseFlow.cancelCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				PurchaseFlow.DeleteSettlement(null, null, PurchaseFlow.cancelCoroutineFactory);
				if (OnComplete != null)
				{
					OnComplete(false);
				}
			}

			internal void SetRestoreResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			internal void SetSkuResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			internal void ReloadAndReportFailureForRestore()
			{
				if (PurchaseFlow.cancelCoroutineFactory == null)
				{
					PurchaseFlow.cancelCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				PurchaseFlow.DeleteSettlement(null, null, PurchaseFlow.cancelCoroutineFactory);
				if (OnComplete != null)
				{
					OnComplete(false);
				}
			}

			internal void SetBillingResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			internal void SetStatusResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			internal void SetProductResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			internal void SetOwnedResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			internal void SetConsumeResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			internal void SetResponseResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			internal void SetOrderResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			/// <summary>
			/// Same steps as the failure variants, but reports true.
			/// </summary>
			internal void ReloadAndReportSuccess()
			{
				if (PurchaseFlow.cancelCoroutineFactory == null)
				{
					PurchaseFlow.cancelCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				PurchaseFlow.DeleteSettlement(null, null, PurchaseFlow.cancelCoroutineFactory);
				if (OnComplete != null)
				{
					OnComplete(true);
				}
			}

			internal void SetReceiptResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			internal void SetPayloadResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			internal void ReloadAndReportFailureAfterCancel()
			{
				if (PurchaseFlow.cancelCoroutineFactory == null)
				{
					PurchaseFlow.cancelCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				PurchaseFlow.DeleteSettlement(null, null, PurchaseFlow.cancelCoroutineFactory);
				if (OnComplete != null)
				{
					OnComplete(false);
				}
			}

			internal void ReloadAndReportFailureForSku()
			{
				if (PurchaseFlow.cancelCoroutineFactory == null)
				{
					PurchaseFlow.cancelCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				PurchaseFlow.DeleteSettlement(null, null, PurchaseFlow.cancelCoroutineFactory);
				if (OnComplete != null)
				{
					OnComplete(false);
				}
			}

			/// <summary>
			/// Bound as the verify callback by MoveNext3. MoveNextRestore binds SetPurchaseResult
			/// instead.
			/// </summary>
			internal void SetVerifyResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			internal void ReloadAndReportFailureForOrder()
			{
				if (PurchaseFlow.cancelCoroutineFactory == null)
				{
					PurchaseFlow.cancelCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				PurchaseFlow.DeleteSettlement(null, null, PurchaseFlow.cancelCoroutineFactory);
				if (OnComplete != null)
				{
					OnComplete(false);
				}
			}

			internal void SetCheckResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			internal void SetLookupResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			internal void ReloadAndReportFailureForReceipt()
			{
				if (PurchaseFlow.cancelCoroutineFactory == null)
				{
					PurchaseFlow.cancelCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				PurchaseFlow.DeleteSettlement(null, null, PurchaseFlow.cancelCoroutineFactory);
				if (OnComplete != null)
				{
					OnComplete(false);
				}
			}

			internal void SetQueryResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			internal void SetSetupResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			internal void SetSyncResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			internal void ReloadAndReportFailureForConsume()
			{
				if (PurchaseFlow.cancelCoroutineFactory == null)
				{
					PurchaseFlow.cancelCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				PurchaseFlow.DeleteSettlement(null, null, PurchaseFlow.cancelCoroutineFactory);
				if (OnComplete != null)
				{
					OnComplete(false);
				}
			}

			/// <summary>
			/// Deletes the settlement through the shared factory and reports true.
			/// </summary>
			internal void ReloadAndReportSuccessForRestore()
			{
				if (PurchaseFlow.cancelCoroutineFactory == null)
				{
					PurchaseFlow.cancelCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				PurchaseFlow.DeleteSettlement(null, null, PurchaseFlow.cancelCoroutineFactory);
				if (OnComplete != null)
				{
					OnComplete(true);
				}
			}

			internal void SetInitResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			internal void SetReloadResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			internal void ReloadAndReportSuccessForSku()
			{
				if (PurchaseFlow.cancelCoroutineFactory == null)
				{
					PurchaseFlow.cancelCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				PurchaseFlow.DeleteSettlement(null, null, PurchaseFlow.cancelCoroutineFactory);
				if (OnComplete != null)
				{
					OnComplete(true);
				}
			}

			internal void ReloadAndReportSuccessForOrder()
			{
				if (PurchaseFlow.cancelCoroutineFactory == null)
				{
					PurchaseFlow.cancelCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				PurchaseFlow.DeleteSettlement(null, null, PurchaseFlow.cancelCoroutineFactory);
				if (OnComplete != null)
				{
					OnComplete(true);
				}
			}

			internal void SetDetailResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			internal void ReloadAndReportSuccessForReceipt()
			{
				if (PurchaseFlow.cancelCoroutineFactory == null)
				{
					PurchaseFlow.cancelCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				PurchaseFlow.DeleteSettlement(null, null, PurchaseFlow.cancelCoroutineFactory);
				if (OnComplete != null)
				{
					OnComplete(true);
				}
			}

			internal void SetFetchResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			internal void ReloadAndReportFailureForVerify()
			{
				if (PurchaseFlow.cancelCoroutineFactory == null)
				{
					PurchaseFlow.cancelCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				PurchaseFlow.DeleteSettlement(null, null, PurchaseFlow.cancelCoroutineFactory);
				if (OnComplete != null)
				{
					OnComplete(false);
				}
			}

			internal void ReloadAndReportFailureForCheck()
			{
				if (PurchaseFlow.cancelCoroutineFactory == null)
				{
					PurchaseFlow.cancelCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				PurchaseFlow.DeleteSettlement(null, null, PurchaseFlow.cancelCoroutineFactory);
				if (OnComplete != null)
				{
					OnComplete(false);
				}
			}

			internal void ReloadAndReportSuccessForVerify()
			{
				if (PurchaseFlow.cancelCoroutineFactory == null)
				{
					PurchaseFlow.cancelCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				PurchaseFlow.DeleteSettlement(null, null, PurchaseFlow.cancelCoroutineFactory);
				if (OnComplete != null)
				{
					OnComplete(true);
				}
			}

			internal void SetCacheResult(object response)
			{
				Handle = new ActionResponse(response);
			}

			/// <summary>
			/// Same sequence as the other failure variants: create the factory once, delete the
			/// settlement, report false.
			/// </summary>
			internal void ReloadAndReportFailureForLookup()
			{
				if (PurchaseFlow.cancelCoroutineFactory == null)
				{
					PurchaseFlow.cancelCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				PurchaseFlow.DeleteSettlement(null, null, PurchaseFlow.cancelCoroutineFactory);
				if (OnComplete != null)
				{
					OnComplete(false);
				}
			}
		}
	}
}
