/*
 * Holds one row of the user level table, which pairs a level with the total experience needed for
 * it under a row id. ParseRows builds one row per element of a JSON array and stores it in
 * RowsById under its id as a string. The setters are private, so only the constructors set values.
 */
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// ユーザーレベルテーブル
/// </summary>
public class UserLevel : MasterTable<UserLevel>
{

	public UserLevel(object data)
	{
		base.Bind(data);
		this.UserLevelId = ReadField<uint>("mst_user_level_id");
		this.UserLevel2 = ReadField<uint>("user_level");
		this.TotalExp = ReadField<uint>("total_exp");
	}

	public UserLevel()
	{
		this.UserLevelId = 0;
		this.UserLevel2 = 0;
		this.TotalExp = 0;
	}

	/// <summary>
	/// ユーザーレベルマスタID
	/// </summary>
	public uint UserLevelId { get; private set; }

	/// <summary>
	/// ユーザーレベル
	/// </summary>
	public uint UserLevel2 { get; private set; }

	/// <summary>
	/// 累計経験値
	/// </summary>
	public uint TotalExp { get; private set; }

    protected override bool ParseRows(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			object obj = list[i];
			UserLevel item = new UserLevel(obj);
			RowsById.Add(item.UserLevelId.ToString(), item);
		}
		return true;
	}
	protected override string GetTablePath(string data)
	{
		// The path is used unchanged, with no folder prefix.
		return data;
	}
}
