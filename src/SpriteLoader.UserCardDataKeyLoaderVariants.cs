/*
 * Runs one form load for a cache key as a two-step enumerator. The first step resolves the
 * download path and query from SourcePath. If the file exists, it starts a load coroutine on the
 * resource manager and exposes that coroutine's handle as Current. If not, it reports an empty
 * result and releases the key. The second step releases the key. Every MoveNextLoad method runs
 * the same body over the same fields (State, closure, ResolvedPath, Query, Current, IsCancelled),
 * so they all advance one shared State. The flag methods set or clear IsCancelled and end the
 * sequence, and Reset and the UnsupportedCall methods throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

#pragma warning disable 1591
#pragma warning disable 414
public static partial class SpriteLoader
{
	private sealed partial class UserCardDataKeyLoader : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Advances the load by one step. It returns true only on the first step when the file
		/// exists, and false in every other case, including any call made once the sequence has
		/// finished.
		/// </summary>
		public bool MoveNextLoadPaused()
		{
			// State is copied and then set to -1 before any work, so an exception thrown inside a
			// step leaves the enumerator finished instead of repeating that step.
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				// Each first step builds a new closure and gives it this loader and the caller's
				// completion callback, so the callback handed to LoadFormWWW can reach both.
				closure = new FormLoadClosure();
				closure.Owner = this;
				closure.OnComplete = OnComplete;
				// ResolvedPath starts as SourcePath and Query as empty, and ResolveDownloadPaths
				// may overwrite either through its ref parameters. If it changes neither, the raw
				// source path is used with no query.
				ResolvedPath = SourcePath;
				Query = string.Empty;
				ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Query);
				closure.Result = null;
				// The existence check uses the same path, key and query that the load will use, so
				// the check and the load refer to the same resource.
				if (ResourceManager.IsFileExists(ResolvedPath, CacheKey, Query))
				{
					// The coroutine handle is yielded as Current so that the code driving this
					// enumerator waits for the load before calling MoveNext again. The closure's
					// callback is what receives the loaded form.
					Current = ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, CacheKey, Query, closure.OnFormReceived29));
					// Step 1 is armed only when IsCancelled is false. If it is already true, State
					// stays -1, the next call matches no case and returns false, and
					// ReleaseResource is not called on that path.
					if (!IsCancelled)
					{
						State = 1;
					}
					return true;
				}
				// When the file is missing, the callback gets two nulls. A caller must treat
				// (null, null) as "nothing loaded" instead of waiting for a later result.
				if (closure.OnComplete != null)
				{
					closure.OnComplete(null, null);
				}
				// On the missing-file path, the key is released at once because no second step
				// will run to release it.
				ReleaseResource(CacheKey);
				State = -1;
				break;
			// Runs after the coroutine yielded in step 0 has been waited on. Example: first call
			// with State 0, an existing file and IsCancelled false sets State to 1 and returns
			// true; second call releases CacheKey and returns false.
			case 1:
				ReleaseResource(CacheKey);
				State = -1;
				break;
			}
			return false;
		}

		/// <summary>
		/// Returns the same Current as both interface getters, which is the coroutine handle after
		/// a successful first step.
		/// </summary>
		private object CurrentValueA()
		{
			return Current;
		}

		/// <summary>
		/// Non-generic IEnumerator view of Current. Before the first MoveNext, and after a
		/// missing-file step, it holds whatever Current was set to earlier.
		/// </summary>
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return Current;
			}
		}

		private object CurrentValueB()
		{
			return Current;
		}

		/// <summary>
		/// Generic view of the same Current value, so code holding the object-typed enumerator sees
		/// the same handle.
		/// </summary>
		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return Current;
			}
		}

		private object CurrentValueC()
		{
			return Current;
		}

		/// <summary>
		/// Always throws NotSupportedException, so a caller reaching it gets an exception and no
		/// state changes.
		/// </summary>
		public void UnsupportedCallA()
		{
			throw new NotSupportedException();
		}

		public void UnsupportedCallB()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same two-step logic as MoveNextLoadPaused. Calling any MoveNextLoad method advances the
		/// one shared State, so mixing them does not restart the load.
		/// </summary>
		public bool MoveNextLoadActive()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				closure = new FormLoadClosure();
				closure.Owner = this;
				closure.OnComplete = OnComplete;
				ResolvedPath = SourcePath;
				Query = string.Empty;
				ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Query);
				closure.Result = null;
				if (ResourceManager.IsFileExists(ResolvedPath, CacheKey, Query))
				{
					Current = ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, CacheKey, Query, closure.OnFormReceived29));
					if (!IsCancelled)
					{
						State = 1;
					}
					return true;
				}
				if (closure.OnComplete != null)
				{
					closure.OnComplete(null, null);
				}
				ReleaseResource(CacheKey);
				State = -1;
				break;
			case 1:
				ReleaseResource(CacheKey);
				State = -1;
				break;
			}
			return false;
		}

		private object CurrentValueD()
		{
			return Current;
		}

		/// <summary>
		/// Same steps as the other MoveNextLoad methods. A call with State already at -1 returns
		/// false and does nothing.
		/// </summary>
		public bool MoveNextLoadFinished()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				closure = new FormLoadClosure();
				closure.Owner = this;
				closure.OnComplete = OnComplete;
				ResolvedPath = SourcePath;
				Query = string.Empty;
				ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Query);
				closure.Result = null;
				if (ResourceManager.IsFileExists(ResolvedPath, CacheKey, Query))
				{
					Current = ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, CacheKey, Query, closure.OnFormReceived29));
					if (!IsCancelled)
					{
						State = 1;
					}
					return true;
				}
				if (closure.OnComplete != null)
				{
					closure.OnComplete(null, null);
				}
				ReleaseResource(CacheKey);
				State = -1;
				break;
			case 1:
				ReleaseResource(CacheKey);
				State = -1;
				break;
			}
			return false;
		}

		private object CurrentValueE()
		{
			return Current;
		}

		/// <summary>
		/// Clears IsCancelled but also forces State to -1, so the sequence ends anyway. A later
		/// MoveNext returns false and does not start a load or release the key.
		/// </summary>
		public void ClearPausedFlag()
		{
			IsCancelled = false;
			State = -1;
		}

		/// <summary>
		/// Reset is not supported, so the load cannot be rerun through this instance. Running it
		/// again needs a new loader with State set to 0.
		/// </summary>
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		private object CurrentValueF()
		{
			return Current;
		}

		private object CurrentValueG()
		{
			return Current;
		}

		private object CurrentValueH()
		{
			return Current;
		}

		public void ClearPausedFlagAlt()
		{
			IsCancelled = false;
			State = -1;
		}

		private object CurrentValueI()
		{
			return Current;
		}

		private object CurrentValueJ()
		{
			return Current;
		}

		/// <summary>
		/// Identical to the other MoveNextLoad variants. Step 0 either yields a coroutine or
		/// finishes with a null callback and a release.
		/// </summary>
		public bool MoveNextLoadSkip()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				closure = new FormLoadClosure();
				closure.Owner = this;
				closure.OnComplete = OnComplete;
				ResolvedPath = SourcePath;
				Query = string.Empty;
				ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Query);
				closure.Result = null;
				if (ResourceManager.IsFileExists(ResolvedPath, CacheKey, Query))
				{
					Current = ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, CacheKey, Query, closure.OnFormReceived29));
					if (!IsCancelled)
					{
						State = 1;
					}
					return true;
				}
				if (closure.OnComplete != null)
				{
					closure.OnComplete(null, null);
				}
				ReleaseResource(CacheKey);
				State = -1;
				break;
			case 1:
				ReleaseResource(CacheKey);
				State = -1;
				break;
			}
			return false;
		}

		private object CurrentValueK()
		{
			return Current;
		}

		private object CurrentValueL()
		{
			return Current;
		}

		/// <summary>
		/// Same body as the other variants. The outcome depends only on State, IsCancelled and
		/// whether ResourceManager.IsFileExists reports the resolved file.
		/// </summary>
		public bool MoveNextLoadChecked()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				closure = new FormLoadClosure();
				closure.Owner = this;
				closure.OnComplete = OnComplete;
				ResolvedPath = SourcePath;
				Query = string.Empty;
				ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Query);
				closure.Result = null;
				if (ResourceManager.IsFileExists(ResolvedPath, CacheKey, Query))
				{
					Current = ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, CacheKey, Query, closure.OnFormReceived29));
					if (!IsCancelled)
					{
						State = 1;
					}
					return true;
				}
				if (closure.OnComplete != null)
				{
					closure.OnComplete(null, null);
				}
				ReleaseResource(CacheKey);
				State = -1;
				break;
			case 1:
				ReleaseResource(CacheKey);
				State = -1;
				break;
			}
			return false;
		}

		private object CurrentValueM()
		{
			return Current;
		}

		/// <summary>
		/// Sets IsCancelled and ends the sequence. If this runs while a step-0 coroutine is in
		/// flight, the next MoveNext finds State -1 and returns false without reaching the release
		/// in step 1.
		/// </summary>
		public void SetPausedFlag()
		{
			IsCancelled = true;
			State = -1;
		}

		private object CurrentValueN()
		{
			return Current;
		}

		/// <summary>
		/// Same two-step logic. After step 0 has already run, a second call finds State 1 or -1, so
		/// a new closure is never built twice for one successful run.
		/// </summary>
		public bool MoveNextLoadQueued()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				closure = new FormLoadClosure();
				closure.Owner = this;
				closure.OnComplete = OnComplete;
				ResolvedPath = SourcePath;
				Query = string.Empty;
				ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Query);
				closure.Result = null;
				if (ResourceManager.IsFileExists(ResolvedPath, CacheKey, Query))
				{
					Current = ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, CacheKey, Query, closure.OnFormReceived29));
					if (!IsCancelled)
					{
						State = 1;
					}
					return true;
				}
				if (closure.OnComplete != null)
				{
					closure.OnComplete(null, null);
				}
				ReleaseResource(CacheKey);
				State = -1;
				break;
			case 1:
				ReleaseResource(CacheKey);
				State = -1;
				break;
			}
			return false;
		}

		/// <summary>
		/// Same effect as ClearPausedFlag: IsCancelled becomes false and State becomes -1.
		/// </summary>
		public void ClearPausedFlagB()
		{
			IsCancelled = false;
			State = -1;
		}

		private object CurrentValueO()
		{
			return Current;
		}

		/// <summary>
		/// Same two-step logic as the other MoveNextLoad methods, sharing their fields.
		/// </summary>
		public bool MoveNextLoadDeferred()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				closure = new FormLoadClosure();
				closure.Owner = this;
				closure.OnComplete = OnComplete;
				ResolvedPath = SourcePath;
				Query = string.Empty;
				ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Query);
				closure.Result = null;
				if (ResourceManager.IsFileExists(ResolvedPath, CacheKey, Query))
				{
					Current = ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, CacheKey, Query, closure.OnFormReceived29));
					if (!IsCancelled)
					{
						State = 1;
					}
					return true;
				}
				if (closure.OnComplete != null)
				{
					closure.OnComplete(null, null);
				}
				ReleaseResource(CacheKey);
				State = -1;
				break;
			case 1:
				ReleaseResource(CacheKey);
				State = -1;
				break;
			}
			return false;
		}

		/// <summary>
		/// Despite its name, this does not loop back to step 0. After step 1 or any finish, State
		/// is -1 and the call returns false.
		/// </summary>
		public bool MoveNextLoadRetry()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				closure = new FormLoadClosure();
				closure.Owner = this;
				closure.OnComplete = OnComplete;
				ResolvedPath = SourcePath;
				Query = string.Empty;
				ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Query);
				closure.Result = null;
				if (ResourceManager.IsFileExists(ResolvedPath, CacheKey, Query))
				{
					Current = ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, CacheKey, Query, closure.OnFormReceived29));
					if (!IsCancelled)
					{
						State = 1;
					}
					return true;
				}
				if (closure.OnComplete != null)
				{
					closure.OnComplete(null, null);
				}
				ReleaseResource(CacheKey);
				State = -1;
				break;
			case 1:
				ReleaseResource(CacheKey);
				State = -1;
				break;
			}
			return false;
		}

		/// <summary>
		/// Same body. Its first call on a fresh loader resolves the paths and checks the file
		/// exactly as the other variants do.
		/// </summary>
		public bool MoveNextLoadHold()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				closure = new FormLoadClosure();
				closure.Owner = this;
				closure.OnComplete = OnComplete;
				ResolvedPath = SourcePath;
				Query = string.Empty;
				ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Query);
				closure.Result = null;
				if (ResourceManager.IsFileExists(ResolvedPath, CacheKey, Query))
				{
					Current = ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, CacheKey, Query, closure.OnFormReceived29));
					if (!IsCancelled)
					{
						State = 1;
					}
					return true;
				}
				if (closure.OnComplete != null)
				{
					closure.OnComplete(null, null);
				}
				ReleaseResource(CacheKey);
				State = -1;
				break;
			case 1:
				ReleaseResource(CacheKey);
				State = -1;
				break;
			}
			return false;
		}

		/// <summary>
		/// Same two-step logic, reading and writing the same State, Current and closure fields.
		/// </summary>
		public bool MoveNextLoadMixed()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				closure = new FormLoadClosure();
				closure.Owner = this;
				closure.OnComplete = OnComplete;
				ResolvedPath = SourcePath;
				Query = string.Empty;
				ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Query);
				closure.Result = null;
				if (ResourceManager.IsFileExists(ResolvedPath, CacheKey, Query))
				{
					Current = ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, CacheKey, Query, closure.OnFormReceived29));
					if (!IsCancelled)
					{
						State = 1;
					}
					return true;
				}
				if (closure.OnComplete != null)
				{
					closure.OnComplete(null, null);
				}
				ReleaseResource(CacheKey);
				State = -1;
				break;
			case 1:
				ReleaseResource(CacheKey);
				State = -1;
				break;
			}
			return false;
		}

		/// <summary>
		/// Always throws NotSupportedException without touching State or IsCancelled.
		/// </summary>
		public void UnsupportedCallC()
		{
			throw new NotSupportedException();
		}

		public void UnsupportedCallD()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same body. It only runs step 0 once because State is set to -1 or 1 before it returns.
		/// </summary>
		public bool MoveNextLoadOnce()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				closure = new FormLoadClosure();
				closure.Owner = this;
				closure.OnComplete = OnComplete;
				ResolvedPath = SourcePath;
				Query = string.Empty;
				ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Query);
				closure.Result = null;
				if (ResourceManager.IsFileExists(ResolvedPath, CacheKey, Query))
				{
					Current = ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, CacheKey, Query, closure.OnFormReceived29));
					if (!IsCancelled)
					{
						State = 1;
					}
					return true;
				}
				if (closure.OnComplete != null)
				{
					closure.OnComplete(null, null);
				}
				ReleaseResource(CacheKey);
				State = -1;
				break;
			case 1:
				ReleaseResource(CacheKey);
				State = -1;
				break;
			}
			return false;
		}

		/// <summary>
		/// Same body. Repeated calls do not repeat the load: after the first call, State is 1 or
		/// -1, and after the second it is -1.
		/// </summary>
		public bool MoveNextLoadRepeat()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				closure = new FormLoadClosure();
				closure.Owner = this;
				closure.OnComplete = OnComplete;
				ResolvedPath = SourcePath;
				Query = string.Empty;
				ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Query);
				closure.Result = null;
				if (ResourceManager.IsFileExists(ResolvedPath, CacheKey, Query))
				{
					Current = ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, CacheKey, Query, closure.OnFormReceived29));
					if (!IsCancelled)
					{
						State = 1;
					}
					return true;
				}
				if (closure.OnComplete != null)
				{
					closure.OnComplete(null, null);
				}
				ReleaseResource(CacheKey);
				State = -1;
				break;
			case 1:
				ReleaseResource(CacheKey);
				State = -1;
				break;
			}
			return false;
		}

		private object CurrentValueP()
		{
			return Current;
		}

		/// <summary>
		/// Same effect as the other clear methods: not cancelled, but the sequence is ended.
		/// </summary>
		public void ClearPausedFlagC()
		{
			IsCancelled = false;
			State = -1;
		}

		/// <summary>
		/// Throws NotSupportedException on every call.
		/// </summary>
		public void UnsupportedCallE()
		{
			throw new NotSupportedException();
		}

		public void UnsupportedCallF()
		{
			throw new NotSupportedException();
		}

		public void UnsupportedCallG()
		{
			throw new NotSupportedException();
		}

		public void UnsupportedCallH()
		{
			throw new NotSupportedException();
		}

		private object CurrentValueQ()
		{
			return Current;
		}

		/// <summary>
		/// Same effect as SetPausedFlag: IsCancelled becomes true and State -1.
		/// </summary>
		public void SetPausedFlagB()
		{
			IsCancelled = true;
			State = -1;
		}

		/// <summary>
		/// Same effect as ClearPausedFlag.
		/// </summary>
		public void ClearPausedFlagD()
		{
			IsCancelled = false;
			State = -1;
		}

		/// <summary>
		/// Same two-step logic as the other variants.
		/// </summary>
		public bool MoveNextLoadTrailing()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				closure = new FormLoadClosure();
				closure.Owner = this;
				closure.OnComplete = OnComplete;
				ResolvedPath = SourcePath;
				Query = string.Empty;
				ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Query);
				closure.Result = null;
				if (ResourceManager.IsFileExists(ResolvedPath, CacheKey, Query))
				{
					Current = ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, CacheKey, Query, closure.OnFormReceived29));
					if (!IsCancelled)
					{
						State = 1;
					}
					return true;
				}
				if (closure.OnComplete != null)
				{
					closure.OnComplete(null, null);
				}
				ReleaseResource(CacheKey);
				State = -1;
				break;
			case 1:
				ReleaseResource(CacheKey);
				State = -1;
				break;
			}
			return false;
		}

		/// <summary>
		/// Throws NotSupportedException, like the other UnsupportedCall methods.
		/// </summary>
		public void UnsupportedCallI()
		{
			throw new NotSupportedException();
		}

		public void UnsupportedCallJ()
		{
			throw new NotSupportedException();
		}

		public void UnsupportedCallK()
		{
			throw new NotSupportedException();
		}

		public void UnsupportedCallL()
		{
			throw new NotSupportedException();
		}

		private object CurrentValueR()
		{
			return Current;
		}

		public void UnsupportedCallM()
		{
			throw new NotSupportedException();
		}

		private object CurrentValueS()
		{
			return Current;
		}

		public void UnsupportedCallN()
		{
			throw new NotSupportedException();
		}

		private object CurrentValueT()
		{
			return Current;
		}

		private object CurrentValueU()
		{
			return Current;
		}

		/// <summary>
		/// Same body as the other MoveNextLoad methods. A successful step 0 yields the coroutine,
		/// and step 1 releases CacheKey.
		/// </summary>
		public bool MoveNextLoadEnd()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				closure = new FormLoadClosure();
				closure.Owner = this;
				closure.OnComplete = OnComplete;
				ResolvedPath = SourcePath;
				Query = string.Empty;
				ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Query);
				closure.Result = null;
				if (ResourceManager.IsFileExists(ResolvedPath, CacheKey, Query))
				{
					Current = ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, CacheKey, Query, closure.OnFormReceived29));
					if (!IsCancelled)
					{
						State = 1;
					}
					return true;
				}
				if (closure.OnComplete != null)
				{
					closure.OnComplete(null, null);
				}
				ReleaseResource(CacheKey);
				State = -1;
				break;
			case 1:
				ReleaseResource(CacheKey);
				State = -1;
				break;
			}
			return false;
		}

		/// <summary>
		/// Same effect as ClearPausedFlag: IsCancelled becomes false and State -1.
		/// </summary>
		public void ClearPausedFlagE()
		{
			IsCancelled = false;
			State = -1;
		}

		/// <summary>
		/// Same effect as SetPausedFlag. Because State becomes -1, step 1 and its release cannot
		/// run on this instance afterwards.
		/// </summary>
		public void SetPausedFlagC()
		{
			IsCancelled = true;
			State = -1;
		}
	}
}
