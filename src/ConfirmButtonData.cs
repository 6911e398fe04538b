/// <summary>
/// One button of a confirm dialog built by PopupManager (ShowPopupCommonConfirmMessage,
/// ShowPopupCommonCustomeMessage): its label, whether it is shown, whether it is the positive
/// button, and the action the button itself carries (null: the dialog's confirm action is used).
/// </summary>
public class ConfirmButtonData
{
	public string CLAAEMFMFMN;
	public bool IsShown;
	public bool IsPositive;
	public System.Action ButtonAction;
}
