using System.Collections.Generic;

/// <summary>
/// 相関図台詞テーブル
/// The correlation menu's talk lines, keyed by talk id (a relation's mst_correlation_id). The lines
/// come with the correlation data that the menu receives; Register adds them, GetData finds one (null
/// when the id is unknown, which ends the menu's talk list).
/// </summary>
public static class CorrelationTalkDataTable
{
	private static readonly Dictionary<uint, CorrelationEntry> s_Talks = new Dictionary<uint, CorrelationEntry>();

	public static void Register(uint _talkId, CorrelationEntry _entry)
	{
		s_Talks[_talkId] = _entry;
	}

	public static CorrelationEntry GetData(uint _talkId)
	{
		CorrelationEntry entry;
		return s_Talks.TryGetValue(_talkId, out entry) ? entry : null;
	}
}
