/*
 * Holds one row of the unit skill master: its id, name, info text and voice type. ParseRows turns
 * a JSON array into rows, builds each one with the data constructor and stores it in RowsById
 * under its id written as a string. GetTablePath places the table under the card/ folder.
 */
using MiniJSON;
using System.Collections.Generic;

/// <summary>
/// ユニットスキルマスタ　補足情報
/// </summary>
public class UnitSkill : MasterTable<UnitSkill>
{

	public UnitSkill(object data)
	{
		base.Bind(data);
		this.UnitSkillId = ReadField<uint>("mst_unit_skill_id");
		this.UnitSkillName = ReadField<string>("unit_skill_name");
		this.UnitSkillInfo = ReadField<string>("unit_skill_info");
		this.UnitVoiceType = ReadField<uint>("unit_voice_type");
	}
	/// <summary>
	/// Gives zero ids and empty strings rather than null names.
	/// </summary>
	public UnitSkill()
	{
		this.UnitSkillId = 0;
		this.UnitSkillName = string.Empty;
		this.UnitSkillInfo = string.Empty;
		this.UnitVoiceType = 0;
	}


	/// <summary>
	/// ユニットスキルID
	/// </summary>
	public uint UnitSkillId { get; set; }


	/// <summary>
	/// ユニットスキル名
	/// </summary>
	public string UnitSkillName { get; set; }


	/// <summary>
	/// ユニットスキル情報
	/// </summary>
	public string UnitSkillInfo { get; set; }


	/// <summary>
	/// ユニットボイスタイプ
	/// </summary>
	public uint UnitVoiceType { get; set; }

	protected override bool ParseRows(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			object obj = list[i];
			UnitSkill item = new UnitSkill(obj);
			// The key is the decimal text of the id, so id 1203 is stored under "1203".
			RowsById.Add(item.UnitSkillId.ToString(), item);
		}

		return true;
	}
	protected override string GetTablePath(string data)
	{
		// For example, "skills" becomes "card/skills".
		return "card/" + data;
	}
}
