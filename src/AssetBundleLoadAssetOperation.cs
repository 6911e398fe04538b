/// <summary>
/// One asset load started by XAssetBundleManager: done once the load has ended, with the loaded
/// asset (null when missing) and the handle that holds it.
/// </summary>
public class AssetBundleLoadAssetOperation
{
	public bool IsDone { get; internal set; }

	public UnityEngine.Object LoadedAsset { get; internal set; }

	internal ResourceHandle Handle;
}
