/// <summary>
/// Holds one friend entry read from server data; each property is filled only by Bind under
/// the key it names, so renaming a key string breaks reading that field.
/// </summary>
public class GameDataRecord3 : SettingsReader
{
	public GameDataRecord3()
	{
	}

	public GameDataRecord3(object source)
		: base(source)
	{
	}

	public uint UserId { get; private set; }

	public uint MstCardId { get; private set; }

	public uint UserLevel { get; private set; }

	public string UserName { get; private set; }

	public int CardLevel { get; private set; }

	public int TotalPower { get; private set; }

	public uint FriendType { get; private set; }

	public override void Bind(object source)
	{
		// Base reading runs first, before the keyed reads below.
		base.Bind(source);
		UserId = ReadValue<uint>("userID");
		MstCardId = ReadValue<uint>("mstCardID");
		UserLevel = ReadValue<uint>("userLevel");
		UserName = ReadValue<string>("userName");
		CardLevel = ReadValue<int>("cardLevel");
		TotalPower = ReadValue<int>("totalPower");
		FriendType = ReadValue<uint>("friendType");
	}
}
