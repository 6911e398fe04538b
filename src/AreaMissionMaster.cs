/*
 * Holds one row of area mission master data and offers static lookups of rows by area. The data
 * constructor binds a deserialized JSON object and reads nine fields from it by key. Each import
 * method deserializes a JSON array, builds one row per element and adds it to the inherited
 * RowsById map, keyed by the row's mission id as a string. The lookups copy the values of the
 * shared static Table's RowsById and filter them by AreaId. They log an error and return null when
 * the table is missing or has too few rows. The many accessors at the end each return one property
 * unchanged.
 */
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;
/// <summary>
/// Each instance is one row. Table, used unqualified in the static lookups, is a static member
/// reached through the generic base, so all lookups read the same set of loaded rows.
/// </summary>
public class AreaMissionMaster : MasterTable<AreaMissionMaster>
{
    /// <summary>
    /// All nine properties have private setters and are assigned only in the data constructor, so a
    /// row does not change after it is built.
    /// </summary>
    public uint AreaMissionId { get; private set; }
    public uint AreaId { get; private set; }
    public int MissionNo { get; private set; }
    public uint MissionRequirementId { get; private set; }
    public int Param1 { get; private set; }
    public string Param1Name { get; private set; }
    public int Param2 { get; private set; }
    public string Param2Name { get; private set; }
    public uint RewardPackId { get; private set; }

    /// <summary>
    /// Leaves every property at its default value: 0 for the numeric ids and params, null for the
    /// two name strings.
    /// </summary>
    public AreaMissionMaster()
    {
    }

    public AreaMissionMaster(object data)
    {
        // Bind must come first: the ReadField calls below are given only a key, not the data, so
        // they read from whatever object Bind stored.
        Bind(data);

        // The JSON keys differ from the property names; for example mst_area_mission_id fills
        // AreaMissionId and mst_reward_pack_id fills RewardPackId.
        AreaMissionId = MasterTable<AreaMissionMaster>.ReadField<uint>("mst_area_mission_id");
        AreaId = MasterTable<AreaMissionMaster>.ReadField<uint>("mst_area_id");
        MissionNo = MasterTable<AreaMissionMaster>.ReadField<int>("mission_no");
        MissionRequirementId = MasterTable<AreaMissionMaster>.ReadField<uint>("mission_requirement_id");
        Param1 = MasterTable<AreaMissionMaster>.ReadField<int>("param1");
        Param1Name = MasterTable<AreaMissionMaster>.ReadField<string>("param1_name");
        Param2 = MasterTable<AreaMissionMaster>.ReadField<int>("param2");
        Param2Name = MasterTable<AreaMissionMaster>.ReadField<string>("param2_name");
        RewardPackId = MasterTable<AreaMissionMaster>.ReadField<uint>("mst_reward_pack_id");

    }
    public static List<AreaMissionMaster> FindByAreaIdSkipFirst(uint areaId)
    {
        // Requires at least two loaded rows. With no table, or with zero or one row, it logs an
        // error and returns null instead of an empty list, so callers must check for null.
        if (Table.RowsById == null || Table.RowsById.Count <= 1)
        {
            Debug.LogError("）");
            return null;
        }

        // The row values are copied into an indexed list that the loop scans in full. The result
        // is a new list, which is empty when no row has a matching AreaId.
        List<AreaMissionMaster> members = new List<AreaMissionMaster>(Table.RowsById.Values);
        List<AreaMissionMaster> fila = new List<AreaMissionMaster>();

        for (int i = 0; i < members.Count; i++)
        {
            if (members[i].AreaId == areaId)
            {
                fila.Add(members[i]);
            }
        }

        return fila;
    }

    public static List<AreaMissionMaster> FindByAreaIdForUser(uint areaId)
    {
        // Unlike the skip-first lookup, any non-empty table is accepted here; only a missing or
        // empty table gives null.
        if (Table.RowsById == null || Table.RowsById.Count <= 0)
        {
            Debug.LogError("userID");
            return null;
        }

        List<AreaMissionMaster> members = new List<AreaMissionMaster>(Table.RowsById.Values);
        List<AreaMissionMaster> fila = new List<AreaMissionMaster>();

        for (int i = 0; i < members.Count; i++)
        {
            if (members[i].AreaId == areaId)
            {
                fila.Add(members[i]);
            }
        }

        return fila;
    }
    public static List<AreaMissionMaster> FindByAreaIdFrom1(uint areaId)
    {
        if (Table.RowsById == null || Table.RowsById.Count <= 0)
        {
            Debug.LogError(".json");
            return null;
        }

        List<AreaMissionMaster> members = new List<AreaMissionMaster>(Table.RowsById.Values);
        List<AreaMissionMaster> fila = new List<AreaMissionMaster>();

        // The loop starts at index 1, so the first row of the copied list is never tested. With
        // rows A and B both in area 3, only B is returned for areaId 3.
        for (int i = 1; i < members.Count; i++)
        {
            if (members[i].AreaId == areaId)
            {
                fila.Add(members[i]);
            }
        }

        return fila;
    }

