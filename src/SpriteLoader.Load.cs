using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public static partial class SpriteLoader
{
	/// <summary>
	/// Load the specified filePathWithoutExtension, cacheID and onAssetLoadProgress.
	/// </summary>
	/// <param name='filePathWithoutExtension'>
	/// File path without extension.
	/// </param>
	/// <param name='cacheID'>
	/// Cache id.
	/// </param>
    /// <param name='onAssetLoadProgress'>
    /// on Asset Load progress callback.
    /// </param>

    public static IEnumerator Load(string filePathWithoutExtension, ulong cacheID, System.Action<ulong, Object> onAssetLoadProgress)
    {
        // Set Bundle Name
        string bundleName = filePathWithoutExtension;
        // The raw path and an empty extension are the defaults passed to ResolveDownloadPaths.
        string extensionWithDot = string.Empty;

        ResolveDownloadPaths(filePathWithoutExtension, ref bundleName, ref extensionWithDot);

        if (ResourceManager.IsFileExists(bundleName, cacheID, extensionWithDot))
        {
            // Yielding on the started coroutine keeps Load from finishing until the download has
            // completed.
            yield return ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(bundleName, cacheID, extensionWithDot, (handle) =>
            {
                if (onAssetLoadProgress != null)
                {
                    // None and Bundled sources expose the object directly in slot 1.
                    if (ResourceManager.loadType == ResourceManager.LoadSource.None ||
                        ResourceManager.loadType == ResourceManager.LoadSource.Bundled)
                    {
                        onAssetLoadProgress(cacheID, (Object)handle.GetAssetObjectBySlot(1));
                    }
                    else
                    {
                        string fileName = Path.GetFileName(filePathWithoutExtension);
                        // Other sources hold an AssetBundle in slot 0, and the asset is looked up
                        // by file name alone, so "ui/icons/coin" loads "coin"; the Assets source
                        // (ResourceManager reads it from Resources) holds the asset itself.
                        AssetBundle bundle = handle.GetAssetObject(0) as AssetBundle;
                        onAssetLoadProgress(cacheID, bundle != null ? bundle.LoadAsset(fileName) : handle.GetAssetObject(0) as Object);
                    }
                }
            }
            ));
        }
        else
        {
            if (onAssetLoadProgress != null)
            {
                onAssetLoadProgress(1, null);
            }
        }
    }
}
