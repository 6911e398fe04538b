/*
 * Runs one asynchronous sprite load as an enumerator. The first MoveNext builds a request context
 * and packs a resource key from Phase. It stops if that key is already requested or the file is
 * missing; otherwise it starts a loading coroutine and yields it. The next call ends the sequence.
 */
using UnityEngine;

public static partial class SpriteLoader
{
	private sealed partial class AssetLoadEnumerator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		public bool MoveNext()
		{
			uint num = (uint)this.State;
			// Setting State to -1 before the switch means an early return or an exception leaves
			// the enumerator finished.
			this.State = -1;
			switch (num)
			{
			case 0u:
				break;
			case 1u:
				this.State = -1;
				return false;
			default:
				return false;
			}
			this.Context = new SpriteLoader.AssetLoadEnumerator.LoadRequestContext();
			this.Context.Owner = this;
			this.Context.OnLoaded = this.Callback;
			this.Context.ResourceHash = 0uL;
			this.Context.ResourceHash = ResourceHandle.PackKeyLayoutD(6u, 30u, this.Phase, 5u, 9u);
			if (ResourceManager.IsRequest(this.Context.ResourceHash))
			{
				return false;
			}
			// The prefix is added in place, but only once, because this branch runs only from
			// state 0.
			this.BaseName = "text/" + this.BaseName;
			this.ResolvedPath = this.BaseName;
			this.Label = string.Empty;
			SpriteLoader.ResolveDownloadPaths(this.BaseName, ref this.ResolvedPath, ref this.Label);
			if (!ResourceManager.IsFileExists(this.ResolvedPath, this.Context.ResourceHash, this.Label))
			{
				return false;
			}
			this.CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadUserCardData(this.BaseName, this.Context.ResourceHash, new System.Action<ResourceHandle, string>(this.Context.ForwardCallback11)));
			// After Dispose, State stays -1, so the next MoveNext returns false.
			if (!this.IsStopped)
			{
				this.State = 1;
			}
			return true;
		}

		object System.Collections.Generic.IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.IsStopped = true;
			this.State = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new System.NotSupportedException();
		}
	}
}
