/*
 * Wraps Unity input behind static calls on a single persistent instance: four VirtualJoystick
 * slots created in Start and advanced each Update by frame time, a back-key callback stack, and a
 * coroutine for the soft keyboard. Every static touch query first range-checks the slot index,
 * then forwards to that slot's VirtualJoystick. Update also handles the Escape key through
 * BackKeyHandler, but not while IsKeyboardOpen is set. OpenKeyboard sets and clears that flag, so
 * only one keyboard session runs at a time. The accessors from Acceleration onward pass straight
 * through to UnityEngine.Input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// タッチ入力を管理するSingleton.
/// </summary>
public class InputManager : SingletonMonoBehaviour<InputManager>
{

	/// <summary>
	/// Slot count for m_touch, so valid touchId values are 0 to 3.
	/// </summary>
	const int MAX_TOUCH = 4;

	/// <summary>
	/// Created in Start, so the static touch calls and Update need Start to have run first.
	/// </summary>
	VirtualJoystick[] m_touch;

	BackKeyHandler pushBackKeyFunctionStackClass;

	/// <summary>
	/// Shared guard across OpenKeyboard calls; private set means only this class can change it.
	/// </summary>
	public bool IsKeyboardOpen { get; private set; }

	public static bool IsOpenKeyboard()
	{
		return SingletonMonoBehaviour<InputManager>.Instance.IsKeyboardOpen;
	}

	/// <summary>
	/// Android/iOSのソフトウェアキーボードを開く
	/// </summary>
	/// <returns>The keyboard.</returns>
	/// <param name="initialText">EditText初期値</param>
	/// <param name="keyboardType">キーボードタイプ</param>
	public static IEnumerator OpenKeyboard (string initialText = "", KeyboardType keyboardType = KeyboardType.Default, Action<KeyboardResult> callback = null)
	{
		// Text starts empty so that error, interrupted or null-keyboard results carry "" rather
		// than null.
		var resultInfo = new KeyboardResult (){ Text = string.Empty };
		TouchScreenKeyboard keyboard = null;
		// Records whether this call set the guard, so that a rejected second call cannot clear the
		// flag of the session that is still running.
		bool openedHere = false;

		// キーボードを開けない時はキーボードを開かない(フリーズ対策)
		if (SingletonMonoBehaviour<InputManager>.Instance.IsKeyboardOpen) {
			// A second call while a keyboard is open does not touch the flag; its callback fires
			// once at the end with this status and empty text.
			resultInfo.Status = KeyboardResult.KeyboardStatus.CloseError_CalledDouble;
		} else {
			SingletonMonoBehaviour<InputManager>.Instance.IsKeyboardOpen = true;
			openedHere = true;

			if (callback != null) {
				resultInfo.Status = KeyboardResult.KeyboardStatus.Start;
				callback (resultInfo);
			}

			// The cast maps by number, so KeyboardType values must match TouchScreenKeyboardType.
			keyboard = TouchScreenKeyboard.Open (initialText, (TouchScreenKeyboardType)keyboardType);
			if (keyboard != null) {
				bool interrupted = false;
				// Input is reported before each yield, and done and active are checked after it,
				// so every frame the keyboard stays up produces one Input callback.
				while (!keyboard.done) {
					if (callback != null) {
						resultInfo.Status = KeyboardResult.KeyboardStatus.Input;
						callback (resultInfo);
					}

					yield return null;

					// The keyboard is neither done nor active, so it closed without finishing;
					// Text stays empty in that case.
					if (!keyboard.done && !keyboard.active) {
						resultInfo.Status = KeyboardResult.KeyboardStatus.CloseInterruption;
						interrupted = true;
						break;
					}
				}

				// If Open returned null, this block is skipped and the final callback still
				// reports Start.
				if (!interrupted) {
					resultInfo.Status = keyboard.wasCanceled ? KeyboardResult.KeyboardStatus.CloseCancel : KeyboardResult.KeyboardStatus.CloseOK;
					resultInfo.Text = keyboard.text;
				}
			}
		}

		keyboard = null;

		// The final callback always fires exactly once, whichever branch ran.
		if (callback != null) {
			callback (resultInfo);
		}

		// Runs only for the call that opened the keyboard, not for the double-call branch.
		if (openedHere) {
			SingletonMonoBehaviour<InputManager>.Instance.IsKeyboardOpen = false;
		}
	}

	public static bool IsTouch(int touchId = 0)
	{
		if (touchId < 0 || touchId >= MAX_TOUCH) {
			return false;
		}
		// Every touch query below follows this pattern: out-of-range ids give false, zero or None,
		// otherwise the value comes from the named VirtualJoystick method for that slot.
		return SingletonMonoBehaviour<InputManager>.Instance.m_touch[touchId].HasFlag2();
	}

	public static bool IsTouchDown(int touchId = 0)
	{
		if (touchId < 0 || touchId >= MAX_TOUCH) {
			return false;
		}
		return SingletonMonoBehaviour<InputManager>.Instance.m_touch[touchId].IsHoldActive();
	}

	public static bool IsTouchUp(int touchId = 0)
	{
		if (touchId < 0 || touchId >= MAX_TOUCH) {
			return false;
		}
		return SingletonMonoBehaviour<InputManager>.Instance.m_touch[touchId].IsReleaseFlagged();
	}

	public static bool IsRepeat(int touchId)
	{
		if (touchId < 0 || touchId >= MAX_TOUCH) {
			return false;
		}
		return SingletonMonoBehaviour<InputManager>.Instance.m_touch[touchId].HasFlag32();
	}

	public static bool IsFlick(int touchId = 0)
	{
		if (touchId < 0 || touchId >= MAX_TOUCH) {
			return false;
		}
		return SingletonMonoBehaviour<InputManager>.Instance.m_touch[touchId].IsMoving();
	}

	public static bool IsDoubleTap(int touchId)
	{
		if (touchId < 0 || touchId >= MAX_TOUCH) {
			return false;
		}
		return SingletonMonoBehaviour<InputManager>.Instance.m_touch[touchId].IsDoubleTapReady();
	}

	public static VirtualJoystick.Direction GetFlickDir(int touchId = 0)
	{
		if (touchId < 0 || touchId >= MAX_TOUCH) {
			return VirtualJoystick.Direction.None;
		}
		return SingletonMonoBehaviour<InputManager>.Instance.m_touch[touchId].GetFacing();
	}

	public static Vector2 GetFlickDirVec(int touchId)
	{
		if (touchId < 0 || touchId >= MAX_TOUCH) {
			return Vector2.zero;
		}
		return SingletonMonoBehaviour<InputManager>.Instance.m_touch[touchId].GetMoveVector();
	}

	public static bool CheckFlickRange(int touchId, Vector2 rangeMin, Vector2 rangeMax)
	{
		if (touchId < 0 || touchId >= MAX_TOUCH) {
			return false;
		}
		return SingletonMonoBehaviour<InputManager>.Instance.m_touch[touchId].IsPointInZone(rangeMin, rangeMax);
	}

	public static Vector2 GetTouchPos(int touchId = 0)
	{
		if (touchId < 0 || touchId >= MAX_TOUCH) {
			return Vector2.zero;
		}
		return SingletonMonoBehaviour<InputManager>.Instance.m_touch[touchId].GetFirstTouchPosition();
	}

	/// <summary>
	/// Shifts the bottom-left-origin position so that the chosen anchor becomes (0,0). Example: on
	/// a 1080x1920 screen, Center gives the offset (-540,-960), so a touch at (600,1000) returns
	/// (60,40). The halves use integer division, so odd sizes round down.
	/// </summary>
	public static Vector2 GetTouchPos(int touchId, ScreenAnchor anchor)
	{
		Vector2 offset;
		switch (anchor) {
		case ScreenAnchor.BottomLeft:
			offset = Vector2.zero;
			break;
		case ScreenAnchor.Bottom:
			offset = new Vector2(-Screen.width / 2, 0f);
			break;
		case ScreenAnchor.BottomRight:
			offset = new Vector2(-Screen.width, 0f);
			break;
		case ScreenAnchor.CenterLeft:
			offset = new Vector2(0f, -Screen.height / 2);
			break;
		case ScreenAnchor.Center:
			offset = new Vector2(-Screen.width / 2, -Screen.height / 2);
			break;
		case ScreenAnchor.CenterRight:
			offset = new Vector2(-Screen.width, -Screen.height / 2);
			break;
		case ScreenAnchor.TopLeft:
			offset = new Vector2(0f, -Screen.height);
			break;
		case ScreenAnchor.Top:
			offset = new Vector2(-Screen.width / 2, -Screen.height);
			break;
		case ScreenAnchor.TopRight:
			offset = new Vector2(-Screen.width, -Screen.height);
			break;
		default:
			offset = Vector2.zero;
			break;
		}
		return GetTouchPos(touchId) + offset;
	}

	public static void SetRepeatTime(int touchId, float time)
	{
		if (touchId < 0 || touchId >= MAX_TOUCH) {
			return;
		}
		// Out-of-range ids are ignored silently here and in SetDoubleTapTime.
		SingletonMonoBehaviour<InputManager>.Instance.m_touch[touchId].HoldTime = time;
	}

	public static void SetDoubleTapTime(int touchId, float time)
	{
		if (touchId < 0 || touchId >= MAX_TOUCH) {
			return;
		}
		SingletonMonoBehaviour<InputManager>.Instance.m_touch[touchId].TapInterval = time;
	}

	public static void BackKeyEventPush(Action action)
	{
		SingletonMonoBehaviour<InputManager>.Instance.pushBackKeyFunctionStackClass.PushCallback8(action);
	}

	public static void BackKeyEventPop()
	{
		SingletonMonoBehaviour<InputManager>.Instance.pushBackKeyFunctionStackClass.PopCallback1();
	}

	public static void BackKeyEventPop(Action action)
	{
		// Removes the entry only when it is on top of the stack; otherwise nothing changes.
		SingletonMonoBehaviour<InputManager>.Instance.pushBackKeyFunctionStackClass.RemoveCallback7(action);
	}

	public static void BackKeyEventClear()
	{
		SingletonMonoBehaviour<InputManager>.Instance.pushBackKeyFunctionStackClass.ClearCallbacks1();
	}

	public static void BackKeyEventLock(bool isLock)
	{
		SingletonMonoBehaviour<InputManager>.Instance.pushBackKeyFunctionStackClass.SetBackKeyLock2(isLock);
	}

	/// <summary>
	/// Sets BackKeyHandler.isActiveStack, not the web-view lock field; BackKeyEventLock sets that
	/// field.
	/// </summary>
	public static void BackKeyEventLock_WebViewPopup(bool isLock)
	{
		SingletonMonoBehaviour<InputManager>.Instance.pushBackKeyFunctionStackClass.SetWebViewLock9(isLock);
	}

	public static Vector3 Acceleration {
		get { return Input.acceleration; }
	}

	public static int AccelerationEventCount {
		get { return Input.accelerationEventCount; }
	}

	public static AccelerationEvent[] AccelerationEvents {
		get { return Input.accelerationEvents; }
	}

	public static bool AnyKeyHeld {
		get { return Input.anyKey; }
	}

	public static bool AnyKeyDown {
		get { return Input.anyKeyDown; }
	}

	public static DeviceOrientation DeviceOrientation {
		get { return Input.deviceOrientation; }
	}

	public static int TouchCount {
		get { return Input.touchCount; }
	}

	public static string InputString {
		get { return Input.inputString; }
	}

	public static bool MultiTouchEnabled {
		get { return Input.multiTouchEnabled; }
		set { Input.multiTouchEnabled = value; }
	}

	public static bool CompensateSensors {
		get { return Input.compensateSensors; }
		set { Input.compensateSensors = value; }
	}

	private new void Awake ()
	{
		// Read before base.Awake, so DontDestroyOnLoad applies only when this Awake is the one
		// that set the shared instance.
		bool alreadySet = SingletonMonoBehaviour<InputManager>.SharedInstanceSet;
		base.Awake ();
		if (!alreadySet && SingletonMonoBehaviour<InputManager>.SharedInstanceSet) {
			DontDestroyOnLoad (this);
		}
	}

	// Use this for initialization
	void Start () {
		m_touch = new VirtualJoystick[MAX_TOUCH]; 
		for (int i=0; i<MAX_TOUCH; i++) {
			m_touch [i] = new VirtualJoystick (i);
		}

		pushBackKeyFunctionStackClass = new BackKeyHandler ();
		
	}

	// Update is called once per frame
	private void Update () {
		// リピート時間を更新
		for (int i=0; i<MAX_TOUCH; i++) {
			// Each slot is advanced by the frame's elapsed time before the back key is handled.
			m_touch[i].UpdateFireState(Time.deltaTime);
		}

		//キーボード出てるときだけ処理しないようにした
		if (!IsOpenKeyboard()) {
			// Escape is ignored entirely while the soft keyboard is open.
			pushBackKeyFunctionStackClass.OnClick();
		}
	}

	/// <summary>
	/// Over one OpenKeyboard session, callbacks see Start, then Input once per frame, then a
	/// closing status.
	/// </summary>
	public class KeyboardResult
	{
		public string Text { get; set; }

		public KeyboardStatus Status { get; set; }

		public enum KeyboardStatus : int
		{
			None = 0,
			Start = 1,
			Input = 2,
			CloseInterruption = 3,
			CloseCancel = 4,
			CloseOK = 5,
			CloseError_CalledDouble = 6,
		}
	}

	public class BackKeyHandler
	{
		/// <summary>
		/// コールバック関数スタック
		/// </summary>
		private Stack<Action> callbackActionStack;

		private bool isLockInputFromWebView;

		/// <summary>
		/// While true, the lock and screen-fade checks in OnClick block the back key; while false,
		/// they are bypassed.
		/// </summary>
		private bool isActiveStack;

		public BackKeyHandler()
		{
			callbackActionStack = new Stack<Action>();
			isLockInputFromWebView = false;
			isActiveStack = true;
		}

		/// <summary>
		/// Backキー押下処理
		/// </summary>
		public void OnClick()
		{
			// Example: with the lock set and isActiveStack false, Escape still runs the top
			// callback.
			if (isLockInputFromWebView || ScreenManager.FadeEnabled) {
				if (isActiveStack) {
					return;
				}
			}

			if (Input.GetKeyDown (KeyCode.Escape) && callbackActionStack.Count > 0) {
				// Peek, not Pop: the callback stays on the stack, so each later Escape runs it
				// again until the caller pops it. A null entry on top makes Escape do nothing and
				// hides the entries under it.
				Action function = callbackActionStack.Peek ();
				
				if (function != null) {
					function();
				}
			}
		}

		/// <summary>
		/// Backキー押下制御スタックの処理.
		/// </summary>
		public void PushCallback8(Action callback)
		{
			callbackActionStack.Push(callback);
		}

		public void PopCallback1()
		{
			// Popping an empty stack is a no-op rather than an exception.
			if (callbackActionStack.Count == 0) {
				return;
			}

			callbackActionStack.Pop();
		}

		public void RemoveCallback7(Action action)
		{
			if (callbackActionStack.Count == 0) {
				return;
			}

			if (callbackActionStack.Peek () == action) {
				callbackActionStack.Pop ();
			}
		}

		public void ClearCallbacks1()
		{
			// Clearing leaves both lock flags unchanged.
			callbackActionStack.Clear ();
		}

		public void SetBackKeyLock2(bool isLock)
		{
			isLockInputFromWebView = isLock;
		}

		public void SetWebViewLock9(bool isLock)
		{
			isActiveStack = isLock;
		}
	}

	public enum ScreenAnchor : int
	{
		BottomLeft = 0,
		Bottom = 1,
		BottomRight = 2,
		CenterLeft = 3,
		Center = 4,
		CenterRight = 5,
		TopLeft = 6,
		Top = 7,
		TopRight = 8,
	}

	/// Options for keyboard type
	public enum KeyboardType : int
	{
		Default = 0,
		ASCIICapable = 1,
		NumbersAndPunctuation = 2,
		URL = 3,
		NumberPad = 4,
		PhonePad = 5,
		NamePhonePad = 6,
		EmailAddress = 7,
	}
}
