/*
 * Runs single-step asset loads as hand-written enumerators. Each step packs a ulong key from fixed
 * numbers plus one per-instance value and asks ResourceManager.IsRequest about that key. Only when
 * IsRequest reports false does the step prefix BaseName, start LoadUserCardData as a coroutine on
 * ResourceManagerInstance and store the returned object as the enumerator's current value.
 * AssetLoadEnumerator also resolves a download path and label and needs
 * ResourceManager.IsFileExists to pass first, while MasterPreloadSequence starts the load
 * directly. Every step runs its body only when State is 0, and load results come back through a
 * per-call context that pairs the key with the caller's callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public static partial class SpriteLoader
{
	private sealed partial class AssetLoadEnumerator : IDisposable, IEnumerator, IEnumerator<object>
	{
		/// <summary>
		/// Returns whatever the last step stored in CurrentValue, which is null until a step has
		/// started a load.
		/// </summary>
		object IEnumerator.Current
		{
			[DebuggerHiddenAttribute]
			get
			{
				return CurrentValue;
			}
		}

		/// <summary>
		/// Leaves every field at its default, so State starts at 0, the only value that lets a step
		/// run. The steps read Phase, BaseName and Callback, so these need values before the first
		/// step.
		/// </summary>
		[DebuggerHiddenAttribute]
		public AssetLoadEnumerator()
		{
		}

		private object GetCurrentValueA()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Returns true without doing anything when State is not 0. It returns false once a load
		/// has started, and true when the key is already requested or the file check fails.
		/// </summary>
		public bool MoveNextOutTime()
		{
			int previousState = State;
			// State is set to -1 before any work, so an early exit or an exception leaves the step
			// unable to run again until State is back at 0.
			State = -1;
			if (previousState != 0)
			{
				return true;
			}
			// A fresh context per call keeps this request's key bound to the forwarding delegate
			// passed below, even if a later step replaces Context.
			Context = new LoadRequestContext();
			Context.Owner = this;
			Context.OnLoaded = Callback;
			Context.ResourceHash = 0uL;
			// The packed key is what IsRequest, IsFileExists and the load receive, and the
			// callback later gets it as its first argument.
			Context.ResourceHash = ResourceHandle.PackKeyLayoutB(5u, 4294967183u, Phase, 3u, 4294967250u);
			if (!ResourceManager.IsRequest(Context.ResourceHash))
			{
				// The prefix is written back into the field, so BaseName "icon" becomes
				// "out_timeicon" and would be prefixed again on a repeat run.
				BaseName = "out_time" + BaseName;
				// ResolvedPath starts as the prefixed name and Label as empty, and
				// ResolveDownloadPaths may replace both through ref.
				ResolvedPath = BaseName;
				Label = string.Empty;
				ResolveDownloadPaths(BaseName, ref ResolvedPath, ref Label);
				if (ResourceManager.IsFileExists(ResolvedPath, Context.ResourceHash, Label))
				{
					// ForwardCallback14 is bound to this call's context, so Callback later
					// receives this key followed by the handle and text.
					CurrentValue = ResourceManagerInstance.StartCoroutine(LoadUserCardData(BaseName, Context.ResourceHash, Context.ForwardCallback14));
					// When IsStopped is true, State stays -1 and the step cannot run again.
					if (!IsStopped)
					{
						State = 1;
					}
					return false;
				}
			}
			return true;
		}

		public void Reset36()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentValueB()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Follows the same sequence with the "element_id" prefix and layout D, but with the
		/// opposite return values: false when State is not 0 or nothing starts, true after a start.
		/// A start with IsStopped false puts State back to 0, so another call builds a new context
		/// and prefixes BaseName again.
		/// </summary>
		public bool MoveNextElementId()
		{
			int previousState = State;
			State = -1;
			if (previousState != 0)
			{
				return false;
			}
			Context = new LoadRequestContext();
			Context.Owner = this;
			Context.OnLoaded = Callback;
			Context.ResourceHash = 0uL;
			Context.ResourceHash = ResourceHandle.PackKeyLayoutD(4u, 65u, Phase, 8u, 75u);
			if (!ResourceManager.IsRequest(Context.ResourceHash))
			{
				BaseName = "element_id" + BaseName;
				ResolvedPath = BaseName;
				Label = string.Empty;
				ResolveDownloadPaths(BaseName, ref ResolvedPath, ref Label);
				if (ResourceManager.IsFileExists(ResolvedPath, Context.ResourceHash, Label))
				{
					CurrentValue = ResourceManagerInstance.StartCoroutine(LoadUserCardData(BaseName, Context.ResourceHash, Context.ForwardCallback13));
					if (!IsStopped)
					{
						State = 0;
					}
					return true;
				}
			}
			return false;
		}

		private object GetCurrentValueC()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Matches MoveNextOutTime's return values and its State of 1, using the "raid_appear_02"
		/// prefix, layout C and ForwardCallback23.
		/// </summary>
		public bool MoveNextRaidAppear()
		{
			int previousState = State;
			State = -1;
			if (previousState != 0)
			{
				return true;
			}
			Context = new LoadRequestContext();
			Context.Owner = this;
			Context.OnLoaded = Callback;
			Context.ResourceHash = 0uL;
			Context.ResourceHash = ResourceHandle.PackKeyLayoutC(5u, 94u, Phase, 5u, 4294967193u);
			if (!ResourceManager.IsRequest(Context.ResourceHash))
			{
				BaseName = "raid_appear_02" + BaseName;
				ResolvedPath = BaseName;
				Label = string.Empty;
				ResolveDownloadPaths(BaseName, ref ResolvedPath, ref Label);
				if (ResourceManager.IsFileExists(ResolvedPath, Context.ResourceHash, Label))
				{
					CurrentValue = ResourceManagerInstance.StartCoroutine(LoadUserCardData(BaseName, Context.ResourceHash, Context.ForwardCallback23));
					if (!IsStopped)
					{
						State = 1;
					}
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Clears IsStopped and sets State to -1, so any step called afterwards returns at once.
		/// </summary>
		public void Dispose31()
		{
			IsStopped = false;
			State = -1;
		}

		private object GetCurrentValueD()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Returns true on every path. After a start with IsStopped false, State goes back to 0 so
		/// the step can repeat.
		/// </summary>
		public bool MoveNextUniteditMenuTitle()
		{
			int previousState = State;
			State = -1;
			if (previousState != 0)
			{
				return true;
			}
			Context = new LoadRequestContext();
			Context.Owner = this;
			Context.OnLoaded = Callback;
			Context.ResourceHash = 0uL;
			Context.ResourceHash = ResourceHandle.PackKeyLayoutB(6u, 4294967260u, Phase, 8u, 4294967248u);
			if (!ResourceManager.IsRequest(Context.ResourceHash))
			{
				BaseName = "unitedit_menu_title" + BaseName;
				ResolvedPath = BaseName;
				Label = string.Empty;
				ResolveDownloadPaths(BaseName, ref ResolvedPath, ref Label);
				if (ResourceManager.IsFileExists(ResolvedPath, Context.ResourceHash, Label))
				{
					CurrentValue = ResourceManagerInstance.StartCoroutine(LoadUserCardData(BaseName, Context.ResourceHash, Context.ForwardCallback39));
					if (!IsStopped)
					{
						State = 0;
					}
					return true;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns true on every path, like MoveNextUniteditMenuTitle, using layout A, the
		/// "end_rank" prefix and ForwardCallback13.
		/// </summary>
		public bool MoveNextEndRank()
		{
			int previousState = State;
			State = -1;
			if (previousState != 0)
			{
				return true;
			}
			Context = new LoadRequestContext();
			Context.Owner = this;
			Context.OnLoaded = Callback;
			Context.ResourceHash = 0uL;
			Context.ResourceHash = ResourceHandle.PackKeyLayoutA(0u, 81u, Phase, 1u, 4294967269u);
			if (!ResourceManager.IsRequest(Context.ResourceHash))
			{
				BaseName = "end_rank" + BaseName;
				ResolvedPath = BaseName;
				Label = string.Empty;
				ResolveDownloadPaths(BaseName, ref ResolvedPath, ref Label);
				if (ResourceManager.IsFileExists(ResolvedPath, Context.ResourceHash, Label))
				{
					CurrentValue = ResourceManagerInstance.StartCoroutine(LoadUserCardData(BaseName, Context.ResourceHash, Context.ForwardCallback13));
					if (!IsStopped)
					{
						State = 0;
					}
					return true;
				}
			}
			return true;
		}

		private object GetCurrentValueE()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Returns false when State is not 0 or nothing starts, and true after a start, following
		/// the MoveNextElementId pattern with the "coop_item_receive_notachieve" prefix.
		/// </summary>
		public bool MoveNextCoopItem()
		{
			int previousState = State;
			State = -1;
			if (previousState != 0)
			{
				return false;
			}
			Context = new LoadRequestContext();
			Context.Owner = this;
			Context.OnLoaded = Callback;
			Context.ResourceHash = 0uL;
			Context.ResourceHash = ResourceHandle.PackKeyLayoutD(3u, 4294967262u, Phase, 7u, 72u);
			if (!ResourceManager.IsRequest(Context.ResourceHash))
			{
				BaseName = "coop_item_receive_notachieve" + BaseName;
				ResolvedPath = BaseName;
				Label = string.Empty;
				ResolveDownloadPaths(BaseName, ref ResolvedPath, ref Label);
				if (ResourceManager.IsFileExists(ResolvedPath, Context.ResourceHash, Label))
				{
					CurrentValue = ResourceManagerInstance.StartCoroutine(LoadUserCardData(BaseName, Context.ResourceHash, Context.ForwardCallback37));
					if (!IsStopped)
					{
						State = 0;
					}
					return true;
				}
			}
			return false;
		}

		private object GetCurrentValueF()
		{
			return CurrentValue;
		}

		private object GetCurrentValueG()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Pairs one request's key with its callback. Each ForwardCallback method has the (handle,
		/// text) shape passed to LoadUserCardData and calls OnLoaded with the stored key in front.
		/// </summary>
		private sealed class LoadRequestContext
		{
			/// <summary>
			/// Copied from the enumerator's Callback when the request is built.
			/// </summary>
			internal System.Action<ulong, ResourceHandle, string> OnLoaded;

			internal ulong ResourceHash;

			/// <summary>
			/// Points back to the enumerator that created this context.
			/// </summary>
			internal AssetLoadEnumerator Owner;

			public LoadRequestContext()
			{
			}

			/// <summary>
			/// Every forwarder body is identical and a step picks one by name. OnLoaded must be
			/// non-null when the load reports back, otherwise the call throws
			/// NullReferenceException.
			/// </summary>
			internal void ForwardCallback01(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback02(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback03(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback04(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback05(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback06(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback07(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback08(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback09(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback10(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback11(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback12(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback13(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback14(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback15(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback16(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback17(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback18(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback19(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback20(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback21(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback22(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback23(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback24(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback25(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback26(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback27(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback28(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback29(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback30(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback31(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback32(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback33(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback34(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback35(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback36(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback37(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback38(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback39(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}

			internal void ForwardCallback40(ResourceHandle handle, string text)
			{
				OnLoaded(ResourceHash, handle, text);
			}
		}

		/// <summary>
		/// The only per-instance input packed into each step's key.
		/// </summary>
		internal uint Phase;

		/// <summary>
		/// Name suffix that each started step extends in place with its own prefix.
		/// </summary>
		internal string BaseName;

		internal string ResolvedPath;

		internal string Label;

		/// <summary>
		/// Receives the packed key, the handle and the text of a finished load.
		/// </summary>
		internal System.Action<ulong, ResourceHandle, string> Callback;

		/// <summary>
		/// Holds the object StartCoroutine returned and is exposed as Current.
		/// </summary>
		internal object CurrentValue;

		/// <summary>
		/// When true after a load starts, the step leaves State at -1 instead of storing a new
		/// value.
		/// </summary>
		internal bool IsStopped;

		/// <summary>
		/// At 0 a step may run. Each step writes -1 on entry, and some store 1 after starting,
		/// which every step treats the same as -1.
		/// </summary>
		internal int State;

		/// <summary>
		/// Context of the most recent request. Earlier contexts stay alive only through their
		/// forwarding delegates.
		/// </summary>
		private LoadRequestContext Context;
	}

	private sealed partial class MasterPreloadSequence : IDisposable, IEnumerator, IEnumerator<object>
	{
		/// <summary>
		/// Per-instance value packed into every key this sequence builds.
		/// </summary>
		internal uint TextBaseId;

		internal string BaseName;

		internal System.Action<ulong, ResourceHandle, string> OnLoaded;

		internal object CurrentValue;

		/// <summary>
		/// When true after a load starts, the step leaves State at -1.
		/// </summary>
		internal bool ShouldWait;

		internal int State;

		private LoadContext Context;

		object IEnumerator.Current
		{
			[DebuggerHiddenAttribute]
			get
			{
				return CurrentValue;
			}
		}

		[DebuggerHiddenAttribute]
		public MasterPreloadSequence()
		{
		}

		/// <summary>
		/// Unlike the AssetLoadEnumerator steps, starts the load without resolving paths or
		/// checking for the file; "item" becomes "master/item". It returns true after starting, and
		/// false when State is not 0 or the key is already requested.
		/// </summary>
		public bool MoveNext()
		{
			int previousState = State;
			State = -1;
			if (previousState != 0)
			{
				return false;
			}
			Context = new LoadContext();
			Context.Owner = this;
			Context.OnLoaded = OnLoaded;
			Context.Handle = 0uL;
			Context.Handle = ResourceHandle.PackKeyLayoutD(41u, 30u, TextBaseId, 5u, 1u);
			if (!ResourceManager.IsRequest(Context.Handle))
			{
				BaseName = "master/" + BaseName;
				// The coroutine object becomes Current, and results reach OnLoaded with
				// Context.Handle as the key.
				CurrentValue = ResourceManagerInstance.StartCoroutine(LoadUserCardData(BaseName, Context.Handle, Context.ForwardCallback19));
				if (!ShouldWait)
				{
					State = 1;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Clears ShouldWait and sets State to -1; IDisposable.Dispose routes here, and
		/// ClearRunState, ResetRunState and EndRunState do the same.
		/// </summary>
		public void Dispose32()
		{
			ShouldWait = false;
			State = -1;
		}

		public void ClearRunState()
		{
			ShouldWait = false;
			State = -1;
		}

		private object GetCurrentValueA()
		{
			return CurrentValue;
		}

		[DebuggerHiddenAttribute]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentValueB()
		{
			return CurrentValue;
		}

		public void ResetRunState()
		{
			ShouldWait = false;
			State = -1;
		}

		private object GetCurrentValueC()
		{
			return CurrentValue;
		}

		private object GetCurrentValueD()
		{
			return CurrentValue;
		}

		public void EndRunState()
		{
			ShouldWait = false;
			State = -1;
		}

		private object GetCurrentValueE()
		{
			return CurrentValue;
		}

		public void ThrowNotSupportedC()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same flow as MoveNext with layout A and a bare "s" prefix. The interim Handle of 1 is
		/// replaced by the packed key before anything reads it.
		/// </summary>
		public bool MoveNextMasterSuffix()
		{
			int previousState = State;
			State = -1;
			if (previousState != 0)
			{
				return false;
			}
			Context = new LoadContext();
			Context.Owner = this;
			Context.OnLoaded = OnLoaded;
			Context.Handle = 1uL;
			Context.Handle = ResourceHandle.PackKeyLayoutA(84u, 90u, TextBaseId, 2u, 0u);
			if (!ResourceManager.IsRequest(Context.Handle))
			{
				BaseName = "s" + BaseName;
				CurrentValue = ResourceManagerInstance.StartCoroutine(LoadUserCardData(BaseName, Context.Handle, Context.ForwardCallback19));
				if (!ShouldWait)
				{
					State = 1;
				}
				return true;
			}
			return false;
		}

		public void ThrowNotSupportedB()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentValueF()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Reverses MoveNext's return values: true when State is not 0 or nothing starts, false
		/// after starting. When ShouldWait is false it puts State back to 0, so the step can
		/// repeat.
		/// </summary>
		public bool MoveNextUserId()
		{
			int previousState = State;
			State = -1;
			if (previousState != 0)
			{
				return true;
			}
			Context = new LoadContext();
			Context.Owner = this;
			Context.OnLoaded = OnLoaded;
			Context.Handle = 0uL;
			Context.Handle = ResourceHandle.PackKeyLayoutB(4294967176u, 14u, TextBaseId, 5u, 0u);
			if (!ResourceManager.IsRequest(Context.Handle))
			{
				BaseName = "userID" + BaseName;
				CurrentValue = ResourceManagerInstance.StartCoroutine(LoadUserCardData(BaseName, Context.Handle, Context.ForwardCallback19));
				if (!ShouldWait)
				{
					State = 0;
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Gives the same value as the non-generic Current.
		/// </summary>
		object IEnumerator<object>.Current
		{
			get
			{
				return CurrentValue;
			}
		}

		/// <summary>
		/// Disposing through the interface only resets ShouldWait and State and does not touch a
		/// coroutine that has already started.
		/// </summary>
		void IDisposable.Dispose() => Dispose32();

		/// <summary>
		/// Holds the request's key and the caller's callback, so the loaded text reaches the caller
		/// under that key.
		/// </summary>
		private sealed class LoadContext
		{
			/// <summary>
			/// Copied from the sequence's OnLoaded when each request is built.
			/// </summary>
			internal System.Action<ulong, ResourceHandle, string> OnLoaded;

			/// <summary>
			/// The packed key of the request that created this context.
			/// </summary>
			internal ulong Handle;

			internal MasterPreloadSequence Owner;

			/// <summary>
			/// All three steps pass this forwarder, so the callback receives the key of the request
			/// that created this context.
			/// </summary>
			internal void ForwardCallback19(ResourceHandle handle, string text)
			{
				OnLoaded(Handle, handle, text);
			}
		}
	}
}
