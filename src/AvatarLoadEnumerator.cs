using System;
using System.Collections;
using System.Collections.Generic;

public partial class FriendListMenu : BaseMenu
{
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
	/// Loads the follow list's avatars from StartIndex to the end, after the first page
	/// (FetchImages).
	/// </summary>
	private sealed class AvatarLoadEnumerator : AvatarLoadSteps
	{
		internal int StartIndex;

		internal List<UserProfileRecord> Friends;

		internal FriendListMenu Owner;

		protected override IEnumerator CreateSteps()
		{
			return Owner.FetchImages(StartIndex, Friends);
		}
	}
}
