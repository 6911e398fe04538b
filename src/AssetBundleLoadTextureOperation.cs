using UnityEngine;

/// <summary>
/// A texture load: Texture is the loaded asset as a Texture2D.
/// </summary>
public class AssetBundleLoadTextureOperation : AssetBundleLoadTextureOperationBase
{
	public Texture2D Texture
	{
		get
		{
			return LoadedAsset as Texture2D;
		}
	}
}
