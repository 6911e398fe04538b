/*
 * Debug-only services live in one persistent singleton: logging wrappers around UnityEngine.Debug
 * gated by bit flags, 2D shapes drawn in pixel space with GL, and an on-screen command text field.
 * The static Draw*2D methods append shape objects to the instance's drawables list, and
 * OnRenderObject draws them with lineMaterial and then empties the list, so a shape must be queued
 * again every frame to stay visible. Each registered IDebugCommand gets OnUpdate with
 * GameClock.DeltaTime every frame and OnDrawGUI on every GUI pass. Awake creates the lists and the
 * material, so the queueing methods return early until the shared instance exists.
 */
#define CL_DEVELOP

using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;
using System;

public partial class DebugManager : SingletonMonoBehaviour<DebugManager>
{

	/// <summary>
	/// Calls to methods marked Conditional with this symbol are dropped by the compiler wherever
	/// the symbol is not defined at the call site, so the #define above only keeps calls made
	/// inside this file.
	/// </summary>
	const string DEBUG_MANAGER_ENABLE_CONDITION = "CL_DEVELOP";


	//----------------------------------------------------------------------
	//--- Debug log conditional functions
	//----------------------------------------------------------------------

	public enum DebugFlags : int {
		/// <summary>
		/// Bit 0 is unused. DispAll is bits 7 to 11 (3968), and LogAllOn is bits 1 to 4 (30).
		/// </summary>
		EnableDebug_None = 0,
		EnableDebug_Log = 1 << 1,
		EnableDebug_LogWarning = 1 << 2,
		EnableDebug_LogError = 1 << 3,
		EnableDebug_LogException = 1 << 4,
		EnableDebug_DrawLog = 1 << 5,
		EnableDebug_CommandInput = 1 << 6,
		EnableDebug_DispFps = 1 << 7,
		EnableDebug_DispMemory = 1 << 8,
		EnableDebug_DispSubMemory = 1 << 9,
		EnableDebug_DispGC = 1 << 10,
		EnableDebug_DispBuildTime = 1 << 11,
		EnableDebug_DispAll = 1 << 11 | 1 << 10 | 1 << 9 | 1 << 8 | 1 << 7,
		EnableDebug_LogAllOn = 1 << 4 | 1 << 3 | 1 << 2 | 1 << 1,
	}

	/// <summary>
	/// The starting value is 2+4+8+16 = 30, the same as LogAllOn. Command input and the display
	/// flags stay off until SetEnableState turns them on.
	/// </summary>
	private static uint enableState = (uint)(DebugFlags.EnableDebug_Log |
	                                  DebugFlags.EnableDebug_LogWarning |
	                                  DebugFlags.EnableDebug_LogError |
	                                  DebugFlags.EnableDebug_LogException);

	[Conditional (DEBUG_MANAGER_ENABLE_CONDITION)]
	public static void SetEnableState(DebugFlags flags)
	{
		// enableState is passed by ref, so the shared static is updated in place and every later
		// IsEnableState call sees the change.
		NumberFormatter.SetBits(ref enableState, (uint)flags);
	}

	[Conditional (DEBUG_MANAGER_ENABLE_CONDITION)]
	public static void ResetEnableState(DebugFlags flags)
	{
		NumberFormatter.ClearBits(ref enableState, (uint)flags);
	}

	public static bool IsDebugBuild {
		get {
			return UnityEngine.Debug.isDebugBuild;
		}
	}

	[Conditional (DEBUG_MANAGER_ENABLE_CONDITION)]
	public static void DrawLine2D(Vector2 from, Vector2 to, Color color)
	{
		// Before Awake has set up the shared instance, drawables does not exist yet, so the shape
		// is dropped rather than queued.
		if (!SharedInstanceSet) {
			return;
		}

		DebugLine drawLineData = new DebugLine ();
		drawLineData.TintColor = color;
		// Unlike the other shapes, a line's points are used as given, with no centring or y flip.
		drawLineData.Point0 = new Vector3 (from.x, from.y, 0);
		drawLineData.Point1 = new Vector3 (to.x, to.y, 0);

		SingletonMonoBehaviour<DebugManager>.Instance.drawables.Add (drawLineData);
	}

