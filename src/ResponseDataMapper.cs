/// <summary>
/// Reads a raid boss id and image from a source object through the base reader, copying each value
/// only when its key is present.
/// </summary>
public class ResponseDataMapper : SettingsReader
{
    public ResponseDataMapper(object source)
    :
    base(source)
    {
    }

    public ResponseDataMapper()
    {
    }

    public uint RaidBossId { get; set; }

    public string BossImage { get; set; }

    public override void Bind(object source)
    {
        base.Bind(source);
        // A missing key leaves the property unchanged, so a freshly constructed instance keeps 0
        // or null.
        if(this.IsKeyPresent("mst_raid_boss_id"))
        {
            this.RaidBossId=this.ReadValue<uint>("mst_raid_boss_id");
        }
        if(this.IsKeyPresent("raid_boss_image"))
        {
            this.BossImage=this.ReadValue<string>("raid_boss_image");
        }
    }
}
