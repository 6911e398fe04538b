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

	/// <summary>
	/// Creates an empty child object under the iPhone 5 root and hands it to onCreated.
	/// </summary>
	private void AddChildStart(System.Action<GameObject> onCreated)
	{
		AddChild(m_Iphone5_Root, onCreated);
	}

	/// <summary>
	/// Creates an empty child object under the menu root and hands it to onCreated.
	/// </summary>
	private void AddChildAwake(System.Action<GameObject> onCreated)
	{
		AddChild(m_Root, onCreated);
	}

	private static void AddChild(Transform parent, System.Action<GameObject> onCreated)
	{
		GameObject child = new GameObject("Menu");
		child.transform.SetParent(parent, false);
		onCreated(child);
	}
}
