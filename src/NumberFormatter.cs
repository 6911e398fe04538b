using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// The game's shared helpers: number and date texts, the local folders and save file paths, the
/// request encoding that Server.cs sends, bit flags, and attaching objects under a parent.
///
/// Request protocol (Server.cs): the parameters are joined as key KeyValueSeparator value pairs
/// separated by ParamSeparator, followed by the pair "h" = ComputeRequestHash(values + salt), where values
/// is the concatenation of the parameter values in the same order. EncodeParameters turns that text
/// into the form field "p": the UTF-8 bytes of the text in Base64. The form field "h" is
/// ComputeRequestHash over the same values with the form salt. ComputeRequestHash is the lower-case hex MD5 of
/// the UTF-8 bytes of its text. The server stand-in reads "p" and checks "h" the same way.
/// </summary>
public static class NumberFormatter
{
	public const string ParamSeparator = "&";
	public const string KeyValueSeparator = "=";

	#region request encoding

	/// <summary>Hash of a request's values: lower-case hex MD5 of the UTF-8 text.</summary>
	public static string ComputeRequestHash(string text)
	{
		using (MD5 md5 = MD5.Create())
		{
			byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
			StringBuilder builder = new StringBuilder(hash.Length * 2);
			foreach (byte b in hash)
			{
				builder.Append(b.ToString("x2"));
			}
			return builder.ToString();
		}
	}

	/// <summary>The request's "p" field: the parameter text as Base64 of its UTF-8 bytes.</summary>
	public static string EncodeParameters(string parameters)
	{
		return Convert.ToBase64String(Encoding.UTF8.GetBytes(parameters ?? string.Empty));
	}

	/// <summary>
	/// Code of the device's platform sent with the requests ("deviceCode"): 1 iOS, 2 Android, 0 other.
	/// </summary>
	public static int GetDeviceCode()
	{
		switch (Application.platform)
		{
			case RuntimePlatform.IPhonePlayer:
				return 1;
			case RuntimePlatform.Android:
				return 2;
			default:
				return 0;
		}
	}

	#endregion

	#region folders and paths

	/// <summary>Folder of the downloaded files (ends with '/').</summary>
	public static string GetDownloadDirectory()
	{
		return Path.Combine(Application.persistentDataPath, "download") + "/";
	}

	/// <summary>Folder of the downloader's own lists (the download folder).</summary>
	public static string DownloadListDirectory
	{
		get { return GetDownloadDirectory(); }
	}

	/// <summary>The app's own data folder (billing records ...).</summary>
	public static string GetAppDataDirectory()
	{
		return Application.persistentDataPath;
	}

	/// <summary>
	/// Folder of the save files. Each server environment keeps its own saves (the save index that
	/// UserSession.SetSaveIndex takes from the environment).
	/// </summary>
	public static string GetSaveDirectory()
	{
		return Path.Combine(Application.persistentDataPath, "save" + UserSession.SaveIndex);
	}

	/// <summary>Folder of the backup of the user's key, shared by all environments.</summary>
	public static string GetBackupDirectory()
	{
		return Path.Combine(Application.persistentDataPath, "backup");
	}

	public static string GetSaveFilePath(string fileName)
	{
		return Path.Combine(GetSaveDirectory(), fileName);
	}

	public static string GetBackupFilePath(string fileName)
	{
		return Path.Combine(GetBackupDirectory(), fileName);
	}

	/// <summary>Creates the save folder before a save is written.</summary>
	public static void CreateSaveDirectory()
	{
		EnsureDirectory(GetSaveDirectory());
	}

	/// <summary>Creates the backup folder before the backup is written.</summary>
	public static void CreateBackupDirectory()
	{
		EnsureDirectory(GetBackupDirectory());
	}

	/// <summary>Creates the downloader's list folder before the list named key is written.</summary>
	public static void CreateListDirectory(string key)
	{
		EnsureDirectory(DownloadListDirectory);
	}

	/// <summary>A folder relative to the download folder, or the folder itself when rooted.</summary>
	private static string ResolveDirectory(string directory)
	{
		if (string.IsNullOrEmpty(directory))
		{
			return GetDownloadDirectory();
		}
		return Path.IsPathRooted(directory) ? directory : Path.Combine(GetDownloadDirectory(), directory);
	}

	public static void EnsureDirectory(string directory)
	{
		string path = ResolveDirectory(directory);
		if (!Directory.Exists(path))
		{
			Directory.CreateDirectory(path);
		}
	}

