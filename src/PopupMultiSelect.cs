/// <summary>
/// Multi-choice popup; every layout reports the chosen index plus a continuation to call when
/// handling finishes.
/// </summary>
public class PopupMultiSelect : PopupBase {
	/// <summary>
	/// labels is params, so callers may pass one array or separate strings.
	/// </summary>
	public void ShowFourButtonMenu(string title, string message, System.Action<int, System.Action> onSelect, params string[] labels) { }
	public void ShowFourButtonMenuAlt(string title, string message, System.Action<int, System.Action> onSelect, params string[] labels) { }
	public void ShowEightButtonMenu(string title, string message, System.Action<int, System.Action> onSelect, params string[] labels) { }
	public void Open(string title, string message, System.Action<int, System.Action> onSelect, params string[] labels) { }
	public void SetWindowSize(UnityEngine.Vector2 size) { }
}
