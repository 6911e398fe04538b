/*
 * Holds one daily mission row, reading its detail id, count and maximum count after the base
 * record binds.
 */
using UnityEngine;

public class DailyMissionRecord : ParameterRecord
{
    public uint DailyMissionDetailId { get; private set; }
    public int MaxCount { get; private set; }
    public int Count { get; private set; }
    public DailyMissionRecord(object IKBIJCEGAAI)
    : base(IKBIJCEGAAI)
    {
    }
    public DailyMissionRecord()
    {
    }
    public override void Bind(object IKBIJCEGAAI)
    {
        base.Bind(IKBIJCEGAAI);
        DailyMissionDetailId = ReadValue<uint>("mst_daily_mission_detail_id");
        // Nothing here checks Count against MaxCount.
        Count = ReadValue<int>("count");
        MaxCount = ReadValue<int>("maxCount");
    }
}
