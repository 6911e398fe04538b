using UnityEngine;

public partial class UnitySceneManager : CommonBehaviour<UnitySceneManager>
{
	/// <summary>
	/// Carries the menu prefab into the Access callback, which instantiates it under the manager's
	/// root (or the iPhone 5 root) and keeps the new menu in SpawnedMenu.
	/// </summary>
	private sealed class MenuCreateState
	{
		internal BaseMenu MenuPrefab;
		internal BaseMenu SpawnedMenu;

		internal void SpawnIphone5Local70(UnitySceneManager manager)
		{
			SpawnedMenu = Instantiate(MenuPrefab, manager.m_Iphone5_Root, false) as BaseMenu;
		}

		internal void SpawnRootLocal06(UnitySceneManager manager)
		{
			SpawnedMenu = Instantiate(MenuPrefab, manager.m_Root, false) as BaseMenu;
		}
	}
}
