/// <summary>
/// Holds one row of an event raid ranking (ranking id, raid id, user id, points, rank, user name
/// and level, card id and record id), filled from a source object through the SettingsReader base.
/// Each Load method and the Bind override first hand the source to a base-class method, then pull
/// nine typed values with ReadValue and store them through a property setter or a private Write
/// helper. All setters are private, so after loading, callers can only read the entry. They see
/// each field through a property and through several Read methods that return the same value, with
/// nothing checked or converted.
/// </summary>
public class EventRaidRankingEntry : SettingsReader
{
	/// <summary>
	/// DebuggerBrowsable Never hides these backing fields in the debugger's variable view, so each
	/// value shows up once, through its public property.
	/// </summary>
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint trnEventRaidRankingId;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint mstEventRaidId;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint userId;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint point;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int rank;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string userName;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int userLevel;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint mstCardId;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint recordId;

	/// <summary>
	/// The private setter means only this class's load methods can change the rank. WriteRank
	/// writes the same field, so both routes must stay in step if either gains extra logic.
	/// </summary>
	public int Rank
	{
		get { return rank; }
		private set { rank = value; }
	}

	/// <summary>
	/// Returns the same field as UserName. Every Read method in this class is a plain alias of a
	/// property getter, with no side effects.
	/// </summary>
	public string ReadUserNameAlt()
	{
		return userName;
	}

	/// <summary>
	/// Equivalent to the private Rank setter. Load methods use either one, with the same result.
	/// </summary>
	private void WriteRank(int value)
	{
		rank = value;
	}

	public string UserName
	{
		get { return userName; }
		private set { userName = value; }
	}

	public string ReadUserName()
	{
		return userName;
	}

	public uint ReadRankingIdAlt6()
	{
		return trnEventRaidRankingId;
	}

	public uint MstEventRaidId
	{
		get { return mstEventRaidId; }
		private set { mstEventRaidId = value; }
	}

	public uint ReadMstEventRaidId()
	{
		return mstEventRaidId;
	}

	/// <summary>
	/// Like the other private Write helpers, this sets the field directly and matches the private
	/// property setter for the same field.
	/// </summary>
	private void WriteRankingIdAlt2(uint value)
	{
		trnEventRaidRankingId = value;
	}

	public uint TrnEventRaidRankingId
	{
		get { return trnEventRaidRankingId; }
		private set { trnEventRaidRankingId = value; }
	}

	public int ReadRank()
	{
		return rank;
	}

	/// <summary>
	/// Calls ReplaceSource with the new source before any read. It then assigns every field exactly
	/// once, in declaration order, overwriting any earlier values.
	/// </summary>
	public virtual void LoadCardFields(object source)
	{
		base.ReplaceSource(source);
		TrnEventRaidRankingId = ReadValue<uint>("card_status_takeout_album_title");
		// Mixing property setters and Write helpers does not change the result, because both store
		// the value unchanged.
		WriteMstEventRaidId(ReadValue<uint>("limit_add_max_level"));
		UserId = ReadValue<uint>("waveID");
		WritePointAlt2(ReadValue<uint>("00"));
		Rank = ReadValue<int>("on");
		WriteUserNameAlt2(ReadValue<string>("isPresentFlg"));
		WriteUserLevelAlt2(ReadValue<int>("chara_spr"));
		WriteMstCardIdAlt4(ReadValue<uint>("mstCardId"));
		WriteRecordIdAlt2(ReadValue<uint>("com.unity3d.player.UnityPlayer"));
	}

	public uint Point
	{
		get { return point; }
		private set { point = value; }
	}

	public uint ReadMstCardIdAlt()
	{
		return mstCardId;
	}

	public uint ReadMstCardIdAlt2()
	{
		return mstCardId;
	}

	public uint UserId
	{
		get { return userId; }
		private set { userId = value; }
	}

	private void WriteMstEventRaidId(uint value)
	{
		mstEventRaidId = value;
	}

	public uint ReadPoint()
	{
		return point;
	}

	public uint ReadMstCardIdAlt4()
	{
		return mstCardId;
	}

	public uint RecordId
	{
		get { return recordId; }
		private set { recordId = value; }
	}

	public int UserLevel
	{
		get { return userLevel; }
		private set { userLevel = value; }
	}

	private void WriteUserNameAlt5(string value)
	{
		userName = value;
	}

