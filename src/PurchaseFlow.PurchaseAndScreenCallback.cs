public static partial class PurchaseFlow
{
	private sealed partial class PurchaseEnumerator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		/// <summary>
		/// Passed unchanged to CreatePurchaseRoutine when MoveNext first runs, and to
		/// RequestPurchaseStart in case 1 of each Advance method.
		/// </summary>
		internal uint RequestId;

		/// <summary>
		/// Shared by reference with each new PurchaseStepState. From there it goes to
		/// CreateCheckRoutine in case 0 and to QueueBuyItem when a response arrives.
		/// </summary>
		internal System.Collections.Generic.Dictionary<string, int> ItemIndexes;

		/// <summary>
		/// Copied into each new PurchaseStepState in case 0, so the response callbacks can pass it
		/// to QueueBuyItem together with ItemIndexes.
		/// </summary>
		internal string BasePath;

		/// <summary>
		/// Both Current properties and every ReadCurrentValue method return this field. MoveNext
		/// fills it from the inner routine, or with null once that routine ends. Case 0 of each
		/// Advance method stores the Coroutine started on BillingManager here.
		/// </summary>
		internal object CurrentValue;

		/// <summary>
		/// When true, MoveNext returns false without creating or advancing the inner routine. Case
		/// 0 of each Advance method then leaves StateIndex at -1, so no further step is queued.
		/// Dispose sets it and ResetSynchronousState clears it.
		/// </summary>
		internal bool IsSynchronous;

		/// <summary>
		/// Chooses the branch each Advance method runs: 0 starts the check and 1 sends the purchase
		/// request. Any other value, including the -1 each call writes first, makes the call do
		/// nothing.
		/// </summary>
		internal int StateIndex;

		/// <summary>
		/// Assigned only in case 0, so case 1 of any Advance method needs a case 0 to have run
		/// earlier on this instance. The check callback writes its result here, and case 1 reads
		/// that result.
		/// </summary>
		private PurchaseStepState Context;

		// The steps are CreatePurchaseRoutine's, the whole copy of this purchase start.
		private System.Collections.IEnumerator steps;

		/// <summary>
		/// Builds the inner routine on the first call and forwards each later call to it. For
		/// example, if the routine yields two values and ends, calls return true, true, false, and
		/// CurrentValue becomes the first value, then the second, then null.
		/// </summary>
		public bool MoveNext()
		{
			// Checked before anything else, so a disposed or synchronous enumerator never creates
			// or runs the purchase routine.
			if (IsSynchronous)
			{
				return false;
			}
			// The routine is created only once, so calls after the first keep advancing the same
			// instance instead of starting the purchase over.
			if (steps == null)
			{
				steps = PurchaseFlow.CreatePurchaseRoutine(RequestId, ItemIndexes, BasePath);
			}
			bool running = steps.MoveNext();
			// Cleared when the routine ends, so Current does not keep returning the last yielded
			// object.
			CurrentValue = running ? steps.Current : null;
			return running;
		}

		/// <summary>
		/// Both interface views of Current read the same field, so they always agree.
		/// </summary>
		object System.Collections.IEnumerator.Current
		{
			get
			{
				return CurrentValue;
			}
		}

		object System.Collections.Generic.IEnumerator<object>.Current
		{
			get
			{
				return CurrentValue;
			}
		}

		/// <summary>
		/// Leaves the inner routine as it is. Later MoveNext calls return false, and the Advance
		/// methods find StateIndex -1 and do nothing.
		/// </summary>
		public void Dispose()
		{
			IsSynchronous = true;
			StateIndex = -1;
		}

		/// <summary>
		/// Case 0 starts the check with Succeeded preset to true and sets StateIndex back to 0.
		/// Case 1 sends the request only if the check left Succeeded true; otherwise it resets
		/// loading. Every path returns true.
		/// </summary>
		public bool AdvanceSucceededContinue()
		{
			// The state is captured and then cleared, so only branches that set StateIndex again
			// leave a step pending. A second call with nothing pending falls through the switch.
			int state = StateIndex;
			StateIndex = -1;
			switch (state)
			{
			case 0:
				// A new context for each check, so a Succeeded value from an earlier run cannot
				// leak into this one.
				Context = new PurchaseStepState();
				Context.Owner = this;
				Context.ItemIndexes = ItemIndexes;
				Context.BasePath = BasePath;
				// The preset stays true unless SetSucceeded17 stores false before case 1 reads it.
				Context.Succeeded = true;
				// The check runs as a coroutine on the BillingManager singleton. Its handle goes
				// into CurrentValue, so a Unity coroutine that yields this value waits until the
				// check finishes.
				CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateCheckRoutine(Context.ItemIndexes, new System.Action<bool>(Context.SetSucceeded17)));
				// In synchronous mode StateIndex stays -1, so no later call of any Advance method
				// runs case 1.
				if (!IsSynchronous)
				{
					// Set to 0 rather than 1, so the next call of this method runs case 0 again
					// with a new context.
					StateIndex = 0;
				}
				return true;
			case 1:
				// Called before the request. ApplyCommonArmyResponse, the callback passed below,
				// calls LoadingSubCount when the response arrives.
				ScreenManager.LoadingAddCount();
				// True only if the check reported success or never changed the preset.
				if (Context.Succeeded)
				{
					PurchaseFlow.RequestPurchaseStart(RequestId, new System.Action<object>(Context.ApplyCommonArmyResponse), string.Empty);
				}
				else
				{
					// On failure no request is sent, so no response callback runs and QueueBuyItem
					// is not reached for this purchase.
					ScreenManager.ResetLoading();
				}
				StateIndex = -1;
				break;
			}
			return true;
		}

		/// <summary>
		/// Throws NotSupportedException on every call.
		/// </summary>
		public void ThrowUnsupported1()
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// ReadCurrentValue1 to 4 each return CurrentValue, the same value as both Current
		/// properties.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue1()
		{
			return CurrentValue;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue2()
		{
			return CurrentValue;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue3()
		{
			return CurrentValue;
		}

		public void ResetSynchronousState()
		{
			IsSynchronous = false;
			StateIndex = -1;
		}

		/// <summary>
		/// Same two steps as AdvanceSucceededContinue, but case 0 sets StateIndex to 1 so the next
		/// call sends the request. Every path returns false, so the return value does not show
		/// whether a step is pending; StateIndex does.
		/// </summary>
		public bool AdvanceSucceededStop()
		{
			int state = StateIndex;
			StateIndex = -1;
			switch (state)
			{
			case 0:
				Context = new PurchaseStepState();
				Context.Owner = this;
				Context.ItemIndexes = ItemIndexes;
				Context.BasePath = BasePath;
				Context.Succeeded = true;
				// SetSucceeded7 is the callback here. Like every SetSucceeded method, it only
				// stores the flag.
				CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateCheckRoutine(Context.ItemIndexes, new System.Action<bool>(Context.SetSucceeded7)));
				if (!IsSynchronous)
				{
					// With 1 pending, the next call runs case 1 and reads the Succeeded value the
					// check wrote in the meantime.
					StateIndex = 1;
				}
				return false;
			case 1:
				// The loading screen is cleared before the request is sent. ApplyAtkEffectResponse
				// later calls ResetLoadingState when the response arrives.
				ScreenManager.ClearLoadingScreen();
				if (Context.Succeeded)
				{
					PurchaseFlow.RequestPurchaseStart(RequestId, new System.Action<object>(Context.ApplyAtkEffectResponse), string.Empty);
				}
				else
				{
					ScreenManager.ResetLoadingState();
				}
				StateIndex = -1;
				break;
			}
			return false;
		}

		/// <summary>
		/// Starts with Succeeded preset to false. The request is therefore sent only if
		/// SetSucceeded40 reports true before case 1 runs. Case 0 queues state 1, and every path
		/// returns true.
		/// </summary>
		public bool AdvanceFailedContinue()
		{
			int state = StateIndex;
			StateIndex = -1;
			switch (state)
			{
			case 0:
				Context = new PurchaseStepState();
				Context.Owner = this;
				Context.ItemIndexes = ItemIndexes;
				Context.BasePath = BasePath;
				// For example, if case 1 runs before the check calls back, Succeeded is still
				// false and only ResetLoadingState runs.
				Context.Succeeded = false;
				CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateCheckRoutine(Context.ItemIndexes, new System.Action<bool>(Context.SetSucceeded40)));
				if (!IsSynchronous)
				{
					StateIndex = 1;
				}
				return true;
			case 1:
				// Called before the branch, so it runs whether or not the request goes out.
				ScreenManager.ResetLoadingProgress();
				if (Context.Succeeded)
				{
					// ApplyLastLoginResponse handles the reply. It calls ResetLoading, stores the
					// id and queues the purchase.
					PurchaseFlow.RequestPurchaseStart(RequestId, new System.Action<object>(Context.ApplyLastLoginResponse), string.Empty);
				}
				else
				{
					ScreenManager.ResetLoadingState();
				}
				StateIndex = -1;
				break;
			}
			return true;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue4()
		{
			return CurrentValue;
		}

		/// <summary>
		/// This enumerator cannot be rewound. Reset throws instead of restarting the routine.
		/// </summary>
		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Reset()
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Holds one check's outcome, plus the owner's items and path for later use. All of its
		/// SetSucceeded methods only store the flag. The Apply methods differ only in which
		/// ScreenManager call they make and which key they read from the response.
		/// </summary>
		private sealed class PurchaseStepState
		{
			/// <summary>
			/// Written by the check callback and read by case 1 of the Advance method that created
			/// this state.
			/// </summary>
			internal bool Succeeded;

			internal System.Collections.Generic.Dictionary<string, int> ItemIndexes;

			internal string BasePath;

			internal PurchaseEnumerator Owner;

			/// <summary>
			/// Each SetSucceeded method only stores its argument, so the choice of which one to
			/// pass as callback does not change the result.
			/// </summary>
			internal void SetSucceeded1(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded2(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded3(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded4(bool succeeded)
			{
				Succeeded = succeeded;
			}

			/// <summary>
			/// Each Apply method follows these steps: make a loading call, wrap the response in a
			/// SettingsReader, read a ulong under a key, store it in currentSettlementId, then call
			/// QueueBuyItem with this state's items and path.
			/// </summary>
			internal void ApplyIdResponse(object response)
			{
				ScreenManager.ResetLoadingState();
				SettingsReader reader = new SettingsReader(response);
				// currentSettlementId is static on PurchaseFlow and shared by every enumerator, so
				// the response handled last decides its value.
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("id");
				// The id is stored first, so anything QueueBuyItem reads from currentSettlementId
				// sees this response's value.
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void SetSucceeded5(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void ApplySceneTypeResponse(object response)
			{
				ScreenManager.ResetLoadingState();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("scene_type");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void SetSucceeded6(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void ApplyBattleCharaResponse(object response)
			{
				// This callback uses ResetLoading, while ApplyIdResponse uses ResetLoadingState.
				// The loading call differs from one Apply method to the next.
				ScreenManager.ResetLoading();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("battle_chara");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void SetSucceeded7(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded8(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded9(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded10(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void ApplySettlementResponse(object response)
			{
				// Same steps as ApplyIdResponse, but it ends loading with LoadingSubCount and
				// reads the settlementID key.
				ScreenManager.LoadingSubCount();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("settlementID");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void ApplyCardStoryResponse(object response)
			{
				ScreenManager.LoadingSubCount();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("cardstory_story_title");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			/// <summary>
			/// Passed as callback by AdvanceSucceededContinue. Its LoadingSubCount pairs with the
			/// LoadingAddCount call made there before the request.
			/// </summary>
			internal void ApplyCommonArmyResponse(object response)
			{
				ScreenManager.LoadingSubCount();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("common_army");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void SetSucceeded11(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded12(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded13(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded14(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void ApplySoundVoiceResponse(object response)
			{
				ScreenManager.LoadingSubCount();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("sound/voice/");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void ApplyOpMovieResponse(object response)
			{
				ScreenManager.ResetLoadingState();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("op.usm");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void ApplyCardStandResponse(object response)
			{
				ScreenManager.LoadingSubCount();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("card_stand/ca_stand_mini_");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void SetSucceeded15(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void ApplyTabButtonResponse(object response)
			{
				ScreenManager.ResetLoading();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("com_btn_tab_off_{0}");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void ApplyDeckDataResponse(object response)
			{
				ScreenManager.ResetLoadingState();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("deckDataList");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			/// <summary>
			/// Passed as callback by AdvanceFailedContinue, after ResetLoadingProgress has run
			/// there.
			/// </summary>
			internal void ApplyLastLoginResponse(object response)
			{
				ScreenManager.ResetLoading();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("last_login_str");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void ApplyCurrentActivityResponse(object response)
			{
				ScreenManager.ResetLoadingState();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("currentActivity");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void SetSucceeded16(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void ApplyAreaNameResponse(object response)
			{
				ScreenManager.ResetLoadingState();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("area_name");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void SetSucceeded17(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded18(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void ApplyAppVersionResponse(object response)
			{
				ScreenManager.ResetLoading();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("app_version");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void SetSucceeded19(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded20(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void ApplyDescriptionResponse(object response)
			{
				ScreenManager.LoadingSubCount();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("description");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void SetSucceeded21(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void ApplyMstQuestResponse(object response)
			{
				ScreenManager.LoadingSubCount();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("mst_quest");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void SetSucceeded22(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void ApplyNameResponse(object response)
			{
				ScreenManager.ResetLoading();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("name");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void SetSucceeded23(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded24(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded25(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded26(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded27(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded28(bool succeeded)
			{
				Succeeded = succeeded;
			}

			/// <summary>
			/// Passed as callback by AdvanceSucceededStop. That method has already called
			/// ClearLoadingScreen before sending the request.
			/// </summary>
			internal void ApplyAtkEffectResponse(object response)
			{
				ScreenManager.ResetLoadingState();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("atkEff");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void SetSucceeded29(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded30(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void ApplyGetTypeResponse(object response)
			{
				ScreenManager.LoadingSubCount();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("get_type");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void ApplyNewsDateFormatResponse(object response)
			{
				ScreenManager.LoadingSubCount();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("option_news_date_format_close");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void SetSucceeded31(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded32(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded33(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded34(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded35(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void ApplySpecialSkillResponse(object response)
			{
				ScreenManager.LoadingSubCount();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("specialSkillInfo");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void SetSucceeded36(bool succeeded)
			{
				Succeeded = succeeded;
			}

			/// <summary>
			/// Follows the same steps as the other Apply methods and differs only in the key read.
			/// </summary>
			internal void ApplyAppReviewUrlResponse(object response)
			{
				ScreenManager.ResetLoadingState();
				SettingsReader reader = new SettingsReader(response);
				PurchaseFlow.currentSettlementId = reader.ReadValue<ulong>("https://appreview.example");
				PurchaseFlow.QueueBuyItem(ItemIndexes, BasePath);
			}

			internal void SetSucceeded37(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded38(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded39(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded40(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded41(bool succeeded)
			{
				Succeeded = succeeded;
			}

			internal void SetSucceeded42(bool succeeded)
			{
				Succeeded = succeeded;
			}
		}
	}

	/// <summary>
	/// Runs one cancel step at most. Each stepping method checks that StateIndex was 0, makes a
	/// ScreenManager loading call, invokes the static onPurchaseCancel if it has subscribers, and
	/// leaves StateIndex at -1. The methods differ only in which loading call they make and whether
	/// they return true or false.
	/// </summary>
	private sealed class ScreenCallbackEnumerator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		/// <summary>
		/// No member of this class assigns this field, so Current returns whatever value the
		/// creator stored.
		/// </summary>
		internal object CurrentValue;

		internal bool IsSynchronous;

		/// <summary>
		/// 0 means the cancel step is pending. Each stepping method sets it to -1 before checking,
		/// so only the first call does anything.
		/// </summary>
		internal int StateIndex;

		object System.Collections.Generic.IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHiddenAttribute]
			get
			{
				return CurrentValue;
			}
		}

		object System.Collections.IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHiddenAttribute]
			get
			{
				return CurrentValue;
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue1()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Does nothing, so StateIndex keeps its value and the step can still run after disposal.
		/// </summary>
		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Dispose()
		{
		}

		/// <summary>
		/// For example, with StateIndex 0 the first call runs LoadingSubCount and the cancel
		/// callback, then returns false, so a coroutine driver stops. A second call finds -1 and
		/// does nothing.
		/// </summary>
		public bool MoveNext()
		{
			int state = StateIndex;
			StateIndex = -1;
			if (state == 0)
			{
				ScreenManager.LoadingSubCount();
				// With no subscribers the callback is skipped, so no exception is thrown.
				if (PurchaseFlow.onPurchaseCancel != null)
				{
					PurchaseFlow.onPurchaseCancel.Invoke();
				}
			}
			return false;
		}

		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Reset()
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Each ThrowUnsupported method throws NotSupportedException and has no other effect.
		/// </summary>
		public void ThrowUnsupported9()
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Like MoveNext, but it uses ResetLoadingState and returns true even though no step
		/// remains.
		/// </summary>
		public bool ContinueAfterPrimaryStep()
		{
			int state = StateIndex;
			StateIndex = -1;
			if (state == 0)
			{
				ScreenManager.ResetLoadingState();
				if (PurchaseFlow.onPurchaseCancel != null)
				{
					PurchaseFlow.onPurchaseCancel.Invoke();
				}
			}
			return true;
		}

		public void ThrowUnsupported1()
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// This method and the other NoOp methods have empty bodies and change no state.
		/// </summary>
		public void NoOpBeforeStart()
		{
		}

		public void NoOpAfterFinish()
		{
		}

		public void ThrowUnsupported2()
		{
			throw new System.NotSupportedException();
		}

		public void NoOpOnSuspend()
		{
		}

		public void NoOpOnResume()
		{
		}

		public void ThrowUnsupported3()
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Uses ResetLoading and returns false, like StopAfterSecondaryStepAlt below.
		/// </summary>
		public bool StopAfterSecondaryStep()
		{
			int state = StateIndex;
			StateIndex = -1;
			if (state == 0)
			{
				ScreenManager.ResetLoading();
				if (PurchaseFlow.onPurchaseCancel != null)
				{
					PurchaseFlow.onPurchaseCancel.Invoke();
				}
			}
			return false;
		}

		/// <summary>
		/// Uses ResetLoadingState and returns false, the same as StopAfterPrimaryStepAlt.
		/// </summary>
		public bool StopAfterPrimaryStep()
		{
			int state = StateIndex;
			StateIndex = -1;
			if (state == 0)
			{
				ScreenManager.ResetLoadingState();
				if (PurchaseFlow.onPurchaseCancel != null)
				{
					PurchaseFlow.onPurchaseCancel.Invoke();
				}
			}
			return false;
		}

		public void NoOpOnDispose()
		{
		}

		public void NoOpOnCancel()
		{
		}

		public bool StopAfterSecondaryStepAlt()
		{
			int state = StateIndex;
			StateIndex = -1;
			if (state == 0)
			{
				ScreenManager.ResetLoading();
				if (PurchaseFlow.onPurchaseCancel != null)
				{
					PurchaseFlow.onPurchaseCancel.Invoke();
				}
			}
			return false;
		}

		/// <summary>
		/// Uses LoadingSubCount and returns true. ContinueAfterTertiaryStepAlt and
		/// ContinueAfterTertiaryStepB do the same.
		/// </summary>
		public bool ContinueAfterTertiaryStep()
		{
			int state = StateIndex;
			StateIndex = -1;
			if (state == 0)
			{
				ScreenManager.LoadingSubCount();
				if (PurchaseFlow.onPurchaseCancel != null)
				{
					PurchaseFlow.onPurchaseCancel.Invoke();
				}
			}
			return true;
		}

		public void ThrowUnsupported4()
		{
			throw new System.NotSupportedException();
		}

		public void ThrowUnsupported5()
		{
			throw new System.NotSupportedException();
		}

		public void NoOpOnBreak()
		{
		}

		public void ThrowUnsupported6()
		{
			throw new System.NotSupportedException();
		}

		public bool ContinueAfterTertiaryStepAlt()
		{
			int state = StateIndex;
			StateIndex = -1;
			if (state == 0)
			{
				ScreenManager.LoadingSubCount();
				if (PurchaseFlow.onPurchaseCancel != null)
				{
					PurchaseFlow.onPurchaseCancel.Invoke();
				}
			}
			return true;
		}

		public void ThrowUnsupported7()
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Matches ContinueAfterPrimaryStep and ContinueAfterPrimaryStepB: ResetLoadingState, then
		/// true.
		/// </summary>
		public bool ContinueAfterPrimaryStepAlt()
		{
			int state = StateIndex;
			StateIndex = -1;
			if (state == 0)
			{
				ScreenManager.ResetLoadingState();
				if (PurchaseFlow.onPurchaseCancel != null)
				{
					PurchaseFlow.onPurchaseCancel.Invoke();
				}
			}
			return true;
		}

		public bool StopAfterPrimaryStepAlt()
		{
			int state = StateIndex;
			StateIndex = -1;
			if (state == 0)
			{
				ScreenManager.ResetLoadingState();
				if (PurchaseFlow.onPurchaseCancel != null)
				{
					PurchaseFlow.onPurchaseCancel.Invoke();
				}
			}
			return false;
		}

		public void NoOpOnRestart()
		{
		}

		public bool ContinueAfterPrimaryStepB()
		{
			int state = StateIndex;
			StateIndex = -1;
			if (state == 0)
			{
				ScreenManager.ResetLoadingState();
				if (PurchaseFlow.onPurchaseCancel != null)
				{
					PurchaseFlow.onPurchaseCancel.Invoke();
				}
			}
			return true;
		}

		public bool ContinueAfterTertiaryStepB()
		{
			int state = StateIndex;
			StateIndex = -1;
			if (state == 0)
			{
				ScreenManager.LoadingSubCount();
				if (PurchaseFlow.onPurchaseCancel != null)
				{
					PurchaseFlow.onPurchaseCancel.Invoke();
				}
			}
			return true;
		}

		public void NoOpOnPause()
		{
		}

		/// <summary>
		/// ResetLoading, then true. This is the only stepping method with that pairing.
		/// </summary>
		public bool ContinueAfterSecondaryStep()
		{
			int state = StateIndex;
			StateIndex = -1;
			if (state == 0)
			{
				ScreenManager.ResetLoading();
				if (PurchaseFlow.onPurchaseCancel != null)
				{
					PurchaseFlow.onPurchaseCancel.Invoke();
				}
			}
			return true;
		}

		public void NoOpOnAbort()
		{
		}

		public void NoOpOnTeardown()
		{
		}

		public void ThrowUnsupported8()
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// These ReadCurrentValue methods all return CurrentValue, the same value as both Current
		/// properties.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue5()
		{
			return CurrentValue;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue6()
		{
			return CurrentValue;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue2()
		{
			return CurrentValue;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue7()
		{
			return CurrentValue;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue4()
		{
			return CurrentValue;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue3()
		{
			return CurrentValue;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue9()
		{
			return CurrentValue;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue10()
		{
			return CurrentValue;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue8()
		{
			return CurrentValue;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue12()
		{
			return CurrentValue;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue13()
		{
			return CurrentValue;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue11()
		{
			return CurrentValue;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue14()
		{
			return CurrentValue;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue15()
		{
			return CurrentValue;
		}
	}
}
