/*
 * Loads the friend list step by step as a hand-written iterator, where State records which step
 * the next MoveNext call resumes at. It builds the owner's list data from Source, then yields a
 * routine for followed users, one for followers, and finally a tutorial routine. After each list
 * routine finishes, the next call starts a follow-up coroutine on Owner. A null list is skipped,
 * moving to the next step.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public partial class FriendListMenu : BaseMenu
{
	private sealed partial class FollowListRoutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		public FollowListRoutine()
		{
		}

		object IEnumerator.Current
		{
			get
			{
				return CurrentValue2;
			}
		}

		object IEnumerator<object>.Current
		{
			get
			{
				return CurrentValue2;
			}
		}

		public bool MoveNext()
		{
			int step = State;
			// State is cleared first, so a call that stores no new step ends the sequence.
			State = -1;

			if (step == 0)
			{
				if (Source == null)
				{
					return false;
				}
				Owner.friendListData = new FriendListData(Source);
				if (Owner.friendListData == null)
				{
					return false;
				}
				Owner.pendingImageIds = new List<ulong>();
				if (Owner.friendListData.FollowItems != null)
				{
					Owner.followListSprites = new Sprite[Owner.friendListData.FollowItems.Count];
					CurrentValue2 = Owner.CreateRefreshRoutine(PageSize, Owner.SortList(Owner.friendListData.FollowItems));
					if (!Completed)
					{
						State = 1;
					}
					return true;
				}
			}
			else if (step == 1)
			{
				// Runs after the followed-list routine finishes, then falls through to the
				// follower block.
				Owner.StartCoroutine(Owner.CreateSelectRoutine(PageSize, Owner.SortList(Owner.friendListData.FollowItems)));
			}
			else if (step == 2)
			{
				Owner.StartCoroutine(Owner.CreateAppendRoutine(PageSize, Owner.SortList(Owner.friendListData.FollowerItems)));
			}
			else
			{
				return false;
			}

			// Step 2 skips this block so followers load only once.
			if (step != 2 && Owner.friendListData.FollowerItems != null)
			{
				Owner.followerSprites = new Sprite[Owner.friendListData.FollowerItems.Count];
				CurrentValue2 = Owner.CreatePageRoutineAlt(PageSize, Owner.SortList(Owner.friendListData.FollowerItems));
				if (!Completed)
				{
					State = 2;
				}
				return true;
			}

			// Storing State 3 makes the following call return false.
			CurrentValue2 = Owner.CreateTutorialRoutine(new Action(ShowTitleAndFadeIn));
			if (!Completed)
			{
				State = 3;
			}
			return true;
		}

		public void Dispose()
		{
			Completed = true;
			// With State at -1, every later MoveNext returns false.
			State = -1;
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}

		private static void RunStoryCorrelationTutorial()
		{
			TutorialManager.SeccondTutorialRun(TutorialManager.GuardStep.StoryCorrelation, null);
		}
	}
}
