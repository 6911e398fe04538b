/// <summary>
/// Visibility of the overlay layers drawn in front of and behind the game's screens (set by Startup
/// before the first scene). The values are kept here for whoever draws the layers.
/// </summary>
public static class OverlayController
{
	public enum OverlayVisibility
	{
		Hidden,
		Visible,
	}

	/// <summary>The layer in front of the screens.</summary>
	public static OverlayVisibility FrontVisibility { get; set; }

	/// <summary>The layer behind the screens.</summary>
	public static OverlayVisibility BackVisibility { get; set; }
}
