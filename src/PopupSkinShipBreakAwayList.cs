/// <summary>
/// Popup type returned by both ShowSkinShipBreakAwayList and ShowSkinShipBreakAwayListWithAction;
/// it adds no members to PopupBase.
/// </summary>
public class PopupSkinShipBreakAwayList : PopupBase {
}
