/*
 * Drives server API requests as pollable enumerators that yield null while a shared flag says to
 * wait, then hand the stored reply to a completion callback. Each request method runs a small
 * state machine: on state 0 it builds a Hashtable holding the current session and the device code,
 * then issues an Api call with a reply handler from a fresh RequestCallbackState. After that it
 * checks the static PurchaseFlow.isWaitingForCheck flag. While that flag is true the enumerator
 * stores null as its current item and keeps a resume state. Once a handler clears the flag, the
 * next call passes the reply to OnComplete unless suppressCallback is set. Every enumerator here
 * and FlagToggleIterator read and write that same static flag, and FlagToggleIterator applies the
 * same wait-on-flag pattern to a settlement call whose continuation clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public static partial class PurchaseFlow
{
	private sealed partial class ApiRequestEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Receives the reply stored by the reply handler; it is called from the completion step
		/// only when the handler left suppressCallback false and this field is non-null.
		/// </summary>
		internal Action<object> OnComplete;
		/// <summary>
		/// Passed unchanged to every Api request call as its last argument; this class never
		/// invokes it itself.
		/// </summary>
		internal Func<IEnumerator> NextRoutine;
		/// <summary>
		/// Rebuilt as a new Hashtable on each state-0 entry, so parameters from an earlier request
		/// are not carried over.
		/// </summary>
		internal Hashtable Parameters;
		/// <summary>
		/// Value exposed through both Current properties; within this class it is only ever written
		/// with null, on each waiting step.
		/// </summary>
		internal object CurrentItem;
		/// <summary>
		/// When true, the waiting branch does not restore a resume state, so the next advance call
		/// falls to the default case and ends.
		/// </summary>
		internal bool IsDisposed;
		/// <summary>
		/// 0 issues the request, 1 resumes waiting, and any other value (the class uses -1) means
		/// finished.
		/// </summary>
		internal int State;
		/// <summary>
		/// Created anew per request; the Api call gets one of its handler methods, which writes the
		/// reply and the suppress flag back here for the completion step to read.
		/// </summary>
		private RequestCallbackState callbackState;

		/// <summary>
		/// Sends the skinship error request with retry. The flag is cleared before the call and the
		/// handler also clears it, so the method only waits if the flag is set again during the
		/// call; otherwise it reaches the completion step in the same call. It returns false on
		/// every path.
		/// </summary>
		public bool AdvanceSkinshipErrorRequest()
		{
			// Taking State and setting it to -1 before branching means a throw or an early return
			// leaves the enumerator finished; only the waiting branch writes a resume state back.
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				// A fresh object per request keeps a late reply to an earlier request from writing
				// its reply into this request's responseData.
				callbackState = new RequestCallbackState();
				callbackState.ownerEnumerator = this;
				PurchaseFlow.isWaitingForCheck = false;
				callbackState.responseData = null;
				callbackState.suppressCallback = false;
				Parameters = new Hashtable();
				Parameters["result_lvup_get_num"] = UserSession.CurrentSession;
				Parameters["skill"] = NumberFormatter.GetDeviceCode();
				// OnGrayStatusReply stores the reply, clears the shared flag and turns
				// suppressCallback off, so the next check proceeds to OnComplete.
				Api.RequestArmySelectWithRetry("SkinshipItemTransfer_Error", Parameters, callbackState.OnGrayStatusReply, NextRoutine);
				break;
			case 1:
				break;
			default:
				return false;
			}
			// This check decides between waiting and completing; the flag may already have been
			// changed by a handler that the Api call ran before returning.
			if (PurchaseFlow.isWaitingForCheck)
			{
				CurrentItem = null;
				// If the enumerator was disposed during the wait, State stays at -1, so the
				// following call ends through the default case.
				if (!IsDisposed)
				{
					State = 1;
				}
				return false;
			}
			// Example: after OnGrayStatusReply runs, suppressCallback is false, so a set
			// OnComplete receives responseData once; a handler that sets suppressCallback true
			// skips this call.
			if (!callbackState.suppressCallback && OnComplete != null)
			{
				OnComplete(callbackState.responseData);
			}
			State = -1;
			return false;
		}

		/// <summary>
		/// Like the other Reject methods, throws NotSupportedException unconditionally and touches
		/// no state.
		/// </summary>
		public void RejectSeek()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same effect as Dispose, CancelEnumerator, StopEnumerator and MarkFinished: marks the
		/// enumerator disposed and finishes the state machine.
		/// </summary>
		public void MarkDisposed()
		{
			IsDisposed = true;
			State = -1;
		}

		/// <summary>
		/// Like every GetStored accessor here, returns CurrentItem without changing any state.
		/// </summary>
		private object GetStoredResult()
		{
			return CurrentItem;
		}

		private object GetStoredPayload()
		{
			return CurrentItem;
		}

		public void RejectClone()
		{
			throw new NotSupportedException();
		}

		private object GetStoredItem()
		{
			return CurrentItem;
		}

		private object GetStoredEntry()
		{
			return CurrentItem;
		}

		private object GetStoredValue()
		{
			return CurrentItem;
		}

		private object GetStoredData()
		{
			return CurrentItem;
		}

		private object GetStoredObject()
		{
			return CurrentItem;
		}

		public void RejectAppend()
		{
			throw new NotSupportedException();
		}

		private object GetStoredReply()
		{
			return CurrentItem;
		}

		private object GetStoredToken()
		{
			return CurrentItem;
		}

		private object GetStoredState()
		{
			return CurrentItem;
		}

		private object GetStoredSignal()
		{
			return CurrentItem;
		}

		public void RejectRemove()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Sends the confirm popup title request. Its waiting branch sets State to 0 instead of 1,
		/// so each later call while the flag stays true runs setup again, creating a new
		/// RequestCallbackState and new parameters and issuing another Api.Request.
		/// </summary>
		public bool SendConfirmPopupRequest()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				callbackState = new RequestCallbackState();
				callbackState.ownerEnumerator = this;
				PurchaseFlow.isWaitingForCheck = false;
				callbackState.responseData = null;
				// Starts suppressed; OnBackupReply also sets suppressCallback true, so this
				// request's completion step does not call OnComplete.
				callbackState.suppressCallback = true;
				Parameters = new Hashtable();
				Parameters["user_nickname"] = UserSession.CurrentSession;
				Parameters["battlemenu_text"] = NumberFormatter.GetDeviceCode();
				// OnBackupReply sets the shared flag true, so a reply from it leaves the
				// enumerator waiting.
				Api.Request("skinship_evolution_confirm_popup_title", Parameters, callbackState.OnBackupReply, NextRoutine);
				break;
			case 1:
				break;
			default:
				return false;
			}
			if (PurchaseFlow.isWaitingForCheck)
			{
				CurrentItem = null;
				if (!IsDisposed)
				{
					State = 0;
				}
				return false;
			}
			if (!callbackState.suppressCallback && OnComplete != null)
			{
				OnComplete(callbackState.responseData);
			}
			State = -1;
			return false;
		}

		private object GetStoredRecord()
		{
			return CurrentItem;
		}

		public void RejectInsert()
		{
			throw new NotSupportedException();
		}

		public void RejectUpdate()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Sends the status level request through RequestArmySelectDefault; like
		/// SendConfirmPopupRequest, it resumes at state 0 and repeats the request on each call
		/// while the flag is true.
		/// </summary>
		public bool SendStatusLevelRequest()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				callbackState = new RequestCallbackState();
				callbackState.ownerEnumerator = this;
				PurchaseFlow.isWaitingForCheck = false;
				callbackState.responseData = null;
				callbackState.suppressCallback = false;
				Parameters = new Hashtable();
				Parameters["unitSkillDataList"] = UserSession.CurrentSession;
				Parameters["cardParam"] = NumberFormatter.GetDeviceCode();
				// OnPurchaseReply sets both the flag and suppressCallback true, so once that
				// handler has run, OnComplete is skipped at completion.
				Api.RequestArmySelectDefault("status_lvl2", Parameters, callbackState.OnPurchaseReply, NextRoutine);
				break;
			case 1:
				break;
			default:
				return false;
			}
			if (PurchaseFlow.isWaitingForCheck)
			{
				CurrentItem = null;
				if (!IsDisposed)
				{
					State = 0;
				}
				return false;
			}
			if (!callbackState.suppressCallback && OnComplete != null)
			{
				OnComplete(callbackState.responseData);
			}
			State = -1;
			return false;
		}

		/// <summary>
		/// Same effect as ReopenEnumerator, ClearCancelState, RestartEnumerator, ClearAbortState
		/// and ResetAbortFlag: clears disposal but leaves State at -1, so advance calls still end
		/// at the default case until State is set to 0 again.
		/// </summary>
		public void ClearCompletedState()
		{
			IsDisposed = false;
			State = -1;
		}

		public void RejectRestore()
		{
			throw new NotSupportedException();
		}

		public void RejectSnapshot()
		{
			throw new NotSupportedException();
		}

		public void RejectRewind()
		{
			throw new NotSupportedException();
		}

		public void CancelEnumerator()
		{
			IsDisposed = true;
			State = -1;
		}

		public void RejectDetach()
		{
			throw new NotSupportedException();
		}

		public void RejectAttach()
		{
			throw new NotSupportedException();
		}

		private object GetStoredPacket()
		{
			return CurrentItem;
		}

		/// <summary>
		/// Ends the state machine; a reply that arrives afterwards is written into the old
		/// RequestCallbackState but is not delivered by later advance calls.
		/// </summary>
		[DebuggerHidden]
		public void Dispose()
		{
			IsDisposed = true;
			State = -1;
		}

		public void ReopenEnumerator()
		{
			IsDisposed = false;
			State = -1;
		}

		/// <summary>
		/// Both Current implementations return the same CurrentItem field.
		/// </summary>
		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentItem;
			}
		}

		object IEnumerator.Current
		{
			get
			{
				return CurrentItem;
			}
		}

		public void MarkFinished()
		{
			IsDisposed = true;
			State = -1;
		}

		private object GetStoredBody()
		{
			return CurrentItem;
		}

		/// <summary>
		/// Sends the deck list request. It returns true on every path, including the finished
		/// default case, so a caller that loops on its result never sees false.
		/// </summary>
		public bool SendDeckListRequest()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				callbackState = new RequestCallbackState();
				callbackState.ownerEnumerator = this;
				// Sets the flag true before the call; OnPopupTitleReply clears it and turns
				// suppressCallback off, which lets the next call deliver the reply.
				PurchaseFlow.isWaitingForCheck = true;
				callbackState.responseData = null;
				callbackState.suppressCallback = true;
				Parameters = new Hashtable();
				Parameters["mst_chara_id"] = UserSession.CurrentSession;
				Parameters["/"] = NumberFormatter.GetDeviceCode();
				Api.RequestArmySelectDefault("userDeckDataList", Parameters, callbackState.OnPopupTitleReply, NextRoutine);
				break;
			case 1:
				break;
			default:
				return true;
			}
			if (PurchaseFlow.isWaitingForCheck)
			{
				CurrentItem = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			}
			if (!callbackState.suppressCallback && OnComplete != null)
			{
				OnComplete(callbackState.responseData);
			}
			State = -1;
			return true;
		}

		/// <summary>
		/// The IEnumerator entry point fetches shop item data and returns true while waiting and
		/// false once finished. Trace: call 1 sets the flag, sends shop/getMarvItem and, with no
		/// reply yet, stores null, sets State 1 and returns true. OnBonusReply later stores the
		/// reply and clears the flag. Call 2 enters case 1, sees the flag false, passes the reply
		/// to OnComplete and returns false.
		/// </summary>
		public bool MoveNext()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				callbackState = new RequestCallbackState();
				callbackState.ownerEnumerator = this;
				// Setting the flag before the request makes the first call wait; if the handler
				// runs during the Api call, the flag is already false and the first call completes
				// and returns false.
				PurchaseFlow.isWaitingForCheck = true;
				callbackState.responseData = null;
				// Starts suppressed, so nothing is delivered unless OnBonusReply runs and turns
				// suppressCallback off.
				callbackState.suppressCallback = true;
				Parameters = new Hashtable();
				Parameters["userID"] = UserSession.CurrentSession;
				Parameters["deviceCd"] = NumberFormatter.GetDeviceCode();
				Api.Request("shop/getMarvItem", Parameters, callbackState.OnBonusReply, NextRoutine);
				break;
			case 1:
				break;
			default:
				return false;
			}
			if (PurchaseFlow.isWaitingForCheck)
			{
				CurrentItem = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			}
			if (!callbackState.suppressCallback && OnComplete != null)
			{
				OnComplete(callbackState.responseData);
			}
			State = -1;
			return false;
		}

		public void ClearCancelState()
		{
			IsDisposed = false;
			State = -1;
		}

		/// <summary>
		/// Resetting is not supported; a finished instance stays finished unless State is set
		/// again.
		/// </summary>
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Sends the gray request with retry and waits like MoveNext, resuming at state 1, but it
		/// returns false both while waiting and when done, so its return value does not signal
		/// progress.
		/// </summary>
		public bool SendGrayGachaRequest()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				callbackState = new RequestCallbackState();
				callbackState.ownerEnumerator = this;
				PurchaseFlow.isWaitingForCheck = true;
				callbackState.responseData = null;
				callbackState.suppressCallback = false;
				Parameters = new Hashtable();
				Parameters["movie/"] = UserSession.CurrentSession;
				Parameters["gachaDisplayId"] = NumberFormatter.GetDeviceCode();
				// OnGrayStatusReply clears the flag and suppressCallback, so the first call after
				// the reply invokes OnComplete.
				Api.RequestApiWithRetry("gray", Parameters, callbackState.OnGrayStatusReply, NextRoutine);
				break;
			case 1:
				break;
			default:
				return false;
			}
			if (PurchaseFlow.isWaitingForCheck)
			{
				CurrentItem = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return false;
			}
			if (!callbackState.suppressCallback && OnComplete != null)
			{
				OnComplete(callbackState.responseData);
			}
			State = -1;
			return false;
		}

		public void StopEnumerator()
		{
			IsDisposed = true;
			State = -1;
		}

		[DebuggerHidden]
		public ApiRequestEnumerator()
		{
		}

		public void RejectFlush()
		{
			throw new NotSupportedException();
		}

		private object GetStoredMessage()
		{
			return CurrentItem;
		}

		public void RejectCommit()
		{
			throw new NotSupportedException();
		}

		private object GetStoredEnvelope()
		{
			return CurrentItem;
		}

		public void RejectRollback()
		{
			throw new NotSupportedException();
		}

		public void RestartEnumerator()
		{
			IsDisposed = false;
			State = -1;
		}

		private object GetStoredCarrier()
		{
			return CurrentItem;
		}

		/// <summary>
		/// Sends the gacha menu request. It returns false while waiting and true when finished or
		/// already ended, and it resumes at state 0, which resends the request on each waiting
		/// call.
		/// </summary>
		public bool SendGachaMenuRequest()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				callbackState = new RequestCallbackState();
				callbackState.ownerEnumerator = this;
				PurchaseFlow.isWaitingForCheck = false;
				callbackState.responseData = null;
				callbackState.suppressCallback = false;
				Parameters = new Hashtable();
				Parameters["common_revieve_popup_msg"] = UserSession.CurrentSession;
				Parameters["common_symbol_cross"] = NumberFormatter.GetDeviceCode();
				// OnMovieReply sets the shared flag true with suppressCallback false, so a reply
				// from it leaves the flag set and the next check waits again.
				Api.RequestArmySelectWithRetry("menu_gacha", Parameters, callbackState.OnMovieReply, NextRoutine);
				break;
			case 1:
				break;
			default:
				return true;
			}
			if (PurchaseFlow.isWaitingForCheck)
			{
				CurrentItem = null;
				if (!IsDisposed)
				{
					State = 0;
				}
				return false;
			}
			if (!callbackState.suppressCallback && OnComplete != null)
			{
				OnComplete(callbackState.responseData);
			}
			State = -1;
			return true;
		}

		public void ClearAbortState()
		{
			IsDisposed = false;
			State = -1;
		}

		private object GetStoredBundle()
		{
			return CurrentItem;
		}

		private object GetStoredCargo()
		{
			return CurrentItem;
		}

		public void ResetAbortFlag()
		{
			IsDisposed = false;
			State = -1;
		}

		private object GetStoredTicket()
		{
			return CurrentItem;
		}

		/// <summary>
		/// Per-request mailbox filled in by reply handlers. Every handler stores its argument as
		/// responseData and sets the shared flag and suppressCallback to fixed values. The flag
		/// value decides whether the owner keeps waiting (true), and suppressCallback decides
		/// whether it then calls OnComplete (false means it does).
		/// </summary>
		private sealed class RequestCallbackState
		{
			internal object responseData;

			internal bool suppressCallback;

			/// <summary>
			/// Set by the owning enumerator on creation; none of the handlers read it.
			/// </summary>
			internal ApiRequestEnumerator ownerEnumerator;

			internal void OnSkinshipTransferReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = false;
			}

			internal void OnCardLevelReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = false;
			}

			internal void OnDeckListReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = false;
				suppressCallback = false;
			}

			/// <summary>
			/// An example of a completing handler: flag false and suppressCallback false mean the
			/// owner's next advance call hands this response to OnComplete.
			/// </summary>
			internal void OnGrayStatusReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = false;
				suppressCallback = false;
			}

			internal void OnGachaMenuReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = false;
			}

			/// <summary>
			/// Flag true and suppressCallback true: an owner checking after this handler keeps
			/// waiting, and it would skip OnComplete when it does complete.
			/// </summary>
			internal void OnShopItemReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = true;
			}

			internal void OnPopupTitleReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = false;
				suppressCallback = false;
			}

			internal void OnStatusLevelReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = true;
			}

			/// <summary>
			/// Flag false but suppressCallback true: the owner finishes on its next check without
			/// calling OnComplete.
			/// </summary>
			internal void OnBattleTextReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = false;
				suppressCallback = true;
			}

			internal void OnMovieReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = false;
			}

			internal void OnRewardReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = false;
				suppressCallback = true;
			}

			internal void OnEventReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = false;
			}

			internal void OnLoginReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = false;
				suppressCallback = true;
			}

			internal void OnProfileReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = false;
				suppressCallback = true;
			}

			internal void OnInventoryReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = true;
			}

			internal void OnCatalogReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = false;
			}

			internal void OnStageReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = true;
			}

			internal void OnRankingReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = false;
			}

			internal void OnMissionReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = true;
			}

			internal void OnNoticeReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = true;
			}

			/// <summary>
			/// This is the handler MoveNext passes; it clears the flag and turns suppressCallback
			/// off, which lets the shop item request finish with a delivery.
			/// </summary>
			internal void OnBonusReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = false;
				suppressCallback = false;
			}

			internal void OnQuestReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = false;
				suppressCallback = false;
			}

			internal void OnTrophyReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = false;
				suppressCallback = true;
			}

			internal void OnFriendReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = false;
			}

			internal void OnMailReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = true;
			}

			internal void OnGiftReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = true;
			}

			internal void OnTicketReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = false;
				suppressCallback = false;
			}

			internal void OnBannerReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = false;
			}

			internal void OnSettingReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = false;
			}

			internal void OnPurchaseReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = true;
			}

			internal void OnEquipReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = true;
			}

			internal void OnUpgradeReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = false;
				suppressCallback = false;
			}

			internal void OnRecipeReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = false;
			}

			internal void OnTutorialReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = false;
				suppressCallback = false;
			}

			internal void OnCharaReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = false;
			}

			internal void OnSupportReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = false;
			}

			internal void OnArenaReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = false;
				suppressCallback = false;
			}

			internal void OnGuildReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = true;
			}

			internal void OnTradeReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = false;
				suppressCallback = false;
			}

			internal void OnCraftReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = false;
				suppressCallback = true;
			}

			internal void OnPartyReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = false;
				suppressCallback = true;
			}

			internal void OnTimerReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = false;
			}

			internal void OnSyncReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = true;
			}

			internal void OnBackupReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = true;
				suppressCallback = true;
			}

			internal void OnRestoreReply(object response)
			{
				responseData = response;
				PurchaseFlow.isWaitingForCheck = false;
				suppressCallback = false;
			}
		}
	}

	private sealed partial class FlagToggleIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Exposed through Current; the wait step only ever writes null here.
		/// </summary>
		internal object CurrentValue;

		internal bool IsDisposed;

		internal int State;

		/// <summary>
		/// Cached delegate to ClearWaitingFlag, created on first use and shared by all instances
		/// because it is static.
		/// </summary>
		private static Action ContinueCallback;

		/// <summary>
		/// Continuation handed to DeleteSettlement; clearing the shared flag is what ends
		/// StartFlagWait's wait.
		/// </summary>
		private static void ClearWaitingFlag()
		{
			PurchaseFlow.isWaitingForCheck = false;
		}

		private static void ResetWaitingFlag()
		{
			PurchaseFlow.isWaitingForCheck = false;
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentValue;
			}
		}

		/// <summary>
		/// Sets the shared flag, calls PurchaseFlow.DeleteSettlement with a continuation that
		/// clears it, and reports whether the flag has cleared: false while still waiting, true
		/// when done or already finished. The waiting branch resumes at state 0, so each later call
		/// while waiting sets the flag again and repeats the DeleteSettlement call.
		/// </summary>
		public bool StartFlagWait()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				PurchaseFlow.isWaitingForCheck = true;
				if (ContinueCallback == null)
				{
					ContinueCallback = new Action(ClearWaitingFlag);
				}
				Action obj = ContinueCallback;
				// Lazily creates the shared checkCoroutineFactory on PurchaseFlow, so later users
				// of that field get the same delegate.
				if (PurchaseFlow.checkCoroutineFactory == null)
				{
					PurchaseFlow.checkCoroutineFactory = new Func<IEnumerator>(PurchaseFlow.CreateFinishCheckRoutine);
				}
				// If DeleteSettlement runs the continuation before returning, the flag is already
				// false and this call returns true at once.
				PurchaseFlow.DeleteSettlement(null, obj, PurchaseFlow.checkCoroutineFactory);
				break;
			case 1:
				break;
			default:
				return true;
			}
			if (PurchaseFlow.isWaitingForCheck)
			{
				CurrentValue = null;
				if (!IsDisposed)
				{
					State = 0;
				}
				return false;
			}
			State = -1;
			return true;
		}

		private object GetWaitingValue()
		{
			return CurrentValue;
		}

		private static void ReleaseWaitingFlag()
		{
			PurchaseFlow.isWaitingForCheck = false;
		}

		/// <summary>
		/// Marks the iterator disposed and finished; a pending wait then no longer sets a resume
		/// state, and the next call returns true through the default case.
		/// </summary>
		public void MarkWaitCompleted()
		{
			IsDisposed = true;
			State = -1;
		}

		private object GetWaitingResult()
		{
			return CurrentValue;
		}
	}
}
