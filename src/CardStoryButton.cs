using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Story button of the card status screen: opens the card's story list with the data the
/// screen hands over (selected card, and the way back).
/// </summary>
public class CardStoryButton : MonoBehaviour
{
	public void ShowSection(Dictionary<string, object> hash)
	{
		UnitySceneManager.LoadMenu(SceneId.MenuCardStorySelect, hash, true);
	}
}
