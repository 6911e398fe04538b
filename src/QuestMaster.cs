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
		Bind(data);
		QuestId = ReadField<uint>("mst_quest_id");
		QuestName = ReadField<string>("quest_name");
		SortNo = ReadField<int>("sort_no");
	}

	/// <summary>Fills the table from mst_quest (a JSON array of rows), keyed by QuestId as text.</summary>
	protected override bool ParseRows(string json)
	{
		List<object> rows = MiniJSON.Json.Deserialize(json) as List<object>;
		for (int i = 0; i < rows.Count; i++)
		{
			QuestMaster master = new QuestMaster(rows[i] as Dictionary<string, object>);
			RowsById.Add(master.QuestId.ToString(), master);
		}
		return true;
	}

	/// <summary>Quest tables are under the "quest/" folder, as the area tables.</summary>
	protected override string GetTablePath(string fileName)
	{
		return "quest/" + fileName;
	}

	/// <summary>このクエストのエリア(ステージ)の一覧.</summary>
	public List<QuestAreaMaster> Helps()
	{
		return QuestAreaMaster.GetListByQuestId(QuestId) ?? new List<QuestAreaMaster>();
	}
}
