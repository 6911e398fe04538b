/*
 * Holds one reward tier read from a source object through the SettingsReader base: an achievement
 * id, a start and end rank, a receive status and a list of present records. Four loaders fill all
 * five fields in the same order, and each first hands the source to a base method, then reads one
 * key per field; only Bind uses keys named after the fields. Apart from the constructors, every
 * other member is a one-line getter or setter over the same five fields, so each one sees whatever
 * the most recent loader or setter wrote.
 */
using System.Collections.Generic;

public class AchievementRewardData : SettingsReader
{
	private uint achieveId;

	private uint startRank;

	private uint endRank;

	private GameConfig.ReceiveStatus receiveType;

	private List<GameDataRecord> presentList;

	/// <summary>
	/// Hands the source to the base constructor only; none of this class's loaders is called from
	/// here.
	/// </summary>
	public AchievementRewardData(object source) : base(source)
	{
	}

	/// <summary>
	/// Leaves every field at its default: zero id and ranks, the zero value of ReceiveStatus, and a
	/// null present list until a loader runs.
	/// </summary>
	public AchievementRewardData()
	{
	}

	public uint AchieveId
	{
		get
		{
			return achieveId;
		}
		private set
		{
			achieveId = value;
		}
	}

	public uint StartRank
	{
		get
		{
			return startRank;
		}
		private set
		{
			startRank = value;
		}
	}

	public uint EndRank
	{
		get
		{
			return endRank;
		}
		private set
		{
			endRank = value;
		}
	}

	/// <summary>
	/// Unlike the other properties, this setter is public, so callers can change the receive status
	/// after loading; the SetReceiveType, ApplyReceiveType, AssignReceiveType, WriteReceiveType,
	/// ResetReceiveType, StoreReceiveType and StageReceiveType methods below all write this same
	/// field.
	/// </summary>
	public GameConfig.ReceiveStatus ReceiveType
	{
		get
		{
			return receiveType;
		}
		set
		{
			receiveType = value;
		}
	}

	/// <summary>
	/// This getter and every list accessor below return the stored list itself, not a copy, so
	/// adding or removing entries through any of them changes this record's list.
	/// </summary>
	public List<GameDataRecord> PresentList
	{
		get
		{
			return presentList;
		}
		private set
		{
			presentList = value;
		}
	}

	public List<GameDataRecord> GetPresentList()
	{
		return presentList;
	}

	public uint GetAchieveId()
	{
		return achieveId;
	}

	public void SetReceiveType(GameConfig.ReceiveStatus value)
	{
		receiveType = value;
	}

	public uint GetStartRank()
	{
		return startRank;
	}

	public uint ReadStartRank()
	{
		return startRank;
	}

	/// <summary>
	/// The base.ResetSource call goes to SettingsReader's version and not to the ResetSource
	/// override in this class. The fields are then read in the same order as in Bind, but under
	/// other keys.
	/// </summary>
	public virtual void LoadQuestData(object source)
	{
		base.ResetSource(source);
		SetAchieveId(this.ReadValue<uint>("mst_quest"));
		SetStartRank(this.ReadValue<uint>("V{0}_VA_{1}"));
		SetEndRank(this.ReadValue<uint>("UnionID "));
		WriteReceiveType(this.ReadValue<GameConfig.ReceiveStatus>("start_time"));
		SetPresentList(this.ReadObjectList<GameDataRecord>("{0}/<size=24>{1}</size>", null));
	}

	public uint FetchAchieveId()
	{
		return achieveId;
	}

	public uint CurrentStartRank()
	{
		return startRank;
	}

	public uint ReadAchieveId()
	{
		return achieveId;
	}

	public GameConfig.ReceiveStatus GetReceiveType()
	{
		return receiveType;
	}

	public GameConfig.ReceiveStatus FetchReceiveType()
	{
		return receiveType;
	}

	/// <summary>
	/// Same pattern as LoadQuestData, but the source goes to base.HCDOAAOEFCI, and EndRank is
	/// written through its property rather than a private setter; both routes reach the same field.
	/// </summary>
	public virtual void LoadPopupData(object source)
	{
		base.HCDOAAOEFCI(source);
		SetAchieveId(this.ReadValue<uint>("PopupAutoUnitEdit"));
		AssignStartRank(this.ReadValue<uint>("chara_mini/chara_mini_"));
		EndRank = this.ReadValue<uint>("menu_prebox_btn_sort_old");
		ResetReceiveType(this.ReadValue<GameConfig.ReceiveStatus>("voiceDownloadData"));
		SetPresentList(this.ReadObjectList<GameDataRecord>("_", null));
	}

	private void SetPresentList(List<GameDataRecord> value)
	{
		presentList = value;
	}

