using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The touch screen and the display, as the host stands in for them: commands read from standard
/// input, one a line, carried out between frames and printed before they run.
///   tap CLASS[#N] METHOD [ARG...]   runs METHOD (public or private) on the N-th shown CLASS (1 = the first)
///   tap CLASS[#N] FIELD             a tap on the Button that CLASS's field FIELD holds (its onClick; nothing when the button is off)
///   tap screen                      a touch anywhere on the screen (the mouse button is down for one frame)
///   type CLASS[#N] FIELD TEXT       types TEXT into the InputField that CLASS's field FIELD holds
///   wait SECONDS | wait CLASS       runs the loop that long, or until a CLASS is shown (30 s at most)
///   key KEY                         a key of the device down for one frame (the back key: key Escape)
///   pause | resume                  the app to the background (the home key) and back
///   screen                          the active scene, each menu and popup shown, and their texts (and a web view, the browser)
/// An argument is a number, an enum member's name, a string, or CLASS#N for a shown game object.
/// </summary>
public static class Commands
{
	const float WaitLimitSeconds = 30f;
	static readonly ConcurrentQueue<string> s_Lines = new ConcurrentQueue<string>();
	static volatile bool s_InputEnded, s_AnyLine;
	static double s_WaitUntil;
	static Type s_WaitFor;
	static bool s_Touched;
	static KeyCode s_KeyDown;