	public int ReadRankAlt()
	{
		return rank;
	}

	public int ReadUserLevelAlt3()
	{
		return userLevel;
	}

	public int ReadUserLevelAlt4()
	{
		return userLevel;
	}

	public uint ReadPointAlt()
	{
		return point;
	}

	private void WritePointAlt2(uint value)
	{
		point = value;
	}

	private void WritePointAlt(uint value)
	{
		point = value;
	}

	public uint ReadPointAlt4()
	{
		return point;
	}

	public uint ReadPointAlt5()
	{
		return point;
	}

	public uint ReadPointAlt3()
	{
		return point;
	}

	/// <summary>
	/// Same shape as LoadCardFields, but it prepares the base with ResetSource. Because the method
	/// is virtual, a subclass override replaces all nine assignments unless it calls this version.
	/// </summary>
	public virtual void LoadUserExpFields(object source)
	{
		base.ResetSource(source);
		TrnEventRaidRankingId = ReadValue<uint>("common_user_exp");
		MstEventRaidId = ReadValue<uint>("{0} / {1}");
		WriteUserIdAlt(ReadValue<uint>("mstCardId"));
		WritePoint(ReadValue<uint>("chara_letter/chara_letter_"));
		WriteRank(ReadValue<int>("downloadType"));
		WriteUserNameAlt4(ReadValue<string>("bgName"));
		WriteUserLevelAlt(ReadValue<int>("list_banner/list_0080201"));
		WriteMstCardId(ReadValue<uint>("eventRaid/top"));
		WriteRecordId(ReadValue<uint>("battle/battleComeback"));
	}

	/// <summary>
	/// Also starts with ResetSource. Point, UserLevel and MstCardId go through property setters and
	/// the rest through Write helpers, with the same outcome.
	/// </summary>
	public virtual void LoadShopFields(object source)
	{
		base.ResetSource(source);
		WriteRankingId(ReadValue<uint>("shop_age_confirm_billing_over_popup2_title"));
		WriteMstEventRaidIdAlt(ReadValue<uint>("https://staging.example"));
		WriteUserId(ReadValue<uint>("YOUR_DEV_KEY"));
		Point = ReadValue<uint>("story/mst_correlation");
		WriteRank(ReadValue<int>("option_news_date_format_close"));
		WriteUserNameAlt4(ReadValue<string>("{0:#,#}<size=24>円</size>"));
		UserLevel = ReadValue<int>("shop_name");
		MstCardId = ReadValue<uint>("userID");
		WriteRecordIdAlt(ReadValue<uint>("IDToken"));
	}

	private void WriteRankingId(uint value)
	{
		trnEventRaidRankingId = value;
	}

	public uint ReadRankingIdAlt4()
	{
		return trnEventRaidRankingId;
	}

	private void WriteMstEventRaidIdAlt(uint value)
	{
		mstEventRaidId = value;
	}

	public uint ReadUserId()
	{
		return userId;
	}

	public uint ReadRecordIdAlt2()
	{
		return recordId;
	}

	public int ReadUserLevel()
	{
		return userLevel;
	}

	private void WriteUserLevelAlt4(int value)
	{
		userLevel = value;
	}

	private void WriteUserLevelAlt3(int value)
	{
		userLevel = value;
	}

	private void WriteUserId(uint value)
	{
		userId = value;
	}

	public uint ReadUserIdAlt4()
	{
		return userId;
	}

	public uint ReadUserIdAlt3()
	{
		return userId;
	}

	/// <summary>
	/// Starts with SetSource. If any ReadValue call throws, fields assigned before it keep their
	/// new values and later ones keep their old ones, so the entry can end up partly updated.
	/// </summary>
	public virtual void LoadMissionFields(object source)
	{
		base.SetSource(source);
		WriteRankingId(ReadValue<uint>("mst_area_mission"));
		WriteMstEventRaidId(ReadValue<uint>(" MB"));
		WriteUserIdAlt(ReadValue<uint>("passHash"));
		WritePointAlt(ReadValue<uint>("card_no"));
		Rank = ReadValue<int>("Create Effect");
		WriteUserNameAlt(ReadValue<string>("deckID"));
		WriteUserLevelAlt6(ReadValue<int>("limit_time"));
		WriteMstCardIdAlt5(ReadValue<uint>("0.000"));
		WriteRecordId(ReadValue<uint>("userMaxAp"));
	}

