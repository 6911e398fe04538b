using UnityEngine;

/// <summary>
/// Opens an app's store page, given by its URL.
/// </summary>
public static class OpenStore
{
	public static void Open(string url)
	{
		Application.OpenURL(url);
	}
}
