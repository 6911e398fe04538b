/// <summary>
/// State shared by the menus. CGGBELEPIBI is raised by GachaResultAnimation when its reveal
/// starts.
/// </summary>
public static class MenuManager
{
	public static bool CGGBELEPIBI;
}
