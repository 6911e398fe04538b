/*
 * Wraps one parameter row, binding the base record first and then reading its beginner mission
 * detail id as an unsigned integer.
 */
using UnityEngine;

public class CharacterConfig : ParameterRecord
{
    public uint MissionDetailId { get; private set; }
    public override void Bind(object IKBIJCEGAAI)
    {
        base.Bind(IKBIJCEGAAI);
        MissionDetailId = ReadValue<uint>("mst_beginner_mission_detail_id");
    }
    public CharacterConfig()
    {
    }
    public CharacterConfig(object IKBIJCEGAAI)
    : base(IKBIJCEGAAI)
    {
    }
}
