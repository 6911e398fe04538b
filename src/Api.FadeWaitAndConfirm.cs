/*
 * Two nested iterator classes in Api advance screen transitions and confirm dialogs one call at a
 * time. FadeWaitIterator reads ScreenManager's fade state, starts a fade and exposes it as the
 * current value until a later call loads a scene through UnitySceneManager. Its MoveNext and step
 * methods share the state, current and disposing fields, so a call to one changes where the others
 * resume. ConfirmContext either forwards to the routine ShowConfirmPopup returns or opens a
 * PopupMultiSelect from its own fields and yields the popup's WaitClose value. In both, state -1
 * means finished, and a disposing flag stops a step from re-arming the state.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Diagnostics;

public partial class Api : SingletonMonoBehaviour<Api> {
	private sealed partial class FadeWaitIterator : IEnumerator, IDisposable, IEnumerator<object> {
		/// <summary>
		/// Resume point: 0 before the first call, since the constructor sets nothing; 1 once a fade
		/// has been started; -1 when finished or disposed. Some step methods put it back to 0 to
		/// repeat the fade check.
		/// </summary>
		private int state;
		/// <summary>
		/// The fade routine from ScreenManager, returned by both Current getters; it keeps its last
		/// value after the sequence ends.
		/// </summary>
		private object current;
		/// <summary>
		/// When set, a step that starts a fade leaves state at -1, so the following call ends the
		/// sequence instead of resuming it.
		/// </summary>
		private bool disposing;

		public bool RunLoadScreenStep() {
			int step = state;
			// State is cleared before any branch, so every path that does not set it again leaves
			// the sequence finished.
			state = -1;
			if (step == 0) {
				// While the timed fade is unfinished, the fade is started again and state goes
				// back to 0, so each call repeats this check; once the state equals
				// FinishFadeOutTimed, the same call falls through and loads the scene.
				if (ScreenManager.FadeState != ScreenManager.FadeState2.FinishFadeOutTimed) {
					current = ScreenManager.FadeOutTimed(null);
					if (!disposing) {
						state = 0;
					}
					// Returns false on every path, so progress shows only in state and current.
					return false;
				}
			} else if (step != 1) {
				return false;
			}
			// Reached on step 0 when the fade has already finished, or on step 1.
			UnitySceneManager.LoadScene(SceneName.Length, null, false);
			return false;
		}

		[DebuggerHidden]
		public FadeWaitIterator() {
		}

		/// <summary>
		/// Same effect as Dispose: the iterator is marked disposed and finished, so each step
		/// method takes its end branch on the next call.
		/// </summary>
		public void FlagDisposedStopA() {
			disposing = true;
			state = -1;
		}

		public void ThrowUnsupportedA() {
			throw new NotSupportedException();
		}

		public void ThrowUnsupportedB() {
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns false while starting the fade and true once the Download scene is loaded or the
		/// sequence is over. Example: on a fresh instance with the fade unfinished, the first call
		/// returns false with state 1; the next call loads Download and returns true.
		/// </summary>
		public bool RunDownloadStep() {
			int step = state;
			state = -1;
			if (step == 0) {
				if (ScreenManager.FadeState != ScreenManager.FadeState2.FinishFadeColorOut) {
					current = ScreenManager.FadeOut(null);
					if (!disposing) {
						state = 1;
					}
					return false;
				}
			} else if (step != 1) {
				return true;
			}
			UnitySceneManager.LoadScene(SceneName.Download, null, false);
			return true;
		}

		/// <summary>
		/// Keeps state at 0 and returns true on each call until FadeState reaches FinishFadeOut,
		/// then loads GachaSupplyMenu through LoadScene10 and returns false.
		/// </summary>
		public bool RunFadeOutStep() {
			int step = state;
			state = -1;
			if (step == 0) {
				if (ScreenManager.FadeState != ScreenManager.FadeState2.FinishFadeOut) {
					current = ScreenManager.FadeOut(null);
					if (!disposing) {
						state = 0;
					}
					return true;
				}
			} else if (step != 1) {
				return false;
			}
			UnitySceneManager.LoadScene10(SceneName.GachaSupplyMenu, null, false);
			return false;
		}

		public void FlagDisposedStopB() {
			disposing = true;
			state = -1;
		}

		public void ThrowUnsupportedC() {
			throw new NotSupportedException();
		}

		public void ThrowUnsupportedD() {
			throw new NotSupportedException();
		}

		/// <summary>
		/// Both Current getters read the same field, so the generic and non-generic views always
		/// agree.
		/// </summary>
		object IEnumerator.Current {
			[DebuggerHidden]
			get {
				return current;
			}
		}

		public void ThrowUnsupportedE() {
			throw new NotSupportedException();
		}

		/// <summary>
		/// After Dispose, the next MoveNext returns false, because state -1 takes the step != 1
		/// branch.
		/// </summary>
		[DebuggerHidden]
		public void Dispose() {
			disposing = true;
			state = -1;
		}

		object IEnumerator<object>.Current {
			[DebuggerHidden]
			get {
				return current;
			}
		}

		public void ThrowUnsupportedF() {
			throw new NotSupportedException();
		}

		/// <summary>
		/// Example: on a fresh instance while the fade is unfinished, the first call yields the
		/// FadeOut routine, sets state 1 and returns true; the next call loads Download with the
		/// flag true and returns false. If the fade had already finished, the first call loads the
		/// scene at once.
		/// </summary>
		public bool MoveNext() {
			int step = state;
			state = -1;
			if (step == 0) {
				if (ScreenManager.FadeState != ScreenManager.FadeState2.FinishFadeOut) {
					current = ScreenManager.FadeOut((Action)null);
					if (!disposing) {
						state = 1;
					}
					return true;
				}
			} else if (step != 1) {
				return false;
			}
			UnitySceneManager.LoadScene(SceneName.Download, null, true);
			return false;
		}

		/// <summary>
		/// Lifts the disposed flag but leaves state at -1, so the sequence stays finished until
		/// some step sets state again.
		/// </summary>
		public void ClearDisposedFlagA() {
			disposing = false;
			state = -1;
		}

		public void FlagDisposedStopC() {
			disposing = true;
			state = -1;
		}

		public void ThrowUnsupportedG() {
			throw new NotSupportedException();
		}

		/// <summary>
		/// The state cannot be rewound to 0 from outside, so running the sequence again needs a new
		/// instance.
		/// </summary>
		[DebuggerHidden]
		public void Reset() {
			throw new NotSupportedException();
		}

		/// <summary>
		/// Waits on FadeState being FadeIn and starts FadeOutMedium; returns false while starting
		/// the fade and true after loading TestIphone5MainMenu through LoadSceneAndClearBackKey.
		/// </summary>
		public bool RunFadeInStep() {
			int step = state;
			state = -1;
			if (step == 0) {
				if (ScreenManager.FadeState != ScreenManager.FadeState2.FadeIn) {
					current = ScreenManager.FadeOutMedium(null);
					if (!disposing) {
						state = 1;
					}
					return false;
				}
			} else if (step != 1) {
				return true;
			}
			UnitySceneManager.LoadSceneAndClearBackKey(SceneName.TestIphone5MainMenu, null, true);
			return true;
		}
	}

	private sealed partial class ConfirmContext : IEnumerator, IDisposable, IEnumerator<object> {
		/// <summary>
		/// Rebuilt on each popup attempt from the non-empty labels, so it holds zero, one or two
		/// entries, FirstLabel before SecondLabel.
		/// </summary>
		internal List<string> OptionLabels;
		internal string FirstLabel;
		internal string SecondLabel;
		internal string Title;
		internal string Message;
		/// <summary>
		/// Passed to ShowConfirmPopup by MoveNext, and to the popup relays through captureState.
		/// </summary>
		internal Action<int> OnSelected;
		internal PopupMultiSelect Popup;
		/// <summary>
		/// Value reported by Current: the inner routine's current value, a popup's WaitClose
		/// result, or null while another popup is open or after the inner routine ends.
		/// </summary>
		internal object Result;
		internal bool Disposing;
		/// <summary>
		/// 0 at start; 1 retries the popup without rebuilding captureState; any other value,
		/// including -1, makes the step methods end at once.
		/// </summary>
		internal int State;

		/// <summary>
		/// Created on step 0 holding this context and OnSelected, so the relay handed to the popup
		/// can reach them; step 1 reuses it.
		/// </summary>
		private SelectCapture captureState;

		/// <summary>The dialog as ShowConfirmPopup writes it out; the steps below are copies of it.</summary>
		private IEnumerator wholeRoutine;

		/// <summary>
		/// Title, Message, labels and OnSelected must be set before the first call: the inner
		/// routine is built once from them and later changes are not seen. While Disposing is set
		/// this returns false; clearing it resumes the same inner routine rather than starting
		/// over.
		/// </summary>
		bool IEnumerator.MoveNext() {
			if (Disposing) {
				return false;
			}
			if (wholeRoutine == null) {
				wholeRoutine = Api.Instance.ShowConfirmPopup(Title, Message, FirstLabel, SecondLabel, OnSelected);
			}
			bool running = wholeRoutine.MoveNext();
			// Result is cleared when the inner routine ends, so Current is null afterwards.
			Result = running ? wholeRoutine.Current : null;
			return running;
		}

		object IEnumerator.Current { get { return Result; } }
		object IEnumerator<object>.Current { get { return Result; } }
		void IEnumerator.Reset() { throw new NotSupportedException(); }

		public void ThrowUnsupportedN() {
			throw new NotSupportedException();
		}

		/// <summary>
		/// Example: with FirstLabel "OK" and SecondLabel empty and no popup open, the first call
		/// builds a one-entry list, shows the popup, yields WaitClose and sets State 5, which the
		/// next call treats as finished. If a popup was already open, Result is null and State 1,
		/// so the next call retries with the same captureState.
		/// </summary>
		public bool RunSelectPopupStepA() {
			int step = State;
			State = -1;
			if (step == 0) {
				captureState = new SelectCapture();
				captureState.Owner = this;
				captureState.OnSelected = OnSelected;
			} else if (step != 1) {
				return true;
			}
			// Only one multi-select popup at a time: while any is open nothing is shown.
			if (!PopupMultiSelect.IsAnyPopupOpen) {
				OptionLabels = new List<string>();
				if (!string.IsNullOrEmpty(FirstLabel)) {
					OptionLabels.Add(FirstLabel);
				}
				if (!string.IsNullOrEmpty(SecondLabel)) {
					OptionLabels.Add(SecondLabel);
				}
				// The popup calls the relay with an int and an Action; each step method hands it a
				// different relay of the same SelectCapture.
				Popup = PopupManager.ShowMultiSelect(Title, Message, new Action<int, Action>(captureState.RelaySelection28), OptionLabels.ToArray());
				PopupManager.SetFrontHierarchy(Popup);
				Result = Popup.WaitClose();
				// Skipped when disposed, leaving State -1 so the next call ends.
				if (!Disposing) {
					State = 5;
				}
				return true;
			}
			Result = null;
			if (!Disposing) {
				State = 1;
			}
			return true;
		}

		public void ThrowUnsupportedH() {
			throw new NotSupportedException();
		}

		/// <summary>
		/// Lets MoveNext run again, but State -1 keeps the step methods finished.
		/// </summary>
		public void ClearDisposedFlagB() {
			Disposing = false;
			State = -1;
		}

		public void ThrowUnsupportedI() {
			throw new NotSupportedException();
		}

		/// <summary>
		/// Calls ClosePopup2 after showing and returns false on every path. State 1 after showing
		/// makes the next call check for open popups again and possibly show the dialog anew; State
		/// 0 when busy also rebuilds captureState.
		/// </summary>
		public bool RunSelectPopupStepB() {
			int step = State;
			State = -1;
			if (step == 0) {
				captureState = new SelectCapture();
				captureState.Owner = this;
				captureState.OnSelected = OnSelected;
			} else if (step != 1) {
				return false;
			}
			if (!PopupMultiSelect.IsAnyPopupOpen) {
				OptionLabels = new List<string>();
				if (!string.IsNullOrEmpty(FirstLabel)) {
					OptionLabels.Add(FirstLabel);
				}
				if (!string.IsNullOrEmpty(SecondLabel)) {
					OptionLabels.Add(SecondLabel);
				}
				Popup = PopupManager.ShowMultiSelect(Title, Message, new Action<int, Action>(captureState.RelaySelection10), OptionLabels.ToArray());
				PopupManager.ClosePopup2(Popup);
				Result = Popup.WaitClose();
				if (!Disposing) {
					State = 1;
				}
				return false;
			}
			Result = null;
			if (!Disposing) {
				State = 0;
			}
			return false;
		}

		public void ThrowUnsupportedJ() {
			throw new NotSupportedException();
		}

		public void ClearDisposedFlagC() {
			Disposing = false;
			State = -1;
		}

		public void FlagDisposedStopD() {
			Disposing = true;
			State = -1;
		}

		/// <summary>
		/// Calls ClosePopup after showing and ends at State 8; State 0 when busy. Returns true from
		/// its popup paths and false once finished.
		/// </summary>
		public bool RunSelectPopupStepC() {
			int step = State;
			State = -1;
			if (step == 0) {
				captureState = new SelectCapture();
				captureState.Owner = this;
				captureState.OnSelected = OnSelected;
			} else if (step != 1) {
				return false;
			}
			if (!PopupMultiSelect.IsAnyPopupOpen) {
				OptionLabels = new List<string>();
				if (!string.IsNullOrEmpty(FirstLabel)) {
					OptionLabels.Add(FirstLabel);
				}
				if (!string.IsNullOrEmpty(SecondLabel)) {
					OptionLabels.Add(SecondLabel);
				}
				Popup = PopupManager.ShowMultiSelect(Title, Message, new Action<int, Action>(captureState.RelaySelection28), OptionLabels.ToArray());
				PopupManager.ClosePopup(Popup);
				Result = Popup.WaitClose();
				if (!Disposing) {
					State = 8;
				}
				return true;
			}
			Result = null;
			if (!Disposing) {
				State = 0;
			}
			return true;
		}

		public void FlagDisposedStopE() {
			Disposing = true;
			State = -1;
		}

		public void ThrowUnsupportedO() {
			throw new NotSupportedException();
		}

		public void ClearDisposedFlagD() {
			Disposing = false;
			State = -1;
		}

		public void FlagDisposedStopF() {
			Disposing = true;
			State = -1;
		}

		public void FlagDisposedStopG() {
			Disposing = true;
			State = -1;
		}

		public void ThrowUnsupportedK() {
			throw new NotSupportedException();
		}

		public void ThrowUnsupportedL() {
			throw new NotSupportedException();
		}

		/// <summary>
		/// Calls ClosePopup2 after showing, ends at State 4 and retries from State 0; returns false
		/// on every path.
		/// </summary>
		public bool RunSelectPopupStepD() {
			int step = State;
			State = -1;
			if (step == 0) {
				captureState = new SelectCapture();
				captureState.Owner = this;
				captureState.OnSelected = OnSelected;
			} else if (step != 1) {
				return false;
			}
			if (!PopupMultiSelect.IsAnyPopupOpen) {
				OptionLabels = new List<string>();
				if (!string.IsNullOrEmpty(FirstLabel)) {
					OptionLabels.Add(FirstLabel);
				}
				if (!string.IsNullOrEmpty(SecondLabel)) {
					OptionLabels.Add(SecondLabel);
				}
				Popup = PopupManager.ShowMultiSelect(Title, Message, new Action<int, Action>(captureState.RelaySelection7), OptionLabels.ToArray());
				PopupManager.ClosePopup2(Popup);
				Result = Popup.WaitClose();
				if (!Disposing) {
					State = 4;
				}
				return false;
			}
			Result = null;
			if (!Disposing) {
				State = 0;
			}
			return false;
		}

		/// <summary>
		/// Sets State 1 whether it showed the popup or found one open, so each later call repeats
		/// the open check; returns false throughout.
		/// </summary>
		public bool RunSelectPopupStepE() {
			int step = State;
			State = -1;
			if (step == 0) {
				captureState = new SelectCapture();
				captureState.Owner = this;
				captureState.OnSelected = OnSelected;
			} else if (step != 1) {
				return false;
			}
			if (!PopupMultiSelect.IsAnyPopupOpen) {
				OptionLabels = new List<string>();
				if (!string.IsNullOrEmpty(FirstLabel)) {
					OptionLabels.Add(FirstLabel);
				}
				if (!string.IsNullOrEmpty(SecondLabel)) {
					OptionLabels.Add(SecondLabel);
				}
				Popup = PopupManager.ShowMultiSelect(Title, Message, new Action<int, Action>(captureState.RelaySelection31), OptionLabels.ToArray());
				PopupManager.ClosePopup(Popup);
				Result = Popup.WaitClose();
				if (!Disposing) {
					State = 1;
				}
				return false;
			}
			Result = null;
			if (!Disposing) {
				State = 1;
			}
			return false;
		}

		/// <summary>
		/// The next MoveNext returns false, and each step method ends on its next call.
		/// </summary>
		[DebuggerHidden]
		public void Dispose() {
			Disposing = true;
			State = -1;
		}

		/// <summary>
		/// State 7 after showing, 0 when busy; returns false throughout.
		/// </summary>
		public bool RunSelectPopupStepF() {
			int step = State;
			State = -1;
			if (step == 0) {
				captureState = new SelectCapture();
				captureState.Owner = this;
				captureState.OnSelected = OnSelected;
			} else if (step != 1) {
				return false;
			}
			if (!PopupMultiSelect.IsAnyPopupOpen) {
				OptionLabels = new List<string>();
				if (!string.IsNullOrEmpty(FirstLabel)) {
					OptionLabels.Add(FirstLabel);
				}
				if (!string.IsNullOrEmpty(SecondLabel)) {
					OptionLabels.Add(SecondLabel);
				}
				Popup = PopupManager.ShowMultiSelect(Title, Message, new Action<int, Action>(captureState.RelaySelection14), OptionLabels.ToArray());
				PopupManager.ClosePopup(Popup);
				Result = Popup.WaitClose();
				if (!Disposing) {
					State = 7;
				}
				return false;
			}
			Result = null;
			if (!Disposing) {
				State = 0;
			}
			return false;
		}

		/// <summary>
		/// State 2 after showing, 1 when busy; returns true from those paths and false once
		/// finished.
		/// </summary>
		public bool RunSelectPopupStepG() {
			int step = State;
			State = -1;
			if (step == 0) {
				captureState = new SelectCapture();
				captureState.Owner = this;
				captureState.OnSelected = OnSelected;
			} else if (step != 1) {
				return false;
			}
			if (!PopupMultiSelect.IsAnyPopupOpen) {
				OptionLabels = new List<string>();
				if (!string.IsNullOrEmpty(FirstLabel)) {
					OptionLabels.Add(FirstLabel);
				}
				if (!string.IsNullOrEmpty(SecondLabel)) {
					OptionLabels.Add(SecondLabel);
				}
				Popup = PopupManager.ShowMultiSelect(Title, Message, new Action<int, Action>(captureState.RelaySelection9), OptionLabels.ToArray());
				PopupManager.ClosePopup2(Popup);
				Result = Popup.WaitClose();
				if (!Disposing) {
					State = 2;
				}
				return true;
			}
			Result = null;
			if (!Disposing) {
				State = 1;
			}
			return true;
		}

		public void FlagDisposedStopH() {
			Disposing = true;
			State = -1;
		}

		/// <summary>
		/// State 3 after showing, 1 when busy; returns true on every path.
		/// </summary>
		public bool RunSelectPopupStepH() {
			int step = State;
			State = -1;
			if (step == 0) {
				captureState = new SelectCapture();
				captureState.Owner = this;
				captureState.OnSelected = OnSelected;
			} else if (step != 1) {
				return true;
			}
			if (!PopupMultiSelect.IsAnyPopupOpen) {
				OptionLabels = new List<string>();
				if (!string.IsNullOrEmpty(FirstLabel)) {
					OptionLabels.Add(FirstLabel);
				}
				if (!string.IsNullOrEmpty(SecondLabel)) {
					OptionLabels.Add(SecondLabel);
				}
				Popup = PopupManager.ShowMultiSelect(Title, Message, new Action<int, Action>(captureState.RelaySelection21), OptionLabels.ToArray());
				PopupManager.ClosePopup(Popup);
				Result = Popup.WaitClose();
				if (!Disposing) {
					State = 3;
				}
				return true;
			}
			Result = null;
			if (!Disposing) {
				State = 1;
			}
			return true;
		}

		[DebuggerHidden]
		public ConfirmContext() {
		}

		public void ClearDisposedFlagE() {
			Disposing = false;
			State = -1;
		}

		public void ThrowUnsupportedM() {
			throw new NotSupportedException();
		}

		/// <summary>
		/// Brings the popup to the front, then sets State 0, so the next call builds a new
		/// captureState and may open the dialog again; State 1 when busy. Returns false from these
		/// paths and true once finished.
		/// </summary>
		public bool RunSelectPopupStepI() {
			int step = State;
			State = -1;
			if (step == 0) {
				captureState = new SelectCapture();
				captureState.Owner = this;
				captureState.OnSelected = OnSelected;
			} else if (step != 1) {
				return true;
			}
			if (!PopupMultiSelect.IsAnyPopupOpen) {
				OptionLabels = new List<string>();
				if (!string.IsNullOrEmpty(FirstLabel)) {
					OptionLabels.Add(FirstLabel);
				}
				if (!string.IsNullOrEmpty(SecondLabel)) {
					OptionLabels.Add(SecondLabel);
				}
				Popup = PopupManager.ShowMultiSelect(Title, Message, new Action<int, Action>(captureState.RelaySelection22), OptionLabels.ToArray());
				PopupManager.BringPopupToFront(Popup);
				Result = Popup.WaitClose();
				if (!Disposing) {
					State = 0;
				}
				return false;
			}
			Result = null;
			if (!Disposing) {
				State = 1;
			}
			return false;
		}

		/// <summary>
		/// Calls ClosePopup after showing; State 5 after showing, 1 when busy. Returns false from
		/// those paths and true once finished.
		/// </summary>
		public bool RunSelectPopupStepJ() {
			int step = State;
			State = -1;
			if (step == 0) {
				captureState = new SelectCapture();
				captureState.Owner = this;
				captureState.OnSelected = OnSelected;
			} else if (step != 1) {
				return true;
			}
			if (!PopupMultiSelect.IsAnyPopupOpen) {
				OptionLabels = new List<string>();
				if (!string.IsNullOrEmpty(FirstLabel)) {
					OptionLabels.Add(FirstLabel);
				}
				if (!string.IsNullOrEmpty(SecondLabel)) {
					OptionLabels.Add(SecondLabel);
				}
				Popup = PopupManager.ShowMultiSelect(Title, Message, new Action<int, Action>(captureState.RelaySelection1), OptionLabels.ToArray());
				PopupManager.ClosePopup(Popup);
				Result = Popup.WaitClose();
				if (!Disposing) {
					State = 5;
				}
				return false;
			}
			Result = null;
			if (!Disposing) {
				State = 1;
			}
			return false;
		}
	}
}
