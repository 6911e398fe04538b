using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The per-result routines of the gacha animation as enumerator objects (CardState,
/// GachaAnimationRoutine, BushoImageIterator): each runs the owner's coroutine for its result
/// index, step by step.
/// </summary>
public partial class GachaResultAnimation : BaseMenu
{
	private abstract class IndexedRoutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int Index;
		internal GachaResultAnimation Owner;
		internal object CurrentValue;
		private IEnumerator routine;

		protected abstract IEnumerator Create();

		public bool MoveNext()
		{
			if (routine == null)
			{
				routine = Create();
			}
			bool next = routine.MoveNext();
			CurrentValue = next ? routine.Current : null;
			return next;
		}

		object IEnumerator.Current
		{
			get { return CurrentValue; }
		}

		object IEnumerator<object>.Current
		{
			get { return CurrentValue; }
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}

		public void Dispose()
		{
			routine = null;
		}
	}

	/// <summary>Reveal of one result card.</summary>
	private sealed class CardState : IndexedRoutine
	{
		protected override IEnumerator Create()
		{
			return Owner.CreateRevealRoutine(Index);
		}
	}

	/// <summary>Playback of one result in multi mode.</summary>
	private sealed class GachaAnimationRoutine : IndexedRoutine
	{
		protected override IEnumerator Create()
		{
			return Owner.PlayResultRoutine(Index);
		}
	}

	/// <summary>Sets the stand, name and crest images of one result.</summary>
	private sealed partial class BushoImageIterator : IndexedRoutine
	{
		protected override IEnumerator Create()
		{
			return Owner.LoadBushoImages(Index, Owner.resultCharacterIds[Index]);
		}
	}
}
