using UnityEngine;

/// <summary>
/// アセットバンドル管理
/// Loads the correlation menu's stands and icons. The assets are read from
/// Resources/AssetBundles/{kind}/{name without extension}; a missing asset gives null, which the
/// menu reports as a load error.
/// </summary>
public static class XAssetBundleManager
{
	public enum BundleKind
	{
		Stand,
		Icon,
	}

	private static string PathOf(BundleKind _kind, string _name)
	{
		return "AssetBundles/" + _kind + "/" + System.IO.Path.GetFileNameWithoutExtension(_name);
	}

	public static AssetBundleLoadAssetOperation LoadAssetAsync(BundleKind _kind, string _name)
	{
		GameObject asset = Resources.Load<GameObject>(PathOf(_kind, _name));
		if (asset == null)
		{
			return null;
		}
		AssetBundleLoadAssetOperation op = new AssetBundleLoadAssetOperation();
		op.LoadedAsset = asset;
		return op;
	}

	public static AssetBundleLoadTextureOperationBase LoadTextureAsync(BundleKind _kind, string _name)
	{
		Texture2D texture = Resources.Load<Texture2D>(PathOf(_kind, _name));
		if (texture == null)
		{
			return null;
		}
		AssetBundleLoadTextureOperation op = new AssetBundleLoadTextureOperation();
		op.Texture = texture;
		return op;
	}

	/// <summary>読み込みが終わるまで待つ</summary>
	public static CustomYieldInstruction WaitForOperation(CustomYieldInstruction _op)
	{
		return _op;
	}

	/// <summary>読み込んだアセットを手放す</summary>
	public static void UnloadOperation(AssetBundleLoadAssetOperation _op, bool _unloadAll = true)
	{
		_op.LoadedAsset = null;
	}

	public static void UnloadOperation(AssetBundleLoadTextureOperationBase _op, bool _unloadAll = true)
	{
		AssetBundleLoadTextureOperation op = _op as AssetBundleLoadTextureOperation;
		if (op != null)
		{
			op.Texture = null;
		}
	}
}
