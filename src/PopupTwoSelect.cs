/// <summary>
/// Popup type with no members of its own; ShowTwoSelect returns PopupMultiSelect, not this type.
/// </summary>
public class PopupTwoSelect : PopupBase {
}