    public static List<AreaMissionMaster> FindByAreaIdCardCheck(uint areaId)
    {
        // The filter matches rows by AreaId exactly as the other full-scan lookups do; the logged
        // text does not change the result.
        if (Table.RowsById == null || Table.RowsById.Count <= 0)
        {
            Debug.LogError("mst_card_id");
            return null;
        }

        List<AreaMissionMaster> members = new List<AreaMissionMaster>(Table.RowsById.Values);
        List<AreaMissionMaster> fila = new List<AreaMissionMaster>();

        for (int i = 0; i < members.Count; i++)
        {
            if (members[i].AreaId == areaId)
            {
                fila.Add(members[i]);
            }
        }

        return fila;
    }
    public static List<AreaMissionMaster> FindByStatusTotalPower(uint areaId)
    {
        // Like the skip-first lookup, this returns null unless more than one row is loaded.
        if (Table.RowsById == null || Table.RowsById.Count <= 1)
        {
            Debug.LogError("status_total_power");
            return null;
        }

        List<AreaMissionMaster> members = new List<AreaMissionMaster>(Table.RowsById.Values);
        List<AreaMissionMaster> fila = new List<AreaMissionMaster>();

        for (int i = 0; i < members.Count; i++)
        {
            // GetAreaIdRaw returns AreaId, so this filter selects the same rows as a direct AreaId
            // comparison.
            if (members[i].GetAreaIdRaw() == areaId)
            {
                fila.Add(members[i]);
            }
        }

        return fila;
    }
    public static List<AreaMissionMaster> FindByArea(uint areaId)
    {
        // Returns null on a missing or empty table; otherwise every row in the area is returned,
        // in the order of the copied values.
        if (Table.RowsById == null || Table.RowsById.Count <= 0)
        {
            Debug.LogError("エリアマスタは読み込まれていない");
            return null;
        }

        List<AreaMissionMaster> members = new List<AreaMissionMaster>(Table.RowsById.Values);
        List<AreaMissionMaster> fila = new List<AreaMissionMaster>();

        for (int i = 0; i < members.Count; i++)
        {
            if (members[i].AreaId == areaId)
            {
                fila.Add(members[i]);
            }
        }

        return fila;
    }
    protected virtual bool ImportMissionsSkipHeader(string json)
    {

        // The as cast yields null when the JSON top level is not an array, and the aTable.Count
        // read in the loop condition then throws a NullReferenceException.
        var aTable = Json.Deserialize(json) as List<object>;

        // Starting at 1 skips the first array element, so an array of five objects produces four
        // rows.
        for (var i = 1; i < aTable.Count; i++)
        {

            var aTable_Array = aTable[i] as Dictionary<string, object>;

            AreaMissionMaster entry = new AreaMissionMaster(aTable_Array);

            // The key is the decimal text of the mission id; for example, an id of 1203 is stored
            // under "1203".
            RowsById.Add(entry.ReadAreaMissionIdCopy().ToString(), entry);

        }

        return true;

    }
    protected virtual bool ImportMissions(string json)
    {

        var aTable = Json.Deserialize(json) as List<object>;

        for (var i = 0; i < aTable.Count; i++)
        {

            var aTable_Array = aTable[i] as Dictionary<string, object>;

            AreaMissionMaster entry = new AreaMissionMaster(aTable_Array);

            RowsById.Add(entry.ReadAreaMissionIdCopy().ToString(), entry);

        }

        return true;

    }
    protected virtual bool ImportMissionsByRaw(string json)
    {

        var aTable = Json.Deserialize(json) as List<object>;

        for (var i = 0; i < aTable.Count; i++)
        {

            var aTable_Array = aTable[i] as Dictionary<string, object>;

            AreaMissionMaster entry = new AreaMissionMaster(aTable_Array);

            RowsById.Add(entry.ReadAreaMissionIdRaw().ToString(), entry);

        }

        // Every element is still parsed and added, but the method reports false instead of true.
        return false;

    }
    protected virtual string FormatPairKey(string suffix)
    {

        // The result is a format string with two placeholders followed by the suffix; for example,
        // the suffix "_a" gives "{0}{1}_a".
        return "{0}{1}" + suffix;

    }
    protected virtual string MakeEventRaidIdKey(string suffix)
    {

        // Prepends a fixed prefix; for example, the suffix "2" gives "mstEventRaidID2".
        return "mstEventRaidID" + suffix;

    }
    protected virtual string MakeLoginBonusFlagKey(string suffix)
    {

        // Works the same way as the raid key builder, with the prefix "isLoginBonusFlg" and no
        // separator before the suffix.
        return "isLoginBonusFlg" + suffix;

    }
    protected override string GetTablePath(string suffix)
    {

        // Places the table under the quest folder; for example, the suffix "area_mission" gives
        // "quest/area_mission".
        return "quest/" + suffix;

    }
    /// <summary>
    /// This overrides the base parse step. It reads every array element from index 0 and keys each
    /// row by AreaMissionId, so its result matches the ImportMissions and
    /// ImportMissionsByAreaMissionId variants.
    /// </summary>
    protected override bool ParseRows(string json)
    {

        var aTable = Json.Deserialize(json) as List<object>;

        for (var i = 0; i < aTable.Count; i++)
        {
            var aTable_Array = aTable[i] as Dictionary<string, object>;

            AreaMissionMaster entry = new AreaMissionMaster(aTable_Array);

            RowsById.Add(entry.AreaMissionId.ToString(), entry);
        }

        return true;
    }
    protected virtual bool ImportMissionsSkipHeaderTrue(string json)
    {

        var aTable = Json.Deserialize(json) as List<object>;

        // Skips the first element like ImportMissionsSkipHeader. The key used here is read from
        // the property directly rather than through an accessor, but the value is the same.
        for (var i = 1; i < aTable.Count; i++)
        {
            var aTable_Array = aTable[i] as Dictionary<string, object>;

            AreaMissionMaster entry = new AreaMissionMaster(aTable_Array);

            RowsById.Add(entry.AreaMissionId.ToString(), entry);
        }

        return true;
    }
    protected virtual bool ImportMissionsSkipHeaderByAreaMissionId(string json)
    {

        var aTable = Json.Deserialize(json) as List<object>;

        for (var i = 1; i < aTable.Count; i++)
        {
            var aTable_Array = aTable[i] as Dictionary<string, object>;

            AreaMissionMaster entry = new AreaMissionMaster(aTable_Array);

            RowsById.Add(entry.AreaMissionId.ToString(), entry);
        }

        return true;
    }
    protected virtual bool ImportMissionsByAreaMissionId(string json)
    {

        var aTable = Json.Deserialize(json) as List<object>;

        for (var i = 0; i < aTable.Count; i++)
        {
            var aTable_Array = aTable[i] as Dictionary<string, object>;

            AreaMissionMaster entry = new AreaMissionMaster(aTable_Array);

            // GetAreaMissionId returns AreaMissionId unchanged, so the keys equal those written by
            // ParseRows.
            RowsById.Add(entry.GetAreaMissionId().ToString(), entry);
        }

        return true;
    }
    protected virtual bool ImportMissionsSkipHeaderByAreaMission(string json)
    {

        var aTable = Json.Deserialize(json) as List<object>;

        // Skips element 0 and keys the rows the same way as ImportMissionsSkipHeaderTrue and
        // ImportMissionsSkipHeaderByAreaMissionId.
        for (var i = 1; i < aTable.Count; i++)
        {
            var aTable_Array = aTable[i] as Dictionary<string, object>;

            AreaMissionMaster entry = new AreaMissionMaster(aTable_Array);

            RowsById.Add(entry.GetAreaMissionId().ToString(), entry);
        }

        return true;
    }

