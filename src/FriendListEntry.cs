/// <summary>
/// Fills one friend-list row from a keyed source. Bind first rebinds the base reader, then copies
/// the follow result and friend type, and unpacks the nested simpleUserData block into flat user
/// properties.
/// </summary>
public class FriendListEntry : SettingsReader
{
	public FriendListEntry(object source) : base(source)
	{
	}

	public FriendListEntry()
	{
	}

	public int ResultType { get; private set; }

	public int FriendType { get; private set; }

	public uint UserId { get; private set; }

	public uint CardId { get; private set; }

	public string UserName { get; private set; }

	public int Level { get; private set; }

	public string LastLoginText { get; private set; }

	public override void Bind(object source)
	{
		base.Bind(source);
		// Each top-level key is read only when present, so a missing key leaves its property at
		// the prior value: zero on a new entry, or whatever an earlier Bind set.
		if (this.IsKeyPresent("followResultType"))
		{
			this.ResultType = this.ReadValue<int>("followResultType");
		}
		if (this.IsKeyPresent("friendType"))
		{
			this.FriendType = this.ReadValue<int>("friendType");
		}
		if (this.IsKeyPresent("simpleUserData"))
		{
			SettingsReader userData = new SettingsReader(this.ReadValue<object>("simpleUserData"));
			if (userData != null)
			{
				this.UserId = userData.ReadValue<uint>("user_id");
				this.UserName = userData.ReadValue<string>("user_name");
				this.CardId = userData.ReadValue<uint>("mst_card_id");
				this.Level = userData.ReadValue<int>("user_level");
				this.LastLoginText = userData.ReadValue<string>("last_login_str");
			}
		}
	}
}
