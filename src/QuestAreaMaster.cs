/// <summary>
/// Holds one row of the quest-area master table, built from one JSON object. ParseRows reads a JSON
/// array of rows and stores each row in RowsById, keyed by its AreaId as a string. GetListByQuestId
/// then scans every stored row for those with a given quest id. The table must be loaded before
/// that lookup; otherwise the lookup logs an error and returns null.
/// </summary>
public class QuestAreaMaster : MasterTable<QuestAreaMaster> {
	public static System.Collections.Generic.List<QuestAreaMaster> GetListByQuestId (uint questId) {
		// A null or empty table counts as not loaded, and callers get null rather than an empty
		// list.
		if (MasterTable<QuestAreaMaster>.Table.RowsById == null || MasterTable<QuestAreaMaster>.Table.RowsById.Count <= 0) {
			UnityEngine.Debug.LogError ("エリアマスタは読み込まれていない");
			return null;
		}
		// The rows keep the dictionary's enumeration order, not SortNo or AreaNo order, so callers
		// that need an order must sort.
		System.Collections.Generic.List<QuestAreaMaster> all = new System.Collections.Generic.List<QuestAreaMaster> (MasterTable<QuestAreaMaster>.Table.RowsById.Values);
		System.Collections.Generic.List<QuestAreaMaster> result = new System.Collections.Generic.List<QuestAreaMaster> ();
		// This is a linear scan over all areas; a quest with no matching areas yields an empty
		// list.
		for (int i = 0; i < all.Count; i ++) {
			if (all [i].QuestId == questId) {
				result.Add (all [i]);
			}
		}
		return result;
	}

	public QuestAreaMaster () {
	}

	public QuestAreaMaster (System.Collections.Generic.Dictionary<string, object> data) {
		// Bind comes first because each ReadField call below is given only a column name, not the
		// row.
		Bind (data);
		AreaId = MasterTable<QuestAreaMaster>.ReadField<uint> ("mst_area_id");
		SortNo = MasterTable<QuestAreaMaster>.ReadField<int> ("sort_no");
		AreaName = MasterTable<QuestAreaMaster>.ReadField<string> ("area_name");
		QuestId = MasterTable<QuestAreaMaster>.ReadField<uint> ("mst_quest_id");
		AreaNo = MasterTable<QuestAreaMaster>.ReadField<int> ("area_no");
		ApCost = MasterTable<QuestAreaMaster>.ReadField<int> ("use_ap");
		WaveCount = MasterTable<QuestAreaMaster>.ReadField<int> ("wave_count");
		AppearEnemyCount = MasterTable<QuestAreaMaster>.ReadField<int> ("appear_enemy_count");
		// Flag columns stay as int values as stored; they are not turned into bool.
		EnableContinueFlag = MasterTable<QuestAreaMaster>.ReadField<int> ("enable_continue_flg");
		NoHelperFlag = MasterTable<QuestAreaMaster>.ReadField<int> ("no_helper_flg");
		CardLimitId = MasterTable<QuestAreaMaster>.ReadField<uint> ("card_limit_id");
		StartScenarioId = MasterTable<QuestAreaMaster>.ReadField<uint> ("start_scenario_id");
		EndScenarioId = MasterTable<QuestAreaMaster>.ReadField<uint> ("end_scenario_id");
		RewardPackId = MasterTable<QuestAreaMaster>.ReadField<uint> ("reward_pack_id");
		FirstRewardPackId = MasterTable<QuestAreaMaster>.ReadField<uint> ("first_reward_pack_id");
		Description = MasterTable<QuestAreaMaster>.ReadField<string> ("description");
	}

	public uint AreaId { get; private set; }

	public int SortNo { get; private set; }

	public string AreaName { get; private set; }

	public uint QuestId { get; private set; }

	public int AreaNo { get; private set; }

	public int ApCost { get; private set; }

	public int WaveCount { get; private set; }

	public int AppearEnemyCount { get; private set; }

	public int EnableContinueFlag { get; private set; }

	public int NoHelperFlag { get; private set; }

	public uint CardLimitId { get; private set; }

	public uint StartScenarioId { get; private set; }

	public uint EndScenarioId { get; private set; }

	public uint RewardPackId { get; private set; }

	public uint FirstRewardPackId { get; private set; }

	public string Description { get; private set; }

	protected override bool ParseRows (string json) {
		// The JSON is expected to be a top-level array whose elements are objects.
		System.Collections.Generic.List<object> rows = MiniJSON.Json.Deserialize (json) as System.Collections.Generic.List<object>;
		for (int i = 0; i < rows.Count; i ++) {
			System.Collections.Generic.Dictionary<string, object> row = rows [i] as System.Collections.Generic.Dictionary<string, object>;
			QuestAreaMaster master = new QuestAreaMaster (row);
			// Dictionary.Add throws if two rows share the same mst_area_id.
			RowsById.Add (master.AreaId.ToString (), master);
		}
		return true;
	}

	protected override string GetTablePath (string fileName) {
		// For example, fileName "x" gives "quest/x".
		return "quest/" + fileName;
	}
}
