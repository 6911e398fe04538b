/*
 * Holds two lists read from a source object: GachaData2 items under gachaList and InventoryRecord
 * entries under itemList. Bind fills both after the base class has bound the same source. The two
 * nested enums give callers names for reward kinds and item statuses.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

public class GachaData3 : SettingsReader
{
	/// <summary>
	/// UNKNOWN comes first, so it is the enum's default value 0.
	/// </summary>
	public enum RewardKind
	{
		UNKNOWN,
		NORMAL,
		POINT,
		UNION,
		EVENT,
		PAY
	}

	/// <summary>
	/// The statuses run None = 0, New = 1, LimitBreak = 2, MaxLimitBreak = 3, so their order is the
	/// order of their values.
	/// </summary>
	public enum ItemStatus
	{
		None,
		New,
		LimitBreak,
		MaxLimitBreak
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<GachaData2> gachaItems;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<InventoryRecord> itemList;

	public List<GachaData2> GachaItems
	{
		[CompilerGenerated]
		get
		{
			return gachaItems;
		}
		[CompilerGenerated]
		private set
		{
			gachaItems = value;
		}
	}

	public List<InventoryRecord> ItemList
	{
		[CompilerGenerated]
		get
		{
			return itemList;
		}
		[CompilerGenerated]
		private set
		{
			itemList = value;
		}
	}

	public GachaData3(object source)
		: base(source)
	{
	}

	public GachaData3()
	{
	}

	public override void Bind(object source)
	{
		base.Bind(source);
		GachaItems = ReadObjectList<GachaData2>("gachaList", null);
		ItemList = ReadObjectList<InventoryRecord>("itemList", null);
	}
}
