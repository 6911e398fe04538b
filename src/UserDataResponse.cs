/// <summary>
/// Read-only snapshot of the login response; every property has a private setter, so values change
/// only when Bind reads a source.
/// </summary>
public class UserDataResponse : SettingsReader
{
	public string Password
	{
		get
		{
			return password;
		}
		private set
		{
			password = value;
		}
	}
	public int DownloadVersion
	{
		get
		{
			return downloadVersion;
		}
		private set
		{
			downloadVersion = value;
		}
	}
	public string UserName
	{
		get
		{
			return userName;
		}
		private set
		{
			userName = value;
		}
	}
	public string LoginHash
	{
		get
		{
			return loginHash;
		}
		private set
		{
			loginHash = value;
		}
	}
	public int MasterVersion
	{
		get
		{
			return masterVersion;
		}
		private set
		{
			masterVersion = value;
		}
	}
	public int MaxActionPoints
	{
		get
		{
			return maxActionPoints;
		}
		private set
		{
			maxActionPoints = value;
		}
	}
	public string PlayerId
	{
		get
		{
			return playerId;
		}
		private set
		{
			playerId = value;
		}
	}
	public int Level
	{
		get
		{
			return level;
		}
		private set
		{
			level = value;
		}
	}
	public int ActionPoints
	{
		get
		{
			return actionPoints;
		}
		private set
		{
			actionPoints = value;
		}
	}
	public int Experience
	{
		get
		{
			return experience;
		}
		private set
		{
			experience = value;
		}
	}
	public string Nickname
	{
		get
		{
			return nickname;
		}
		private set
		{
			nickname = value;
		}
	}
	public int BattlePoints
	{
		get
		{
			return battlePoints;
		}
		private set
		{
			battlePoints = value;
		}
	}
	public int MaxBattlePoints
	{
		get
		{
			return maxBattlePoints;
		}
		private set
		{
			maxBattlePoints = value;
		}
	}
	public uint UserId
	{
		get
		{
			return userId;
		}
		private set
		{
			userId = value;
		}
	}
	/// <summary>
	/// DebuggerBrowsable Never hides these backing fields in the debugger, so each value appears
	/// only once, under its public property.
	/// </summary>
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint userId;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string nickname;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string userName;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int experience;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int level;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int maxActionPoints;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int actionPoints;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int maxBattlePoints;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int battlePoints;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string loginHash;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int masterVersion;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int downloadVersion;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string password;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string playerId;
	/// <summary>
	/// Bind first lets the SettingsReader base run its own Bind on the source, then fills each of
	/// the fourteen properties by reading one key. The assignments run in a fixed order, so if a
	/// read throws partway, the properties set before it keep their new values and the rest keep
	/// their previous ones.
	/// </summary>
	public override void Bind(object source)
	{
		base.Bind(source);
		// Keys are looked up exactly as written. Their casing and spelling differ from the
		// property names (for example "userID" feeds UserId and "exp" feeds Experience), so
		// renaming a property does not change which key it reads.
		UserId = this.ReadValue<uint>("userID");
		Nickname = this.ReadValue<string>("userNickname");
		UserName = this.ReadValue<string>("userName");
		Experience = this.ReadValue<int>("exp");
		Level = this.ReadValue<int>("level");
		// The "Ap" keys fill the action-point pair and the "Bp" keys fill the battle-point pair.
		// Each current value is stored separately from its maximum, and nothing here checks that
		// the current value stays within the maximum.
		MaxActionPoints = this.ReadValue<int>("userMaxAp");
		ActionPoints = this.ReadValue<int>("userAp");
		MaxBattlePoints = this.ReadValue<int>("userMaxBp");
		BattlePoints = this.ReadValue<int>("userBp");
		LoginHash = this.ReadValue<string>("loginHash");
		// Both version numbers are read as int, while the user id is read as uint.
		MasterVersion = this.ReadValue<int>("masterVersion");
		DownloadVersion = this.ReadValue<int>("downloadVersion");
		Password = this.ReadValue<string>("password");
		// "playerID" is a separate key from "userID": PlayerId is a string, whereas UserId is
		// numeric.
		PlayerId = this.ReadValue<string>("playerID");
	}
	/// <summary>
	/// The parameterless constructor leaves every field at its default (zero or null) until
	/// Bind is called.
	/// </summary>
	public UserDataResponse()
	{
	}
	/// <summary>
	/// This constructor forwards the source to the SettingsReader constructor and adds no work of
	/// its own.
	/// </summary>
	public UserDataResponse(object source) : base(source)
	{
	}
}
