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

    protected override bool CGFLPJMLKNC(string json)
    {
        // If the JSON root is not an array, dataList is null and the loop throws.
        List<object> dataList = Json.Deserialize(json) as List<object>;

        for (int i = 0; i < dataList.Count; i++)
        {
            object list = dataList[i];
            PersonalInfo data = new PersonalInfo(list);
            // Rows are keyed by the personal id, and PersonalBonus rows refer back to it through
            // their own PersonalId.
            GINDJFDGICB.Add(data.PersonalId.ToString(), data);	//$
        }
        return true;
    }

    protected override string KEALOPIKNOJ(string fileName)
    {
        return "skinship/" + fileName;
    }


    public PersonalInfo()
    {
       PersonalId = 0;
       CardId = 0;
       // MaxValue is not set here, so it keeps the int default of 0.
       PersonalName = string.Empty;
    }

    public PersonalInfo(object record)
    {
        // This must run before the field reads, which name only a key.
        FAJPLCNAFAE(record);
        this.PersonalId = MasterTable<PersonalInfo>.OHKLMINIGFA<uint>("mst_personal_id");
        this.CardId = MasterTable<PersonalInfo>.OHKLMINIGFA<uint>("mst_card_id");
        this.PersonalName = MasterTable<PersonalInfo>.OHKLMINIGFA<string>("personal_name");
        this.MaxValue = MasterTable<PersonalInfo>.OHKLMINIGFA<int>("personal_max_value");
    }
}
