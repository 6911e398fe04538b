/// <summary>
/// Public profile of another player, filled from a server response by Bind; the base call
/// runs first so the lookups below read the new source.
/// </summary>
public class UserProfile : SettingsReader
{
	public UserProfile(object source) : base(source)
	{
	}

	public UserProfile()
	{
	}

	public int FriendType { get; private set; }

	public uint UserId { get; private set; }

	public string UserName { get; private set; }

	public string Nickname { get; private set; }

	public string Birthday { get; private set; }

	public uint CardId { get; private set; }

	public int Level { get; private set; }

	public string LastLoginText { get; private set; }

	public DeckInfo Deck { get; private set; }

	public override void Bind(object source)
	{
		base.Bind(source);
		// Unlike in FriendListEntry, friendType is read with no IsKeyPresent check, so a missing
		// key gives whatever ReadValue returns for it.
		this.FriendType = this.ReadValue<int>("friendType");
		// When simpleUserData is absent, the seven user properties keep their prior values, which
		// are null or zero on a fresh profile.
		if (this.IsKeyPresent("simpleUserData"))
		{
			SettingsReader userData = new SettingsReader(this.ReadValue<object>("simpleUserData"));
			if (userData != null)
			{
				this.UserId = userData.ReadValue<uint>("user_id");
				this.UserName = userData.ReadValue<string>("user_name");
				this.Nickname = userData.ReadValue<string>("user_nickname");
				this.Birthday = userData.ReadValue<string>("birthday");
				this.CardId = userData.ReadValue<uint>("mst_card_id");
				this.Level = userData.ReadValue<int>("user_level");
				this.LastLoginText = userData.ReadValue<string>("last_login_str");
			}
		}
		// A new DeckInfo is built on every Bind, replacing any earlier deck, and userDeckData is
		// passed on with no presence check.
		this.Deck = new DeckInfo(this.ReadValue<object>("userDeckData"));
	}
}
