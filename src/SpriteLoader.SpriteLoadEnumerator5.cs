public static partial class SpriteLoader {
	private sealed partial class SpriteLoadEnumerator5 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<System.Object> {
		/// <summary>
		/// Packed key for the sprite currently being requested; it is rebuilt for each load
		/// attempt.
		/// </summary>
		internal System.UInt64 AssetKey;
		internal System.UInt32 ParsedId;
		internal System.String AssetName;
		internal System.String LoadPath;
		internal System.Action<System.UInt64, ResourceHandle, UnityEngine.Sprite> OnLoaded;
		internal System.Object CoroutineHandle;
		internal System.Boolean IsDisposed;
		/// <summary>
		/// Step of the coroutine: 0 starts the named load, 1 means that load is running, 2 means
		/// the fallback is running, and -1 means finished or disposed.
		/// </summary>
		internal System.Int32 State;
		private SpriteLoader.SpriteLoadEnumerator5.LoadContext callbackHolder;
		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Reset() {
			throw new System.NotSupportedException();
		}
		public System.Boolean MoveNext() {
			System.Int32 state = this.State;
			// State is cleared before the work runs, so it only advances if Dispose has not been
			// called meanwhile. Otherwise the next MoveNext returns false.
			this.State = -1;
			if (state == 0) {
				this.callbackHolder = new SpriteLoader.SpriteLoadEnumerator5.LoadContext();
				this.callbackHolder.Owner = this;
				this.callbackHolder.OnLoaded = this.OnLoaded;
				this.AssetKey = 0uL;
				this.ParsedId = 0u;
				if (System.String.IsNullOrEmpty(this.AssetName)) {
					this.AssetName = "mainbg_01";
				}
				// The number after the last underscore is parsed: "mainbg_07" gives "07", which
				// gives 7. With no underscore, LastIndexOf gives -1, so the whole name is parsed.
				// Non-digits throw FormatException.
				this.ParsedId = System.UInt32.Parse(this.AssetName.Substring(this.AssetName.LastIndexOf("_") + 1));
				this.AssetKey = ResourceHandle.PackKeyLayoutD(40u, 25u, this.ParsedId, 6u, 3u);
				this.LoadPath = "main_bg/" + this.AssetName;
				this.callbackHolder.LoadedSprite = null;
				// The first load goes through the relay, which hides a null sprite from the caller
				// and records the result for step 1.
				this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.LoadPath, this.AssetKey, new System.Action<System.UInt64, ResourceHandle, UnityEngine.Sprite>(this.callbackHolder.RelaySpriteLoad23)));
				if (!this.IsDisposed) {
					this.State = 1;
				}
				return true;
			}
			// This runs once the first coroutine has finished. A null recorded sprite means the
			// named picture failed, so the default picture is loaded instead.
			if (state == 1 && this.callbackHolder.LoadedSprite == null) {
				this.LoadPath = "main_bg/mainbg_01";
				// The fallback key is built from the default picture's number, matching its path.
				this.ParsedId = 1u;
				this.AssetKey = ResourceHandle.PackKeyLayoutD(40u, 25u, this.ParsedId, 6u, 3u);
				// The fallback passes the caller's callback directly, without the relay's null
				// check.
				this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.LoadPath, this.AssetKey, this.callbackHolder.OnLoaded));
				if (!this.IsDisposed) {
					this.State = 2;
				}
				return true;
			}
			return false;
		}
		System.Object System.Collections.Generic.IEnumerator<object>.Current {
			[System.Diagnostics.DebuggerHiddenAttribute]
			get {
				// Yielding the started coroutine makes the outer coroutine wait for that load.
				return this.CoroutineHandle;
			}
		}
		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Dispose() {
			this.IsDisposed = true;
			this.State = -1;
		}
		[System.Diagnostics.DebuggerHiddenAttribute]
		public SpriteLoadEnumerator5() {
		}
		System.Object System.Collections.IEnumerator.Current {
			[System.Diagnostics.DebuggerHiddenAttribute]
			get {
				return this.CoroutineHandle;
			}
		}

		/// <summary>
		/// Holds the caller's callback and the sprite of the first load, so step 1 can fall back.
		/// </summary>
		private sealed class LoadContext {
			internal SpriteLoader.SpriteLoadEnumerator5 Owner;
			internal System.Action<System.UInt64, ResourceHandle, UnityEngine.Sprite> OnLoaded;
			internal UnityEngine.Sprite LoadedSprite;
			internal void RelaySpriteLoad23(System.UInt64 key, ResourceHandle handle, UnityEngine.Sprite sprite) {
				if (sprite != null) {
					this.OnLoaded(key, handle, sprite);
				}
				// The sprite is stored even when it is null, because step 1 needs to see the
				// failure.
				this.LoadedSprite = sprite;
			}
		}
	}
}
