using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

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

	/// <summary>Sets the stand, blur, name and crest images of one result.</summary>
	private sealed partial class BushoImageIterator : IndexedRoutine
	{
		protected override IEnumerator Create()
		{
			return Owner.SetBushoStandImages(Index);
		}
	}

	/// <summary>State the reveal sequence shares with its callbacks: the revealed card.</summary>
	private sealed class RevealCallbacks
	{
		internal ResultSequenceEnumerator Enumerator;
		internal CardMaster Busho;

		/// <summary>End of the fade-in that shows the revealed card.</summary>
		internal void OnFadeInEnd()
		{
			ScreenManager.FadeEnabled = false;
		}
	}

	/// <summary>Shared image that each stand picture is drawn into to capture its blurred copy.</summary>
	[SerializeField]
	private Image m_BushoStandBlurBaseImg;

	/// <summary>Draw results and the banner drawn from, read from the menu arguments by MakeParam.</summary>
	private ConfigLoader gachaResultList;

	private GachaData2 gachaListParam;

	/// <summary>Routine of the current playback (single or multi), kept so that a skip can stop it.</summary>
	private IEnumerator mainRoutine;

	private PlayMode drawMode;

	private bool isAnimating;

	private bool isFadingOut;

	private bool isClosing;

	/// <summary>Animator state last seen by the reveal, 0 before the first.</summary>
	private int lastPlayedStateHash;
}
