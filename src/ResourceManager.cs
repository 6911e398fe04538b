using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Loads the game's resources by packed key and keeps each loaded handle, with a use count, until
/// it is released. loadType names where files come from: Assets and Resources read through
/// Resources.Load (path "download/..."), Downloaded reads the download folder, InternalData reads
/// "download/..." under the data folder. The key's type field (AssetKind) says what a file becomes:
/// a Sprite, a Texture2D, an AssetBundle, or else its text. Art comes back as the engine's blank
/// placeholders. Coroutines of the loaders run on this MonoBehaviour.
/// </summary>
public class ResourceManager : SingletonMonoBehaviour<ResourceManager>
{
	public enum LoadSource
	{
		Assets,
		Downloaded,
		InternalData,
		Resources,
		None,
		Bundled
	}

	private sealed class Entry
	{
		public ResourceHandle Handle;

		public int Count;
	}

	/// <summary>
	/// Nothing sets it, so the game loads from the default source, Assets.
	/// </summary>
	public static LoadSource loadType;

	private static readonly Dictionary<ulong, Entry> s_Loaded = new Dictionary<ulong, Entry>();

	private static readonly HashSet<ulong> s_Requests = new HashSet<ulong>();

	/// <summary>
	/// Free space of the drive that holds the download folder, in megabytes.
	/// </summary>
	public static long AvailableStorageMB
	{
		get
		{
			string path = Path.GetFullPath(Application.persistentDataPath);
			DriveInfo found = null;
			foreach (DriveInfo drive in DriveInfo.GetDrives())
			{
				string root = drive.RootDirectory.FullName;
				if (drive.IsReady && path.StartsWith(root, StringComparison.Ordinal) && (found == null || root.Length > found.RootDirectory.FullName.Length))
				{
					found = drive;
				}
			}
			return found == null ? long.MaxValue : found.AvailableFreeSpace / (1024L * 1024L);
		}
	}

	private static bool IsFileSource
	{
		get
		{
			return loadType == LoadSource.Downloaded || loadType == LoadSource.InternalData;
		}
	}

	private static AssetKind KindOf(ulong key)
	{
		return (AssetKind)ResourceHandle.ExtractMaskedBits(key, 4);
	}

	/// <summary>
	/// Every kind but art and bundles is text: json, master data, scenarios, texts.
	/// </summary>
	private static bool IsTextKind(ulong key)
	{
		AssetKind kind = KindOf(key);
		return kind != AssetKind.Sprite && kind != AssetKind.Texture2D && kind != AssetKind.AssetBundle;
	}

	/// <summary>
	/// The file for path under directory: the path itself, or the one file that adds an extension.
	/// </summary>
	private static string FindFile(string path, string directory)
	{
		string full = string.IsNullOrEmpty(directory) ? path : Path.Combine(directory, path);
		if (File.Exists(full))
		{
			return full;
		}
		string folder = Path.GetDirectoryName(full);
		if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
		{
			return null;
		}
		string[] files = Directory.GetFiles(folder, Path.GetFileName(full) + ".*");
		return files.Length > 0 ? files[0] : null;
	}

	public static bool IsFileExists(string path, ulong key, string directory)
	{
		if (s_Loaded.ContainsKey(key))
		{
			return true;
		}
		if (IsFileSource)
		{
			return FindFile(path, directory) != null;
		}
		if (IsTextKind(key))
		{
			return UnityEngine.Resources.Load<TextAsset>(path) != null;
		}
		return true;
	}

	/// <summary>
	/// True while a load of the key runs.
	/// </summary>
	public static bool IsRequest(ulong key)
	{
		return s_Requests.Contains(key);
	}

	public static ResourceHandle GetRes(ulong key)
	{
		Entry entry;
		return s_Loaded.TryGetValue(key, out entry) ? entry.Handle : null;
	}

	public static int GetCount()
	{
		return s_Loaded.Count;
	}

	/// <summary>
	/// Drops one use of the handle (all of them when force). True when the last use went, so the
	/// caller frees the asset; false when others still hold it or it is not registered here.
	/// </summary>
	public static bool Release(ResourceHandle handle, bool force)
	{
		Entry entry;
		if (handle == null || !s_Loaded.TryGetValue(handle.Key, out entry) || entry.Handle != handle)
		{
			return false;
		}
		entry.Count--;
		if (force || entry.Count <= 0)
		{
			s_Loaded.Remove(handle.Key);
			return true;
		}
		return false;
	}

	public static void AllReleaseForce()
	{
		List<Entry> entries = new List<Entry>(s_Loaded.Values);
		foreach (Entry entry in entries)
		{
			entry.Handle.DisposeResource();
		}
		s_Loaded.Clear();
	}

	/// <summary>
	/// Frees what no handle holds any more.
	/// </summary>
	public void DidReceiveMemoryWarning(string message)
	{
		UnityEngine.Resources.UnloadUnusedAssets();
		GC.Collect();
	}

	/// <summary>
	/// Loads the file of path under directory from the source loadType names, then calls onLoaded
	/// with its handle. A key already loaded is handed out again with one more use.
	/// </summary>
	public static IEnumerator LoadFormWWW(string path, ulong key, string directory, Action<ResourceHandle> onLoaded)
	{
		if (!IsFileSource)
		{
			return LoadFormResources(path, key, onLoaded);
		}
		return Load(path, key, onLoaded, delegate
		{
			string file = FindFile(path, directory);
			return file == null ? null : ReadFile(file, path, KindOf(key));
		});
	}

	public static IEnumerator LoadFormResources(string path, ulong key, Action<ResourceHandle> onLoaded)
	{
		return Load(path, key, onLoaded, delegate
		{
			switch (KindOf(key))
			{
			case AssetKind.Sprite:
				return UnityEngine.Resources.Load<Sprite>(path);
			case AssetKind.Texture2D:
				return UnityEngine.Resources.Load<Texture2D>(path);
			case AssetKind.AssetBundle:
				return UnityEngine.Resources.Load(path);
			default:
				TextAsset text = UnityEngine.Resources.Load<TextAsset>(path);
				return text == null ? null : text.text;
			}
		});
	}

	private static object ReadFile(string file, string path, AssetKind kind)
	{
		switch (kind)
		{
		case AssetKind.AssetBundle:
			return AssetBundle.LoadFromFile(file);
		case AssetKind.Sprite:
		case AssetKind.Texture2D:
			Texture2D texture = new Texture2D(2, 2);
			texture.LoadImage(File.ReadAllBytes(file));
			texture.name = Path.GetFileName(path);
			if (kind == AssetKind.Texture2D)
			{
				return texture;
			}
			Sprite sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
			sprite.name = texture.name;
			return sprite;
		default:
			return File.ReadAllText(file, System.Text.Encoding.UTF8);
		}
	}

	private static IEnumerator Load(string path, ulong key, Action<ResourceHandle> onLoaded, Func<object> read)
	{
		while (s_Requests.Contains(key))
		{
			yield return null;
		}
		Entry entry;
		if (!s_Loaded.TryGetValue(key, out entry))
		{
			s_Requests.Add(key);
			object asset = null;
			try
			{
				asset = read();
			}
			catch (Exception e)
			{
				Debug.LogError("ResourceManager: " + path + ": " + e.Message);
			}
			s_Requests.Remove(key);
			entry = new Entry();
			entry.Handle = new ObjectResourceHandle(key, path, asset);
			if (asset != null)
			{
				s_Loaded[key] = entry;
			}
		}
		entry.Count++;
		if (onLoaded != null)
		{
			onLoaded(entry.Handle);
		}
	}
}
