/*
 * Implements disposal, the generic Current value and Reset for the sprite-loading iterator, so it
 * works as both a plain and a generic enumerator.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public static partial class SpriteLoader
{
	private sealed partial class SpriteLoadIterator3 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Dispose()
		{
			this.IsDisposed = true;
			this.State = -1;
		}

		object System.Collections.Generic.IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHiddenAttribute]
			get
			{
				// Returns whatever Coroutine currently holds, typed as object.
				return this.Coroutine;
			}
		}

		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Reset()
		{
			// Reset cannot rewind the iterator, so starting over needs a fresh instance.
			throw new System.NotSupportedException();
		}
	}
}
