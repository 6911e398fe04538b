using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Back button of the card status screen: returns to the menu the screen was opened from, with
/// the data that menu gave to restore itself.
/// </summary>
public class CardStatusBackButton : MonoBehaviour
{
	public void ShowSection(SceneId backMenu, Dictionary<string, object> hash)
	{
		UnitySceneManager.LoadMenu(backMenu, hash, true);
	}
}
