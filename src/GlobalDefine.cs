using UnityEngine;

/// <summary>
/// 共通定義
/// Shared definitions of the story player: the voice actor kinds of the voice command and the
/// device vibration of the shake/flash commands.
/// </summary>
public static class GlobalDefine
{
	public static class Voice
	{
		/// <summary>ボイスの種類（voice コマンドの type）</summary>
		public enum Actor
		{
			STORY,
			SYSTEM,
			BATTLE,
		}
	}

	/// <summary>端末を振動させる</summary>
	public static void Vibration()
	{
		Handheld.Vibrate();
	}
}
