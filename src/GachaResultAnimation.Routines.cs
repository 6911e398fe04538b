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
	/// <summary>Coroutine of the tap-started animation step, kept so that a skip can stop it.</summary>
	private IEnumerator animationCoroutine;

	/// <summary>Fade panel of the skip: fades in over the reveal, then out on the idle state.</summary>
	[SerializeField]
	private UtilObjectMove m_FadeObject;

	/// <summary>Animator bool that holds the reveal at its start until the first tap.</summary>
	private static readonly string StartParameter = "bool_start";

	/// <summary>Voice bank of the draw, installed once its pictures are loaded ("ElnotecMV_00").</summary>
	private const string ElnotecMovieFormat = "ElnotecMV_{0}";

	/// <summary>Idle state that a skip returns the animator to.</summary>
	private static readonly int IdleResultHash = Animator.StringToHash("Base Layer.Idle");

	/// <summary>Single draw: the reveal of the one drawn card.</summary>
	private IEnumerator WaitForResultRoutine()
	{
		ResultSequenceEnumerator routine = new ResultSequenceEnumerator();
		routine.Owner = this;
		return routine;
	}

	/// <summary>True while the animator's layer plays the state with this full path hash.</summary>
	private bool IsStateInProgress(int stateHash, int layer)
	{
		return m_GachaResultAnimator != null && m_GachaResultAnimator.GetCurrentAnimatorStateInfo(layer).fullPathHash == stateHash;
	}

	/// <summary>Fires the trigger and plays the result at resultIndex as the main routine.</summary>
	private void PlayTriggerAndAdvance(int trigger)
	{
		m_GachaResultAnimator.SetTrigger(trigger);
		playState = AnimationPhase.PLAYING_ANIM;
		mainRoutine = CreateMultiRoutine(resultIndex);
		StartCoroutine(mainRoutine);
	}

	private void PlayTriggerWithSequence(string trigger)
	{
		PlayTriggerAndAdvance(Animator.StringToHash(trigger));
	}

	/// <summary>Waits until the animator has played currentStateHash to waitSeconds.</summary>
	private IEnumerator IdleRoutine()
	{
		isReady = false;
		do
		{
			yield return null;
		}
		while (!UserSession.CheckAnimExit(m_GachaResultAnimator, currentStateHash, waitSeconds));
		isReady = true;
	}

	/// <summary>Leaves the animation for the result menu, handing on the draw.</summary>
	private void OpenResultMenu()
	{
		MenuNavigation navigation = new MenuNavigation();
		navigation.Arguments = new Dictionary<string, object>();
		navigation.Arguments["gachaResultList"] = gachaResultList;
		navigation.Arguments["gachaListParam"] = gachaListParam;
		if (selectedIndex != -1)
		{
			navigation.Arguments["unionSelectIndex"] = selectedIndex;
		}
		navigation.OpenGachaResultMenu();
	}

	/// <summary>First card shown: plays the result's sound timeline (with the voice for a top rarity).</summary>
	private void ShowResultNow(bool hasFiveStar)
	{
		GachaResultSequence sequence = new GachaResultSequence();
		sequence.Owner = this;
		sequence.ResultRarity = hasFiveStar ? 5 : 0;
		StartCoroutine(sequence);
	}

	/// <summary>Later cards: plays the short sound timeline of the reveal.</summary>
	private void StartSkipRoutine()
	{
		StartCoroutine(new GachaSoundSequence());
	}
}
