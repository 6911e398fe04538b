/*
 * Reads the item table JSON into ItemMaster rows keyed by item id as text. Each row's fields come
 * from the matching JSON keys, and a missing start or end date defaults to an unbounded period.
 */
using System;
using System.Collections.Generic;
using MiniJSON;

//アイテムマスター (mst_item)
public class ItemMaster : MasterTable<ItemMaster>
{
	public uint ItemId { get; private set; }   //mst_item_id
	public string ItemName { get; private set; }   //item_name
	public string Description { get; private set; }   //item_description
	public int ItemType { get; private set; }   //item_type
	public uint IconId { get; private set; }   //icon_id
	public int PlusValue { get; private set; }   //item_value
	public DateTime StartDate { get; private set; }   //start_date
	public DateTime EndDate { get; private set; }   //end_date

	protected override bool ParseRows(string json)
	{
		List<object> dataList = Json.Deserialize(json) as List<object>;
		// Anything other than a JSON array fails the whole load; an empty array succeeds with no
		// rows.
		if (dataList == null)
		{
			return false;
		}
		for (int i = 0; i < dataList.Count; i++)
		{
			ItemMaster data = new ItemMaster(dataList[i]);
			RowsById[data.ItemId.ToString()] = data;
		}
		return true;
	}

	protected override string GetTablePath(string fileName)
	{
		return "item/" + fileName;
	}

	public ItemMaster()
	{
		ItemName = string.Empty;
		Description = string.Empty;
		// MinValue and MaxValue make a default row count as in period for any date.
		StartDate = DateTime.MinValue;
		EndDate = DateTime.MaxValue;
	}

	public ItemMaster(object record)
	{
		// Bind runs before every ReadField and IsKeyPresent call below.
		Bind(record);
		ItemId = ReadField<uint>("mst_item_id");
		ItemName = ReadField<string>("item_name");
		Description = ReadField<string>("item_description");
		ItemType = ReadField<int>("item_type");
		IconId = ReadField<uint>("icon_id");
		PlusValue = ReadField<int>("item_value");
		// An item without dates is always in its period.
		StartDate = IsKeyPresent("start_date") ? ReadField<DateTime>("start_date") : DateTime.MinValue;
		EndDate = IsKeyPresent("end_date") ? ReadField<DateTime>("end_date") : DateTime.MaxValue;
	}
}
