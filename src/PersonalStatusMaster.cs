/*
 * Reads the personal status table JSON into rows keyed by status id as text, each holding a name
 * and an alarm text from the matching JSON keys. The table file is looked up under "skinship/".
 */
using System.Collections.Generic;
using MiniJSON;

//相性ステータス表示用マスター (mst_personal_status)
public class PersonalStatusMaster : MasterTable<PersonalStatusMaster>
{
	public uint MstPersonalStatusId { get; private set; }   //mst_personal_status_id
	public string PersonalStatusName { get; private set; }   //personal_status_name
	public string AlarmText { get; private set; }   //alarm_text

	protected override bool ParseRows(string json)
	{
		List<object> dataList = Json.Deserialize(json) as List<object>;
		if (dataList == null)
		{
			// Anything other than a JSON array fails the load; an empty array succeeds with no
			// rows.
			return false;
		}
		for (int i = 0; i < dataList.Count; i++)
		{
			PersonalStatusMaster data = new PersonalStatusMaster(dataList[i]);
			// Keyed by the status id, which PersonalBonus.StatusId refers to.
			RowsById.Add(data.MstPersonalStatusId.ToString(), data);
		}
		return true;
	}

	protected override string GetTablePath(string fileName)
	{
		return "skinship/" + fileName;
	}

	/// <summary>
	/// The parameterless constructor leaves the id at 0 and both texts empty rather than null.
	/// </summary>
	public PersonalStatusMaster()
	{
		PersonalStatusName = string.Empty;
		AlarmText = string.Empty;
	}

	public PersonalStatusMaster(object record)
	{
		Bind(record);
		MstPersonalStatusId = ReadField<uint>("mst_personal_status_id");
		PersonalStatusName = ReadField<string>("personal_status_name");
		AlarmText = ReadField<string>("alarm_text");
	}
}
