/// <summary>
/// A load of a texture started by XAssetBundleManager.LoadTextureAsync.
/// </summary>
public abstract class AssetBundleLoadTextureOperationBase : AssetBundleLoadAssetOperation
{
}
