using System;

/// <summary>
/// データ管理
/// Reads the story commands' data values: the voice actor kind named by a voice command's "type".
/// </summary>
public static class DataMng
{
	/// <summary>
	/// type の文字列（大文字小文字を問わない）からボイスの種類。知らない名前は STORY。
	/// </summary>
	public static GlobalDefine.Voice.Actor GetVoiceActorType(string _type)
	{
		GlobalDefine.Voice.Actor actor;
		if (!string.IsNullOrEmpty(_type) && Enum.TryParse(_type, true, out actor))
		{
			return actor;
		}
		return GlobalDefine.Voice.Actor.STORY;
	}
}
