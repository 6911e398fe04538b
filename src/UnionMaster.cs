/*
 * Builds the union table from a JSON array, turning each element into a UnionMaster whose
 * properties are read from that element's fields, and stores it under its id as a string. The
 * static helpers return every loaded row ordered by Sort, ascending.
 */
using MiniJSON;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 勢力マスタ
/// </summary>
public class UnionMaster : MasterTable<UnionMaster>
{
	/// <summary>
	/// 勢力ごとのリーダーのキャラID
	/// </summary>
	public uint LeaderCharaId
	{
		get;
		private set;
	}

	/// <summary>
	/// 勢力説明
	/// </summary>
	public string UnionDescription
	{
		get;
		private set;
	}

	/// <summary>
	/// メインカラー
	/// </summary>
	public Color MainColor
	{
		get;
		private set;
	}

	public static List<UnionMaster> GetAllBySortField()
	{
		// Copies the table's rows into a new list, so sorting never reorders the table itself.
		List<UnionMaster> list = new List<UnionMaster>(Table.RowsById.Values);
		list.Sort(CompareBySort);
		return list;
	}

	protected override bool ParseRows(string json)
	{
		// The JSON must have an array at the top level, and each element becomes one row.
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			object dataArray = list[i];
			UnionMaster entity = new UnionMaster(dataArray);
			RowsById.Add(entity.UnionId.ToString(), entity);
		}
		return true;
	}

	private static int CompareBySort(UnionMaster left, UnionMaster right)
	{
		// Returns a negative value when left sorts first; for example, Sort 3 and Sort 5 give -2,
		// so the row with 3 comes first.
		return left.Sort - right.Sort;
	}

	public UnionMaster(object data)
	{
		// ReadField takes only a field name and reads from the data bound here, so Bind must run
		// first.
		Bind(data);
		UnionId = MasterTable<UnionMaster>.ReadField<uint>("mst_union_id");
		UnionName = MasterTable<UnionMaster>.ReadField<string>("union_name");
		UnionDescription = MasterTable<UnionMaster>.ReadField<string>("union_description");
		Sort = MasterTable<UnionMaster>.ReadField<int>("sort");
		LeaderCharaId = MasterTable<UnionMaster>.ReadField<uint>("union_leader_chara");
		Color result = Color.white;
		// If main_color does not parse, MainColor keeps its default value.
		if (ColorUtility.TryParseHtmlString(MasterTable<UnionMaster>.ReadField<string>("main_color"), out result))
		{
			MainColor = result;
		}
		// result is reused, and SubColor is set only when sub_color parses.
		if (ColorUtility.TryParseHtmlString(MasterTable<UnionMaster>.ReadField<string>("sub_color"), out result))
		{
			SubColor = result;
		}
	}

	public UnionMaster()
	{
	}

	public static List<UnionMaster> GetAllBySortOrder()
	{
		List<UnionMaster> list = new List<UnionMaster>(Table.RowsById.Values);
		list.Sort(CompareBySort);
		return list;
	}

	/// <summary>
	/// 勢力id
	/// </summary>
	public uint UnionId
	{
		get;
		private set;
	}

	/// <summary>
	/// サブカラー
	/// </summary>
	public Color SubColor
	{
		get;
		private set;
	}

	/// <summary>
	/// 表示順
	/// </summary>
	public int Sort
	{
		get;
		private set;
	}

	/// <summary>
	/// 勢力名
	/// </summary>
	public string UnionName
	{
		get;
		private set;
	}

	protected override string GetTablePath(string key)
	{
		// For example, key "x" gives the path "card/x".
		return "card/" + key;
	}
}
