/// <summary>
/// The game's engine scenes. Each value is the scene's build index (Application.LoadLevelAsync((int)scene))
/// and its index into UnitySceneManager.sceneNames, so the first seven follow that list's order.
/// Length counts the scenes with a name; None means no scene.
/// </summary>
public enum SceneName
{
	Boot = 0,
	Title,
	MainMenu,
	Story,
	Battle,
	Download,
	TestIphone5MainMenu,
	Tutorial,
	Bubble,
	GachaSupplyMenu,
	Length,
	None = -1,
}
