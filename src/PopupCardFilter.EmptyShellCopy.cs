/// <summary>
/// Popup type that PopupManager.ShowCardFilter2 returns; it adds no members to PopupBase.
/// </summary>
public class PopupCardFilter : PopupBase {
}
