/*
 * Shows a two-tab list of user profiles, a follow list and a follower list, which are fetched once
 * by Init from the "friend/followList" request. The response goes to FollowListRoutine, a stepwise
 * enumerator that builds FriendListData, sorts each list and hands it to loader routines, then
 * shows the title and fades the screen in. Almost every helper reads currentTab (1 selects the
 * follow list, any other value the follower list) to choose the list, sort field, sort order,
 * sprite array and count text it works on. Sorting or reversing builds a new list, stores it with
 * SetCurrentList and starts a populator coroutine over it. Every navigation button fades out first
 * and loads the next menu scene from the fade callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public partial class FriendListMenu : BaseMenu
{
	private sealed partial class FollowListRoutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Raw response object from the follow-list request; a null here ends the routine at its
		/// first step.
		/// </summary>
		internal object Source;

		/// <summary>
		/// Menu whose fields this routine fills (friendListData, sprite arrays, pendingImageIds)
		/// and whose factory methods build the nested routines.
		/// </summary>
		internal FriendListMenu Owner;

		/// <summary>
		/// Routine that the current step hands back to be waited on; every Current-style getter
		/// below returns this same value.
		/// </summary>
		internal object CurrentValue2;

		/// <summary>
		/// When true, Advance leaves State at -1 after a step, so any later call falls to the
		/// default branch and does nothing.
		/// </summary>
		internal bool Completed;

		/// <summary>
		/// Step marker: 0 is the first step, and 1, 2 and 4 are set after a nested routine has been
		/// queued; -1 means running or finished.
		/// </summary>
		internal int State;

		/// <summary>
		/// Shared by all instances and filled on first use, so every fade-in reuses one delegate
		/// instead of allocating a new one.
		/// </summary>
		private static Action cachedCallback;

		private object GetCurrentValue()
		{
			return CurrentValue2;
		}

		private object GetCurrentValueA()
		{
			return CurrentValue2;
		}

		private object GetCurrentValueB()
		{
			return CurrentValue2;
		}

		/// <summary>
		/// Runs one step per call. Step 0 parses the response and queues the follow-list loader,
		/// step 1 starts the follow-list select routine, and step 2 starts the follower append
		/// routine. The code after the switch queues the follower page routine when follower data
		/// exists, and otherwise queues the tutorial routine that ends in ShowTitleAndFadeIn.
		/// </summary>
		public bool Advance()
		{
			uint num = (uint)State;
			// Cleared before the switch so a step that throws or completes is never run twice;
			// each branch sets the next State itself.
			State = -1;
			switch (num)
			{
			case 0u:
				if (Source == null)
				{
					return false;
				}
				Owner.friendListData = new FriendListData(Source);
				if (Owner.friendListData == null)
				{
					return false;
				}
				// Started empty here; CancelPendingImages releases whatever IDs have been added to
				// it by the time the menu is destroyed.
				Owner.pendingImageIds = new List<ulong>();
				if (Owner.friendListData.GetFollowItemsC() != null)
				{
					// The sprite array is sized once from the list count, so each row can fill its
					// own slot by index as its avatar arrives.
					Owner.followListSprites = new Sprite[Owner.friendListData.GetFollowItemsA().Count];
					CurrentValue2 = Owner.CreateFollowerRefreshRoutine(35, Owner.SortList(Owner.friendListData.GetFollowItemsA()));
					if (!Completed)
					{
						State = 1;
					}
					return false;
				}
				// Reached when there are no follow items; falls through to the follower check
				// below, which skips steps 1 and 2 for the follow side.
				break;
			case 1u:
				Owner.StartCoroutine(Owner.CreateSelectRoutine(-46, Owner.SortList(Owner.friendListData.GetFollowItemsC())));
				// After this break, control also runs the follower check, so step 1 both starts
				// the follow routine and queues the follower one.
				break;
			case 2u:
				Owner.StartCoroutine(Owner.CreateAppendRoutine(-87, Owner.SortList(Owner.friendListData.GetFollowerItemsA())));
				// The follower side always ends here: once its append routine is started, the
				// tutorial routine is queued as the final step.
				CurrentValue2 = Owner.CreateTutorialRoutine(ShowTitleAndFadeIn);
				if (!Completed)
				{
					State = 4;
				}
				return false;
			default:
				return false;
			}
			// Shared tail of step 0 (no follow items) and step 1. Example: if both lists exist,
			// the steps run 0, 1, 2, then 4; if neither exists, step 0 goes straight to 4.
			if (Owner.friendListData.GetFollowerItemsA() != null)
			{
				Owner.followerSprites = new Sprite[Owner.friendListData.GetFollowerItemsA().Count];
				CurrentValue2 = Owner.CreatePageRoutine(-87, Owner.SortList(Owner.friendListData.FollowerItems));
				if (!Completed)
				{
					State = 2;
				}
				return false;
			}
			CurrentValue2 = Owner.CreateTutorialRoutine(ShowTitleAndFadeIn);
			if (!Completed)
			{
				State = 4;
			}
			return false;
		}

		/// <summary>
		/// Sets State to -1, so the next Advance hits the default branch and returns false without
		/// touching the menu.
		/// </summary>
		public void ResetState()
		{
			Completed = false;
			State = -1;
		}

		public void ClearState()
		{
			Completed = false;
			State = -1;
		}

		private static void RunSecondFriendTutorial()
		{
			TutorialManager.SeccondTutorialRun(TutorialManager.GuardStep.Friend, null);
		}

		private static void RunFriendTutorial()
		{
			TutorialManager.SeccondTutorialRun(TutorialManager.GuardStep.Friend, null);
		}

		/// <summary>
		/// Final step of the load: sets up the common header, then fades in and runs the friend
		/// tutorial step once the fade finishes.
		/// </summary>
		internal void ShowTitleAndFadeIn()
		{
			Owner.ShowListTitleAndHome();
			if (cachedCallback == null)
			{
				cachedCallback = RunFriendTutorial;
			}
			ScreenManager.FadeIn(cachedCallback);
		}
	}

	[SerializeField]
	private Button m_FollowListBtn;

	[SerializeField]
	private Button m_FollowerListBtn;

	[SerializeField]
	private Image m_FollowListBtnImg;

	[SerializeField]
	private Image m_FollowerListBtnImg;

	[SerializeField]
	private Image m_UpDownSortBtnLblImg;

	[SerializeField]
	private ItemListCreator m_FollowList;

	[SerializeField]
	private UtilScrollRectSe m_FollowListScrollSe;

	[SerializeField]
	private ItemListCreator m_FollowerList;

	[SerializeField]
	private UtilScrollRectSe m_FollowerListScrollSe;

	[SerializeField]
	private UnityUIAtlas m_CommmonUIAtlas;

	[SerializeField]
	private RectTransform m_FriendListRectItem;

	[SerializeField]
	private Text m_FriendListEmptyLbl;

	[SerializeField]
	private Text m_FriendListCountDispLbl;

	[SerializeField]
	private Text m_FriendListCountHelpLbl;

	/// <summary>
	/// Count label text for each tab; RefreshView copies the one for the current tab into
	/// m_FriendListCountDispLbl.
	/// </summary>
	private string followListCountText;

	private string followerListCountText;

	/// <summary>
	/// Sort order per tab: 1 puts the highest level or latest login first, 2 the reverse.
	/// OnSortOrder toggles between the two.
	/// </summary>
	private int followSortOrder = 1;

	private int followerSortOrder = 1;

	/// <summary>
	/// Sort field per tab, cast to FriendSortKey in SortList; it is changed only by the sort popup
	/// through ApplySortField.
	/// </summary>
	private int followSortField = 1;

	private int followerSortField = 1;

	/// <summary>
	/// Tab selector read by almost every helper: 1 is the follow list and every other value, such
	/// as 2, is the follower list.
	/// </summary>
	private int currentTab = 1;

	private List<UserProfileRecord> followListItems = new List<UserProfileRecord>();

	private List<UserProfileRecord> followerListItems = new List<UserProfileRecord>();

	/// <summary>
	/// Formatted with OnStateName or OffStateName to give the atlas sprite names, such as
	/// "com_btn_tab_on", for the active and inactive tab.
	/// </summary>
	private const string TabSpriteFormat = "com_btn_tab_{0}";

	private FriendListData friendListData;

	private Sprite[] followListSprites;

	private Sprite[] followerSprites;

	/// <summary>
	/// IDs of images requested through SpriteLoader; null until FollowListRoutine has run its first
	/// step.
	/// </summary>
	private List<ulong> pendingImageIds;

	private const string CountFormat = "{0}/{1}";

	private const string OffStateName = "off";

	private const string OnStateName = "on";

	/// <summary>
	/// Stays false (the bool default) until RefreshView or RefreshPanelState runs, so OnFllowSelect
	/// ignores tab clicks before the first refresh.
	/// </summary>
	private bool isSelectionEnabled;

	private const int PageSize = 10;

	/// <summary>
	/// A 180° turn around the z axis flips the sort arrow to show order 2; order 1 resets the
	/// rotation to zero.
	/// </summary>
	private static readonly Vector3 flippedArrowRotation = new Vector3(0f, 0f, 180f);

	/// <summary>
	/// Both events are set to null in Init, so listeners left over from an earlier Init are
	/// dropped.
	/// </summary>
	private event Action PageLoaded;

	private event Action ListRefreshed;

	public void OpenSearchScreen()
	{
		SoundManager.PlaySE(8u, false);
		ScreenManager.FadeEnabled = true;
		ScreenManager.FadeOut(LoadFriendSearch);
	}

	/// <summary>
	/// Writes the list for the current tab. Callers must pass a list built for that same tab,
	/// because the tab is read again here rather than passed in.
	/// </summary>
	private void SetCurrentList(List<UserProfileRecord> items)
	{
		if (currentTab == 1)
		{
			followListItems = items;
		}
		else
		{
			followerListItems = items;
		}
	}

	public void ExitAndShowFooter()
	{
		base.OnExit();
		CommonUI.ShowFooter();
	}

	private ItemListCreator GetCurrentListCreator()
	{
		// Any currentTab value other than 1 picks the follower list creator.
		return (currentTab != 1) ? m_FollowerList : m_FollowList;
	}

	public override void OnExit()
	{
		base.OnExit();
		CommonUI.ShowFooter();
	}

	private IEnumerator CreatePageRoutine(int batchSize, List<UserProfileRecord> friends)
	{
		PageListRoutine routine = new PageListRoutine();
		routine.FriendEntries = friends;
		routine.BatchSize = batchSize;
		routine.Menu = this;
		return routine;
	}

	private void ApplySortMode(int mode)
	{
		if (currentTab == 1)
		{
			followSortField = mode;
		}
		else
		{
			followerSortField = mode;
		}
		// Nothing is re-sorted or redrawn when the current list is empty, but the new sort field
		// is still kept for the next load.
		if (GetCurrentList().Count != 0)
		{
			List<UserProfileRecord> sorted = SortList(GetCurrentList());
			SetCurrentList(sorted);
			StartCoroutine(CreateListUpdateRoutine(sorted));
		}
	}

	[DebuggerHidden]
	private IEnumerator CreateRefreshRoutine(int batchSize, List<UserProfileRecord> friends)
	{
		AvatarLoadWrapper routine = new AvatarLoadWrapper();
		routine.Entries = friends;
		routine.BatchSize = batchSize;
		routine.Menu = this;
		return routine;
	}

	[DebuggerHidden]
	private IEnumerator CreateListUpdateRoutine(List<UserProfileRecord> friends)
	{
		FriendListPopulator routine = new FriendListPopulator();
		routine.Friends = friends;
		routine.Menu = this;
		return routine;
	}

	[DebuggerHidden]
	private IEnumerator CreateTutorialRoutine(Action onComplete)
	{
		FollowListEnumerator routine = new FollowListEnumerator();
		routine.OnComplete = onComplete;
		routine.Menu = this;
		return routine;
	}

	/// <summary>
	/// Resets listeners and locks the back key for the friend tutorial step, then requests the
	/// follow list for the current session. A response starts FollowListRoutine; otherwise the
	/// request is given CreateEmptyRoutine as its other routine factory.
	/// </summary>
	public override void Init(Dictionary<string, object> parameters)
	{
		base.Init(parameters);
		this.PageLoaded = null;
		this.ListRefreshed = null;
		TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.GuardStep.Friend);
		Hashtable hashtable = new Hashtable();
		hashtable["userID"] = UserSession.CurrentSession;
		Api.Request("friend/followList", hashtable, new Action<object>(delegate(object response)
		{
			StartCoroutine(CreateFollowListRoutine(response));
		}), new Func<IEnumerator>(CreateEmptyRoutine), true);
	}

	[DebuggerHidden]
	private IEnumerator CreateSelectRoutine(int startIndex, List<UserProfileRecord> friends)
	{
		AvatarLoadEnumerator routine = new AvatarLoadEnumerator();
		routine.StartIndex = startIndex;
		routine.Friends = friends;
		routine.Owner = this;
		return routine;
	}

	public void OnSortPopup()
	{
		SoundManager.PlaySE(2u, false);
		int sortField = 1;
		if (currentTab == 1)
		{
			sortField = followSortField;
		}
		else
		{
			sortField = followerSortField;
		}
		// ApplySortField is called with whatever field the user picks in the popup, which opens on
		// the current tab's field.
		PopupManager.ShowPopupFriendListSort(TextLocalizer.GetText(TextKeys.JDFELBPPMEH, string.Empty), sortField, ApplySortField);
	}

	public void OnHome()
	{
		SoundManager.PlaySE(2u, false);
		ScreenManager.FadeEnabled = true;
		ScreenManager.FadeOut(LoadMainMenu);
	}

	/// <summary>
	/// Does no bounds check: an index past the array throws IndexOutOfRangeException, and a call
	/// before the array is allocated throws NullReferenceException.
	/// </summary>
	private Sprite GetFollowerSprite(int index)
	{
		return followerSprites[index];
	}

	/// <summary>
	/// Releases every image ID requested so far; it is safe to call before loading has started,
	/// because a null list is skipped.
	/// </summary>
	private void CancelPendingImages()
	{
		if (pendingImageIds != null)
		{
			for (int i = 0; i < pendingImageIds.Count; i++)
			{
				SpriteLoader.ReleaseResource(pendingImageIds[i]);
			}
		}
	}

	/// <summary>
	/// Builds a reversed copy rather than reversing in place. Example: [A, B, C] becomes [C, B, A],
	/// which is stored for the current tab and redrawn.
	/// </summary>
	private void ReverseCurrentList()
	{
		if (GetCurrentList().Count != 0)
		{
			List<UserProfileRecord> list = new List<UserProfileRecord>();
			List<UserProfileRecord> list2 = GetCurrentList();
			for (int num = list2.Count - 1; num >= 0; num--)
			{
				list.Add(list2[num]);
			}
			SetCurrentList(list);
			StartCoroutine(CreateListUpdateRoutine(list));
		}
	}

	protected void HandleBackPress()
	{
		base.OnBack();
		ScreenManager.FadeEnabled = true;
		ScreenManager.FadeOutMedium(LoadMainMenuFromBack);
	}

	[DebuggerHidden]
	private IEnumerator CreateAppendRoutine(int startIndex, List<UserProfileRecord> friends)
	{
		IconLoadRoutine routine = new IconLoadRoutine();
		routine.StartIndex = startIndex;
		routine.FriendEntries = friends;
		routine.OwnerMenu = this;
		return routine;
	}

	private static void LoadMainMenu()
	{
		UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
	}

	private static void LoadFriendSearch()
	{
		UnitySceneManager.LoadMenu(SceneId.FriendSearchMenu, null, true);
	}

	public void ExitToHome()
	{
		SoundManager.PlaySE(3u, true);
		ScreenManager.FadeEnabled = false;
		ScreenManager.FadeOut(LoadMainMenu);
	}

	/// <summary>
	/// The chosen user's ID goes into the load parameters under "targetUserID" for the next menu,
	/// which is loaded after the fade-out.
	/// </summary>
	private void OpenUserProfile(uint userId)
	{
		SceneLoadContext context = new SceneLoadContext();
		context.Parameters = new Dictionary<string, object>();
		context.Parameters.Add("targetUserID", userId);
		ScreenManager.FadeEnabled = true;
		ScreenManager.FadeOut(context.NavigateLoadMenu8);
	}

	private IEnumerator CreateListRefreshRoutine(List<UserProfileRecord> friends)
	{
		FriendListPopulator routine = new FriendListPopulator();
		routine.Friends = friends;
		routine.Menu = this;
		return routine;
	}

	private Sprite GetFollowSprite(int index)
	{
		return followListSprites[index];
	}

	[DebuggerHidden]
	private IEnumerator CreateFollowListRoutine(object source)
	{
		FollowListRoutine routine = new FollowListRoutine();
		routine.Source = source;
		routine.Owner = this;
		return routine;
	}

	/// <summary>
	/// Lock-free removal: it builds a delegate without the handler and swaps it in only if the
	/// field still holds the value read; if another thread changed the field, it retries with the
	/// newer value.
	/// </summary>
	private void RemovePageLoaded(Action handler)
	{
		Action action = this.PageLoaded;
		Action action2;
		do
		{
			action2 = action;
			action = Interlocked.CompareExchange(ref this.PageLoaded, (Action)Delegate.Remove(action2, handler), action);
		}
		while ((object)action != action2);
	}

	public void OnUserSerach()
	{
		SoundManager.PlaySE(2u, false);
		ScreenManager.FadeEnabled = true;
		ScreenManager.FadeOut(LoadFriendSearch);
	}

	/// <summary>
	/// Same steps as RefreshView: it sets the labels for the current tab, shows that tab's list
	/// only when it has entries (otherwise the empty label), restyles the tabs and arrow, then
	/// allows tab clicks again.
	/// </summary>
	private void RefreshPanelState()
	{
		m_FriendListEmptyLbl.text = ((currentTab != 1) ? TextLocalizer.GetText(TextKeys.HMHIEDEEEIA, string.Empty) : TextLocalizer.GetText(TextKeys.CNNEGGAPGEK, string.Empty));
		m_FriendListCountHelpLbl.text = ((currentTab != 1) ? TextLocalizer.GetText(TextKeys.MHIKIGKJLGI, string.Empty) : TextLocalizer.GetText(TextKeys.ABLBIGMOEKP, string.Empty));
		m_FriendListCountDispLbl.text = ((currentTab != 1) ? followerListCountText : followListCountText);
		m_FollowList.gameObject.SetActive(currentTab == 1 && followListItems.Count != 0);
		m_FollowerList.gameObject.SetActive(currentTab != 1 && followerListItems.Count != 0);
		if (currentTab == 1)
		{
			m_FriendListEmptyLbl.gameObject.SetActive(followListItems.Count == 0);
		}
		else
		{
			m_FriendListEmptyLbl.gameObject.SetActive(followerListItems.Count == 0);
		}
		UpdateTabButtons();
		UpdateSortArrow();
		isSelectionEnabled = true;
	}

	private int GetSortOrder()
	{
		int result = 1;
		if (currentTab == 1)
		{
			result = followSortOrder;
		}
		else
		{
			result = followerSortOrder;
		}
		return result;
	}

	[DebuggerHidden]
	private IEnumerator CreatePageRoutineAlt(int batchSize, List<UserProfileRecord> friends)
	{
		PageListRoutine routine = new PageListRoutine();
		routine.FriendEntries = friends;
		routine.BatchSize = batchSize;
		routine.Menu = this;
		return routine;
	}

	/// <summary>
	/// Returns the stored list only when it has entries; otherwise it returns a new empty list, so
	/// changing the result of an empty tab never reaches the stored field.
	/// </summary>
	private List<UserProfileRecord> GetCurrentList()
	{
		List<UserProfileRecord> result = new List<UserProfileRecord>();
		if (currentTab == 1)
		{
			if (followListItems.Count != 0)
			{
				result = followListItems;
			}
		}
		else if (followerListItems.Count != 0)
		{
			result = followerListItems;
		}
		return result;
	}

	private void ReverseListItems()
	{
		if (GetCurrentList().Count != 0)
		{
			List<UserProfileRecord> list = new List<UserProfileRecord>();
			List<UserProfileRecord> list2 = GetCurrentList();
			for (int num = list2.Count - 1; num >= 0; num--)
			{
				list.Add(list2[num]);
			}
			SetCurrentList(list);
			StartCoroutine(CreateListUpdateRoutine(list));
		}
	}

	private int GetSortField()
	{
		int result = 1;
		if (currentTab == 1)
		{
			result = followSortField;
		}
		else
		{
			result = followerSortField;
		}
		return result;
	}

	[DebuggerHidden]
	private IEnumerator CreateEmptyRoutine()
	{
		return new EmptyListRoutine();
	}

	/// <summary>
	/// The active tab's button is disabled so it can't be pressed again; its image gets the "on"
	/// sprite and the other tab gets "off".
	/// </summary>
	private void UpdateTabButtons()
	{
		if (currentTab == 1)
		{
			m_FollowListBtn.enabled = false;
			m_FollowerListBtn.enabled = true;
			ImageExtensions.SetSpriteFromAtlas(m_FollowerListBtnImg, m_CommmonUIAtlas, string.Format(TabSpriteFormat, OffStateName), false);
			ImageExtensions.SetSpriteFromAtlas(m_FollowListBtnImg, m_CommmonUIAtlas, string.Format(TabSpriteFormat, OnStateName), false);
		}
		else
		{
			m_FollowerListBtn.enabled = false;
			m_FollowListBtn.enabled = true;
			ImageExtensions.SetSpriteFromAtlas(m_FollowListBtnImg, m_CommmonUIAtlas, string.Format(TabSpriteFormat, OffStateName), false);
			ImageExtensions.SetSpriteFromAtlas(m_FollowerListBtnImg, m_CommmonUIAtlas, string.Format(TabSpriteFormat, OnStateName), false);
		}
	}

	/// <summary>
	/// Called back by the sort popup. It stores the field for the current tab and, if that list has
	/// entries, sorts a copy, stores it and redraws.
	/// </summary>
	private void ApplySortField(int mode)
	{
		if (currentTab == 1)
		{
			followSortField = mode;
		}
		else
		{
			followerSortField = mode;
		}
		if (GetCurrentList().Count != 0)
		{
			List<UserProfileRecord> sorted = SortList(GetCurrentList());
			SetCurrentList(sorted);
			StartCoroutine(CreateListUpdateRoutine(sorted));
		}
	}

	private Sprite GetFollowSpriteByIndex(int index)
	{
		return followListSprites[index];
	}

	private IEnumerator CreateFollowerRefreshRoutine(int batchSize, List<UserProfileRecord> friends)
	{
		AvatarLoadWrapper routine = new AvatarLoadWrapper();
		routine.Entries = friends;
		routine.BatchSize = batchSize;
		routine.Menu = this;
		return routine;
	}

	/// <summary>
	/// Orders descending: second's value is compared against first's, so the later time sorts
	/// first.
	/// </summary>
	private static int CompareFriendsByKey(UserProfileRecord first, UserProfileRecord second)
	{
		return second.GetLoginTimeAlt3().CompareTo(first.GetLoginTimeUtc());
	}

	/// <summary>
	/// Lock-free add using the same compare-and-retry loop as RemovePageLoaded, combining the
	/// handler into ListRefreshed.
	/// </summary>
	private void AddListRefreshed(Action handler)
	{
		Action action = this.ListRefreshed;
		Action action2;
		do
		{
			action2 = action;
			action = Interlocked.CompareExchange(ref this.ListRefreshed, (Action)Delegate.Combine(action2, handler), action);
		}
		while ((object)action != action2);
	}

	private void UpdateSortArrow()
	{
		// Any order value other than 1 shows the flipped arrow.
		int num = GetSortOrder();
		if (num == 1)
		{
			m_UpDownSortBtnLblImg.transform.eulerAngles = Vector3.zero;
		}
		else
		{
			m_UpDownSortBtnLblImg.transform.eulerAngles = flippedArrowRotation;
		}
	}

	/// <summary>
	/// Ignored while isSelectionEnabled is false. Otherwise it switches tabs, redraws (which sets
	/// the flag back to true) and turns on the scroll sound for the newly shown list.
	/// </summary>
	public void OnFllowSelect(int tab)
	{
		if (isSelectionEnabled)
		{
			isSelectionEnabled = false;
			SoundManager.PlaySE(8u, false);
			currentTab = tab;
			RefreshView();
			if (currentTab == 1)
			{
				m_FollowListScrollSe.SeActive = true;
			}
			else
			{
				m_FollowerListScrollSe.SeActive = true;
			}
		}
	}

	protected override void OnBack()
	{
		base.OnBack();
		ScreenManager.FadeEnabled = true;
		ScreenManager.FadeOut(LoadMainMenuFromBack);
	}

	private static void LoadMainMenuFromBack()
	{
		UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
	}

	private int GetSortFieldValue()
	{
		int result = 1;
		if (currentTab == 1)
		{
			result = followSortField;
		}
		else
		{
			result = followerSortField;
		}
		return result;
	}

	private void ShowListTitleAndHome()
	{
		CommonUI.ShowTitle(CommonUI.TitleKind.Other, TextLocalizer.GetText(TextKeys.NDMMKHAHBFB, string.Empty));
		CommonUI.HideFooter();
		CommonUI.ShowHome();
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
	}

	private IEnumerator CreateFinishRoutine(Action onComplete)
	{
		FollowListEnumerator routine = new FollowListEnumerator();
		routine.OnComplete = onComplete;
		routine.Menu = this;
		return routine;
	}

	/// <summary>
	/// Toggles 1↔2 for the current tab, then reverses the already sorted list instead of sorting
	/// again; entries with equal keys also swap their relative order.
	/// </summary>
	public void OnSortOrder()
	{
		SoundManager.PlaySE(8u, false);
		if (currentTab == 1)
		{
			followSortOrder = ((followSortOrder == 1) ? 2 : 1);
		}
		else
		{
			followerSortOrder = ((followerSortOrder == 1) ? 2 : 1);
		}
		UpdateSortArrow();
		ReverseCurrentList();
	}

	private void RefreshView()
	{
		m_FriendListEmptyLbl.text = ((currentTab != 1) ? TextLocalizer.GetText(TextKeys.HMHIEDEEEIA, string.Empty) : TextLocalizer.GetText(TextKeys.CNNEGGAPGEK, string.Empty));
		m_FriendListCountHelpLbl.text = ((currentTab != 1) ? TextLocalizer.GetText(TextKeys.MHIKIGKJLGI, string.Empty) : TextLocalizer.GetText(TextKeys.ABLBIGMOEKP, string.Empty));
		m_FriendListCountDispLbl.text = ((currentTab != 1) ? followerListCountText : followListCountText);
		m_FollowList.gameObject.SetActive(currentTab == 1 && followListItems.Count != 0);
		m_FollowerList.gameObject.SetActive(currentTab != 1 && followerListItems.Count != 0);
		if (currentTab == 1)
		{
			m_FriendListEmptyLbl.gameObject.SetActive(followListItems.Count == 0);
		}
		else
		{
			m_FriendListEmptyLbl.gameObject.SetActive(followerListItems.Count == 0);
		}
		UpdateTabButtons();
		UpdateSortArrow();
		isSelectionEnabled = true;
	}

	/// <summary>
	/// Sorts a copy, so the caller's list is left untouched. Order 1 is descending: for levels 5
	/// and 12, right.Level - left.Level gives 7 &gt; 0, so 12 comes first. Order 2 is ascending. A
	/// field matching neither case returns the copy in its original order. List.Sort is not stable,
	/// so equal keys may swap.
	/// </summary>
	private List<UserProfileRecord> SortList(List<UserProfileRecord> friends)
	{
		List<UserProfileRecord> list = new List<UserProfileRecord>(friends);
		int num = GetSortField();
		int num2 = GetSortOrder();
		switch ((FriendSortKey)num)
		{
		case FriendSortKey.USER_LEVEL:
			if (num2 == 1)
			{
				list.Sort((UserProfileRecord left, UserProfileRecord right) => right.Level - left.Level);
			}
			else
			{
				list.Sort((UserProfileRecord left, UserProfileRecord right) => left.Level - right.Level);
			}
			break;
		case FriendSortKey.LAST_LOGIN:
			if (num2 == 1)
			{
				list.Sort((UserProfileRecord left, UserProfileRecord right) => right.LoginTime.CompareTo(left.LoginTime));
			}
			else
			{
				list.Sort((UserProfileRecord left, UserProfileRecord right) => left.LoginTime.CompareTo(right.LoginTime));
			}
			break;
		}
		return list;
	}

	/// <summary>
	/// Releases requested images when the menu object is destroyed.
	/// </summary>
	private void OnDestroy()
	{
		CancelPendingImages();
	}

	// The list routines' other copies read the members above under these names.
	private FriendListData FriendData { get { return friendListData; } }
	private FriendListData friendData { get { return friendListData; } }
	private FriendListData m_FriendListData { get { return friendListData; } }
	private FriendListData ctrlSocial { get { return friendListData; } }
	/// <summary>
	/// These three follow the current tab; the aliases below each point at one fixed array
	/// regardless of tab.
	/// </summary>
	private Sprite[] FriendIcons { get { return (currentTab == 1) ? followListSprites : followerSprites; } }
	private Sprite[] FriendPortraits { get { return (currentTab == 1) ? followListSprites : followerSprites; } }
	private Sprite[] FriendSprites { get { return (currentTab == 1) ? followListSprites : followerSprites; } }
	private Sprite[] FollowIcons { get { return followListSprites; } }
	private Sprite[] itemIcons { get { return followListSprites; } }
	private Sprite[] targetFriend { get { return followListSprites; } }
	private Sprite[] FollowerIcons { get { return followerSprites; } }
	private Sprite[] targetFollow { get { return followerSprites; } }
	private List<UserProfileRecord> FollowEntries { get { return followListItems; } set { followListItems = value; } }
	private List<UserProfileRecord> followEntries { get { return followListItems; } set { followListItems = value; } }
	private List<UserProfileRecord> dicFriendList { get { return followListItems; } set { followListItems = value; } }
	private List<UserProfileRecord> PersonalFriendList { get { return followListItems; } set { followListItems = value; } }
	private List<UserProfileRecord> FollowerEntries { get { return followerListItems; } set { followerListItems = value; } }
	private List<UserProfileRecord> followerEntries { get { return followerListItems; } set { followerListItems = value; } }
	private List<UserProfileRecord> dicFollowList { get { return followerListItems; } set { followerListItems = value; } }
	private List<UserProfileRecord> FollowerList { get { return followerListItems; } set { followerListItems = value; } }
	private string FollowCountLabel { get { return followListCountText; } set { followListCountText = value; } }
	private string FollowNumText { get { return followListCountText; } set { followListCountText = value; } }
	private string friendCountText { get { return followListCountText; } set { followListCountText = value; } }
	private string CurrentFriendCountText { get { return followListCountText; } set { followListCountText = value; } }
	private string FollowerCountLabel { get { return followerListCountText; } set { followerListCountText = value; } }
	private string FollowerNumText { get { return followerListCountText; } set { followerListCountText = value; } }
	private string followerCountText { get { return followerListCountText; } set { followerListCountText = value; } }
	private string CurrentFollowerText { get { return followerListCountText; } set { followerListCountText = value; } }
	/// <summary>
	/// Adding subscribes the handler to both PageLoaded and ListRefreshed, so removing also takes
	/// it off both.
	/// </summary>
	private event Action IconsLoaded { add { AddIconLoadedListener(value); } remove { PageLoaded -= value; ListRefreshed -= value; } }
	private event Action PortraitsLoaded { add { AddIconLoadedListener(value); } remove { PageLoaded -= value; ListRefreshed -= value; } }
	private event Action SpritesLoaded { add { AddIconLoadedListener(value); } remove { PageLoaded -= value; ListRefreshed -= value; } }
	private event Action FollowIconsLoaded { add { PageLoaded += value; } remove { PageLoaded -= value; } }
	private event Action updateIconLoadCount { add { PageLoaded += value; } remove { PageLoaded -= value; } }
	private event Action FollowerIconsLoaded { add { ListRefreshed += value; } remove { ListRefreshed -= value; } }
	private event Action updateFollowIconLoadCount { add { ListRefreshed += value; } remove { ListRefreshed -= value; } }

	/// <summary>
	/// A row waiting for its avatar listens for both lists' avatar loads (PageLoaded for the follow
	/// list, ListRefreshed for the follower list); each time it re-reads its own slot, and keeps
	/// the first sprite that is there.
	/// </summary>
	private void AddIconLoadedListener(Action handler)
	{
		PageLoaded += handler;
		ListRefreshed += handler;
	}

	/// <summary>
	/// Same effect as AddIconLoadedListener: the handler is added to both events.
	/// </summary>
	private void AddIconsLoadedListener(Action handler) { AddIconLoadedListener(handler); }
	private void AddFollowIconLoadListener(Action handler) { PageLoaded += handler; }
	private void EnqueueFollowerIconLoad(Action handler) { ListRefreshed += handler; }
	private void OnFriendSelected(uint userId) { OpenUserProfile(userId); }
	private void OnClickFriendList(uint userId) { OpenUserProfile(userId); }
	private void OnFriendItemClicked(uint userId) { OpenUserProfile(userId); }
	private List<UserProfileRecord> BuildFriendEntries(List<UserProfileRecord> friends) { return SortList(friends); }
	private List<UserProfileRecord> SortEntries(List<UserProfileRecord> friends) { return SortList(friends); }
	private List<UserProfileRecord> DestroyLongDistanceFriends(List<UserProfileRecord> friends) { return SortList(friends); }
	private List<UserProfileRecord> GetDictionaryValue(List<UserProfileRecord> friends) { return SortList(friends); }
	private void UpdateView() { RefreshView(); }
	private void RefreshContent() { RefreshView(); }
	private void RefreshLayout() { RefreshView(); }
	private void RefreshListLayout() { RefreshView(); }
	private void RefreshListView() { RefreshView(); }
	/// <summary>
	/// Shortcuts for the two tab buttons: 1 selects the follow list and 2 the follower list.
	/// </summary>
	private void OnClickFollowListTab() { OnFllowSelect(1); }
	private void OnClickFollowerListTab() { OnFllowSelect(2); }
}