	[Conditional (DEBUG_MANAGER_ENABLE_CONDITION)]
	public static void DrawLineCircle2D (Vector2 position, float radius, Color color)
	{
		if (!SharedInstanceSet) {
			return;
		}

		// The input is measured from the screen centre and turned into pixel coordinates. On a
		// 640x960 screen, (10, 20) becomes (330, 460), and an odd width such as 641 shifts by 320
		// because >>1 truncates.
		position.x += (int)( (uint)UnityEngine.Screen.width >> 1);
		position.y = -position.y + ((int)((uint)UnityEngine.Screen.height >> 1)) ;


		CircleRenderer drawLineCircleData = new CircleRenderer ();
		drawLineCircleData.TintColor = color;
		drawLineCircleData.Origin = new Vector3 (position.x, position.y, 0);
		drawLineCircleData.Radius = radius;
		SingletonMonoBehaviour<DebugManager>.Instance.drawables.Add (drawLineCircleData);
	}

	[Conditional (DEBUG_MANAGER_ENABLE_CONDITION)]
	public static void DrawLineRect2D (Vector2 position, float width, float height, Color color)
	{
		if (!SharedInstanceSet) {
			return;
		}

		position.x += (int)( (uint)UnityEngine.Screen.width >> 1);
		position.y = -position.y + ((int)((uint)UnityEngine.Screen.height >> 1)) ;

		// The four corners are pushed in the order (-w,-h), (-w,+h), (+w,+h), (+w,-h) around the
		// converted centre.
		float halfWidth = width / 2;
		float halfHeight = height / 2;

		DebugRectOutline drawLineRectData = new DebugRectOutline ();
		drawLineRectData.TintColor = color;
		drawLineRectData.Point0 = new Vector3 (position.x - halfWidth, position.y - halfHeight, 0);
		drawLineRectData.Point1 = new Vector3 (position.x - halfWidth, position.y + halfHeight, 0);
		drawLineRectData.Point2 = new Vector3 (position.x + halfWidth, position.y + halfHeight, 0);
		drawLineRectData.Point3 = new Vector3 (position.x + halfWidth, position.y - halfHeight, 0);
		SingletonMonoBehaviour<DebugManager>.Instance.drawables.Add (drawLineRectData);
	}

	[Conditional (DEBUG_MANAGER_ENABLE_CONDITION)]
	public static void DrawCircle2D (Vector2 position, float radius, Color color)
	{
		if (!SharedInstanceSet) {
			return;
		}

		position.x += (int)( (uint)UnityEngine.Screen.width >> 1);
		position.y = -position.y + ((int)((uint)UnityEngine.Screen.height >> 1)) ;

		SpiralPatternRenderer drawCircleData = new SpiralPatternRenderer ();
		drawCircleData.TintColor = color;
		drawCircleData.Offset = new Vector3 (position.x, position.y, 0);
		drawCircleData.Radius = radius;
		SingletonMonoBehaviour<DebugManager>.Instance.drawables.Add (drawCircleData);
	}

	/// <summary>
	/// Stacked Conditional attributes are combined with OR, so a call survives if either symbol is
	/// defined.
	/// </summary>
	[Conditional ("UNITY_EDITOR")]
	[Conditional (DEBUG_MANAGER_ENABLE_CONDITION)]
	public static void DisplayDialog (string title, string message, string ok, string cancel, ref bool result)
	{
	}

	[Conditional ("UNITY_EDITOR")]
	[Conditional (DEBUG_MANAGER_ENABLE_CONDITION)]
	public static void DisplayDialogComplex (string title, string message, string ok, string cancel, string alt, ref int result)
	{
	}

	[Conditional (DEBUG_MANAGER_ENABLE_CONDITION)]
	public static void DrawRect2D (Vector2 position, float width, float height, Color color)
	{
		if (!SharedInstanceSet) {
			return;
		}

		position.x += (int)( (uint)UnityEngine.Screen.width >> 1);
		position.y = -position.y + ((int)((uint)UnityEngine.Screen.height >> 1)) ;

		float halfWidth = width / 2;
		float halfHeight = height / 2;

		DebugRectFilled drawRectData = new DebugRectFilled ();
		drawRectData.TintColor = color;
		drawRectData.Point0 = new Vector3 (position.x - halfWidth, position.y - halfHeight, 0);
		drawRectData.Point1 = new Vector3 (position.x - halfWidth, position.y + halfHeight, 0);
		drawRectData.Point2 = new Vector3 (position.x + halfWidth, position.y + halfHeight, 0);
		drawRectData.Point3 = new Vector3 (position.x + halfWidth, position.y - halfHeight, 0);
		SingletonMonoBehaviour<DebugManager>.Instance.drawables.Add (drawRectData);
	}


	private Vector2 scrollPosition = Vector2.zero;
	/// <summary>
	/// The text field starts prefilled with this prefix.
	/// </summary>
	private string commandText = "//d ";//入力デフォルト