	public uint MstCardId
	{
		get { return mstCardId; }
		private set { mstCardId = value; }
	}

	public uint ReadRankingIdAlt7()
	{
		return trnEventRaidRankingId;
	}

	/// <summary>
	/// Starts with ReplaceSource, as LoadCardFields does, then fills the fields in the same order.
	/// </summary>
	public virtual void LoadJsonFields(object source)
	{
		base.ReplaceSource(source);
		WriteRankingId(ReadValue<uint>("json/"));
		WriteMstEventRaidIdAlt(ReadValue<uint>("h="));
		WriteUserIdAlt2(ReadValue<uint>("%"));
		WritePointAlt(ReadValue<uint>("common_stamina_lack_title"));
		Rank = ReadValue<int>("type");
		WriteUserNameAlt2(ReadValue<string>("item_new"));
		UserLevel = ReadValue<int>("PopupMultiSelect");
		MstCardId = ReadValue<uint>("PopupCommonCustomeMessage");
		WriteRecordId(ReadValue<uint>("mst_event_story_id"));
	}

	public uint ReadMstEventRaidIdAlt3()
	{
		return mstEventRaidId;
	}

	public uint ReadMstEventRaidIdAlt2()
	{
		return mstEventRaidId;
	}

	private void WriteMstCardIdAlt(uint value)
	{
		mstCardId = value;
	}

	private void WriteUserName(string value)
	{
		userName = value;
	}

	public uint ReadRecordIdAlt4()
	{
		return recordId;
	}

	public uint ReadRecordIdAlt5()
	{
		return recordId;
	}

	/// <summary>
	/// Starts with UpdateSource, then writes each of the nine fields exactly once.
	/// </summary>
	public virtual void LoadSkinshipFields(object source)
	{
		base.UpdateSource(source);
		WriteRankingId(ReadValue<uint>("skinship/process"));
		WriteMstEventRaidId(ReadValue<uint>("billingNotSupportedEvent: "));
		UserId = ReadValue<uint>("evolution_type");
		WritePoint(ReadValue<uint>("VoiceManageMenu"));
		WriteRank(ReadValue<int>("enemy_name"));
		WriteUserNameAlt7(ReadValue<string>("mstEventRaidID"));
		WriteUserLevel(ReadValue<int>("common/readInfo"));
		MstCardId = ReadValue<uint>("eventstory_date_format");
		WriteRecordId(ReadValue<uint>("[{0}]{1}"));
	}

	/// <summary>
	/// Calls base.Bind directly, so the Bind override in this class does not run here. Its field
	/// reads are replaced by the nine reads that follow.
	/// </summary>
	public virtual void LoadFollowFields(object source)
	{
		base.Bind(source);
		WriteRankingId(ReadValue<uint>("result_followrequest_msg"));
		WriteMstEventRaidId(ReadValue<uint>("userID"));
		UserId = ReadValue<uint>("h");
		WritePoint(ReadValue<uint>("beginnerMission"));
		Rank = ReadValue<int>("#,0");
		WriteUserNameAlt(ReadValue<string>("mstCardId"));
		WriteUserLevel(ReadValue<int>("albumFlag"));
		WriteMstCardIdAlt3(ReadValue<uint>("coop_alert_event_message"));
		WriteRecordIdAlt(ReadValue<uint>("common_stamina_recovery_ask"));
	}

	/// <summary>
	/// The base version runs first, then all nine fields are read by their own keys and stored
	/// through the property setters. A subclass that overrides Bind must call this version to keep
	/// these fields filled.
	/// </summary>
	public override void Bind(object source)
	{
		base.Bind(source);
		TrnEventRaidRankingId = ReadValue<uint>("trn_event_raid_ranking_id");
		MstEventRaidId = ReadValue<uint>("mst_event_raid_id");
		UserId = ReadValue<uint>("user_id");
		Point = ReadValue<uint>("point");
		// Rank and UserLevel are read as int, while the ids and point are read as uint.
		Rank = ReadValue<int>("rank");
		UserName = ReadValue<string>("user_name");
		UserLevel = ReadValue<int>("user_level");
		MstCardId = ReadValue<uint>("mst_card_id");
		RecordId = ReadValue<uint>("recordID");
	}

	private void WriteMstCardIdAlt3(uint value)
	{
		mstCardId = value;
	}

