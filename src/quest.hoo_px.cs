/*
 * Loads mission requirement rows from a JSON array into a table keyed by id. ParseRows
 * deserializes the array, builds each row through the dictionary constructor, and stores it under
 * its id. GetTablePath places the table file under the quest folder.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionRequirement : MasterTable<MissionRequirement>
{
    private uint bpr;

    private string bps;

    private string bpt;

	public uint RequirementId
	{
		get
		{
			return bpr;
		}
		private set
		{
			bpr = value;
		}
	}
	public string Title
	{
		get
		{
			return bps;
		}
		private set
		{
			bps = value;
		}
	}
	public string Detail
	{
		get
		{
			return bpt;
		}
		private set
		{
			bpt = value;
		}
	}
	public MissionRequirement()
	{
	}
	protected override bool ParseRows(string json)
	{
		List<object> list = MiniJSON.Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			Dictionary<string, object> data = list[i] as Dictionary<string, object>;
			MissionRequirement requirement = new MissionRequirement(data);
			// Keys are the id's decimal text, so a row with id 42 is stored under "42".
			RowsById.Add(requirement.RequirementId.ToString(), requirement);
		}
		return true;
	}
	protected override string GetTablePath(string fileName)
	{
		// For example, a file name of "missions" resolves to "quest/missions".
		return "quest/" + fileName;
	}

	public MissionRequirement(Dictionary<string, object> data)
	{
		// Bind must run first, since the ReadField reads below take their values from the
		// data it receives.
		Bind(data);
		RequirementId = MasterTable<MissionRequirement>.ReadField<uint>("mission_requirement_id");
		Title = MasterTable<MissionRequirement>.ReadField<string>("quest_mission_title");
		Detail = MasterTable<MissionRequirement>.ReadField<string>("quest_mission_detail");
	}
}
