/// <summary>
/// Holds one card's three values, a master card id, a card number and an album flag, read from a
/// source object through the SettingsReader base. Bind, each Load method and the two overrides
/// follow one path: they hand the source to a base-class method, then read one uint key into
/// mstCardId, one uint key into cardNo, and one int key that is compared with 0 or 1 to give
/// isAlbum. Every one of them overwrites all three fields, so the last one called decides what the
/// many Get accessors return. The setters are private, so the values change only through these
/// methods.
/// </summary>
public class CardDetailScreen : SettingsReader
{
	/// <summary>
	/// Hidden from the debugger's variable view so only MstCardId shows there; every GetCardId
	/// accessor reads this field.
	/// </summary>
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint mstCardId;
	public uint MstCardId
	{
		get
		{
			return mstCardId;
		}
		private set
		{
			mstCardId = value;
		}
	}
	public uint CardNo
	{
		get
		{
			return cardNo;
		}
		private set
		{
			cardNo = value;
		}
	}
	/// <summary>
	/// Every GetCardNumber accessor reads this field, whichever loader last wrote it.
	/// </summary>
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint cardNo;
	public bool IsAlbum
	{
		get
		{
			return isAlbum;
		}
		private set
		{
			isAlbum = value;
		}
	}
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private bool isAlbum;
	/// <summary>
	/// Hands the source to the SettingsReader constructor and reads no keys itself.
	/// </summary>
	public CardDetailScreen(object source) : base(source)
	{
	}
	/// <summary>
	/// Leaves mstCardId and cardNo at 0 and isAlbum false until Bind or a loader runs.
	/// </summary>
	public CardDetailScreen()
	{
	}
	public override void Bind(object source)
	{
		base.Bind(source);
		MstCardId = ReadValue<uint>("mstCardID");
		CardNo = ReadValue<uint>("cardNo");
		// Only an exact 1 counts: albumFlg 1 gives true, while 0, 2 or -1 all give false.
		IsAlbum = ReadValue<int>("albumFlg") == 1;
	}
	/// <summary>
	/// The explicit base.ApplySource call runs SettingsReader's version and skips this class's
	/// ApplySource override. The album test is the reverse of Bind's: a read of 0 gives true and
	/// any other value gives false.
	/// </summary>
	public virtual void LoadStoryTitle(object source)
	{
		base.ApplySource(source);
		SetCardIdStory(ReadValue<uint>("stillstory_title"));
		SetCardNumberData(ReadValue<uint>("cardData"));
		SetAlbumStory(ReadValue<int>("*") == 0);
	}
	/// <summary>
	/// Starts from base.HCDOAAOEFCI rather than Bind; isAlbum becomes true only when the int read
	/// is exactly 1.
	/// </summary>
	public virtual void LoadCharaForm(object source)
	{
		base.HCDOAAOEFCI(source);
		SetCardIdForm(ReadValue<uint>("chara_form"));
		SetCardNumberDisplay(ReadValue<uint>("mstGachaDisplayID"));
		SetAlbumMenu(ReadValue<int>("StoryMenuSelect") == 1);
	}
	/// <summary>
	/// As in LoadStoryTitle, isAlbum is true only for a read of 0.
	/// </summary>
	public virtual void LoadNextScene(object source)
	{
		base.ApplySource(source);
		SetCardIdNext(ReadValue<uint>("nextScene"));
		SetCardNumberData(ReadValue<uint>("battlemenu_ereainfo_title"));
		SetAlbumMenu(ReadValue<int>("userID") == 0);
	}
	/// <summary>
	/// Enters through base.ResetSource; a type value of 0 gives true, any other value false.
	/// </summary>
	public virtual void LoadRaidBoss(object source)
	{
		base.ResetSource(source);
		SetCardIdNext(ReadValue<uint>("raidBossData"));
		SetCardNumberItem(ReadValue<uint>("item_value"));
		SetAlbumType(ReadValue<int>("type") == 0);
	}
	/// <summary>
	/// This override feeds the base Bind, not base.ApplySource, so callers reaching
	/// ApplySource through the base type get these three keys instead.
	/// </summary>
	public override void ApplySource(object source)
	{
		base.Bind(source);
		SetCardIdRetire(ReadValue<uint>("battle_retire_message"));
		SetCardNumberDisplay(ReadValue<uint>("rewardDataList"));
		SetAlbumFilter(ReadValue<int>("common_filter") == 1);
	}
	/// <summary>
	/// Calls base.Bind directly, so this class's Bind override, with its own three keys, does not
	/// run here.
	/// </summary>
	public virtual void LoadSound(object source)
	{
		base.Bind(source);
		SetCardIdEvent(ReadValue<uint>("sound"));
		SetCardNumberItem(ReadValue<uint>("Debug_AdvCheck"));
		SetAlbumStory(ReadValue<int>("title") == 1);
	}
	/// <summary>
	/// isAlbum is true only when the int read is 0.
	/// </summary>
	public virtual void LoadUnionName(object source)
	{
		base.Bind(source);
		SetCardIdUnion(ReadValue<uint>("{0}<size=30>軍</size>"));
		SetCardNumberUnit(ReadValue<uint>("MenuUnionSelect"));
		SetAlbumUnion(ReadValue<int>("mstUnionID") == 0);
	}
	public virtual void LoadRetireTitle(object source)
	{
		base.ResetSource(source);
		SetCardIdTitle(ReadValue<uint>("battle_retire_title"));
		SetCardNumberUnit(ReadValue<uint>("unitedit_unit_number"));
		SetAlbumUnion(ReadValue<int>(".wav") == 1);
	}
	/// <summary>
	/// base.UpdateSource bypasses the UpdateSource override further down, so that override's three
	/// reads do not happen here.
	/// </summary>
	public virtual void LoadFriendFollow(object source)
	{
		base.UpdateSource(source);
		SetCardIdEvent(ReadValue<uint>("friend_follow_success_title"));
		SetCardNumberRecovery(ReadValue<uint>("eventRaid/bossRecovery"));
		SetAlbumChara(ReadValue<int>("mainChara") == 0);
	}
	/// <summary>
	/// Enters through base.SetSource; isAlbum is true only for a read of 0.
	/// </summary>
	public virtual void LoadStoneCount(object source)
	{
		base.SetSource(source);
		SetCardIdStory(ReadValue<uint>("open_stone_count"));
		SetCardNumberSelect(ReadValue<uint>("select_union_id"));
		SetAlbumUnion(ReadValue<int>("selected_card_param") == 0);
	}
	/// <summary>
	/// Returns cardNo as left by the most recent Bind or loader; none of the differently named
	/// GetCardNumber accessors reads anything else.
	/// </summary>
	public uint GetCardNumberAlias()
	{
		return cardNo;
	}
	/// <summary>
	/// Each private Set helper writes one field without checks. Several helpers share a field, so
	/// which one a loader picks does not change the stored value.
	/// </summary>
	private void SetAlbumType(bool value)
	{
		isAlbum = value;
	}
	public uint GetCardNumberAgg()
	{
		return cardNo;
	}
	public bool GetAlbumAlias()
	{
		return isAlbum;
	}
	public virtual void LoadEventName(object source)
	{
		base.Bind(source);
		SetCardIdEvent(ReadValue<uint>("event_name"));
		SetCardNumberTexture(ReadValue<uint>("_MainTex"));
		SetAlbumFilter(ReadValue<int>("story_name") == 1);
	}
	private void SetCardIdStory(uint value)
	{
		mstCardId = value;
	}
	public uint GetCardNumberScene()
	{
		return cardNo;
	}
	public bool GetAlbumScene()
	{
		return isAlbum;
	}
	public uint GetCardIdRaid()
	{
		return mstCardId;
	}
	public uint GetCardNumberRaid()
	{
		return cardNo;
	}
	/// <summary>
	/// Also overrides a base step and, like ApplySource, routes to base.Bind before reading.
	/// </summary>
	public override void UpdateSource(object source)
	{
		base.Bind(source);
		SetCardIdUnion(ReadValue<uint>("common_decision"));
		SetCardNumberDisplay(ReadValue<uint>("Log Delete"));
		// isAlbum is true only when the int read is 0.
		SetAlbumChara(ReadValue<int>("battleComeBackID") == 0);
	}
	public uint GetCardNumberFriend()
	{
		return cardNo;
	}
	public bool GetAlbumDecision()
	{
		return isAlbum;
	}
	public uint GetCardNumberDecision()
	{
		return cardNo;
	}
	public uint GetCardNumberRetire()
	{
		return cardNo;
	}
	private void SetAlbumFilter(bool value)
	{
		isAlbum = value;
	}
	public uint GetCardNumberEko()
	{
		return cardNo;
	}
	public uint GetCardIdEko()
	{
		return mstCardId;
	}
	public bool GetAlbumBoss()
	{
		return isAlbum;
	}
	public uint GetCardNumberTitle()
	{
		return cardNo;
	}
	public uint GetCardNumberPrimary()
	{
		return cardNo;
	}
	public uint GetCardId()
	{
		return mstCardId;
	}
	public uint GetCardNumber()
	{
		return cardNo;
	}
	public bool GetAlbumBackup()
	{
		return isAlbum;
	}
	private void SetCardNumberSelect(uint value)
	{
		cardNo = value;
	}
	public bool GetAlbumPrimary()
	{
		return isAlbum;
	}
	private void SetCardIdEvent(uint value)
	{
		mstCardId = value;
	}
	public bool GetAlbumUnion()
	{
		return isAlbum;
	}
	public uint GetCardIdRaw()
	{
		return mstCardId;
	}
	public uint GetCardNumberValue()
	{
		return cardNo;
	}
	public uint GetCardIdTitle()
	{
		return mstCardId;
	}
	public bool GetAlbumBossAlt()
	{
		return isAlbum;
	}
	public uint GetCardIdFriend()
	{
		return mstCardId;
	}
	public uint GetCardIdBackup()
	{
		return mstCardId;
	}
	public bool GetAlbumFlag()
	{
		return isAlbum;
	}
	public uint GetCardIdAlt()
	{
		return mstCardId;
	}
	private void SetCardIdNext(uint value)
	{
		mstCardId = value;
	}
	private void SetCardNumberItem(uint value)
	{
		cardNo = value;
	}
	public uint GetCardIdValue()
	{
		return mstCardId;
	}
	public uint GetCardIdHaha()
	{
		return mstCardId;
	}
	public uint GetCardNumberRaw()
	{
		return cardNo;
	}
	public uint GetCardIdPrimary()
	{
		return mstCardId;
	}
	public uint GetCardIdNext()
	{
		return mstCardId;
	}
	public bool GetAlbumHl()
	{
		return isAlbum;
	}
	public uint GetCardNumberHl()
	{
		return cardNo;
	}
	public uint GetCardIdScene()
	{
		return mstCardId;
	}
	public bool GetAlbumState()
	{
		return isAlbum;
	}
	public uint GetCardNumberBackup()
	{
		return cardNo;
	}
	public uint GetCardIdEvent()
	{
		return mstCardId;
	}
	/// <summary>
	/// Reports the flag's value, not whether it was ever assigned: a fresh instance and a bound one
	/// with a non-matching flag both give false.
	/// </summary>
	public bool IsAlbumSet()
	{
		return isAlbum;
	}
	public uint GetCardIdBoss()
	{
		return mstCardId;
	}
	private void SetAlbumUnion(bool value)
	{
		isAlbum = value;
	}
	public uint GetCardIdBossAlt()
	{
		return mstCardId;
	}
	private void SetCardNumberData(uint value)
	{
		cardNo = value;
	}
	private void SetAlbumMenu(bool value)
	{
		isAlbum = value;
	}
	private void SetCardIdTitle(uint value)
	{
		mstCardId = value;
	}
	private void SetCardIdRetire(uint value)
	{
		mstCardId = value;
	}
	private void SetCardNumberUnit(uint value)
	{
		cardNo = value;
	}
	private void SetCardNumberRecovery(uint value)
	{
		cardNo = value;
	}
	private void SetCardIdForm(uint value)
	{
		mstCardId = value;
	}
	private void SetAlbumStory(bool value)
	{
		isAlbum = value;
	}
	private void SetCardIdUnion(uint value)
	{
		mstCardId = value;
	}
	private void SetAlbumChara(bool value)
	{
		isAlbum = value;
	}
	private void SetCardNumberTexture(uint value)
	{
		cardNo = value;
	}
	private void SetCardNumberDisplay(uint value)
	{
		cardNo = value;
	}
	/// <summary>
	/// Same cardNo as every other GetCardNumber accessor.
	/// </summary>
	public uint GetCardNumberUnion()
	{
		return cardNo;
	}
	public uint GetCardIdRetire()
	{
		return mstCardId;
	}
	public uint GetCardNumberNext()
	{
		return cardNo;
	}
}
