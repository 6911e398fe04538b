/*
 * Loads bonus rows from a JSON array into the shared table, keyed by bonus id as a string.
 * ParseRows builds one instance per array element through the record constructor.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

public class PersonalBonus : MasterTable<PersonalBonus>
{
	public uint BonusId { get; private set; }   //mst_personal_bonus_id 
	public uint PersonalId { get; private set; }   //mst_personal_id 
	public int BonusValue { get; private set; }   //personal_bonus_value 
	public uint StatusId { get; private set; }   //mst_personal_status_id 

    protected override bool ParseRows(string json)
    {
        // The JSON must be a top-level array; any other value makes the cast yield null, and
        // reading Count then throws.
        List<object> dataList = Json.Deserialize(json) as List<object>;

        for (int i = 0; i < dataList.Count; i++)
        {
            object list = dataList[i];
            PersonalBonus data = new PersonalBonus(list);
            // Ids are stored as decimal strings, so bonus id 12 is keyed "12".
            RowsById.Add(data.BonusId.ToString(), data);	//$
        }
        return true;
    }

    protected override string GetTablePath(string fileName)
    {
        // A file name "x" resolves to "skinship/x".
        return "skinship/" + fileName;
    }


    public PersonalBonus()
    {
       BonusId = 0;
       PersonalId = 0;
       BonusValue = 0;
       StatusId = 0;
    }

    public PersonalBonus(object record)
    {
        // ReadField takes no record argument, so Bind must run first to point the reads that
        // follow at this row.
        Bind(record);
        this.BonusId = MasterTable<PersonalBonus>.ReadField<uint>("mst_personal_bonus_id");
        this.PersonalId = MasterTable<PersonalBonus>.ReadField<uint>("mst_personal_id");
        this.BonusValue = MasterTable<PersonalBonus>.ReadField<int>("personal_bonus_value");
        this.StatusId = MasterTable<PersonalBonus>.ReadField<uint>("mst_personal_status_id");
    }
}
