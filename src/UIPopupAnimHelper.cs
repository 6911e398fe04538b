/// <summary>
/// Timing shared by popup open/close animations.
/// </summary>
public static class UIPopupAnimHelper
{
	/// <summary>
	/// Length of a popup's open or close animation, in seconds.
	/// </summary>
	public const float POPUP_ANIM_DURATION = 0.3f;
}
