using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The closure and routine classes of TutorialManager that its pieces create but that no piece
/// declares: the state of a progress change, the binders handed to popups and fades as callbacks,
/// and the wait routines started by the tutorial steps.
/// </summary>
public partial class TutorialManager
{
	/// <summary>
	/// 進行設定の状態：目標の進行値と、反映されたときの完了処理。
	/// </summary>
	private sealed class ProgressContext
	{
		internal TutorialManager Owner;
		internal int MinimumProgress;
		internal Action OnComplete;
	}

	/// <summary>
	/// ボタン強調：対象が画面に出るまで待ってから、中サイズの強調表示を出す。
	/// </summary>
	private sealed class ButtonAnimContext : TutorialWaitRoutine
	{
		internal GameObject Target;

		protected override bool IsReady()
		{
			return Target == null || Target.activeInHierarchy;
		}

		protected override void OnReady()
		{
			if (Target != null)
			{
				Owner.ShowTutorialTarget(Target, null, ButtonSize.Middle);
			}
		}
	}

	/// <summary>
	/// 対象のタッチ待ち：対象が画面に出たら、タッチガードの上でタッチできるようにし、
	/// クレジットメニューの説明の段階に進める（クレジット画面が開くとその段階を進める）。
	/// </summary>
	private sealed class ObjectTouchContext : TutorialWaitRoutine
	{
		internal object argument;
		internal TutorialManager owner { get { return Owner; } set { Owner = value; } }

		protected override bool IsReady()
		{
			GameObject target = argument as GameObject;
			return target == null || target.activeInHierarchy;
		}

		protected override void OnReady()
		{
			GameObject target = argument as GameObject;
			if (target != null)
			{
				Owner.SetObjectTouch(target);
			}
			Owner.SetFirstProgress(TutorialStep.CreditMenuDesc, null, true);
		}
	}

	/// <summary>
	/// フェードアウト後にメインメニューを Parameters で開く。
	/// </summary>
	private sealed class SceneLoadBinder
	{
		internal Dictionary<string, object> Parameters;

		internal void LoadMainMenuSceneLoad()
		{
			UnitySceneManager.LoadScene(SceneName.MainMenu, Parameters, false);
		}
	}

	/// <summary>
	/// 軍団選択の確認後：ガチャ結果の段階に進め、選んだ軍団でチュートリアルガチャを引く。
	/// </summary>
	private sealed class StepProcessBinder
	{
		internal TutorialManager Owner;
		internal string ProcessArgument;

		internal void SetFirstProgressGachaResult()
		{
			Owner.SetFirstProgress(TutorialStep.GachaResult, null, true);
			Owner.RequestGachaExecution(new object[] { ProcessArgument });
		}
	}

	/// <summary>
	/// フェードの後で Callback を呼ぶ。
	/// </summary>
	private sealed class CallbackInvoker
	{
		internal Action Callback;

		internal void InvokeCallbackCancel()
		{
			if (Callback != null)
			{
				Callback();
			}
		}
	}

	/// <summary>
	/// 軍団選択の説明が閉じたら、Arguments[0] を中サイズで強調する。
	/// </summary>
	private sealed class ArmySelectDescContext
	{
		internal object[] Arguments;
		internal TutorialManager Owner;

		internal void ShowTutorialMiddleForArg0OnTransform0Variant16()
		{
			Owner.ShowTutorialTarget(Arguments[0], null, ButtonSize.Middle);
		}
	}

	/// <summary>
	/// 章選択の説明が閉じたら、Arguments[0] を小サイズで強調する。
	/// </summary>
	private sealed class ChapterSelectContext
	{
		internal object[] Arguments;
		internal TutorialManager Owner;

		internal void ShowTutorialSmallForArg0OnTransform0Variant1()
		{
			Owner.ShowTutorialTarget(Arguments[0], null, ButtonSize.Small);
		}
	}

