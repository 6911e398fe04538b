/// <summary>
/// Popup type that PopupManager.ShowShopAgeCheck2 returns; it adds no members to PopupBase.
/// </summary>
public class PopupShopAgeCheck : PopupBase {
}
