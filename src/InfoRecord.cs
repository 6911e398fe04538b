/*
 * Holds one notice entry: Bind runs the base binding, then fills its fields from keyed values, and
 * the public setters allow later changes.
 */
using System;

public class InfoRecord : SettingsReader
{
    public uint InfoId { get; set; }

    public uint InfoType { get; set; }

    public uint InfoIcon { get; set; }

    public string SkinshipPath { get; set; }

    public string Title { get; set; }

    public string LinkUrl { get; set; }

    public DateTime StartTime { get; set; }

    public byte NewFlag { get; set; }

    public int Tier { get; protected set; }

    public override void Bind(object IKBIJCEGAAI)
    {
        base.Bind(IKBIJCEGAAI);
        InfoId = ReadValue<uint>("mst_info_id");
        InfoType = ReadValue<uint>("info_type");
        InfoIcon = ReadValue<uint>("info_icon");
        // SkinshipPath is filled from the info_image_path key, not a key named after the property.
        SkinshipPath = ReadValue<string>("info_image_path");
        Title = ReadValue<string>("info_title");
        LinkUrl = ReadValue<string>("link_url");
        StartTime = ReadValue<DateTime>("start_time");
        // The new flag stays a raw byte, not a bool.
        NewFlag = ReadValue<byte>("new_flg");
    }

    public InfoRecord(object IKBIJCEGAAI)
    : base(IKBIJCEGAAI)
    {
    }

    public InfoRecord()
    {
    }
}
