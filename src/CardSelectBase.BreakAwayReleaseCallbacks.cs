using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class CardSelectBase : CharaSelectBase {
	private sealed partial class BreakAwayReleaseClosure {
		/// <summary>
		/// Each RelaySuccess method passes the response unchanged to the owner's
		/// BreakAwayReleaseRequestSuccess, so every request below ends in the same success handler
		/// whichever relay a caller wires up.
		/// </summary>
		internal void RelaySuccessOne(object response) {
			Owner.BreakAwayReleaseRequestSuccess(response);
		}
		internal void RelaySuccessTwo(object response) {
			Owner.BreakAwayReleaseRequestSuccess(response);
		}
		internal void RelaySuccessThree(object response) {
			Owner.BreakAwayReleaseRequestSuccess(response);
		}
		internal void RequestSellPopup() {
			// The parameter table pairs the current session with the card's master id, and
			// Api.Request gets both the success forwarder and the owner's failure handler.
			Hashtable requestParams = new Hashtable();
			requestParams["\r\n{0}  {1}"] = UserSession.CurrentSession;
			requestParams["rank"] = Card.GetMasterCardId();
			// The failure handler is passed as a Func<IEnumerator>, so the API receives something
			// that produces a coroutine rather than a direct callback; the final argument is false
			// here.
			Api.Request("unitedit_sell_popup_title", requestParams, new Action<object>(ForwardSoundResponse), new Func<IEnumerator>(Owner.BreakAwayReleaseRequestFailed), false);
		}
		internal void RequestEnemySprite() {
			Hashtable requestParams = new Hashtable();
			requestParams["mst_still_id"] = UserSession.CurrentSession;
			// This request sends the raw master id, where the previous one sent GetMasterCardId.
			requestParams["dlType"] = Card.GetMasterCardIdRaw();
			Api.Request("enemy_spr", requestParams, new Action<object>(ForwardWaveResponse), new Func<IEnumerator>(Owner.BreakAwayReleaseRequestFailed), false);
		}
		internal void RequestSkillType() {
			Hashtable requestParams = new Hashtable();
			requestParams["userItemDataList"] = UserSession.CurrentSession;
			// This request sends the card's own CardId, not a master id, and passes true as the
			// last argument, unlike the two requests above.
			requestParams["wait"] = Card.CardId;
			Api.Request("skillType", requestParams, new Action<object>(ForwardTargetsResponse), new Func<IEnumerator>(Owner.BreakAwayReleaseRequestFailed), true);
		}
		internal void RelaySuccessFour(object response) {
			Owner.BreakAwayReleaseRequestSuccess(response);
		}
		internal void RelaySuccessFive(object response) {
			Owner.BreakAwayReleaseRequestSuccess(response);
		}
		internal void RelaySuccessSix(object response) {
			Owner.BreakAwayReleaseRequestSuccess(response);
		}
	}
	/// <summary>
	/// Every method hands the same Parameters dictionary to a UnitySceneManager call, varying only
	/// the call, the target scene and the trailing flag.
	/// </summary>
	private sealed class BreakAwayReleaseSuccessClosure {
		/// <summary>
		/// Parameters must be assigned before any scene method runs, because each passes it on
		/// as-is.
		/// </summary>
		internal Dictionary<string, object> Parameters;
		internal void OpenSceneEight() {
			UnitySceneManager.BeginMainMenuTransition(SceneName.Bubble, Parameters, false);
		}
		internal void ReplaceSceneEight() {
			UnitySceneManager.BeginTestIphone5Transition(SceneName.Bubble, Parameters, false);
		}
		internal void LoadStoryScene() {
			UnitySceneManager.LoadScene(SceneName.Story, Parameters, true);
		}
		internal void ActivateBattleScene() {
			UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Battle, Parameters, false);
		}
		internal void AddStoryScene() {
			UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Story, Parameters, true);
		}
		internal void ActivateBootScene() {
			UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Boot, Parameters, true);
		}
		internal void ActivateStoryScene() {
			UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Story, Parameters, true);
		}
		internal void AddDownloadScene() {
			UnitySceneManager.BeginBootSceneTransition(SceneName.Download, Parameters, true);
		}
		internal void LoadBattleScene() {
			UnitySceneManager.LoadScene(SceneName.Battle, Parameters, false);
		}
		internal void ReplaceBattleScene() {
			UnitySceneManager.BeginTestIphone5Transition(SceneName.Battle, Parameters, false);
		}
		internal void LoadMainMenuScene() {
			UnitySceneManager.LoadScene(SceneName.MainMenu, Parameters, false);
		}
		internal void LoadTitleScene() {
			UnitySceneManager.BeginStorySceneTransition(SceneName.Title, Parameters, false);
		}
	}
	/// <summary>
	/// Hand-written iterator that yields a single null and then finishes.
	/// </summary>
	private sealed class BreakAwayReleaseRequestFailedCoroutine : IEnumerator, IDisposable, IEnumerator<object> {
		internal object CurrentValue;
		internal bool StopRequested;
		internal int State;
		/// <summary>
		/// Trace: with State 0, MoveNext sets State to -1, clears CurrentValue, sets State to 1
		/// unless stopped, and returns true; the next call sees step 1, leaves State at -1 and
		/// returns false. Any state other than 0 returns false.
		/// </summary>
		public bool MoveNext() {
			int step = State;
			State = -1;
			if (step == 0) {
				CurrentValue = null;
				if (!StopRequested) {
					State = 1;
				}
				return true;
			}
			return false;
		}
		object IEnumerator<object>.Current {
			get {
				return CurrentValue;
			}
		}
		object IEnumerator.Current {
			get {
				return CurrentValue;
			}
		}
		/// <summary>
		/// Setting State to -1 makes any later MoveNext return false, so disposal ends the sequence
		/// at once.
		/// </summary>
		public void Dispose() {
			StopRequested = true;
			State = -1;
		}
		/// <summary>
		/// The iterator cannot be rewound; a fresh instance is needed to run it again.
		/// </summary>
		public void Reset() {
			throw new NotSupportedException();
		}
	}
	private sealed class FilteringClosure {
		/// <summary>
		/// Ids is shared by every FilterLoopClosure that points at this holder.
		/// </summary>
		internal List<uint> Ids;
	}
	private sealed partial class FilterLoopClosure {
		internal int Index;
		/// <summary>
		/// Index must lie within Holder.Ids, or the list indexer throws when a predicate runs.
		/// </summary>
		internal CardSelectBase.FilteringClosure Holder;
		internal bool MatchWaitTurns1(CardData3 card) {
			// Predicates compare one of three values against Holder.Ids[Index], read at call time:
			// CardId, GetMasterCardId or GetMasterCardIdRaw. For example, with Ids [5, 9] and
			// Index 1, this one matches only cards whose CardId is 9.
			return card.CardId == Holder.Ids[Index];
		}
		internal bool MatchRank1(CardData3 card) {
			return card.GetMasterCardId() == Holder.Ids[Index];
		}
		internal bool MatchDlType1(CardData3 card) {
			return card.GetMasterCardIdRaw() == Holder.Ids[Index];
		}
		internal bool MatchDlType2(CardData3 card) {
			return card.GetMasterCardIdRaw() == Holder.Ids[Index];
		}
		internal bool MatchWaitTurns2(CardData3 card) {
			return card.CardId == Holder.Ids[Index];
		}
		internal bool MatchWaitTurns3(CardData3 card) {
			return card.CardId == Holder.Ids[Index];
		}
		internal bool MatchDlType3(CardData3 card) {
			return card.GetMasterCardIdRaw() == Holder.Ids[Index];
		}
		internal bool MatchRank2(CardData3 card) {
			return card.GetMasterCardId() == Holder.Ids[Index];
		}
		internal bool MatchWaitTurns4(CardData3 card) {
			return card.CardId == Holder.Ids[Index];
		}
		internal bool MatchWaitTurns5(CardData3 card) {
			return card.CardId == Holder.Ids[Index];
		}
		internal bool MatchDlType4(CardData3 card) {
			return card.GetMasterCardIdRaw() == Holder.Ids[Index];
		}
		internal bool MatchDlType5(CardData3 card) {
			return card.GetMasterCardIdRaw() == Holder.Ids[Index];
		}
		internal bool MatchRank3(CardData3 card) {
			return card.GetMasterCardId() == Holder.Ids[Index];
		}
	}
}
