/// <summary>
/// Maps one json record onto four unsigned integer properties, read by snake_case keys in Bind
/// after the base class binds the same json; with private setters, Bind is their only writer.
/// </summary>
public class UserProfileData : SettingsReader
{

	public uint Id { get; private set; }

	public uint UserId { get; private set; }

	public uint MstItemId { get; private set; }

	public uint Count { get; private set; }

	public UserProfileData()
	{
	}

	public UserProfileData(object json) : base(json)
	{
	}

	public override void Bind(object json)
	{
        base.Bind(json);
        Id = this.ReadValue<uint>("id");
        UserId = this.ReadValue<uint>("user_id");
        MstItemId = this.ReadValue<uint>("mst_item_id");
        Count = this.ReadValue<uint>("count");
    }

}
