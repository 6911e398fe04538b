/*
 * Holds one row of the skill master table and loads the whole table from JSON. ParseRows
 * deserializes a JSON array, builds one SkillMaster per element through the data constructor, and
 * stores each row in RowsById under its SkillId as a string. Each property just wraps one private
 * field, and GetTablePath places the table under a card/ prefix.
 */
using MiniJSON;
using System.Collections.Generic;
using UnityEngine;
public class SkillMaster : MasterTable<SkillMaster>
{
	uint bvc;
	string bvd;
	int bve;
	int bvf;
	int bvg;
	int bvh;
	int bvi;
	int bvj;
	int bvk;
	uint bvl;
	public int Rate
	{
		get
		{
			return this.bvg;
		}
		set
		{
			this.bvg = value;
		}
	}
	public uint SkillId
	{
		get
		{
			return this.bvc;
		}
		set
		{
			this.bvc = value;
		}
	}
	public int Condition1
	{
		get
		{
			return this.bvh;
		}
		set
		{
			this.bvh = value;
		}
	}
	public int EffectType
	{
		get
		{
			return this.bvf;
		}
		set
		{
			this.bvf = value;
		}
	}
	protected override bool ParseRows(string json)
	{
		// The JSON root is expected to be an array, and each element is passed unparsed to the
		// constructor, which reads its own columns.
		List<object> list = Json.Deserialize(json) as List<object>;


		for (int i = 0; i < list.Count; i++)
		{
			object obj = list[i];
			SkillMaster skill = new SkillMaster(obj);
			// Keys are the decimal text of SkillId, so a row with id 1203 is stored and looked up
			// as "1203".
			RowsById.Add(skill.SkillId.ToString(), skill);
		}
		return true;
	}
	public string Info
	{
		get
		{
			return this.bvd;
		}
		set
		{
			this.bvd = value;
		}
	}
	public uint IconId
	{
		get
		{
			return this.bvl;
		}
		set
		{
			this.bvl = value;
		}
	}
	public SkillMaster(object data)
	{
		// Bind must run before the field reads, because the ReadField calls take no
		// record argument and read whatever it loaded.
		this.Bind(data);
		// Each column name must match its JSON key exactly, and each read names the type its
		// property needs.
		this.SkillId = MasterTable<SkillMaster>.ReadField<uint>("mst_skill_id");
		this.Info = MasterTable<SkillMaster>.ReadField<string>("skill_info");
		this.ConditionType = MasterTable<SkillMaster>.ReadField<int>("skill_condition_type");
		this.EffectType = MasterTable<SkillMaster>.ReadField<int>("skill_effect_type");
		this.Rate = MasterTable<SkillMaster>.ReadField<int>("skill_rate");
		this.Condition1 = MasterTable<SkillMaster>.ReadField<int>("skill_condition1");
		this.Condition2 = MasterTable<SkillMaster>.ReadField<int>("skill_condition2");
		this.Effect1 = MasterTable<SkillMaster>.ReadField<int>("skill_effect1");
		this.Effect2 = MasterTable<SkillMaster>.ReadField<int>("skill_effect2");
		this.IconId = MasterTable<SkillMaster>.ReadField<uint>("skill_icon_id");
	}
	public int ConditionType
	{
		get
		{
			return this.bve;
		}
		set
		{
			this.bve = value;
		}
	}
	protected override string GetTablePath(string name)
	{
		// A name such as skill resolves to card/skill.
		return "card/" + name;
	}
	public int Effect2
	{
		get
		{
			return this.bvk;
		}
		set
		{
			this.bvk = value;
		}
	}
	public int Condition2
	{
		get
		{
			return this.bvi;
		}
		set
		{
			this.bvi = value;
		}
	}
	public int Effect1
	{
		get
		{
			return this.bvj;
		}
		set
		{
			this.bvj = value;
		}
	}
	public SkillMaster()
	{
		// Gives a blank row with zero ids and an empty, non-null Info, whereas the data
		// constructor takes every value from a record.
		this.SkillId = 0u;
		this.Info = string.Empty;
		this.ConditionType = 0;
		this.EffectType = 0;
		this.Rate = 0;
		this.Condition1 = 0;
		this.Condition2 = 0;
		this.Effect1 = 0;
		this.Effect2 = 0;
		this.IconId = 0u;
	}
}
