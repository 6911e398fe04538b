/*
 * Loads personal rows (card id, name, maximum value) from a JSON array into the shared table,
 * keyed by personal id as a string, using the same parse path as the bonus table.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

//相性説明表示用マスター
public class PersonalInfo : MasterTable<PersonalInfo>
{
	public uint PersonalId { get; private set; }   //mst_personal_id 
	public uint CardId { get; private set; }   //mst_card_id 
	public string PersonalName { get; private set; }   //personal_name 
	public int MaxValue { get; private set; }   //personal_max_value 

    protected override bool ParseRows(string json)
    {
        // A non-array JSON value leaves dataList null, and Count then throws.
        List<object> dataList = Json.Deserialize(json) as List<object>;

        for (int i = 0; i < dataList.Count; i++)
        {
            object list = dataList[i];
            PersonalInfo data = new PersonalInfo(list);
            // Personal id 3 is stored under the key "3".
            RowsById.Add(data.PersonalId.ToString(), data);	//$
        }
        return true;
    }

    protected override string GetTablePath(string fileName)
    {
        return "skinship/" + fileName;
    }


    public PersonalInfo()
    {
       PersonalId = 0;
       CardId = 0;
       // MaxValue is not assigned here and keeps its default of 0.
       PersonalName = string.Empty;
    }

    public PersonalInfo(object record)
    {
        // Bind comes before the ReadField calls, which take no record of their own.
        Bind(record);
        this.PersonalId = MasterTable<PersonalInfo>.ReadField<uint>("mst_personal_id");
        this.CardId = MasterTable<PersonalInfo>.ReadField<uint>("mst_card_id");
        this.PersonalName = MasterTable<PersonalInfo>.ReadField<string>("personal_name");
        this.MaxValue = MasterTable<PersonalInfo>.ReadField<int>("personal_max_value");
    }
}