	public static string GetLocalPath(string fileName, string directory)
	{
		return Path.Combine(ResolveDirectory(directory), fileName);
	}

	/// <summary>
	/// Prepares a downloaded file's bytes for storing. The files come from the game's server in the
	/// form they are stored in, so the bytes are kept as they are (a copy).
	/// </summary>
	public static byte[] TransformData(byte[] data)
	{
		return data == null ? null : (byte[])data.Clone();
	}

	/// <summary>The file name of a resource path or URL ("bg/bg_raid.png" gives "bg_raid.png").</summary>
	public static string GetResourceFileName(string path)
	{
		if (string.IsNullOrEmpty(path))
		{
			return path;
		}
		int slash = path.LastIndexOf('/');
		return slash < 0 ? path : path.Substring(slash + 1);
	}

	#endregion

	#region texts

	/// <summary>A count with thousands separators: 12345 gives "12,345".</summary>
	public static string Format(long value)
	{
		return value.ToString("#,0");
	}

	public static string Format(ulong value)
	{
		return value.ToString("#,0");
	}

	public static string FormatNumber(long value)
	{
		return Format(value);
	}

	public static string FormatNumber(ulong value)
	{
		return Format(value);
	}

	public static string NumericalString(long value)
	{
		return Format(value);
	}

	/// <summary>A date and time as the menus show it: "2024/01/31 18:00".</summary>
	public static string FormatDateTime(DateTime time)
	{
		return time.ToString("yyyy/MM/dd HH:mm");
	}

	#endregion

	#region bit flags

	public static void SetBits(ref uint flags, uint bits)
	{
		flags |= bits;
	}

	public static void ClearBits(ref uint flags, uint bits)
	{
		flags &= ~bits;
	}

	/// <summary>True when any of bits is set in flags.</summary>
	public static bool HasBits(uint flags, uint bits)
	{
		return (flags & bits) != 0;
	}

	#endregion

	#region parenting

	private static Transform ToTransform(UnityEngine.Object target)
	{
		GameObject gameObject = target as GameObject;
		if (gameObject != null)
		{
			return gameObject.transform;
		}
		Component component = target as Component;
		return component != null ? component.transform : null;
	}

	/// <summary>Makes child a child of parent with its local position, rotation and scale reset.</summary>
	public static void AddChild(UnityEngine.Object parent, UnityEngine.Object child)
	{
		Transform parentTransform = ToTransform(parent);
		Transform childTransform = ToTransform(child);
		childTransform.SetParent(parentTransform, false);
		ResetTransform(childTransform);
		childTransform.gameObject.layer = parentTransform.gameObject.layer;
	}

	public static void AttachChild(UnityEngine.Object parent, UnityEngine.Object child) { AddChild(parent, child); }
	public static void AttachToOwner(UnityEngine.Object parent, UnityEngine.Object child) { AddChild(parent, child); }
	public static void ItemObjAdd(UnityEngine.Object parent, UnityEngine.Object child) { AddChild(parent, child); }
	public static void SetParent(UnityEngine.Object parent, UnityEngine.Object child) { AddChild(parent, child); }
	public static void SetParentAndAjust(UnityEngine.Object parent, UnityEngine.Object child) { AddChild(parent, child); }
	public static void SetLocal(UnityEngine.Object parent, UnityEngine.Object child) { AddChild(parent, child); }

	/// <summary>Moves child under parent keeping its local position, rotation and scale.</summary>
	public static void ChangeParent(UnityEngine.Object parent, UnityEngine.Object child)
	{
		ToTransform(child).SetParent(ToTransform(parent), false);
	}

	public static void ResetTransform(Transform target)
	{
		target.localPosition = Vector3.zero;
		target.localRotation = Quaternion.identity;
		target.localScale = Vector3.one;
	}

	/// <summary>Puts target and all its children on owner's layer.</summary>
	public static void SetGameobjectLayer(UnityEngine.Object owner, UnityEngine.Object target)
	{
		int layer = ToTransform(owner).gameObject.layer;
		SetLayerRecursive(ToTransform(target), layer);
	}

	private static void SetLayerRecursive(Transform target, int layer)
	{
		target.gameObject.layer = layer;
		for (int i = 0; i < target.childCount; i++)
		{
			SetLayerRecursive(target.GetChild(i), layer);
		}
	}

	#endregion
}
