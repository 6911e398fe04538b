using UnityEngine;

/// <summary>
/// デバッグ出力
/// Reports errors of the correlation menu's loading to the log at a level.
/// </summary>
public static class XDebug
{
	public enum Level
	{
		Exception,
		Critical,
	}

	/// <summary>レベル付きでエラーを記録する</summary>
	public static void ChangeLevel(Level _level, string _message)
	{
		Debug.LogError("[" + _level + "] " + _message);
	}

	/// <summary>メッセージボックスの代わりにエラーを記録する（画面を止めない）</summary>
	public static void OpenMessageBox(Level _level, string _message)
	{
		Debug.LogError("[" + _level + "] " + _message);
	}
}
