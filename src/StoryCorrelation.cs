using System;
using System.Collections.Generic;
using System.Diagnostics;
using MiniJSON;
using UnityEngine;

public class StoryCorrelation : MasterTable<StoryCorrelation>
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint correlationId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint charaId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int sort;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint correlationCharaId;

	/// <summary>
	/// Lazily set to CompareBySort on first use and shared by both lookup methods.
	/// </summary>
	private static Comparison<StoryCorrelation> sortComparison;

	/// <summary>
	/// Copies every loaded row, keeps those whose CharaId matches, then sorts them by ascending
	/// Sort; it returns a new, possibly empty list. List.Sort is not stable, so rows with equal
	/// Sort values come back in no fixed order.
	/// </summary>
	public static List<StoryCorrelation> FindByCharaIdValue(uint charaId)
	{
		List<StoryCorrelation> list = new List<StoryCorrelation>();
		List<StoryCorrelation> list2 = new List<StoryCorrelation>(MasterTable<StoryCorrelation>.Table.RowsById.Values);
		checked
		{
			for (int i = 0; i < list2.Count; i++)
			{
				if (list2[i].CharaId == charaId)
				{
					list.Add(list2[i]);
				}
			}
			List<StoryCorrelation> list3 = list;
			if (sortComparison == null)
			{
				sortComparison = CompareBySort;
			}
			list3.Sort(sortComparison);
			return list;
		}
	}

	/// <summary>
	/// The JSON must be a top-level array; each element becomes one row, keyed by its CorrelationId
	/// written as a decimal string.
	/// </summary>
	protected override bool ParseRows(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		checked
		{
			for (int i = 0; i < list.Count; i++)
			{
				object row = list[i];
				StoryCorrelation value = new StoryCorrelation(row);
				RowsById.Add(value.CorrelationId.ToString(), value);
			}
			return true;
		}
	}

	public uint CorrelationCharaId
	{
		get
		{
			return correlationCharaId;
		}
		private set
		{
			correlationCharaId = value;
		}
	}

	public int Sort
	{
		get
		{
			return sort;
		}
		private set
		{
			sort = value;
		}
	}

	public uint CorrelationId
	{
		get
		{
			return correlationId;
		}
		private set
		{
			correlationId = value;
		}
	}

	public uint CharaId
	{
		get
		{
			return charaId;
		}
		private set
		{
			charaId = value;
		}
	}

	/// <summary>
	/// Leaves all four fields at zero.
	/// </summary>
	public StoryCorrelation()
	{
	}

	/// <summary>
	/// Returns a negative value when left sorts first: Sort values 3 and 7 give -4. Because the
	/// subtraction is checked, values far apart, such as int.MinValue and 1, throw
	/// OverflowException instead of wrapping.
	/// </summary>
	private static int CompareBySort(StoryCorrelation left, StoryCorrelation right)
	{
		return checked(left.Sort - right.Sort);
	}

	/// <summary>
	/// Ignores name and gives the same path every time.
	/// </summary>
	protected override string GetTablePath(string name)
	{
		return "story/mst_correlation";
	}

	public StoryCorrelation(object data)
	{
		// Binds the raw row first, and the ReadField calls below then take each value by its
		// column name.
		Bind(data);
		CorrelationId = ReadField<uint>("mst_correlation_id");
		CharaId = ReadField<uint>("mst_chara_id");
		Sort = ReadField<int>("sort");
		CorrelationCharaId = ReadField<uint>("correlation_chara_id");
	}

	/// <summary>
	/// Gives the same result as FindByCharaIdValue.
	/// </summary>
	public static List<StoryCorrelation> FindByCharaIdPropertyTail(uint charaId)
	{
		List<StoryCorrelation> list = new List<StoryCorrelation>();
		List<StoryCorrelation> list2 = new List<StoryCorrelation>(MasterTable<StoryCorrelation>.Table.RowsById.Values);
		checked
		{
			for (int i = 0; i < list2.Count; i++)
			{
				if (list2[i].CharaId == charaId)
				{
					list.Add(list2[i]);
				}
			}
			List<StoryCorrelation> list3 = list;
			if (sortComparison == null)
			{
				sortComparison = CompareBySort;
			}
			list3.Sort(sortComparison);
			return list;
		}
	}
}
