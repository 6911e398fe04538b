public partial class ProfilePageMenu : BaseMenu {
	private sealed partial class ProfileLoadIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Reset() {
			throw new System.NotSupportedException();
		}
		/// <summary>
		/// Success callback for the request sent in MoveNext: it hands the server response to
		/// Owner.GetProfilePageInfo and runs that as a coroutine on Owner.
		/// </summary>
		internal void StartFriendCoroutine(object response) {
			Owner.StartCoroutine(Owner.GetProfilePageInfo(response));
		}
		object System.Collections.IEnumerator.Current {
			[System.Diagnostics.DebuggerHiddenAttribute]
			get {
				return CurrentValue;
			}
		}
		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Dispose() {
		}
		/// <summary>
		/// Does all its work on the first call; State is set to -1 before any check, so any later
		/// call does nothing and returns false.
		/// </summary>
		public bool MoveNext() {
			int c = State;
			State = -1;
			if (c == 0) {
				uint b = 0u;
				// A targetUserID parameter selects a friend's profile; without it the page shows
				// the signed-in user, who becomes the target id.
				if (Params.ContainsKey("targetUserID")) {
					Owner.ProfileType = ProfileMode.Friend;
					b = (uint)Params["targetUserID"];
					Owner.TargetUserId = b;
					CommonUI.ShowTitle(CommonUI.TitleKind.Other, TextLocalizer.GetText(TextKeys.FriendProfile, string.Empty));
				}
				else {
					Owner.ProfileType = ProfileMode.User;
					b = UserSession.CurrentSession;
					CommonUI.ShowTitle(CommonUI.TitleKind.Other, TextLocalizer.GetText(TextKeys.MyProfile, string.Empty));
				}
				// Sends the viewer's id and the target id; on the user's own page both are
				// UserSession.CurrentSession.
				Api.Request("friend/userMypage", new System.Collections.Hashtable {
					{
						"userID",
						UserSession.CurrentSession
					},
					{
						"friendUserID",
						b
					}
				}, StartFriendCoroutine, Owner.CreateEmptyRoutine, true);
			}
			// Yields no values, so the routine ends at once, and the page is filled later by the
			// callback.
			return false;
		}
	}
	private sealed partial class FriendFollowRoutine : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
		internal object ResponseData;
		internal UserProfile Profile;
		internal CardMaster CardFrame;
		internal ProfilePageMenu Owner;
		internal object Current;
		internal bool Disposed;
		internal int State;
		private static System.Action onFadeInComplete;
		[System.Diagnostics.DebuggerHiddenAttribute]
		public FriendFollowRoutine() {
		}
		/// <summary>
		/// Records the card id in Owner.LoadedCardIds before putting the sprite on the card-stand
		/// image.
		/// </summary>
		internal void OnCardStandLoaded(ulong cardId, ResourceHandle handle, UnityEngine.Sprite sprite) {
			Owner.LoadedCardIds.Add(cardId);
			ImageExtensions.SetSprite(Owner.m_CardStandTexture, sprite, false);
		}
		private static void EnableScreenManager() {
			ScreenManager.FadeEnabled = true;
		}
		object System.Collections.IEnumerator.Current {
			[System.Diagnostics.DebuggerHiddenAttribute]
			get {
				return Current;
			}
		}
		private static void ShowScreenRefresh() {
			ScreenManager.FadeEnabled = true;
		}
		private static void ClearScreenLock() {
			ScreenManager.FadeEnabled = false;
		}
		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Reset() {
			throw new System.NotSupportedException();
		}
		// The steps of this routine are GetProfilePageInfo's, run here one yield at a time.
		private System.Collections.IEnumerator steps;
		/// <summary>
		/// Creates the inner enumerator from ResponseData on the first call, then forwards each
		/// step and its yielded value.
		/// </summary>
		public bool MoveNext() {
			if (Disposed) {
				return false;
			}
			if (steps == null) {
				steps = Owner.GetProfilePageInfo(ResponseData);
			}
			bool running = steps.MoveNext();
			// Current is cleared to null once the inner routine ends.
			Current = running ? steps.Current : null;
			return running;
		}
		object System.Collections.Generic.IEnumerator<object>.Current {
			get {
				return Current;
			}
		}
		/// <summary>
		/// After disposal, MoveNext returns false without touching the inner routine.
		/// </summary>
		public void Dispose() {
			Disposed = true;
			State = -1;
		}
	}
}
