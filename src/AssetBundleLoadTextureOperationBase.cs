/// <summary>
/// テクスチャ読み込みの基底。
/// </summary>
public abstract class AssetBundleLoadTextureOperationBase : UnityEngine.CustomYieldInstruction
{
	public override bool keepWaiting { get { return false; } }
}
