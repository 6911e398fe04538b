/// <summary>
/// Popup type that PopupManager.ShowFriendListSort returns; it adds no members to PopupBase.
/// </summary>
public class PopupFriendListSort : PopupBase {
}
