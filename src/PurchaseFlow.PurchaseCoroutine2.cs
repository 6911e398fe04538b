public static partial class PurchaseFlow
{
	private sealed partial class PurchaseCoroutine2 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		/// <summary>
		/// Reads the ulong stored under the "00" key of the response and overwrites the shared
		/// settlement id with it.
		/// </summary>
		private static void ReadPendingId(object response)
		{
			SettingsReader reader = new SettingsReader(response);
			PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("00");
		}

		public void Reset4()
		{
			throw new System.NotSupportedException();
		}

		public void ResetState()
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Runs one step of the purchase sequence. StateIndex is set to -1 before the switch, so a
		/// step that sets no new state ends the sequence on the next call. Each step that starts a
		/// routine yields its handle through CoroutineHandle and resumes at the state it sets.
		/// </summary>
		public bool MoveNext()
		{
			uint num = (uint)this.StateIndex;
			this.StateIndex = -1;
			switch (num)
			{
			// State 0 builds the per-run context that the callbacks write into, raises the loading
			// counter, and yields null to wait one frame.
			case 0u:
				this.CallScope = new PurchaseFlow.PurchaseCoroutine2.PurchaseContext();
				this.CallScope.owner = this;
				this.CallScope.OnComplete = this.OnComplete;
				ScreenManager.LoadingAddCount();
				this.CoroutineHandle = null;
				// If the object has been disposed, StateIndex stays -1, so the next MoveNext
				// reaches the default case and returns false.
				if (!this.IsDisposed)
				{
					this.StateIndex = 1;
				}
				return true;
			// State 1 marks a check as pending and starts the verify routine, whose callback
			// stores its result in CallScope. The finish-check factory is created once and then
			// reused by later runs.
			case 1u:
				this.CallScope.Handle = null;
				PurchaseFlow.isWaitingForCheck = true;
				if (PurchaseFlow.loadingCoroutineFactory == null)
				{
					PurchaseFlow.loadingCoroutineFactory = new System.Func<System.Collections.IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				this.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateVerifyRoutine(new System.Action<object>(this.CallScope.SetPurchaseResult), PurchaseFlow.loadingCoroutineFactory));
				if (!this.IsDisposed)
				{
					this.StateIndex = 2;
				}
				return true;
			case 2u:
				return this.HandleVerifyResult();
			// State 3 follows the consume routine: a true flag lowers the loading counter and runs
			// the retry routine before reporting, and a false flag goes straight to the report.
			case 3u:
				if (this.RestoreCallbackScope.Flag)
				{
					ScreenManager.LoadingSubCount();
					this.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateRetryRoutine());
					if (!this.IsDisposed)
					{
						this.StateIndex = 4;
					}
					return true;
				}
				return this.StartReport();
			// The retry routine (state 4) and the restore routine (state 5) both lead into the
			// report.
			case 4u:
			case 5u:
				return this.StartReport();
			// State 6 follows the report. When billing is disabled the run finishes; otherwise it
			// validates ProductCounts and moves to state 7.
			case 6u:
				if (!PurchaseFlow.isBillingEnabled)
				{
					return this.Finish();
				}
				this.ReceiptScope = new PurchaseFlow.PurchaseCoroutine2.LoadContext();
				this.ReceiptScope.Owner = this;
				this.ReceiptScope.Flag = false;
				this.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateValidateRoutine(this.ProductCounts, new System.Action<bool>(this.ReceiptScope.SetToggle9)));
				if (!this.IsDisposed)
				{
					this.StateIndex = 7;
				}
				return true;
			case 7u:
				if (!this.ReceiptScope.Flag)
				{
					return this.Finish();
				}
				// A false validation flag has already finished the run above. If no stored
				// purchase files are found, the run retries and then finishes.
				this.CardDataList = new System.Collections.ArrayList();
				if (PurchaseFlow.HasStoredPurchases())
				{
					FileUtility.CollectFiles(PurchaseFlow.billingDirectory, "*", ref this.CardDataList, false);
				}
				if (this.CardDataList.Count <= 0)
				{
					return this.StartRetry();
				}
				PurchaseFlow.hasPendingPurchase = false;
				this.OriginalJson = string.Empty;
				// Only the first collected entry is processed in this run.
				this.PurchaseData = (string)this.CardDataList[0];
				this.ParsedPurchase = PurchaseFlow.LoadStoredPurchase(this.PurchaseData);
				this.Purchase = (this.ParsedPurchase as Prime31.GooglePurchase);
				this.OriginalJson = this.Purchase.originalJson;
				PurchaseFlow.isWaitingForCheck = true;
				// The continuation delegate is kept in a static field, so every run reuses one
				// instance.
				PurchaseFlow.RequestPurchaseStart(0u, PurchaseFlow.PurchaseCoroutine2.ContinuationCallback ?? (PurchaseFlow.PurchaseCoroutine2.ContinuationCallback = new System.Action<object>(PurchaseFlow.PurchaseCoroutine2.SaveSettlementId)), this.OriginalJson);
				return this.WaitForCheck();
			// State 8 polls once per frame until isWaitingForCheck is cleared elsewhere.
			case 8u:
				return this.WaitForCheck();
			case 9u:
				return this.Finish();
			default:
				return false;
			}
		}

		/// <summary>
		/// Branches on the verify response. An error shows a message and ends the run without
		/// calling OnComplete. A settlement at the Start phase for a Buy starts the consume routine
		/// (state 3). A Buy at any other phase restores stored purchases (state 5) if there are
		/// any. A Use cancels the consumption. Every other case goes to the report.
		/// </summary>
		private bool HandleVerifyResult()
		{
			this.CurrentResult = this.CallScope.Handle.Response;
			switch (this.CurrentResult)
			{
			case ActionResponse.ResponseType.Error:
				ScreenManager.LoadingSubCount();
				PurchaseFlow.ShowBillingMessage(TextLocalizer.GetText("billing_receipt_error", "レシートエラー"), TextLocalizer.GetText("billing_receipt_error_message", "処理できないレシート情報です。"), new System.Action(this.CallScope.ReloadAndReportFailureQuietly));
				return false;
			case ActionResponse.ResponseType.IsSettlement:
				PurchaseFlow.currentSettlementId = this.CallScope.Handle.SettlementId;
				if (this.CallScope.Handle.CurrentPhase == ActionResponse.Phase.Start)
				{
					if (this.CallScope.Handle.CurrentProcess == ActionResponse.ProcessType.Buy)
					{
						this.RestoreCallbackScope = new PurchaseFlow.PurchaseCoroutine2.BuyContext();
						this.RestoreCallbackScope.Owner = this;
						this.RestoreCallbackScope.Flag = false;
						this.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateConsumeRoutine(PurchaseFlow.currentSettlementId, this.ProductCounts, new System.Action<bool>(this.RestoreCallbackScope.SetFlag16)));
						if (!this.IsDisposed)
						{
							this.StateIndex = 3;
						}
						return true;
					}
				}
				else if (this.CallScope.Handle.CurrentProcess == ActionResponse.ProcessType.Buy)
				{
					if (PurchaseFlow.HasStoredPurchases())
					{
						this.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateRestoreRoutine());
						if (!this.IsDisposed)
						{
							this.StateIndex = 5;
						}
						return true;
					}
					return this.StartReport();
				}
				if (this.CallScope.Handle.CurrentProcess == ActionResponse.ProcessType.Use)
				{
					PurchaseFlow.CancelConsumption(PurchaseFlow.currentSettlementId, null, null);
				}
				return this.StartReport();
			default:
				return this.StartReport();
			}
		}

		/// <summary>
		/// The report is followed by state 6.
		/// </summary>
		private bool StartReport()
		{
			this.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateReportRoutine());
			if (!this.IsDisposed)
			{
				this.StateIndex = 6;
			}
			return true;
		}

		/// <summary>
		/// Yields null while a check is still pending and comes back to state 8; once the check
		/// clears, it retries.
		/// </summary>
		private bool WaitForCheck()
		{
			if (PurchaseFlow.isWaitingForCheck)
			{
				this.CoroutineHandle = null;
				if (!this.IsDisposed)
				{
					this.StateIndex = 8;
				}
				return true;
			}
			return this.StartRetry();
		}

		/// <summary>
		/// After the retry routine, state 9 finishes the run.
		/// </summary>
		private bool StartRetry()
		{
			this.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateRetryRoutine());
			if (!this.IsDisposed)
			{
				this.StateIndex = 9;
			}
			return true;
		}

		/// <summary>
		/// Every path that ends here lowers the loading counter and reports success as true.
		/// Returning false stops the enumeration.
		/// </summary>
		private bool Finish()
		{
			ScreenManager.LoadingSubCount();
			if (this.CallScope.OnComplete != null)
			{
				this.CallScope.OnComplete(true);
			}
			this.StateIndex = -1;
			return false;
		}

		/// <summary>
		/// Returns the most recently started routine, or null for a one-frame wait.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent()
		{
			return this.CoroutineHandle;
		}

		/// <summary>
		/// Setting IsDisposed makes later steps skip their state assignment, and StateIndex -1 ends
		/// iteration at once.
		/// </summary>
		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.IsDisposed = true;
			this.StateIndex = -1;
		}

		public void ResetRequest()
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Resetting is not supported, and ResetRequest throws.
		/// </summary>
		void System.Collections.IEnumerator.Reset()
		{
			ResetRequest();
		}

		/// <summary>
		/// Returns the same value as the non-generic Current.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentGeneric2()
		{
			return this.CoroutineHandle;
		}
	}
}
