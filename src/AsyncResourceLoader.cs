using UnityEngine;

/// <summary>
/// Releases textures that a menu loaded for itself (GachaResultAnimation frees its blurred
/// stand pictures with HPDHLGCFCJG before its raw images drop them).
/// </summary>
public static class AsyncResourceLoader
{
	public static void HPDHLGCFCJG(Texture texture)
	{
		if (texture != null)
		{
			Object.Destroy(texture);
		}
	}
}