	private Material lineMaterial;
	/// <summary>
	/// This list and the two below stay null until the first shared instance runs Awake.
	/// </summary>
	private List<IDebugCommand> debugCommands;
	private List<LogEntry> logEntries;
	private List<PatternRendererBase> drawables;


	[Conditional (DEBUG_MANAGER_ENABLE_CONDITION)]
	public void EntryDebugCommand (IDebugCommand command)
	{
		// Duplicates are not checked, so a command registered twice is updated and drawn twice
		// each frame.
		debugCommands.Add (command);
	}

	[Conditional ("CL_DEVELOP")]
	private void Start()
	{
		
	}

	// このクラスのUpdateはシーンごとに毎回自動的に呼ばれるため，GameUpdateの管理をしない．
	[Conditional (DEBUG_MANAGER_ENABLE_CONDITION)]
	private void Update()
	{
		// Count is read on every pass, so a command added during OnUpdate is also updated in the
		// same frame.
		for (int i = 0; i < debugCommands.Count; i++)
		{
			debugCommands[i].OnUpdate(GameClock.DeltaTime);
		}
	}

	[Conditional (DEBUG_MANAGER_ENABLE_CONDITION)]
	private void OnGUI()
	{
		// 位置決めはdevice依存なので注意
		// このように位置決めしたGUIButtonはドロワーのドラッグスクロールの邪魔をしない．
		GUI.BeginGroup(new Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height));
		// Button size scales from a 640x960 reference. For example, a 1280x1920 screen gives a
		// 300-wide, 120-high button.
		var autoEntryButtonHeight = 60f * ((float)UnityEngine.Screen.height / 960.0f);
		var autoEntryButtonWidth = 150f * ((float)UnityEngine.Screen.width / 640.0f);

		if (IsEnableState(DebugFlags.EnableDebug_CommandInput))
		{
			bool isGetKeyDown = false;
			var e = Event.current;
			// Enter only counts while the focused control is the text field, which is named at the
			// SetNextControlName call below.
			if ((e.type == EventType.keyDown && e.keyCode == KeyCode.Return) && GUI.GetNameOfFocusedControl () == "DebugCommand") {
				isGetKeyDown = true;
			}
			// 入力中にエンターキーを押した時は動作しない．テキストフィールドにフォーカスを合わせていないと反応もしない．
			// keyDownもkeyUpも一緒に取れるとき，keyDownが取れない．keyUpが取れてしまう．
			// keyUpのときはEnterをnotificationのように一度取得してしまうと，取れなくなる．
			if (isGetKeyDown == false) {
				// The Enter button sits in the bottom-right corner and is only drawn when the key
				// was not pressed this pass.
				if (GUI.Button (new Rect (UnityEngine.Screen.width - autoEntryButtonWidth, UnityEngine.Screen.height - autoEntryButtonHeight, autoEntryButtonWidth, autoEntryButtonHeight), "Enter")) {
					isGetKeyDown = true;
				}
			}
			// keyDown == true, Button == true
			if (isGetKeyDown) {
				// ButtonをHoldできて，常にtrueを返してきてしまうので，なにか処理をする．

			}
		}
		if (IsEnableState(DebugFlags.EnableDebug_CommandInput))
		{
			// The name applies to the next control created, so this call must stay directly before
			// TextField.
			GUI.SetNextControlName ("DebugCommand");
			// The field fills the bottom row to the left of the button and accepts at most 48
			// characters.
			commandText = GUI.TextField (new Rect (0, UnityEngine.Screen.height - autoEntryButtonHeight, UnityEngine.Screen.width - autoEntryButtonWidth, autoEntryButtonHeight), commandText, 48);
		}

		GUI.EndGroup ();


