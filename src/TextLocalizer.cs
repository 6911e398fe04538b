using System;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// The game's texts: one table per TextCategory, loaded from "text/&lt;category&gt;" (a json object
/// of key and text) through SpriteLoader.LoadLocalizedText. A key that no loaded table holds gives
/// the caller's default text.
/// </summary>
public class TextLocalizer {
	private static readonly Dictionary<TextCategory, Dictionary<string, string>> s_Tables = new Dictionary<TextCategory, Dictionary<string, string>>();

	private static int s_PendingLoads;

	/// <summary>
	/// Looks up a localized string by key in every loaded table.
	/// </summary>
	public static string GetText(string key, string defaultText = "") {
		string text;
		foreach (Dictionary<string, string> table in s_Tables.Values) {
			if (key != null && table.TryGetValue(key, out text)) {
				return text;
			}
		}
		return defaultText;
	}

	/// <summary>
	/// Looks up a localized string by key in the table of the category.
	/// </summary>
	public static string GetText(TextCategory category, string key, string defaultText = "") {
		Dictionary<string, string> table;
		string text;
		if (key != null && s_Tables.TryGetValue(category, out table) && table.TryGetValue(key, out text)) {
			return text;
		}
		return defaultText;
	}

	public static bool ContainsKey(string key) {
		foreach (Dictionary<string, string> table in s_Tables.Values) {
			if (key != null && table.ContainsKey(key)) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Starts loading every table; IsTextLoadComplete turns true once each has been read or found
	/// missing.
	/// </summary>
	public static void LoadTexts() {
		foreach (TextCategory category in Enum.GetValues(typeof(TextCategory))) {
			s_PendingLoads++;
			SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(LoadTable(category));
		}
	}

	public static void ReleaseTexts() {
		s_Tables.Clear();
	}

	public static bool IsTextLoadComplete() {
		return s_PendingLoads == 0;
	}

	private static IEnumerator LoadTable(TextCategory category) {
		yield return SpriteLoader.LoadLocalizedText(Convert.ToUInt32(category), category.ToString(), delegate(ulong key, ResourceHandle handle, string json) {
			Dictionary<string, object> entries = Json.Deserialize(json) as Dictionary<string, object>;
			if (entries == null) {
				return;
			}
			Dictionary<string, string> table = new Dictionary<string, string>();
			foreach (KeyValuePair<string, object> entry in entries) {
				table[entry.Key] = entry.Value == null ? string.Empty : entry.Value.ToString();
			}
			s_Tables[category] = table;
		});
		s_PendingLoads--;
	}
}
