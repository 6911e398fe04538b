using System;
using System.Collections.Generic;

/// <summary>
/// クエストマスタ(mst_quest)の1行: クエストの番号と名前. クエストのエリアは QuestAreaMaster.
/// </summary>
public class QuestMaster : MasterTable<QuestMaster>
{
	public uint QuestId { get; private set; }

	public string QuestName { get; private set; }

	public int SortNo { get; private set; }

	public QuestMaster()
	{
	}

	public QuestMaster(Dictionary<string, object> data)
	{
		FAJPLCNAFAE(data);
		QuestId = OHKLMINIGFA<uint>("mst_quest_id");
		QuestName = OHKLMINIGFA<string>("quest_name");
		SortNo = OHKLMINIGFA<int>("sort_no");
	}

	/// <summary>このクエストのエリア(ステージ)の一覧.</summary>
	public List<QuestAreaMaster> Helps()
	{
		return QuestAreaMaster.GetListByQuestId(QuestId) ?? new List<QuestAreaMaster>();
	}
}
