/*
 * Wraps Unity PlayerPrefs so that each value is keyed by the name of a CacheDownloadKind member,
 * as given by the enum's ToString.
 */
using System;
using UnityEngine;

public static class PlayerPrefsStore
{
	public static void SetIntPref(CacheDownloadKind key, Int32 value)
	{
		PlayerPrefs.SetInt(key.ToString(), value);
	}

	public static void SetFloatPref(CacheDownloadKind key, Single value)
	{
		PlayerPrefs.SetFloat(key.ToString(), value);
	}

	public static void SetStringPref(CacheDownloadKind key, String value)
	{
		PlayerPrefs.SetString(key.ToString(), value);
	}

	public static Int32 GetIntPref(CacheDownloadKind key, Int32 defaultValue = 0)
	{
		return PlayerPrefs.GetInt(key.ToString(), defaultValue);
	}

	public static Single GetFloatPref(CacheDownloadKind key, Single defaultValue = 0f)
	{
		return PlayerPrefs.GetFloat(key.ToString(), defaultValue);
	}

	public static String GetStringPref(CacheDownloadKind key, String defaultValue = "")
	{
		return PlayerPrefs.GetString(key.ToString(), defaultValue);
	}

	public static void DeleteAllPrefs()
	{
		// Casts 0, 1 and 2 to the enum and deletes each resulting key, leaving other PlayerPrefs
		// keys untouched. A value with no named member converts to its digits, such as "2".
		for (Int32 i = 0; i < 3; i++)
		{
			PlayerPrefs.DeleteKey(((CacheDownloadKind)i).ToString());
		}
	}
}
