/// <summary>
/// Popup type that PopupManager.ShowSkinShipBreakAwayConfirm returns; it adds no members to
/// PopupBase.
/// </summary>
public class PopupSkinShipBreakAwayConfirm : PopupBase {
}