	public void ApplyReceiveType(GameConfig.ReceiveStatus value)
	{
		receiveType = value;
	}

	private void StoreEndRank(uint value)
	{
		endRank = value;
	}

	public void AssignReceiveType(GameConfig.ReceiveStatus value)
	{
		receiveType = value;
	}

	public List<GameDataRecord> ReadPresentList()
	{
		return presentList;
	}

	public uint PeekAchieveId()
	{
		return achieveId;
	}

	private void AssignStartRank(uint value)
	{
		startRank = value;
	}

	public void WriteReceiveType(GameConfig.ReceiveStatus value)
	{
		receiveType = value;
	}

	public uint GetEndRank()
	{
		return endRank;
	}

	public uint PeekStartRank()
	{
		return startRank;
	}

	public void ResetReceiveType(GameConfig.ReceiveStatus value)
	{
		receiveType = value;
	}

	public uint PeekEndRank()
	{
		return endRank;
	}

	private void StorePresentList(List<GameDataRecord> value)
	{
		presentList = value;
	}

	public uint SnapshotStartRank()
	{
		return startRank;
	}

	public List<GameDataRecord> SnapshotPresentList()
	{
		return presentList;
	}

	public uint CopyStartRank()
	{
		return startRank;
	}

	public uint CopyEndRank()
	{
		return endRank;
	}

	public uint CopyAchieveId()
	{
		return achieveId;
	}

	public uint ExposeAchieveId()
	{
		return achieveId;
	}

	public uint ProvideAchieveId()
	{
		return achieveId;
	}

	public uint ServeAchieveId()
	{
		return achieveId;
	}

	public uint ForwardAchieveId()
	{
		return achieveId;
	}

	/// <summary>
	/// These are the keys that match the field names, and the base Bind call takes the source
	/// before any read below.
	/// </summary>
	public override void Bind(object source)
	{
		base.Bind(source);
		AchieveId = this.ReadValue<uint>("achieve_id");
		StartRank = this.ReadValue<uint>("start_rank");
		EndRank = this.ReadValue<uint>("end_rank");
		ReceiveType = this.ReadValue<GameConfig.ReceiveStatus>("receive_type");
		// The list is replaced rather than merged, so entries from an earlier load no longer
		// appear in this record.
		PresentList = this.ReadObjectList<GameDataRecord>("presentList", null);
	}

	public List<GameDataRecord> QueryPresentList()
	{
		return presentList;
	}

	public uint QueryEndRank()
	{
		return endRank;
	}

	private void StoreStartRank(uint value)
	{
		startRank = value;
	}

	public GameConfig.ReceiveStatus QueryReceiveType()
	{
		return receiveType;
	}

	public List<GameDataRecord> GatherPresentList()
	{
		return presentList;
	}

	public GameConfig.ReceiveStatus PullReceiveType()
	{
		return receiveType;
	}

	public uint PullStartRank()
	{
		return startRank;
	}

	public List<GameDataRecord> PullPresentList()
	{
		return presentList;
	}

	public List<GameDataRecord> ObtainPresentList()
	{
		return presentList;
	}

	private void SetAchieveId(uint value)
	{
		achieveId = value;
	}

	private void StoreAchieveId(uint value)
	{
		achieveId = value;
	}

	public uint ObtainStartRank()
	{
		return startRank;
	}

	public List<GameDataRecord> CollectPresentList()
	{
		return presentList;
	}

	/// <summary>
	/// Because this overrides ResetSource, a call through a SettingsReader reference lands here and
	/// refills all five fields, whereas LoadQuestData's base.ResetSource call skips this body.
	/// </summary>
	public override void ResetSource(object source)
	{
		base.HCDOAAOEFCI(source);
		StoreAchieveId(this.ReadValue<uint>("menu_com_title_pvpconfirmation"));
		StoreStartRank(this.ReadValue<uint>("message_start_time"));
		StoreEndRank(this.ReadValue<uint>("mst_card_level_id"));
		StoreReceiveType(this.ReadValue<GameConfig.ReceiveStatus>("error_connect_retry_text"));
		StorePresentList(this.ReadObjectList<GameDataRecord>("common/infolist", null));
	}

	public uint TakeAchieveId()
	{
		return achieveId;
	}

	public List<GameDataRecord> TakePresentList()
	{
		return presentList;
	}

	public uint TakeStartRank()
	{
		return startRank;
	}

	private void SetStartRank(uint value)
	{
		startRank = value;
	}

	public void StoreReceiveType(GameConfig.ReceiveStatus value)
	{
		receiveType = value;
	}

	public void StageReceiveType(GameConfig.ReceiveStatus value)
	{
		receiveType = value;
	}

	private void SetEndRank(uint value)
	{
		endRank = value;
	}

	public uint ReturnStartRank()
	{
		return startRank;
	}
}