	private void WriteUserLevel(int value)
	{
		userLevel = value;
	}

	public uint ReadRecordIdAlt()
	{
		return recordId;
	}

	public int ReadUserLevelAlt()
	{
		return userLevel;
	}

	private void WriteUserNameAlt(string value)
	{
		userName = value;
	}

	private void WriteMstCardIdAlt4(uint value)
	{
		mstCardId = value;
	}

	private void WriteMstCardIdAlt5(uint value)
	{
		mstCardId = value;
	}

	public int ReadRankAlt6()
	{
		return rank;
	}

	/// <summary>
	/// WritePoint, WritePointAlt and WritePointAlt2 all store into point, so it makes no difference
	/// which one a load method calls.
	/// </summary>
	private void WritePoint(uint value)
	{
		point = value;
	}

	private void WriteRecordIdAlt(uint value)
	{
		recordId = value;
	}

	private void WriteUserIdAlt(uint value)
	{
		userId = value;
	}

	private void WriteUserIdAlt2(uint value)
	{
		userId = value;
	}

	public int ReadUserLevelAlt2()
	{
		return userLevel;
	}

	public uint ReadPointAlt6()
	{
		return point;
	}

	public uint ReadUserIdAlt2()
	{
		return userId;
	}

	public uint ReadRecordIdAlt3()
	{
		return recordId;
	}

	public uint ReadUserIdAlt5()
	{
		return userId;
	}

	public uint ReadMstCardId()
	{
		return mstCardId;
	}

	public int ReadRankAlt5()
	{
		return rank;
	}

	public uint ReadRecordId()
	{
		return recordId;
	}

	public uint ReadRankingId()
	{
		return trnEventRaidRankingId;
	}

	public uint ReadUserIdAlt()
	{
		return userId;
	}

	private void WriteRecordIdAlt2(uint value)
	{
		recordId = value;
	}

	public uint ReadRankingIdAlt2()
	{
		return trnEventRaidRankingId;
	}

	private void WriteUserLevelAlt(int value)
	{
		userLevel = value;
	}

	public uint ReadMstCardIdAlt3()
	{
		return mstCardId;
	}

	public int ReadRankAlt4()
	{
		return rank;
	}

	public int ReadRankAlt3()
	{
		return rank;
	}

	public uint ReadRankingIdAlt3()
	{
		return trnEventRaidRankingId;
	}

	private void WriteUserNameAlt4(string value)
	{
		userName = value;
	}

	private void WriteUserNameAlt6(string value)
	{
		userName = value;
	}

	public string ReadUserNameAlt2()
	{
		return userName;
	}

	public uint ReadMstEventRaidIdAlt()
	{
		return mstEventRaidId;
	}

	public int ReadRankAlt2()
	{
		return rank;
	}

	private void WriteMstCardIdAlt2(uint value)
	{
		mstCardId = value;
	}

	private void WriteUserLevelAlt2(int value)
	{
		userLevel = value;
	}

	private void WriteUserLevelAlt6(int value)
	{
		userLevel = value;
	}

	public string ReadUserNameAlt3()
	{
		return userName;
	}

	public uint ReadRankingIdAlt5()
	{
		return trnEventRaidRankingId;
	}

	private void WriteUserNameAlt2(string value)
	{
		userName = value;
	}

	private void WriteUserNameAlt7(string value)
	{
		userName = value;
	}

	public uint ReadRankingIdAlt()
	{
		return trnEventRaidRankingId;
	}

	private void WriteMstCardId(uint value)
	{
		mstCardId = value;
	}

	private void WriteRankingIdAlt(uint value)
	{
		trnEventRaidRankingId = value;
	}

	private void WriteUserLevelAlt5(int value)
	{
		userLevel = value;
	}

	public uint ReadPointAlt2()
	{
		return point;
	}

	private void WriteUserNameAlt3(string value)
	{
		userName = value;
	}

	private void WriteRecordId(uint value)
	{
		recordId = value;
	}

	/// <summary>
	/// Passes the source straight to the SettingsReader constructor and reads nothing itself. Any
	/// field values after construction depend on that base constructor.
	/// </summary>
	public EventRaidRankingEntry(object source) : base(source)
	{
	}

	/// <summary>
	/// Leaves every numeric field at 0 and userName null until a Load method or Bind is called.
	/// </summary>
	public EventRaidRankingEntry()
	{
	}
}
