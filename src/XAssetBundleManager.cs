using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Loads single assets out of the stand and icon bundles through ResourceManager: LoadAssetAsync
/// and LoadTextureAsync start the load and hand back its operation, WaitForOperation waits for it,
/// UnloadOperation releases what it holds. A bundle file gives its asset named like the request;
/// any other source gives the loaded object itself.
/// </summary>
public static class XAssetBundleManager
{
	public enum BundleKind
	{
		Stand,
		Icon
	}

	public static AssetBundleLoadAssetOperation LoadAssetAsync(BundleKind kind, string assetName)
	{
		return Start(new AssetBundleLoadAssetOperation(), kind, assetName, AssetKind.AssetBundle);
	}

	public static AssetBundleLoadTextureOperationBase LoadTextureAsync(BundleKind kind, string assetName)
	{
		return Start(new AssetBundleLoadTextureOperation(), kind, assetName, AssetKind.Texture2D);
	}

	public static IEnumerator WaitForOperation(AssetBundleLoadAssetOperation operation)
	{
		while (!operation.IsDone)
		{
			yield return null;
		}
	}

	/// <summary>
	/// Releases the operation's handle; unloadAll also frees the objects taken from a bundle.
	/// </summary>
	public static void UnloadOperation(AssetBundleLoadAssetOperation operation, bool unloadAll = true)
	{
		if (operation == null || operation.Handle == null)
		{
			return;
		}
		if (unloadAll)
		{
			operation.Handle.ReleaseDirect();
		}
		else
		{
			operation.Handle.ReleaseTypedSoft();
		}
		operation.Handle = null;
	}

	private static T Start<T>(T operation, BundleKind kind, string assetName, AssetKind assetKind) where T : AssetBundleLoadAssetOperation
	{
		if (string.IsNullOrEmpty(assetName))
		{
			return null;
		}
		string name = Path.GetFileNameWithoutExtension(assetName);
		string key = kind.ToString().ToLowerInvariant() + "/" + name;
		ulong hash = ResourceHandle.PackKeyLayoutD((uint)(13 + (int)kind), 18u, (uint)key.GetHashCode(), (uint)assetKind, 2u);
		SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(Load(operation, key, name, hash));
		return operation;
	}

	private static IEnumerator Load(AssetBundleLoadAssetOperation operation, string path, string name, ulong hash)
	{
		string resolvedPath = path;
		string directory = string.Empty;
		SpriteLoader.ResolveDownloadPaths(path, ref resolvedPath, ref directory);
		if (ResourceManager.IsFileExists(resolvedPath, hash, directory))
		{
			yield return ResourceManager.LoadFormWWW(resolvedPath, hash, directory, delegate(ResourceHandle handle)
			{
				operation.Handle = handle;
				AssetBundle bundle = handle.GetAssetObject(0) as AssetBundle;
				operation.LoadedAsset = bundle != null ? bundle.LoadAsset(name) : handle.GetAssetObject(0) as Object;
			});
		}
		operation.IsDone = true;
	}
}
