/// <summary>
/// アセット読み込み：読み込んだアセット（立ち絵プレハブ）。
/// </summary>
public class AssetBundleLoadAssetOperation : UnityEngine.CustomYieldInstruction
{
	public UnityEngine.Object LoadedAsset { get; internal set; }

	public override bool keepWaiting { get { return false; } }
}
