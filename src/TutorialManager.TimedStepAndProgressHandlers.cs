/*
 * Three nested handler classes each hold a manager reference and an object array of dialog
 * targets, and drive one tutorial beat per parameterless method. Every method reads both fields,
 * so they must be set before any method runs. TimedStepClosure methods either highlight one target
 * through ShowTutorialTarget, or play a sound effect, strip canvas components from the manager's
 * CardObject and request a progress change whose callback calls TutorialProcessRun.
 * ProgressStepHandlers and OpeningStepActions pair a highlight with a progress request whose
 * callback is null, so nothing from these classes runs after the progress change.
 */
using UnityEngine;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	/// <summary>
	/// Its methods take no parameters and read all input from the two fields. A method group such
	/// as RunTutorialStep02 therefore fits an Action-shaped delegate, and the instance keeps the
	/// target array reachable for as long as that delegate lives.
	/// </summary>
	private sealed class TimedStepClosure
	{
		/// <summary>
		/// Only indices 0 and 1 are read, so methods that use index 1 need at least two elements. A
		/// shorter or null array throws at the indexing, before ShowTutorialTarget is entered.
		/// </summary>
		internal object[] DialogTargets;
		/// <summary>
		/// Every method dereferences Owner, so a null Owner throws NullReferenceException.
		/// Owner.CardObject is read when the method runs, not when the closure is filled.
		/// </summary>
		internal TutorialManager Owner;

		internal void RunTutorialStep01()
		{
			// Transition steps keep one order: sound, then canvas cleanup on the card, then the
			// progress request. Because the cleanup returns before SetFirstProgress is entered, a
			// callback that call runs synchronously sees the card already stripped.
			SoundManager.PlaySE(6u, false);
			Owner.DestroyCanvasComponents(Owner.CardObject);
			// An integer cast to TutorialStep compiles whether or not a named member has that
			// value, and the value reaches SetFirstProgress unchanged.
			Owner.SetFirstProgress((TutorialStep)(-126), () =>
			{
				// TutorialProcessRun is called without a receiver from inside a nested class, so
				// it resolves to a static member reachable through the enclosing type. The lambda
				// captures nothing from this closure and stays valid even if Owner or
				// DialogTargets change later.
				TutorialProcessRun();
			}, false);
		}

		internal void RunTutorialStep02()
		{
			// Display-only step: the second argument is null and no progress change is requested
			// here, so the tutorial stays on its current step as far as this method is concerned.
			Owner.ShowTutorialTarget(DialogTargets[0], null, ButtonSize.Big);
		}

		internal void RunTutorialStep03()
		{
			SoundManager.PlaySE(0u, true);
			Owner.DestroyCanvasComponents(Owner.CardObject);
			// Trace: sound 0 plays with flag true, the card's canvas components are destroyed, and
			// AdvanceProgress receives step value -168, the callback and true. When that callback
			// fires, TutorialProcessRun runs.
			Owner.AdvanceProgress((TutorialStep)(-168), () =>
			{
				TutorialProcessRun();
			}, true);
		}

		internal void RunTutorialStep04()
		{
			// Like the step cast, a ButtonSize cast accepts any underlying value, so
			// ShowTutorialTarget receives 6 as-is.
			Owner.ShowTutorialTarget(DialogTargets[0], null, (ButtonSize)6);
		}

		internal void RunTutorialStep05()
		{
			Owner.ShowTutorialTarget(DialogTargets[1], null, (ButtonSize)5);
		}

		internal void RunTutorialStep06()
		{
			Owner.ShowTutorialTarget(DialogTargets[1], null, ButtonSize.Middle);
		}

		internal void RunTutorialStep07()
		{
			Owner.ShowTutorialTarget(DialogTargets[0], null, ButtonSize.Middle);
		}

		internal void RunTutorialStep08()
		{
			Owner.ShowTutorialTarget(DialogTargets[0], null, (ButtonSize)7);
		}

		internal void RunTutorialStep09()
		{
			SoundManager.PlaySE(0u, true);
			// This step removes rather than destroys the canvas components. Transitions choose
			// removal or destruction independently of the progress method: RunTutorialStep03
			// destroys then advances, while this one removes then advances.
			Owner.RemoveCanvasComponents(Owner.CardObject);
			Owner.AdvanceProgress((TutorialStep)38, () =>
			{
				TutorialProcessRun();
			}, true);
		}

		internal void RunTutorialStep10()
		{
			SoundManager.PlaySE(0u, false);
			Owner.RemoveCanvasComponents(Owner.CardObject);
			Owner.AdvanceProgress((TutorialStep)(-135), () =>
			{
				TutorialProcessRun();
			}, false);
		}

		internal void RunTutorialStep11()
		{
			Owner.ShowTutorialTarget(DialogTargets[1], null, (ButtonSize)7);
		}

		internal void RunTutorialStep12()
		{
			SoundManager.PlaySE(3u, false);
			Owner.DestroyCanvasComponents(Owner.CardObject);
			Owner.SetFirstProgress((TutorialStep)(-93), () =>
			{
				TutorialProcessRun();
			}, false);
		}

		internal void RunTutorialStep13()
		{
			Owner.ShowTutorialTarget(DialogTargets[0], null, (ButtonSize)5);
		}

		internal void RunTutorialStep14()
		{
			SoundManager.PlaySE(4u, true);
			Owner.RemoveCanvasComponents(Owner.CardObject);
			Owner.AdvanceProgress((TutorialStep)(-69), () =>
			{
				TutorialProcessRun();
			}, true);
		}

		internal void RunTutorialStep15()
		{
			Owner.ShowTutorialTarget(DialogTargets[1], null, (ButtonSize)8);
		}

		internal void RunTutorialStep16()
		{
			SoundManager.PlaySE(2u, true);
			Owner.RemoveCanvasComponents(Owner.CardObject);
			// Zero is the default value of every enum, so this requests TutorialStep's default
			// value whether or not a member is named for it.
			Owner.SetFirstProgress((TutorialStep)0, () =>
			{
				TutorialProcessRun();
			}, false);
		}

		internal void RunTutorialStep17()
		{
			SoundManager.PlaySE(6u, true);
			Owner.RemoveCanvasComponents(Owner.CardObject);
			Owner.SetFirstProgress((TutorialStep)(-90), () =>
			{
				TutorialProcessRun();
			}, false);
		}

		internal void RunTutorialStep18()
		{
			Owner.ShowTutorialTarget(DialogTargets[1], null, (ButtonSize)6);
		}

		internal void RunTutorialStep19()
		{
			SoundManager.PlaySE(4u, false);
			Owner.RemoveCanvasComponents(Owner.CardObject);
			Owner.SetFirstProgress((TutorialStep)87, () =>
			{
				TutorialProcessRun();
			}, true);
		}

		internal void RunTutorialStep20()
		{
			Owner.ShowTutorialTarget(DialogTargets[1], null, ButtonSize.Small);
		}

		internal void RunTutorialStep21()
		{
			SoundManager.PlaySE(4u, false);
			Owner.RemoveCanvasComponents(Owner.CardObject);
			Owner.SetFirstProgress((TutorialStep)36, () =>
			{
				TutorialProcessRun();
			}, false);
		}

		internal void RunTutorialStep22()
		{
			SoundManager.PlaySE(2u, false);
			Owner.DestroyCanvasComponents(Owner.CardObject);
			Owner.SetFirstProgress((TutorialStep)403001, () =>
			{
				TutorialProcessRun();
			}, true);
		}

		internal void RunTutorialStep23()
		{
			Owner.ShowTutorialTarget(DialogTargets[1], null, (ButtonSize)6);
		}

		internal void RunTutorialStep24()
		{
			Owner.ShowTutorialTarget(DialogTargets[1], null, (ButtonSize)3);
		}

		internal void RunTutorialStep25()
		{
			SoundManager.PlaySE(5u, true);
			Owner.RemoveCanvasComponents(Owner.CardObject);
			Owner.AdvanceProgress((TutorialStep)(-160), () =>
			{
				TutorialProcessRun();
			}, true);
		}

		internal void RunTutorialStep26()
		{
			SoundManager.PlaySE(7u, false);
			Owner.RemoveCanvasComponents(Owner.CardObject);
			Owner.SetFirstProgress((TutorialStep)(-76), () =>
			{
				TutorialProcessRun();
			}, false);
		}

		internal void RunTutorialStep27()
		{
			SoundManager.PlaySE(2u, true);
			Owner.RemoveCanvasComponents(Owner.CardObject);
			// The two booleans vary independently: here the sound flag is true while the progress
			// flag is false.
			Owner.AdvanceProgress((TutorialStep)23, () =>
			{
				TutorialProcessRun();
			}, false);
		}

		internal void RunTutorialStep28()
		{
			SoundManager.PlaySE(5u, false);
			Owner.DestroyCanvasComponents(Owner.CardObject);
			Owner.SetFirstProgress((TutorialStep)147, () =>
			{
				TutorialProcessRun();
			}, true);
		}

		internal void RunTutorialStep29()
		{
			SoundManager.PlaySE(8u, false);
			Owner.DestroyCanvasComponents(Owner.CardObject);
			// RunTutorialStep43 also advances to 144 with flag false. The two differ only in the
			// sound played and in destroying versus removing, so either path requests the same
			// step.
			Owner.AdvanceProgress((TutorialStep)144, () =>
			{
				TutorialProcessRun();
			}, false);
		}

		internal void RunTutorialStep30()
		{
			SoundManager.PlaySE(4u, true);
			Owner.DestroyCanvasComponents(Owner.CardObject);
			Owner.SetFirstProgress((TutorialStep)(-11), () =>
			{
				TutorialProcessRun();
			}, true);
		}

		internal void RunTutorialStep31()
		{
			SoundManager.PlaySE(1u, false);
			Owner.DestroyCanvasComponents(Owner.CardObject);
			Owner.SetFirstProgress((TutorialStep)(-176), () =>
			{
				TutorialProcessRun();
			}, false);
		}

		internal void RunTutorialStep32()
		{
			SoundManager.PlaySE(6u, false);
			Owner.DestroyCanvasComponents(Owner.CardObject);
			Owner.AdvanceProgress((TutorialStep)(-103), () =>
			{
				TutorialProcessRun();
			}, false);
		}

		internal void RunTutorialStep33()
		{
			SoundManager.PlaySE(0u, true);
			Owner.DestroyCanvasComponents(Owner.CardObject);
			Owner.AdvanceProgress((TutorialStep)(-178), () =>
			{
				TutorialProcessRun();
			}, true);
		}

		internal void RunTutorialStep34()
		{
			SoundManager.PlaySE(3u, false);
			Owner.DestroyCanvasComponents(Owner.CardObject);
			Owner.SetFirstProgress((TutorialStep)59, () =>
			{
				TutorialProcessRun();
			}, true);
		}

		internal void RunTutorialStep35()
		{
			SoundManager.PlaySE(7u, false);
			Owner.RemoveCanvasComponents(Owner.CardObject);
			Owner.AdvanceProgress((TutorialStep)129, () =>
			{
				TutorialProcessRun();
			}, true);
		}

		internal void RunTutorialStep36()
		{
			SoundManager.PlaySE(3u, false);
			Owner.RemoveCanvasComponents(Owner.CardObject);
			Owner.AdvanceProgress((TutorialStep)(-184), () =>
			{
				TutorialProcessRun();
			}, true);
		}

		internal void RunTutorialStep37()
		{
			SoundManager.PlaySE(6u, false);
			Owner.RemoveCanvasComponents(Owner.CardObject);
			Owner.AdvanceProgress((TutorialStep)45, () =>
			{
				TutorialProcessRun();
			}, false);
		}

		internal void RunTutorialStep38()
		{
			SoundManager.PlaySE(3u, false);
			Owner.DestroyCanvasComponents(Owner.CardObject);
			// Same target value as RunTutorialStep09, but reached through SetFirstProgress with
			// flag false instead of AdvanceProgress with true.
			Owner.SetFirstProgress((TutorialStep)38, () =>
			{
				TutorialProcessRun();
			}, false);
		}

		internal void RunTutorialStep39()
		{
			Owner.ShowTutorialTarget(DialogTargets[0], null, (ButtonSize)3);
		}

		internal void RunTutorialStep40()
		{
			SoundManager.PlaySE(1u, false);
			Owner.DestroyCanvasComponents(Owner.CardObject);
			Owner.SetFirstProgress((TutorialStep)8, () =>
			{
				TutorialProcessRun();
			}, false);
		}

		internal void RunTutorialStep41()
		{
			SoundManager.PlaySE(8u, false);
			Owner.DestroyCanvasComponents(Owner.CardObject);
			Owner.AdvanceProgress((TutorialStep)(-79), () =>
			{
				TutorialProcessRun();
			}, true);
		}

		internal void RunTutorialStep42()
		{
			SoundManager.PlaySE(0u, false);
			Owner.DestroyCanvasComponents(Owner.CardObject);
			Owner.AdvanceProgress((TutorialStep)22, () =>
			{
				TutorialProcessRun();
			}, true);
		}

		internal void RunTutorialStep43()
		{
			SoundManager.PlaySE(0u, false);
			Owner.RemoveCanvasComponents(Owner.CardObject);
			Owner.AdvanceProgress((TutorialStep)144, () =>
			{
				TutorialProcessRun();
			}, false);
		}

		internal void RunTutorialStep44()
		{
			SoundManager.PlaySE(5u, false);
			Owner.DestroyCanvasComponents(Owner.CardObject);
			Owner.AdvanceProgress((TutorialStep)(-195), () =>
			{
				TutorialProcessRun();
			}, true);
		}

		internal void RunTutorialStep45()
		{
			SoundManager.PlaySE(3u, false);
			Owner.RemoveCanvasComponents(Owner.CardObject);
			Owner.AdvanceProgress((TutorialStep)(-92), () =>
			{
				TutorialProcessRun();
			}, false);
		}

		internal void RunTutorialStep46()
		{
			Owner.ShowTutorialTarget(DialogTargets[0], null, (ButtonSize)6);
		}

		internal void RunTutorialStep47()
		{
			SoundManager.PlaySE(1u, false);
			Owner.RemoveCanvasComponents(Owner.CardObject);
			Owner.AdvanceProgress((TutorialStep)(-85), () =>
			{
				TutorialProcessRun();
			}, true);
		}

		/// <summary>
		/// This last display step reads index 1, so it depends on DialogTargets holding two
		/// elements.
		/// </summary>
		internal void RunTutorialStep48()
		{
			Owner.ShowTutorialTarget(DialogTargets[1], null, ButtonSize.Middle);
		}
	}

	/// <summary>
	/// Same two-field state as TimedStepClosure, but each method does a highlight and a progress
	/// request together, with no sound, no canvas cleanup and a null callback.
	/// </summary>
	private sealed class ProgressStepHandlers
	{
		/// <summary>
		/// Needs two elements, because most of the methods below read index 1.
		/// </summary>
		internal object[] DialogTargets;
		internal TutorialManager Owner;

		internal void ApplyProgressStep01()
		{
			// The highlight is issued before the progress request, so ShowTutorialTarget runs
			// against the progress state as it was before this step.
			Owner.ShowTutorialTarget(DialogTargets[0], null, ButtonSize.Small);
			// With a null callback, no continuation is chained from here, unlike the
			// TimedStepClosure transitions that re-enter TutorialProcessRun.
			Owner.AdvanceProgress((TutorialStep)(-158), null, true);
		}

		internal void ApplyProgressStep02()
		{
			Owner.ShowTutorialTarget(DialogTargets[1], null, ButtonSize.Small);
			Owner.SetFirstProgress((TutorialStep)48, null, false);
		}

		internal void ApplyProgressStep03()
		{
			Owner.ShowTutorialTarget(DialogTargets[1], null, ButtonSize.Small);
			Owner.AdvanceProgress((TutorialStep)(-183), null, true);
		}

		internal void ApplyProgressStep04()
		{
			Owner.ShowTutorialTarget(DialogTargets[0], null, ButtonSize.Small);
			Owner.AdvanceProgress((TutorialStep)65, null, false);
		}

		internal void ApplyProgressStep05()
		{
			Owner.ShowTutorialTarget(DialogTargets[1], null, ButtonSize.Middle);
			Owner.AdvanceProgress((TutorialStep)13, null, true);
		}

		internal void ApplyProgressStep06()
		{
			Owner.ShowTutorialTarget(DialogTargets[1], null, ButtonSize.Middle);
			Owner.SetFirstProgress((TutorialStep)192, null, false);
		}

		internal void ApplyProgressStep07()
		{
			Owner.ShowTutorialTarget(DialogTargets[0], null, ButtonSize.Middle);
			Owner.SetFirstProgress((TutorialStep)(-107), null, true);
		}

		internal void ApplyProgressStep08()
		{
			Owner.ShowTutorialTarget(DialogTargets[0], null, ButtonSize.Middle);
			Owner.AdvanceProgress((TutorialStep)58, null, false);
		}

		internal void ApplyProgressStep09()
		{
			Owner.ShowTutorialTarget(DialogTargets[0], null, ButtonSize.Middle);
			Owner.AdvanceProgress((TutorialStep)(-27), null, true);
		}

		internal void ApplyProgressStep10()
		{
			Owner.ShowTutorialTarget(DialogTargets[1], null, ButtonSize.Small);
			Owner.SetFirstProgress((TutorialStep)166, null, true);
		}

		internal void ApplyProgressStep11()
		{
			Owner.ShowTutorialTarget(DialogTargets[1], null, ButtonSize.Middle);
			Owner.SetFirstProgress((TutorialStep)162, null, false);
		}

		internal void ApplyProgressStep12()
		{
			Owner.ShowTutorialTarget(DialogTargets[1], null, ButtonSize.Small);
			Owner.SetFirstProgress((TutorialStep)(-16), null, false);
		}

		internal void ApplyProgressStep13()
		{
			Owner.ShowTutorialTarget(DialogTargets[1], null, ButtonSize.Small);
			Owner.SetFirstProgress((TutorialStep)(-150), null, true);
		}

		internal void ApplyProgressStep14()
		{
			Owner.ShowTutorialTarget(DialogTargets[0], null, ButtonSize.Middle);
			// This is the only progress target in the document given by a named member instead of
			// a cast integer.
			Owner.SetFirstProgress(TutorialStep.BattleStageSelectOK, null, true);
		}

		internal void ApplyProgressStep15()
		{
			Owner.ShowTutorialTarget(DialogTargets[1], null, ButtonSize.Small);
			// Value 147 is also the target of RunTutorialStep28, which reaches it through
			// SetFirstProgress with flag true instead.
			Owner.AdvanceProgress((TutorialStep)147, null, false);
		}
	}

	private sealed partial class OpeningStepActions
	{
		internal object[] DialogTargets;
		/// <summary>
		/// Named Manager rather than Owner but used the same way, and it must be non-null before
		/// any ApplySilentStep method runs.
		/// </summary>
		internal TutorialManager Manager;

		/// <summary>
		/// Each method here highlights first and then makes a progress call with a null callback.
		/// No method in this class plays a sound effect.
		/// </summary>
		internal void ApplySilentStep01()
		{
			Manager.ShowTutorialTarget(DialogTargets[1], null, ButtonSize.Middle);
			Manager.AdvanceProgress((TutorialStep)(-15), null, true);
		}

		internal void ApplySilentStep02()
		{
			Manager.ShowTutorialTarget(DialogTargets[0], null, ButtonSize.Small);
			Manager.AdvanceProgress((TutorialStep)(-128), null, false);
		}

		internal void ApplySilentStep03()
		{
			Manager.ShowTutorialTarget(DialogTargets[1], null, ButtonSize.Small);
			Manager.AdvanceProgress((TutorialStep)(-19), null, true);
		}

		internal void ApplySilentStep04()
		{
			Manager.ShowTutorialTarget(DialogTargets[1], null, ButtonSize.Middle);
			Manager.AdvanceProgress((TutorialStep)168, null, false);
		}

		internal void ApplySilentStep05()
		{
			Manager.ShowTutorialTarget(DialogTargets[1], null, ButtonSize.Small);
			// Zero is TutorialStep's default value, the same target RunTutorialStep16 requests
			// through SetFirstProgress.
			Manager.AdvanceProgress((TutorialStep)0, null, true);
		}

		internal void ApplySilentStep06()
		{
			Manager.ShowTutorialTarget(DialogTargets[0], null, ButtonSize.Middle);
			Manager.SetFirstProgress((TutorialStep)155, null, true);
		}

		internal void ApplySilentStep07()
		{
			Manager.ShowTutorialTarget(DialogTargets[0], null, ButtonSize.Small);
			// Like ApplySilentStep06, this uses SetFirstProgress with flag true, while
			// ApplySilentStep01 through 05 all use AdvanceProgress.
			Manager.SetFirstProgress((TutorialStep)197, null, true);
		}
	}
}