	/// <summary>Reads standard input on a thread of its own, so that the frames go on while it waits.</summary>
	public static void StartReading()
	{
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.In.ReadLine()) != null) { s_Lines.Enqueue(line); s_AnyLine = true; }
			s_InputEnded = true;
		});
		reader.IsBackground = true;
		reader.Start();
	}

	/// <summary>True once the input has ended and its last command is done (an empty input ends nothing).</summary>
	public static bool Finished => s_InputEnded && s_AnyLine && s_Lines.IsEmpty && s_WaitFor == null && s_WaitUntil <= Now;

	static double Now => System.Diagnostics.Stopwatch.GetTimestamp() / (double)System.Diagnostics.Stopwatch.Frequency;

	/// <summary>Called between frames: goes on with a wait, or carries out the next command.</summary>
	public static void Step()
	{
		// A touch lasts one frame.
		if (s_Touched) { Input.SetMouse(Vector3.zero, -1); s_Touched = false; }
		if (s_KeyDown != KeyCode.None) { Input.SetKeyDown(s_KeyDown, false); s_KeyDown = KeyCode.None; }
		if (s_WaitFor != null)
		{
			if (!Shown(s_WaitFor).Any() && Now < s_WaitUntil) return;
			if (Now >= s_WaitUntil) Console.WriteLine("[host] gave up waiting for " + s_WaitFor.Name);
			s_WaitFor = null;
			s_WaitUntil = 0;
		}
		if (s_WaitUntil > Now) return;
		if (!s_Lines.TryDequeue(out string line) || string.IsNullOrWhiteSpace(line) || line.TrimStart().StartsWith("#")) return;
		Console.WriteLine("> " + line.Trim() + "   [" + UnityEngine.Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " s]");
		try
		{
			Run(Split(line.Trim()));
		}
		catch (Exception e)
		{
			Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
			Console.WriteLine("[host] " + inner.GetType().Name + ": " + inner.Message);
		}
	}

	static void Run(List<string> words)
	{
		switch (words[0])
		{
			case "wait":
				if (double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds)) s_WaitUntil = Now + seconds;
				else { s_WaitFor = ClassNamed(words[1]); s_WaitUntil = Now + WaitLimitSeconds; }
				break;
			case "tap" when words.Count == 2 && words[1] == "screen":
				Input.SetMouse(Vector3.zero, 0);
				s_Touched = true;
				break;
			case "tap":
				Tap(Target(words[1]), words[2], words.Skip(3).ToList());
				break;
			case "key":
				s_KeyDown = (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true);
				Input.SetKeyDown(s_KeyDown, true);
				break;
			case "pause":
			case "resume":
				EngineHost.ApplicationPause(words[0] == "pause");
				break;
			case "type":
				Type(Target(words[1]), words[2], string.Join(" ", words.Skip(3)));
				break;
			case "screen":
				PrintScreen();
				break;
			default:
				Console.WriteLine("[host] unknown command " + words[0]);
				break;
		}
	}

	static void Tap(Component target, string name, List<string> args)
	{
		MethodInfo method = null;
		for (Type type = target.GetType(); type != null && method == null; type = type.BaseType)
		{
			method = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
				.FirstOrDefault(m => m.Name == name && m.GetParameters().Count(p => !p.IsOptional) <= args.Count && m.GetParameters().Length >= args.Count);
		}
		if (method == null && args.Count == 0 && PressButton(target, name)) return;
		if (method == null) throw new MissingMethodException(target.GetType().Name, name);
		ParameterInfo[] parameters = method.GetParameters();
		object[] values = new object[parameters.Length];
		for (int i = 0; i < parameters.Length; i++)
		{
			values[i] = i < args.Count ? Convert(args[i], parameters[i].ParameterType) : parameters[i].DefaultValue;
		}
		method.Invoke(target, values);
	}

	/// <summary>A tap on the button that CLASS's field FIELD holds (a Button, or the object carrying one): its onClick.</summary>
	static bool PressButton(Component target, string field)
	{
		object held;
		try { held = FieldOf(target, field); } catch (MissingFieldException) { return false; }
		Button button = held as Button ?? (held as Component)?.GetComponent<Button>() ?? (held as GameObject)?.GetComponent<Button>();
		if (button == null) return false;
		// As a real touch: a button that is off (disabled, or not interactable) does nothing.
		if (button.IsActive() && button.IsInteractable()) button.onClick.Invoke();
		else Console.WriteLine("[host] the button " + field + " is off");
		return true;
	}

	static void Type(Component target, string field, string text)
	{
		object held = FieldOf(target, field);
		InputField input = held as InputField ?? (held as Component)?.GetComponent<InputField>() ?? (held as GameObject)?.GetComponent<InputField>();
		if (input == null) throw new MissingFieldException(target.GetType().Name, field);
		input.text = text;
	}

	static object FieldOf(object owner, string name)
	{
		for (Type type = owner.GetType(); type != null; type = type.BaseType)
		{
			FieldInfo info = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (info != null) return info.GetValue(owner);
		}
		throw new MissingFieldException(owner.GetType().Name, name);
	}

	static object Convert(string arg, Type type)
	{
		if (type == typeof(string)) return arg;
		if (type.IsEnum) return Enum.Parse(type, arg, true);
		if (typeof(Component).IsAssignableFrom(type)) return Target(arg);
		if (type == typeof(GameObject)) return Target(arg).gameObject;
		return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
	}

	/// <summary>CLASS or CLASS#N: the N-th shown object of that game class (1 = the first).</summary>
	static Component Target(string spec)
	{
		string[] parts = spec.Split('#');
		Type type = ClassNamed(parts[0]);
		int n = parts.Length > 1 ? int.Parse(parts[1]) : 1;
		Component found = Shown(type).Skip(n - 1).FirstOrDefault();
		if (found == null) throw new InvalidOperationException("no shown " + spec);
		return found;
	}

	static Type ClassNamed(string name)
	{
		Type type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
			.SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
			.Where(t => t.Name == name && typeof(Component).IsAssignableFrom(t)).OrderBy(t => t.IsNested).FirstOrDefault();
		if (type == null) throw new TypeLoadException("no game class " + name);
		return type;
	}

	/// <summary>The shown objects (active in the hierarchy) carrying the type, in hierarchy order.</summary>
	static IEnumerable<Component> Shown(Type type)
	{
		foreach (GameObject go in InOrder())
		{
			if (!go.activeInHierarchy) continue;
			Component c = Carried(go, type);
			if (c != null) yield return c;
		}
	}

	static IEnumerable<GameObject> InOrder()
	{
		foreach (GameObject root in EngineHost.RootObjects())
		{
			foreach (GameObject go in Below(root.transform)) yield return go;
		}
	}

	static IEnumerable<GameObject> Below(Transform t)
	{
		yield return t.gameObject;
		for (int i = 0; i < t.childCount; i++)
		{
			foreach (GameObject go in Below(t.GetChild(i))) yield return go;
		}
	}

	/// <summary>The display: the scene, each menu and popup shown with its non-empty texts, then the other texts by root.</summary>
	static void PrintScreen()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("[screen] scene " + SceneManager.GetActiveScene().name);
		Dictionary<Component, List<string>> groups = new Dictionary<Component, List<string>>(ReferenceEqualityComparer.Instance);
		List<Component> order = new List<Component>();
		foreach (GameObject go in InOrder())
		{
			if (!go.activeInHierarchy) continue;
			Component owner = Owner(go);
			if (owner != null && !groups.ContainsKey(owner)) { groups[owner] = new List<string>(); order.Add(owner); }
			Text text = (Text)Carried(go, typeof(Text));
			// A setting slider's handle is seen where it stands: its value.
			string shown = Carried(go, typeof(UtilSlider)) != null ? "slider " + ((Slider)Carried(go, typeof(Slider)))?.value : text != null && text.enabled ? text.text : null;
			if (string.IsNullOrEmpty(shown)) continue;
			Component group = Group(go.transform);
			if (!groups.ContainsKey(group)) { groups[group] = new List<string>(); order.Add(group); }
			groups[group].Add(shown.Replace("\n", "\\n"));
		}
		foreach (Component owner in order)
		{
			string kind = owner is PopupBase ? "popup" : owner is BaseMenu ? "menu" : "object";
			sb.AppendLine("[screen] " + kind + " " + (owner is Transform ? owner.name : owner.GetType().Name) + (groups[owner].Count > 0 ? ": " + string.Join(" | ", groups[owner]) : ""));
		}
		// Beside the game's objects: the plugin's web view over them, and the device's browser.
		if (WebMediator.visible && !string.IsNullOrEmpty(WebMediator.url)) sb.AppendLine("[screen] web view " + WebMediator.url);
		if (EngineHost.OpenedUrl != null) sb.AppendLine("[screen] browser " + EngineHost.OpenedUrl);
		Console.Write(sb.ToString());
	}

	/// <summary>The component of that type the object carries (GetComponent would add one to a blank placeholder).</summary>
	static Component Carried(GameObject go, Type type) => go.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);

	static Component Owner(GameObject go) => Carried(go, typeof(PopupBase)) ?? Carried(go, typeof(BaseMenu));

	static Component Group(Transform t)
	{
		for (Transform p = t; p != null; p = p.parent)
		{
			Component owner = Owner(p.gameObject);
			if (owner != null) return owner;
		}
		return t.root;
	}

	/// <summary>Words split at spaces; a "quoted string" stays one word.</summary>
	static List<string> Split(string line)
	{
		List<string> words = new List<string>();
		StringBuilder word = new StringBuilder();
		bool quoted = false, any = false;
		foreach (char ch in line)
		{
			if (ch == '"') { quoted = !quoted; any = true; continue; }
			if (ch == ' ' && !quoted) { if (any) words.Add(word.ToString()); word.Clear(); any = false; continue; }
			word.Append(ch);
			any = true;
		}
		if (any) words.Add(word.ToString());
		return words;
	}
}
