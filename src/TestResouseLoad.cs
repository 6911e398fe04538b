/*
 * A test component whose on-screen buttons load an effect prefab through ResourceManager,
 * instantiate it, later destroy it and release its handle, print a read count, and add or remove a
 * log callback. LoadEffect builds a key and an "effect/" path, then waits on LoadResource.
 * LoadResource picks the path and directory from ResourceManager.loadType, checks that the file
 * exists and loads it. The load callback stores the handle in effectResource, which Delete Effect
 * later releases.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;

public class TestResouseLoad : MonoBehaviour
{
    private GameObject effect;
    private ResourceHandle effectResource;

	public IEnumerator LoadEffect(string path, Action<ulong, ResourceHandle, GameObject> onLoaded)
    {
        uint loadMode = 1;
        uint ukey = (uint)ResourceHandle.PackKeyLayoutC(17, 0, loadMode, 3, 2);
        Debug.Log("ukey : " + ukey);
        path = "effect/" + path;
        // Yielding the started coroutine makes LoadEffect wait until LoadResource finishes; the
        // "as" cast hands on null for any loaded object that is not a GameObject.
        yield return StartCoroutine(LoadResource(path, ukey, (p_loadKey, p_data, p_obj) =>
        {
            onLoaded(p_loadKey, p_data, p_obj as GameObject);
        }));
    }

    private IEnumerator LoadResource(string path, uint assetKey, Action<ulong, ResourceHandle, UnityEngine.Object> onLoaded)
    {
        string loadPath = path;
        string loadDirectory = string.Empty;
        // The zero value of LoadSource adds a "download/" prefix and uses no directory; Downloaded
        // keeps the path and uses the download directory; InternalData uses both the persistent
        // data path and the prefix; any other value keeps the path and no directory.
        if (ResourceManager.loadType == default(ResourceManager.LoadSource))
        {
            loadPath = "download/" + path;
        }
        else if (ResourceManager.loadType == ResourceManager.LoadSource.Downloaded)
        {
            loadDirectory = NumberFormatter.GetDownloadDirectory();
        }
        else if (ResourceManager.loadType == ResourceManager.LoadSource.InternalData)
        {
            loadDirectory = ApplicationHelper.PersistentDataPath;
            loadPath = "download/" + path;
        }
        Debug.Log("filePath [ " + loadPath);
        Debug.Log("dirPath [ " + loadDirectory);

        if (ResourceManager.IsFileExists(loadPath, assetKey, loadDirectory))
        {
            yield return StartCoroutine(ResourceManager.LoadFormWWW(loadPath, assetKey, loadDirectory, handle =>
            {
                if (onLoaded == null)
                {
                    return;
                }
                // In bundle mode the asset is looked up by file name, so "effect/ef_020000001_01"
                // asks the bundle for "ef_020000001_01".
                if (ResourceManager.loadType == default(ResourceManager.LoadSource) || ResourceManager.loadType == ResourceManager.LoadSource.InternalData)
                {
                    onLoaded(assetKey, handle, (UnityEngine.Object)handle.GetAssetObject(0));
                }
                else
                {
                    AssetBundle bundle = handle.GetAssetObject(0) as AssetBundle;
                    onLoaded(assetKey, handle, bundle.LoadAsset(Path.GetFileName(path)));
                }
            }));
        }
        else
        {
            Debug.Log("no file");
            if (onLoaded != null)
            {
                // A missing file still invokes the callback, with key 0 and null handle and
                // object.
                onLoaded(0, null, null);
            }
        }
    }

    /// <summary>
    /// Once registered, every log message and stack trace is appended here without limit.
    /// </summary>
    string filter = string.Empty;
    string output = string.Empty;
    void Log_Register(string inLogText, string inStackTrace, LogType inLogType)
    {
        filter += inLogText;
        output += inStackTrace;
    }
    void Awake()
    {
        effect = null;
        effectResource = null;
    }
    private void OnGUI()
    {
        if (GUI.Button(new Rect(0, 150, 150, 100), "Create Effect"))
        {
            StartCoroutine(LoadEffect("ef_020000001_01", (uKey, data, obj) =>
            {
                Debug.Log("ukey : " + uKey);
                effectResource = data;
                // A null object leaves effect null, but the handle is stored anyway.
                effect = obj != null ? Instantiate(obj) : null;
            }));
        }

        if (GUI.Button(new Rect(150, 150, 150, 100), "Delete Effect"))
        {
            // Clearing effectResource after the release keeps a second press from releasing the
            // same handle again.
            Destroy(effect);
            effect = null;

            if (effectResource != null)
            {
                Debug.Log("effuKey : " + effectResource.Key);
                Debug.Log("effectResouse : " + effectResource);
                ResourceManager.Release(effectResource, false);
                effectResource = null;
            }
        }

        if (GUI.Button(new Rect(300, 150, 150, 100), "read count"))
        {
            Debug.Log("resource read count" + ResourceManager.GetCount());
        }

        if (GUI.Button(new Rect(0, 250, 150, 100), "Log Register"))
        {
            ApplicationHelper.AddLogCallback(Log_Register);
        }

        if (GUI.Button(new Rect(150, 250, 150, 100), "LoG"))
        {
            Debug.Log("Log");
        }

        if (GUI.Button(new Rect(300, 250, 150, 100), "Log Delete"))
        {
            ApplicationHelper.RemoveLogCallback(Log_Register);
        }

        // The return value is ignored, so text typed into the field does not persist.
        GUI.TextField(new Rect(0, 350, 450, 500), filter + "  " + output);
    }
}
