/// <summary>
/// Keeps the screen mode that the shown menu asks for. GachaResultAnimation asks for its mode in
/// Awake and again in its first 30 LateUpdates, so that a mode set by the menu it replaced does
/// not stay.
/// </summary>
public static class ScreenModeKeeper
{
	/// <summary>The mode asked for last.</summary>
	public static ScreenMode Current { get; private set; }

	public static void RequestMode(ScreenMode mode)
	{
		Current = mode;
	}
}
