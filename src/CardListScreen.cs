/*
 * Holds one group of cards: a uint title, a subhead string, a list of CardDetailScreen entries and
 * an index supplied by the caller. Each Load method passes the source to a SettingsReader base
 * method, stores the given index, then reads a uint, a string and a CardDetailScreen list under
 * its own keys, overwriting all four fields. The list is kept as ReadObjectList returns it, and
 * the accessors hand out that same reference, so a caller's changes to it show through CardList.
 */
using System.Collections.Generic;

public class CardListScreen : SettingsReader
{
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint title;
	public uint Title
	{
		get
		{
			return title;
		}
		private set
		{
			title = value;
		}
	}
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string subheadName;
	public string SubheadName
	{
		get
		{
			return subheadName;
		}
		private set
		{
			subheadName = value;
		}
	}
	/// <summary>
	/// Null until a loader runs; the list is not copied here.
	/// </summary>
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private List<CardDetailScreen> cardList;
	public List<CardDetailScreen> CardList
	{
		get
		{
			return cardList;
		}
		private set
		{
			cardList = value;
		}
	}
	/// <summary>
	/// Comes from the caller's argument, never from the source: LoadCardInfo(src, 3) leaves Index
	/// at 3 whatever src holds.
	/// </summary>
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int index;
	public int Index
	{
		get
		{
			return index;
		}
		private set
		{
			index = value;
		}
	}
	/// <summary>
	/// Leaves title and index at 0 and subheadName and cardList null.
	/// </summary>
	public CardListScreen()
	{
	}
	public CardListScreen(object source) : base(source)
	{
	}
	/// <summary>
	/// Uses base.Bind, the same base entry CardDetailScreen.Bind uses, then fills Index before the
	/// reads.
	/// </summary>
	public void LoadCardInfo(object source, int index)
	{
		base.Bind(source);
		Index = index;
		Title = ReadValue<uint>("mstCharaID");
		SubheadName = ReadValue<string>("subheadName");
		CardList = ReadObjectList<CardDetailScreen>("userCardList", null);
	}
	/// <summary>
	/// Enters through base.UpdateSource and writes all four fields through the private helpers
	/// instead of the property setters; the stored values are the same either way.
	/// </summary>
	public void LoadOverlapping(object source, int index)
	{
		base.UpdateSource(source);
		Index = index;
		SetTitleValue(ReadValue<uint>("overlapping "));
		SetSubheadReward(ReadValue<string>("rewardDataList"));
		SetCardListStory(ReadObjectList<CardDetailScreen>("eventstory_non_text", null));
	}
	/// <summary>
	/// Enters through base.ReplaceSource and mixes one property setter with helpers; all four
	/// fields still change.
	/// </summary>
	public void LoadCoopData(object source, int index)
	{
		base.ReplaceSource(source);
		SetIndexCoop(index);
		Title = ReadValue<uint>("coop_title");
		SetSubheadValue(ReadValue<string>("BpRecoverTime"));
		SetCardListCoop(ReadObjectList<CardDetailScreen>("cad_ribbon_{0}", null));
	}
	/// <summary>
	/// Starts from base.HCDOAAOEFCI, as CardDetailScreen.LoadCharaForm does.
	/// </summary>
	public void LoadReceiveType(object source, int index)
	{
		base.HCDOAAOEFCI(source);
		SetIndexReceive(index);
		SetTitleValue(ReadValue<uint>("receive_type"));
		SetSubheadFormat(ReadValue<string>("{0}/{1}"));
		SetCardListCoop(ReadObjectList<CardDetailScreen>("tutorial/questList", null));
	}
	/// <summary>
	/// Enters through base.ReplaceSource, like LoadCoopData, but reads different keys.
	/// </summary>
	public void LoadRaidBossInfo(object source, int index)
	{
		base.ReplaceSource(source);
		SetIndexReceive(index);
		SetTitleValue(ReadValue<uint>("battleComeBackID"));
		SetSubheadValue(ReadValue<string>("password"));
		SetCardListRaid(ReadObjectList<CardDetailScreen>("SpRecoverTIme", null));
	}
	/// <summary>
	/// Starts from base.HCDOAAOEFCI; the title goes through the Title property.
	/// </summary>
	public void LoadFpsData(object source, int index)
	{
		base.HCDOAAOEFCI(source);
		SetIndexFps(index);
		Title = ReadValue<uint>("-");
		SetSubheadValue(ReadValue<string>("00"));
		SetCardListStory(ReadObjectList<CardDetailScreen>("FPS:", null));
	}
	/// <summary>
	/// Enters through base.UpdateSource, as LoadOverlapping does.
	/// </summary>
	public void LoadCardSelect(object source, int index)
	{
		base.UpdateSource(source);
		SetIndexSelect(index);
		SetTitleValue(ReadValue<uint>("CardSelectBase"));
		SetSubheadBoss(ReadValue<string>("raid_boss_name"));
		SetCardListTarget(ReadObjectList<CardDetailScreen>("targetUserId", null));
	}
	/// <summary>
	/// Each private Set helper assigns its field unchanged. Several helpers share a field, so the
	/// choice among them does not alter the result.
	/// </summary>
	private void SetIndexCoop(int value)
	{
		index = value;
	}
	private void SetTitleValue(uint value)
	{
		title = value;
	}
	private void SetSubheadBoss(string value)
	{
		subheadName = value;
	}
	private void SetCardListStory(List<CardDetailScreen> value)
	{
		cardList = value;
	}
	private void SetSubheadReward(string value)
	{
		subheadName = value;
	}
	private void SetCardListTarget(List<CardDetailScreen> value)
	{
		cardList = value;
	}
	private void SetCardListCoop(List<CardDetailScreen> value)
	{
		cardList = value;
	}
	private void SetSubheadValue(string value)
	{
		subheadName = value;
	}
	private void SetIndexSelect(int value)
	{
		index = value;
	}
	private void SetSubheadFormat(string value)
	{
		subheadName = value;
	}
	private void SetIndexReceive(int value)
	{
		index = value;
	}
	private void SetIndexFps(int value)
	{
		index = value;
	}
	private void SetCardListRaid(List<CardDetailScreen> value)
	{
		cardList = value;
	}
	/// <summary>
	/// Every GetSubhead, GetTitle, GetIndex and GetCardList variant returns its field as the last
	/// loader left it.
	/// </summary>
	public string GetSubheadB()
	{
		return subheadName;
	}
	public string GetSubheadC()
	{
		return subheadName;
	}
	public uint GetTitleD()
	{
		return title;
	}
	public string GetSubheadA()
	{
		return subheadName;
	}
	public List<CardDetailScreen> GetCardListA()
	{
		return cardList;
	}
	public uint GetTitleG()
	{
		return title;
	}
	public List<CardDetailScreen> GetCardListD()
	{
		return cardList;
	}
	public uint GetTitleC()
	{
		return title;
	}
	public uint GetTitleE()
	{
		return title;
	}
	public int GetIndexC()
	{
		return index;
	}
	public List<CardDetailScreen> GetCardListC()
	{
		return cardList;
	}
	public uint GetTitleF()
	{
		return title;
	}
	public List<CardDetailScreen> GetCardListF()
	{
		return cardList;
	}
	public uint GetTitleB()
	{
		return title;
	}
	public List<CardDetailScreen> GetCardListE()
	{
		return cardList;
	}
	public int GetIndexB()
	{
		return index;
	}
	public int GetIndexA()
	{
		return index;
	}
	public string GetSubheadD()
	{
		return subheadName;
	}
	public List<CardDetailScreen> GetCardListB()
	{
		return cardList;
	}
	public int GetIndexE()
	{
		return index;
	}
	public int GetIndexD()
	{
		return index;
	}
	/// <summary>
	/// Same title as the other GetTitle accessors; it is 0 on an instance no loader has filled.
	/// </summary>
	public uint GetTitleA()
	{
		return title;
	}
}
