/// <summary>
/// テクスチャ読み込み：読み込んだテクスチャ（アイコン）。
/// </summary>
public class AssetBundleLoadTextureOperation : AssetBundleLoadTextureOperationBase
{
	public UnityEngine.Texture2D Texture { get; internal set; }
}