    /// <summary>
    /// This accessor and every one below it return a single property with no conversion, so any two
    /// accessors for the same property always agree.
    /// </summary>
    public uint GetRewardPackId()
    {
        return this.RewardPackId;
    }

    /// <summary>
    /// Used by two of the import methods to build row keys.
    /// </summary>
    public uint GetAreaMissionId()
    {
        return this.AreaMissionId;
    }

    public uint PeekRewardPackIdRaw()
    {
        return this.RewardPackId;
    }

    public uint ReadRewardPackId()
    {
        return this.RewardPackId;
    }

    public int GetParam2()
    {
        return this.Param2;
    }

    public int ReadMissionNo()
    {
        return this.MissionNo;
    }

    public uint GetAreaId()
    {
        return this.AreaId;
    }

    public int ReadParam2()
    {
        return this.Param2;
    }

    public int PeekParam2Raw()
    {
        return this.Param2;
    }

    public int ReadMissionNoAgain()
    {
        return this.MissionNo;
    }

    public uint PeekRewardPackId()
    {
        return this.RewardPackId;
    }

    public uint ReadMissionRequirementIdValue()
    {
        return this.MissionRequirementId;
    }

    public uint PeekRewardPackIdValue()
    {
        return this.RewardPackId;
    }

    /// <summary>
    /// Supplies the row key in ImportMissionsByRaw.
    /// </summary>
    public uint ReadAreaMissionIdRaw()
    {
        return this.AreaMissionId;
    }

