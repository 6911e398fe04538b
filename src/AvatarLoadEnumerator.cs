using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class FriendListMenu : BaseMenu
{
	/// <summary>
	/// Loads the card avatars of friends[start] up to friends[end - 1] into the follow list's
	/// avatars (follow true) or the follower list's, keeping each resource id for release. Each
	/// avatar that arrives raises PageLoaded (follow) or ListRefreshed (follower), so rows waiting
	/// on it refresh. The routine ends when every requested avatar has answered.
	/// </summary>
	private IEnumerator LoadAvatarsRoutine(List<UserProfileRecord> friends, int start, int end, bool follow)
	{
		Sprite[] sprites = follow ? followListSprites : followerSprites;
		int pending = 0;
		for (int i = Math.Max(start, 0); i < Math.Min(end, friends.Count); i++)
		{
			int index = i;
			pending++;
			StartCoroutine(SpriteLoader.LoadSpriteById(friends[i].GetCardId(), delegate(ulong id, ResourceHandle handle, Sprite sprite)
			{
				pending--;
				pendingImageIds.Add(id);
				if (sprites != null && index < sprites.Length)
				{
					sprites[index] = sprite;
				}
				Action loaded = follow ? this.PageLoaded : this.ListRefreshed;
				if (loaded != null)
				{
					loaded();
				}
			}));
		}
		while (pending > 0)
		{
			yield return null;
		}
	}

	/// <summary>
	/// Base of the avatar loaders that the list routines start or wait on: runs the steps that
	/// CreateSteps gives, one yield at a time.
	/// </summary>
	private abstract class AvatarLoadSteps : IEnumerator, IDisposable, IEnumerator<object>
	{
		private IEnumerator steps;

		private object current;

		private bool disposed;

		protected abstract IEnumerator CreateSteps();

		public bool MoveNext()
		{
			if (disposed)
			{
				return false;
			}
			if (steps == null)
			{
				steps = CreateSteps();
			}
			bool running = steps.MoveNext();
			current = running ? steps.Current : null;
			return running;
		}

		object IEnumerator.Current
		{
			get
			{
				return current;
			}
		}

		object IEnumerator<object>.Current
		{
			get
			{
				return current;
			}
		}

		public void Dispose()
		{
			disposed = true;
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Loads the follow list's avatars from StartIndex to the end, after the first page.
	/// </summary>
	private sealed class AvatarLoadEnumerator : AvatarLoadSteps
	{
		internal int StartIndex;

		internal List<UserProfileRecord> Friends;

		internal FriendListMenu Owner;

		protected override IEnumerator CreateSteps()
		{
			return Owner.LoadAvatarsRoutine(Friends, StartIndex, Friends.Count, true);
		}
	}
}
