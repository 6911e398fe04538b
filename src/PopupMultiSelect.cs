/// <summary>
/// Multi-choice popup; every layout reports the chosen index plus a continuation to call when
/// handling finishes.
/// </summary>
public partial class PopupMultiSelect : PopupBase {
	/// <summary>
	/// labels is params, so callers may pass one array or separate strings.
	/// </summary>
	public void ShowFourButtonMenu(string title, string message, System.Action<int, System.Action> onSelect, params string[] labels) { Open(title, message, onSelect, labels); }
	public void ShowFourButtonMenuAlt(string title, string message, System.Action<int, System.Action> onSelect, params string[] labels) { Open(title, message, onSelect, labels); }
	/// <summary>
	/// Two-button select built from a SelectDialogData: the message, the negative and positive labels,
	/// and the handler of the chosen index.
	/// </summary>
	public void Open(string title, SelectDialogData content) { Open(title, content.NegativeLabel, content.OnButtonSelected, content.CLAAEMFMFMN, content.PositiveLabel); }
	public void ShowEightButtonMenu(string title, string message, System.Action<int, System.Action> onSelect, params string[] labels) { Open(title, message, onSelect, labels); }
}