    public uint ReadMissionRequirementIdRaw()
    {
        return this.MissionRequirementId;
    }

    public int ReadParam2Raw()
    {
        return this.Param2;
    }

    public int ReadParam2Copy()
    {
        return this.Param2;
    }

    public int PeekParam1Raw()
    {
        return this.Param1;
    }

    public uint PeekMissionRequirementIdRaw()
    {
        return this.MissionRequirementId;
    }

    public int ReadParam1Copy()
    {
        return this.Param1;
    }

    public int ReadMissionNoRaw()
    {
        return this.MissionNo;
    }

    public int PeekParam1Copy()
    {
        return this.Param1;
    }

    public uint PeekRewardPackIdCopy()
    {
        return this.RewardPackId;
    }

    public int PeekMissionNoRaw()
    {
        return this.MissionNo;
    }

    public uint PeekAreaMissionIdRaw()
    {
        return this.AreaMissionId;
    }

    public int GetMissionNo()
    {
        return this.MissionNo;
    }

    public int PeekMissionNo()
    {
        return this.MissionNo;
    }

    public int ReadParam1()
    {
        return this.Param1;
    }

    public int PeekParam1Value()
    {
        return this.Param1;
    }

    public uint ReadMissionRequirementId()
    {
        return this.MissionRequirementId;
    }

    public uint ReadAreaMissionIdValue()
    {
        return this.AreaMissionId;
    }

    /// <summary>
    /// The name accessors return the stored string reference as it is; a row built with the
    /// parameterless constructor returns null here.
    /// </summary>
    public string ReadParam1NameCopy()
    {
        return this.Param1Name;
    }

    public string PeekParam1Name()
    {
        return this.Param1Name;
    }

    public string PeekParam1NameCopy()
    {
        return this.Param1Name;
    }

    public string PeekParam1NameAgain()
    {
        return this.Param1Name;
    }

    public string PeekParam1NameValue()
    {
        return this.Param1Name;
    }

    public string PeekParam2Name()
    {
        return this.Param2Name;
    }

    public int GetParam1()
    {
        return this.Param1;
    }

    public int PeekParam1Other()
    {
        return this.Param1;
    }

    public int ReadMissionNoValue()
    {
        return this.MissionNo;
    }

    public int ReadMissionNoCopy()
    {
        return this.MissionNo;
    }

    public int ReadMissionNoRawValue()
    {
        return this.MissionNo;
    }

    public string PeekParam2NameValue()
    {
        return this.Param2Name;
    }

    public string ReadParam2NameCopy()
    {
        return this.Param2Name;
    }

    public string ReadParam2NameAgain()
    {
        return this.Param2Name;
    }

    public string ReadParam2NameRaw()
    {
        return this.Param2Name;
    }

    public string PeekParam2NameRaw()
    {
        return this.Param2Name;
    }

    /// <summary>
    /// Supplies the row key in ImportMissionsSkipHeader and ImportMissions.
    /// </summary>
    public uint ReadAreaMissionIdCopy()
    {
        return this.AreaMissionId;
    }

    /// <summary>
    /// Used by FindByStatusTotalPower as its area comparison.
    /// </summary>
    public uint GetAreaIdRaw()
    {
        return this.AreaId;
    }

    public string GetParam1Name()
    {
        return this.Param1Name;
    }

    public string GetParam2Name()
    {
        return this.Param2Name;
    }

    /// <summary>
    /// Returns the same value as GetParam2Name and the other Param2Name accessors above.
    /// </summary>
    public string ReadParam2Name()
    {
        return this.Param2Name;
    }
}