	/// <summary>
	/// ダウンロードメニューが開くまでの待ちフラグ。開いたら下ろす。
	/// </summary>
	private sealed class FlagCapture
	{
		internal TutorialFlowEnumerator Routine;
		internal bool Flag;

		internal void SetFlagArm()
		{
			Flag = false;
		}

		internal bool IsFlaggedHint()
		{
			return !Flag;
		}
	}

	/// <summary>
	/// 軍団選択メニューが開いた後：画面の切り替えが終わるのを待って、その段階の説明を出す
	/// （軍団のタップはメニューが渡す）。
	/// </summary>
	private sealed class LoadSequenceEnumerator : TutorialWaitRoutine
	{
		protected override void OnReady()
		{
			Owner.HideTouchGuard();
			Owner.ShowTutorialDescription((Action)null);
		}
	}

	/// <summary>
	/// 章解放の後：画面の切り替えが終わるのを待ってチュートリアルを進める。
	/// </summary>
	private sealed class SkinshipSequenceIterator : TutorialWaitRoutine
	{
		internal TutorialManager owner { get { return Owner; } set { Owner = value; } }
	}

	/// <summary>
	/// The wait routines of the tutorial: each frame it checks IsReady (by default: no screen fade
	/// running), then does its step once (by default: hides the touch guard and runs the next
	/// tutorial process) and ends.
	/// </summary>
	private abstract class TutorialWaitRoutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal TutorialManager Owner;
		private bool m_Done;

		public object Current { get { return null; } }

		protected virtual bool IsReady()
		{
			return !ScreenManager.FadeEnabled;
		}

		protected virtual void OnReady()
		{
			Owner.HideTouchGuard();
			TutorialManager.TutorialProcessRun();
		}

		public bool MoveNext()
		{
			if (m_Done)
			{
				return false;
			}
			if (!IsReady())
			{
				return true;
			}
			m_Done = true;
			OnReady();
			return false;
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}

		public void Dispose()
		{
			m_Done = true;
		}
	}

	private sealed partial class EndTutorialContext
	{
		internal TutorialManager Owner;
		internal object CurrentValue;
		private bool m_Done;

		/// <summary>
		/// バトル結果のミッション後：画面の切り替えが終わるのを待ってタッチガードを外し、
		/// チュートリアルを進める。
		/// </summary>
		public bool MoveNext()
		{
			if (m_Done)
			{
				return false;
			}
			if (ScreenManager.FadeEnabled)
			{
				CurrentValue = null;
				return true;
			}
			m_Done = true;
			Owner.HideTouchGuard();
			TutorialManager.TutorialProcessRun();
			return false;
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}

		public void Dispose()
		{
			m_Done = true;
		}
	}

	private sealed partial class TouchGuardSequence
	{
		object IEnumerator.Current { get { return CurrentValue; } }

		/// <summary>
		/// タッチガードを出した次のフレームで説明を出し、閉じたらチュートリアルを進める。
		/// </summary>
		public bool MoveNext()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				CurrentValue = null;
				if (!IsDisposing)
				{
					State = 1;
				}
				return true;
			case 1:
				Manager.ShowTutorialDescription(new Action(ProgressStep145));
				return false;
			default:
				return false;
			}
		}

		public void Dispose()
		{
			IsDisposing = true;
			State = -1;
		}

		/// <summary>説明を閉じたとき：タッチガードを外して次へ。</summary>
		internal void ProgressStep145()
		{
			Manager.HideTouchGuard();
			TutorialManager.TutorialProcessRun();
		}

		internal void ProgressStepMinus115()
		{
			ProgressStep145();
		}
	}

	private sealed partial class TutorialFlowEnumerator
	{
		/// <summary>ダウンロードが終わったか（ダウンロード画面の完了通知が来たか）</summary>
		private bool IsPanelReadyD()
		{
			return Owner.IsDownloadMenuOpen;
		}
	}
}
