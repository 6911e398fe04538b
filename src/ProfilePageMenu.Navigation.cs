/*
 * Opens, closes and fills a profile page, and handles changes to the user name and nickname. The
 * entry methods call Init and SetupCommonUI, then either show a title and fade in at once or start
 * a ProfileLoadIterator; that iterator decides between a friend's profile and the user's own,
 * sends one API request and hands the reply to GetProfilePageInfo as a new coroutine. The exit
 * methods call OnBack, set ScreenManager.FadeEnabled and fade out to a scene chosen by
 * ProfileType. The name-change handlers check the trimmed input against GameConfig bounds before
 * RequestNameChange sends it. ProfileType, TargetUserId and FollowState are shared state, written
 * by the loader and the layout code and read by navigation.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class ProfilePageMenu : BaseMenu
{
	/// <summary>
	/// Label colours used by both name-button refresh methods: DisabledColor (grey 80,80,80,
	/// opaque) when their flag is true, DisabledButtonColor (opaque white) otherwise.
	/// </summary>
	private static readonly Color32 DisabledColor = new Color32((byte)80, (byte)80, (byte)80, byte.MaxValue);
	private static readonly Color32 DisabledButtonColor = new Color32((byte)255, (byte)255, (byte)255, byte.MaxValue);
	/// <summary>
	/// Two positions that share X = -408 and differ only in Y, by 70 units.
	/// </summary>
	private static readonly Vector3 HiddenOffset = new Vector3(-408f, -70f, 0f);
	private static readonly Vector3 ShownOffset = new Vector3(-408f, 0f, 0f);
	/// <summary>
	/// ProfileType is read on the "present_text" branch, so it must already hold a value there; on
	/// the other branch the load iterator sets ProfileType and shows the title itself.
	/// </summary>
	public void EnterWithPresent(Dictionary<string, object> parameters)
	{
		Init(parameters);
		SetupCommonUI();
		if (parameters.ContainsKey("present_text"))
		{
			if (ProfileType == ProfileMode.User)
			{
				CommonUI.ShowTitle(CommonUI.TitleKind.Story, TextLocalizer.GetText(TextKeys.MyProfileTitle));
			}
			else
			{
				CommonUI.ShowTitle(CommonUI.TitleKind.Purchase, TextLocalizer.GetText(TextKeys.FriendProfileTitle));
			}
			// ClearScreenBusy runs as the fade-in completion callback and sets FadeEnabled back to
			// false.
			ScreenManager.FadeIn(ClearScreenBusy);
		}
		else
		{
			// The coroutine sends its request on its first step, and the page is filled later from
			// the reply through GetProfilePageInfo.
			StartCoroutine(CreateProfileLoadRoutine(parameters));
		}
	}

	/// <summary>
	/// OnBack runs before the fade, with fading switched off; friend profiles then go to
	/// GoToOptionCredit, and the user's own profile goes to the main menu.
	/// </summary>
	protected void CloseProfileScreen()
	{
		OnBack();
		ScreenManager.FadeEnabled = false;
		if (ProfileType == ProfileMode.Friend)
		{
			ScreenManager.FadeOut(GoToOptionCredit);
		}
		else
		{
			ScreenManager.FadeOut(GoToMainMenuScene);
		}
	}

	public void RefreshUserNameButton()
	{
		bool flag = true;
		// The raw input is compared with the stored name, but the length check uses the trimmed
		// text, so input that differs only by surrounding spaces still counts as changed; for
		// example, with bounds 2 and 12, "  ab  " trims to length 2 and passes.
		if (string.Compare(m_UserProfileUI.m_UserNameInput.text, UserSession.UserName) != 0 && m_UserProfileUI.m_UserNameInput.text.Trim().Length >= GameConfig.InitialStep && m_UserProfileUI.m_UserNameInput.text.Trim().Length <= GameConfig.MaxListSize)
		{
			flag = false;
		}
		else
		{
			flag = true;
		}
		ImageExtensions.SetSprite(m_UserProfileUI.m_UserNameChangeBtnImg, m_CommonUIAtlas.GetSprite(string.Format("gacha_consume_item_pt", flag ? "Etc" : "charaList")), false);
		// A true flag gives the label the grey (80,80,80) colour and also disables the button.
		m_UserProfileUI.m_UserNameChangeBtnlbl.color = (flag ? DisabledColor : DisabledButtonColor);
		m_UserProfileUI.m_UserNameChangeBtn.enabled = !flag;
	}

	/// <summary>
	/// OnExit runs first and the common footer is shown again afterwards.
	/// </summary>
	public void LeaveProfileMenu()
	{
		OnExit();
		CommonUI.ShowFooter();
	}

	/// <summary>
	/// Wraps the ids and this menu in a hand-written CardLoadRoutine enumerator; nothing runs until
	/// it is passed to StartCoroutine.
	/// </summary>
	[System.Diagnostics.DebuggerHidden]
	private IEnumerator BuildCharaListRoutine(List<uint> cardIds)
	{
		CardLoadRoutine routine = new CardLoadRoutine();
		routine.CardIds = cardIds;
		routine.Owner = this;
		return routine;
	}

	public void RefreshUserNameButtonActive()
	{
		bool flag = false;
		// Uses the same test as RefreshUserNameButton: the name must differ from
		// UserSession.UserName and its trimmed length must lie within InitialStep..MaxListSize.
		if (string.Compare(m_UserProfileUI.m_UserNameInput.text, UserSession.UserName) != 0 && m_UserProfileUI.m_UserNameInput.text.Trim().Length >= GameConfig.InitialStep && m_UserProfileUI.m_UserNameInput.text.Trim().Length <= GameConfig.MaxListSize)
		{
			flag = true;
		}
		else
		{
			flag = true;
		}
		ImageExtensions.SetSprite(m_UserProfileUI.m_UserNameChangeBtnImg, m_CommonUIAtlas.GetSprite(string.Format("mainstory_story_num_format", flag ? "menu_coopmain" : "common_filter")), true);
		m_UserProfileUI.m_UserNameChangeBtnlbl.color = (flag ? DisabledColor : DisabledButtonColor);
		// Unlike RefreshUserNameButton, the button's enabled state here follows the flag itself,
		// not its negation.
		m_UserProfileUI.m_UserNameChangeBtn.enabled = flag;
	}

	/// <summary>
	/// Follows the same pattern as EnterWithPresent, but the direct fade-in branch is keyed on
	/// "mstCharaIdList".
	/// </summary>
	public void EnterCharaListScreen(Dictionary<string, object> parameters)
	{
		Init(parameters);
		SetupCommonUI();
		if (parameters.ContainsKey("mstCharaIdList"))
		{
			if (ProfileType == ProfileMode.Friend)
			{
				CommonUI.ShowTitle(CommonUI.TitleKind.Story, TextLocalizer.GetText(TextKeys.MyProfileTitle));
			}
			else
			{
				CommonUI.ShowTitle(CommonUI.TitleKind.Gacha, TextLocalizer.GetText(TextKeys.FriendProfileTitle));
			}
			ScreenManager.FadeIn(ClearScreenBusy);
		}
		else
		{
			StartCoroutine(CreateProfileLoadRoutine(parameters));
		}
	}

	/// <summary>
	/// Frees the sprite resources listed in LoadedCardIds when the menu is destroyed;
	/// HandleScreenClosed does the same on close.
	/// </summary>
	private void HandleMenuDestroyed()
	{
		ReleasePendingIds();
	}

	/// <summary>
	/// The iterator gets the entry parameters and this menu as Owner; its State starts at the int
	/// default of 0, and the request methods read that value.
	/// </summary>
	private IEnumerator CreateProfileLoadRoutine(Dictionary<string, object> parameters)
	{
		ProfileLoadIterator iterator = new ProfileLoadIterator();
		iterator.Params = parameters;
		iterator.Owner = this;
		return iterator;
	}

	/// <summary>
	/// A null list makes no calls. The loop starts at index 1, so the first id is not released:
	/// three ids give two releases, and a list of one or zero entries gives none.
	/// </summary>
	private void ReleasePendingIds()
	{
		if (LoadedCardIds != null)
		{
			for (int i = 1; i < LoadedCardIds.Count; i++)
			{
				SpriteLoader.ReleaseResource(LoadedCardIds[i]);
			}
		}
	}

	/// <summary>
	/// Differs from CloseProfileScreen in two ways: fading stays enabled, and friend profiles go to
	/// OpenHomeScene instead of GoToOptionCredit.
	/// </summary>
	protected void ExitToHomeScreen()
	{
		OnBack();
		ScreenManager.FadeEnabled = true;
		if (ProfileType == ProfileMode.Friend)
		{
			ScreenManager.FadeOut(OpenHomeScene);
		}
		else
		{
			ScreenManager.FadeOut(GoToMainMenuScene);
		}
	}

	/// <summary>
	/// Static, so it can be handed to ScreenManager.FadeIn as a callback without capturing this
	/// menu.
	/// </summary>
	private static void ClearScreenBusy()
	{
		ScreenManager.FadeEnabled = false;
	}

	private static void GoToMainMenuScene()
	{
		UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
	}

	/// <summary>
	/// Sends the new user name or nickname; NameChangeRoutine applies the answer (simpleUserData)
	/// and refreshes the input check.
	/// </summary>
	private void RequestNameChange(ChangeMode mode, string name)
	{
		Hashtable request = new Hashtable();
		request["userID"] = UserSession.CurrentSession;
		// Only one name field goes into each request: "user_name" for ChangeMode.USERNAME and
		// "user_nickname" for any other mode.
		request[(mode == ChangeMode.USERNAME) ? "user_name" : "user_nickname"] = name;
		Api.Request("friend/changeUserName", request, delegate(object response)
		{
			// The lambda captures mode, so NameChangeRoutine knows which field the reply belongs
			// to; CreateEmptyRoutine is passed as the second callback.
			NameChangeRoutine routine = new NameChangeRoutine();
			routine.ResponseData = response;
			routine.InputField = mode;
			routine.Owner = this;
			StartCoroutine(routine);
		}, CreateEmptyRoutine, true);
	}

	private static void OpenHomeScene()
	{
			UnitySceneManager.LoadMenu(SceneId.None);
	}

	/// <summary>
	/// Maps followType 0 to 3 onto FollowState and the friend button visuals: 0 and 2 give Follow,
	/// 1 and 3 give FollowRelease. Any other value changes nothing, and FollowState keeps its
	/// previous value.
	/// </summary>
	private void ApplyFriendButtonLayout(int followType)
	{
		switch (followType)
		{
		case 1:
			FollowState = FollowStateKind.FollowRelease;
			m_FriendProfileUI.m_BtnImgs[1].gameObject.SetActive(false);
			// When the same object is toggled twice in a row, the last SetActive call decides, so
			// index 1 ends active here.
			m_FriendProfileUI.m_BtnImgs[1].gameObject.SetActive(true);
			m_FriendProfileUI.m_BtnImgs[5].gameObject.SetActive(true);
			ImageExtensions.SetSpriteFromAtlas(m_FriendProfileUI.m_BtnImgs[0], m_CommonUIAtlas, "deviceVersion", false);
			m_FriendProfileUI.m_Labels[0].text = TextLocalizer.GetText(TextKeys.UnfollowLabel);
			break;
		case 2:
			FollowState = FollowStateKind.Follow;
			m_FriendProfileUI.m_BtnImgs[1].gameObject.SetActive(false);
			m_FriendProfileUI.m_BtnImgs[1].gameObject.SetActive(true);
			m_FriendProfileUI.m_BtnImgs[8].gameObject.SetActive(true);
			ImageExtensions.SetSpriteFromAtlas(m_FriendProfileUI.m_BtnImgs[1], m_CommonUIAtlas, "注意", true);
			ImageExtensions.SetSpriteFromAtlas(m_FriendProfileUI.m_BtnImgs[8], m_CommonUIAtlas, "open_stone_count", true);
			m_FriendProfileUI.m_Labels[0].text = TextLocalizer.GetText(TextKeys.FollowLabel);
			m_FriendProfileUI.m_Labels[7].text = TextLocalizer.GetText(TextKeys.ReleaseFollowerTitle);
			break;
		case 3:
			FollowState = FollowStateKind.FollowRelease;
			m_FriendProfileUI.m_BtnImgs[0].gameObject.SetActive(false);
			m_FriendProfileUI.m_BtnImgs[1].gameObject.SetActive(true);
			m_FriendProfileUI.m_BtnImgs[6].gameObject.SetActive(false);
			ImageExtensions.SetSpriteFromAtlas(m_FriendProfileUI.m_BtnImgs[0], m_CommonUIAtlas, "//d ", false);
			ImageExtensions.SetSpriteFromAtlas(m_FriendProfileUI.m_BtnImgs[6], m_CommonUIAtlas, "friendType", false);
			m_FriendProfileUI.m_Labels[1].text = TextLocalizer.GetText(TextKeys.UnfollowLabel);
			m_FriendProfileUI.m_Labels[0].text = TextLocalizer.GetText(TextKeys.ReleaseFollowerTitle);
			break;
		case 0:
			FollowState = FollowStateKind.Follow;
			m_FriendProfileUI.m_BtnImgs[1].gameObject.SetActive(true);
			// The last call on index 1 sets it inactive, so it ends hidden in this case.
			m_FriendProfileUI.m_BtnImgs[1].gameObject.SetActive(false);
			m_FriendProfileUI.m_BtnImgs[1].gameObject.SetActive(false);
			ImageExtensions.SetSpriteFromAtlas(m_FriendProfileUI.m_BtnImgs[0], m_CommonUIAtlas, "ダウンロードを開始します。\n\n通信環境によっては完了まで時間がかかります。\nWi-Fi環境での実行を推奨します。", true);
			m_FriendProfileUI.m_Labels[0].text = TextLocalizer.GetText(TextKeys.FollowLabel);
			break;
		}
	}

	public void OnUserNickNameChangeBtn()
	{
		SoundManager.PlaySE(2u, false);
		// The nickname uses its own bounds, InitialCount..MaxSlotCount; only the trimmed text is
		// sent, and any failure shows the length error with those same two bounds.
		if (string.Compare(m_UserProfileUI.m_UserNickNameInput.text, UserSession.NickName) != 0 && m_UserProfileUI.m_UserNickNameInput.text.Trim().Length >= GameConfig.InitialCount && m_UserProfileUI.m_UserNickNameInput.text.Trim().Length <= GameConfig.MaxSlotCount)
		{
			RequestNameChange(ChangeMode.USERNICKNAME, m_UserProfileUI.m_UserNickNameInput.text.Trim());
		}
		else
		{
			ShowNameLengthError(GameConfig.InitialCount, GameConfig.MaxSlotCount);
		}
	}

	public void OnFollowerRelease()
	{
		SoundManager.PlaySE(2u, false);
		// TargetFriendCode fills the format argument of the message, and RequestFollowRemoval is
		// passed to the popup as its callback.
		PopupManager.ShowPopupCommonCustomeMessage(TextLocalizer.GetText(TextKeys.ReleaseFollowerTitle), string.Format(TextKeys.MessagePrefix + TextLocalizer.GetText(TextKeys.ReleaseFollowerMessage), TargetFriendCode), null, 2, null, RequestFollowRemoval, 1);
	}

	public void ShowBlockFollowerPopup()
	{
		SoundManager.PlaySE(1u, true);
		// Builds the same message as OnFollowerRelease, but plays sound 1 instead of 2 and passes
		// popup type 6 instead of 2.
		PopupManager.ShowPopupCommonCustomeMessage(TextLocalizer.GetText(TextKeys.ReleaseFollowerTitle), string.Format(TextKeys.MessagePrefix + TextLocalizer.GetText(TextKeys.ReleaseFollowerMessage), TargetFriendCode), null, 6, null, RequestFollowRemoval, 1);
	}

	/// <summary>
	/// Builds the same kind of CardLoadRoutine as BuildCharaListRoutine and is likewise inert until
	/// started.
	/// </summary>
	private IEnumerator BuildFollowerListRoutine(List<uint> cardIds)
	{
		CardLoadRoutine routine = new CardLoadRoutine();
		routine.CardIds = cardIds;
		routine.Owner = this;
		return routine;
	}

	private void ShowNameLengthError(int minLength, int maxLength)
	{
		// minLength and maxLength are passed to string.Format as arguments 0 and 1 of the
		// localized format text.
		PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.NameErrorTitle), string.Format(TextLocalizer.GetText(TextKeys.NameLengthErrorFormat), minLength, maxLength), null);
	}

	/// <summary>
	/// Returned enumerator handed to Api.Request as the second callback by RequestNameChange and by
	/// the load iterator.
	/// </summary>
	private IEnumerator CreateEmptyRoutine()
	{
		EmptyIterator iterator = new EmptyIterator();
		return iterator;
	}

	private static void OpenLoginBonusScene()
	{
		UnitySceneManager.LoadMenu(SceneId.LoginBonus);
	}

	private void HandleScreenClosed()
	{
		ReleasePendingIds();
	}

	private sealed partial class ProfileLoadIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Params holds the entry dictionary, Owner is the menu that starts the reply coroutine,
		/// and CurrentValue is what Current and every ReadCurrent* member return.
		/// </summary>
		internal Dictionary<string, object> Params;
		internal ProfilePageMenu Owner;
		internal object CurrentValue;
		internal bool IsStarted;
		internal int State;

		[System.Diagnostics.DebuggerHidden]
		public ProfileLoadIterator()
		{
		}

		public void ResetState()
		{
			// This and every other reset-style member here throws NotSupportedException, so the
			// iterator cannot be restarted once State has left 0.
			throw new NotSupportedException();
		}

		public void ResetPosition()
		{
			throw new NotSupportedException();
		}

		private object ReadCurrentOne()
		{
			return CurrentValue;
		}

		private object ReadCurrentTwo()
		{
			return CurrentValue;
		}

		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return CurrentValue;
			}
		}

		private object ReadCurrentThree()
		{
			return CurrentValue;
		}

		/// <summary>
		/// The friend branch unboxes a dictionary value with a (uint) cast. That value must be a
		/// boxed uint: a missing key throws KeyNotFoundException and any other boxed type throws
		/// InvalidCastException.
		/// </summary>
		public bool RequestEndTime()
		{
			int previousState = State;
			State = -1;
			if (previousState == 0)
			{
				Hashtable request = new Hashtable();
				request["recordID"] = UserSession.CurrentSession;
				uint userId = 0u;
				// If the key is present, the target is a friend and its id becomes TargetUserId;
				// otherwise the current session id is the target and TargetUserId is left
				// unchanged.
				if (Params.ContainsKey("skinshipPoint3"))
				{
					Owner.ProfileType = ProfileMode.Friend;
					userId = (uint)Params["%"];
					Owner.TargetUserId = userId;
					CommonUI.ShowTitle(CommonUI.TitleKind.Profile, TextLocalizer.GetText(TextKeys.FriendProfileTitle));
				}
				else
				{
					Owner.ProfileType = ProfileMode.User;
					userId = UserSession.CurrentSession;
					CommonUI.ShowTitle(CommonUI.TitleKind.Battle, TextLocalizer.GetText(TextKeys.MyProfileTitle));
				}
				request["yellow"] = userId;
				// On reply, StartRoutineFromEndTime starts GetProfilePageInfo on the owner, so
				// that runs as a separate coroutine outside this iterator.
				Api.Request("end_time", request, StartRoutineFromEndTime, Owner.CreateEmptyRoutine, true);
			}
			return true;
		}

		/// <summary>
		/// Same one-shot pattern as RequestEndTime, with different request and parameter keys and a
		/// different title kind.
		/// </summary>
		public bool RequestPresentList()
		{
			int previousState = State;
			State = -1;
			if (previousState == 0)
			{
				Hashtable request = new Hashtable();
				request["presentList"] = UserSession.CurrentSession;
				uint userId = 0u;
				if (Params.ContainsKey("アプリを終了しますか？"))
				{
					Owner.ProfileType = ProfileMode.Friend;
					userId = (uint)Params["Base Layer.PersonalMAP"];
					Owner.TargetUserId = userId;
					CommonUI.ShowTitle(CommonUI.TitleKind.Gacha, TextLocalizer.GetText(TextKeys.FriendProfileTitle));
				}
				else
				{
					Owner.ProfileType = ProfileMode.User;
					userId = UserSession.CurrentSession;
					CommonUI.ShowTitle(CommonUI.TitleKind.Profile, TextLocalizer.GetText(TextKeys.MyProfileTitle));
				}
				request["#b4b4b4ff"] = userId;
				Api.Request("not applicable", request, StartRoutineFromEndTime, Owner.CreateEmptyRoutine, true);
			}
			return true;
		}

		/// <summary>
		/// This and the three other StartRoutineFrom* methods have the same body; each forwards the
		/// raw response to GetProfilePageInfo.
		/// </summary>
		internal void StartRoutineFromEndTime(object response)
		{
			Owner.StartCoroutine(Owner.GetProfilePageInfo(response));
		}

		internal void StartRoutineFromFriendList(object response)
		{
			Owner.StartCoroutine(Owner.GetProfilePageInfo(response));
		}

		public void ClearState()
		{
			throw new NotSupportedException();
		}

		private object ReadCurrentFour()
		{
			return CurrentValue;
		}

		public void RestartIteration()
		{
			throw new NotSupportedException();
		}

		public void SkipStep()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Here userId starts at 1 instead of 0, but both branches overwrite it before it is sent.
		/// </summary>
		public bool RequestAlbumAdd()
		{
			int previousState = State;
			State = -1;
			if (previousState == 0)
			{
				Hashtable request = new Hashtable();
				request["album/addAlbum"] = UserSession.CurrentSession;
				uint userId = 1u;
				if (Params.ContainsKey("deviceName"))
				{
					Owner.ProfileType = ProfileMode.Friend;
					userId = (uint)Params["0000"];
					Owner.TargetUserId = userId;
					CommonUI.ShowTitle(CommonUI.TitleKind.Battle, TextLocalizer.GetText(TextKeys.FriendProfileTitle));
				}
				else
				{
					Owner.ProfileType = ProfileMode.Friend;
					userId = UserSession.CurrentSession;
					CommonUI.ShowTitle(CommonUI.TitleKind.Relation, TextLocalizer.GetText(TextKeys.MyProfileTitle));
				}
				request["deckID"] = userId;
				Api.Request("story_name", request, StartRoutineFromEndTime, Owner.CreateEmptyRoutine, true);
			}
			return true;
		}

		private object ReadCurrentFive()
		{
			return CurrentValue;
		}

		private object ReadCurrentSix()
		{
			return CurrentValue;
		}

		public void SeekPosition()
		{
			throw new NotSupportedException();
		}

		public void RewindIteration()
		{
			throw new NotSupportedException();
		}

		public void ResetCursor()
		{
			throw new NotSupportedException();
		}

		private object ReadCurrentSeven()
		{
			return CurrentValue;
		}

		private object ReadCurrentEight()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Uses ButtonSpriteFormat as the request path, where the other request methods use string
		/// literals.
		/// </summary>
		public bool RequestFriendLimit()
		{
			int previousState = State;
			State = -1;
			if (previousState == 0)
			{
				Hashtable request = new Hashtable();
				request["friend_follower_limit"] = UserSession.CurrentSession;
				uint userId = 0u;
				if (Params.ContainsKey("option_itemlist_date_limit"))
				{
					Owner.ProfileType = ProfileMode.Friend;
					userId = (uint)Params["eventRaid/allReward"];
					Owner.TargetUserId = userId;
					CommonUI.ShowTitle(CommonUI.TitleKind.Other, TextLocalizer.GetText(TextKeys.FriendProfileTitle));
				}
				else
				{
					Owner.ProfileType = ProfileMode.User;
					userId = UserSession.CurrentSession;
					CommonUI.ShowTitle(CommonUI.TitleKind.Story, TextLocalizer.GetText(TextKeys.MyProfileTitle));
				}
				request["cardStatus"] = userId;
				Api.Request(ButtonSpriteFormat, request, StartRoutineFromEndTime, Owner.CreateEmptyRoutine, true);
			}
			return true;
		}

		public void ResetBuffer()
		{
			throw new NotSupportedException();
		}

		private object ReadCurrentNine()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Has no body, as does ClearResources; the iterator holds nothing to release.
		/// </summary>
		public void ReleaseResources()
		{
		}

		/// <summary>
		/// Same one-shot pattern; this is the only request in the class sent with false as the last
		/// argument to Api.Request.
		/// </summary>
		public bool RequestBlocks()
		{
			int previousState = State;
			State = -1;
			if (previousState == 0)
			{
				Hashtable request = new Hashtable();
				request["\n"] = UserSession.CurrentSession;
				uint userId = 0u;
				if (Params.ContainsKey("DeleteDirectory"))
				{
					Owner.ProfileType = ProfileMode.Friend;
					userId = (uint)Params["データ引き継ぎ"];
					Owner.TargetUserId = userId;
					CommonUI.ShowTitle(CommonUI.TitleKind.Gacha, TextLocalizer.GetText(TextKeys.FriendProfileTitle));
				}
				else
				{
					Owner.ProfileType = ProfileMode.User;
					userId = UserSession.CurrentSession;
					CommonUI.ShowTitle(CommonUI.TitleKind.Other, TextLocalizer.GetText(TextKeys.MyProfileTitle));
				}
				request["getAvailableBlocks"] = userId;
				Api.Request("]", request, StartRoutineFromEndTime, Owner.CreateEmptyRoutine, false);
			}
			return true;
		}

		public void ClearResources()
		{
		}

		/// <summary>
		/// Same one-shot pattern, but it returns false where the other request methods return true.
		/// </summary>
		public bool RequestQuestList()
		{
			int previousState = State;
			State = -1;
			if (previousState == 0)
			{
				Hashtable request = new Hashtable();
				request["questListType"] = UserSession.CurrentSession;
				uint userId = 0u;
				if (Params.ContainsKey("UnionID "))
				{
					Owner.ProfileType = ProfileMode.Friend;
					userId = (uint)Params["deviceCd"];
					Owner.TargetUserId = userId;
					CommonUI.ShowTitle(CommonUI.TitleKind.Profile, TextLocalizer.GetText(TextKeys.FriendProfileTitle));
				}
				else
				{
					Owner.ProfileType = ProfileMode.User;
					userId = UserSession.CurrentSession;
					CommonUI.ShowTitle(CommonUI.TitleKind.Battle, TextLocalizer.GetText(TextKeys.MyProfileTitle));
				}
				request["editing_card_List"] = userId;
				Api.Request("min_level", request, StartRoutineFromEndTime, Owner.CreateEmptyRoutine, true);
			}
			return false;
		}

		public void ResetTarget()
		{
			throw new NotSupportedException();
		}

		private object ReadCurrentTen()
		{
			return CurrentValue;
		}

		/// <summary>
		/// StartRoutineFromPresent and StartRoutineFromStory match StartRoutineFromEndTime, but the
		/// request methods shown pass only StartRoutineFromEndTime to Api.Request.
		/// </summary>
		internal void StartRoutineFromPresent(object response)
		{
			Owner.StartCoroutine(Owner.GetProfilePageInfo(response));
		}

		private object ReadCurrentEleven()
		{
			return CurrentValue;
		}

		private object ReadCurrentTwelve()
		{
			return CurrentValue;
		}

		internal void StartRoutineFromStory(object response)
		{
			Owner.StartCoroutine(Owner.GetProfilePageInfo(response));
		}

		public void ResetProgress()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same one-shot pattern: the "popup_autoedit_title" key selects the friend branch and the
		/// album title kind.
		/// </summary>
		public bool RequestCharaData()
		{
			int previousState = State;
			State = -1;
			if (previousState == 0)
			{
				Hashtable request = new Hashtable();
				request["charaID"] = UserSession.CurrentSession;
				uint userId = 0u;
				if (Params.ContainsKey("popup_autoedit_title"))
				{
					Owner.ProfileType = ProfileMode.Friend;
					userId = (uint)Params["."];
					Owner.TargetUserId = userId;
					CommonUI.ShowTitle(CommonUI.TitleKind.Album, TextLocalizer.GetText(TextKeys.FriendProfileTitle));
				}
				else
				{
					Owner.ProfileType = ProfileMode.User;
					userId = UserSession.CurrentSession;
					CommonUI.ShowTitle(CommonUI.TitleKind.Battle, TextLocalizer.GetText(TextKeys.MyProfileTitle));
				}
				request["skinship_magic_quartz_blue"] = userId;
				Api.Request("nonce", request, StartRoutineFromEndTime, Owner.CreateEmptyRoutine, true);
			}
			return true;
		}

		private object ReadCurrentThirteen()
		{
			return CurrentValue;
		}
	}
}