		// Command GUI is drawn after EndGroup, so it uses full-screen coordinates outside the
		// group.
		for (int i = 0; i < debugCommands.Count; i++)
		{
			debugCommands[i].OnDrawGUI();
		}
	}


	[Conditional (DEBUG_MANAGER_ENABLE_CONDITION)]
	public static void DrawLine (Vector3 start, Vector3 end, Color color, float duration = 0.0f, bool depthTest = true)
	{
		// This is a world-space line drawn by Unity's own debug drawing, separate from the queued
		// GL shapes.
		UnityEngine.Debug.DrawLine (start, end, color, duration, depthTest);
	}

	[Conditional (DEBUG_MANAGER_ENABLE_CONDITION)]
	public static void DrawRay (Vector3 start, Vector3 dir, Color color, float duration = 0.0f, bool depthTest = true)
	{
		UnityEngine.Debug.DrawRay (start, dir, color, duration, depthTest);
	}

	/// <summary>
	/// Each entry pairs a colour with a message for logEntries. VALUE equals LogAllOn, which is 30.
	/// </summary>
	private class LogEntry
	{
		public Color Tint { get; set; }
		public string Message { get; set; }

		public LogEntry (Color color, string message)
		{
			this.Tint = color;
			Message = message;
		}

		public enum DebugMaskValue : int
		{
			VALUE = (int)(DebugFlags.EnableDebug_LogAllOn)
		}
	}

	[Conditional ("CL_DEVELOP")]
	public static void LogException (System.Exception exception)
	{
		// Each log method checks its own flag at call time, so turning a flag off at runtime
		// silences that level immediately.
		if (IsEnableState(DebugManager.DebugFlags.EnableDebug_LogException)) {
			UnityEngine.Debug.LogException (exception);
		}
	}

	[Conditional ("CL_DEVELOP")]
	public static void LogException(System.Exception exception, UnityEngine.Object context)
	{
		if (IsEnableState(DebugManager.DebugFlags.EnableDebug_LogException)) {
			UnityEngine.Debug.LogException(exception, context);
		}
	}

	[Conditional ("CL_DEVELOP")]
	public static void Log(string message)
	{
		if (IsEnableState(DebugManager.DebugFlags.EnableDebug_Log)) {
			UnityEngine.Debug.Log(message);
		}
	}

	[Conditional ("CL_DEVELOP")]
	public static void Break ()
	{
		// No flag is checked here, so Break acts whenever the call is compiled in.
		UnityEngine.Debug.Break ();
	}

	[Conditional ("CL_DEVELOP")]
	public static void LogWarning(string message)
	{
		if (IsEnableState(DebugManager.DebugFlags.EnableDebug_LogWarning)) {
			UnityEngine.Debug.LogWarning(message);
		}
	}
	[Conditional ("CL_DEVELOP")]
	public static void LogError (string message)
	{
		if (IsEnableState( DebugManager.DebugFlags.EnableDebug_LogError )) {
			UnityEngine.Debug.LogError (message);
		}
	}

	/// <summary>
	/// This method is not Conditional, so calls to it are kept and return a value in every build.
	/// </summary>
	public static bool IsEnableState(DebugFlags flags)
	{
		return NumberFormatter.HasBits(enableState, (uint)flags);
	}

	[Conditional ("CL_DEVELOP")]
	public static void Assert (bool condition)
	{
		if (condition) {
			
		}
	}

	[Conditional ("CL_DEVELOP")]
	public static void AssertMsg (bool condition, string message)
	{
		if (condition) {

		}
	}

	private void Awake ()
	{
		// The shared state is read before base.Awake, so setup runs only on the instance that
		// turns SharedInstanceSet from false to true. Later copies skip it.
		bool isInit = SharedInstanceSet;

		base.Awake ();

		if ((isInit == false) && (SharedInstanceSet == true)) {

			// Because the object survives scene loads, queued shapes and registered commands carry
			// across scenes.
			DontDestroyOnLoad (this);		// Don't need destroy when the scene change.

			lineMaterial = CreateLineMaterial (Color.white);

			logEntries = new List<LogEntry> ();
			debugCommands = new List<IDebugCommand> ();

			drawables      = new List<PatternRendererBase> ();

			// DebugProfileStats is attached to the same persistent object.
			gameObject.AddComponent<DebugProfileStats> ();
		}
	}

	[Conditional (DEBUG_MANAGER_ENABLE_CONDITION)]
	private void OnRenderObject()
	{
		Material material = lineMaterial;

		// When nothing is queued, the GL matrix and material state are left untouched.
		if (drawables.Count >= 1) {
			material.SetPass (0);
			GL.PushMatrix ();
			// LoadPixelMatrix replaces the ortho matrix just loaded, so the shapes are drawn in
			// screen pixels.
			GL.LoadOrtho ();
			GL.LoadPixelMatrix ();
			GL.Viewport (new Rect (0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height));

			for (int i = 0; i < drawables.Count; i++) {
				drawables [i].ApplyTint (material);
			}
			// The queue is cleared after the first render that draws it. If several cameras
			// render, later OnRenderObject calls in the same frame find the queue empty.
			drawables.Clear ();
			GL.PopMatrix ();
		}
	}

	private Material CreateLineMaterial(Color color)
	{
		// The shader is looked up by name, and its _Color is set to the colour passed in, which
		// Awake gives as white.
		Material material = new Material(Shader.Find("Lines/Background"));
		material.SetColor("_Color", color);
		return material;
	}
}
