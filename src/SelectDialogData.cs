/// <summary>
/// The content of a two-button select dialog built by PopupManager.ShowMultiSelect2: the
/// positive and negative labels, the message, the handler of a chosen button index (with the
/// dialog's continuation) and the confirm action.
/// </summary>
public class SelectDialogData
{
	public string PositiveLabel;
	public string NegativeLabel;
	public string CLAAEMFMFMN;
	public System.Action<int, System.Action> OnButtonSelected;
	public System.Action ConfirmAction;
}
