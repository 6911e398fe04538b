/*
 * Turns a JSON array of character records into rows of an inherited table keyed by CharaId text,
 * and offers list views of those rows. ParseRows deserializes the text, builds one CharacterMaster
 * per record through the record constructor and stores it in RowsById. The static getters copy the
 * table's values into a new list, so callers can reorder that list without changing the table.
 */
using System;
using System.Collections.Generic;
using MiniJSON;

public class CharacterMaster : MasterTable<CharacterMaster>
{
	#region Fields / Properties
	/*[CharaId][uint]すべてのキャラで固有のId*/
	public uint CharaId { get; private set; }
	/*[UnionSort][int]ソート順だお*/
	public int UnionSort { get; private set; }
	/*[CharaName][String]キャラの名前なんだよ*/
	public string CharaName { get; private set; }
	/*[CharaType][int]*/
	public int CharaType { get; private set; }
	/*[MstUnionId][uint]*/
	public uint UnionId { get; private set; }
	/*[CharaDescription][String]*/
	public string CharaDescription { get; private set; }
	/*[CharaBirthday][String]*/
	public string CharaBirthday { get; private set; }
	/*[CharaEyePosX][int]キャラの目の座標*/
	public int EyePosX { get; private set; }
	/*[CharaEyePosY][int]キャラの目の座標*/
	public int EyePosY { get; private set; }
	/*[TalkIdBase][uint]相関トークIDの基点*/
	public uint TalkIdBase { get; private set; }
	#endregion

	#region Constructor
	/// <summary>
	/// UnionSort, EyePosX, EyePosY and TalkIdBase are not set here and keep their default of zero.
	/// </summary>
	public CharacterMaster ()
	{
		this.CharaId = 0; 
		this.CharaName = string.Empty; 
		this.CharaType = 0; 
		this.UnionId = 0; 
		this.CharaDescription = string.Empty; 
		this.CharaBirthday = string.Empty; 
	}

	public CharacterMaster (object record)
	{
		// Bind runs first because the ReadField calls below take only a key and read from the
		// record bound here.
		this.Bind (record);
		this.CharaId = ReadField<uint> ("mst_chara_id");
		this.UnionSort = ReadField<int> ("union_sort");
		this.CharaName = ReadField<string> ("chara_name");
		this.CharaType = ReadField<int> ("chara_type");
		this.UnionId = ReadField<uint> ("mst_union_id");
		this.CharaDescription = ReadField<string> ("chara_description");
		this.CharaBirthday = ReadField<string> ("chara_birthday");
		this.EyePosX = ReadField<int> ("chara_eye_pos_x");
		this.EyePosY = ReadField<int> ("chara_eye_pos_y");
		this.TalkIdBase = ReadField<uint> ("talk_id_base");
	}
	#endregion

	public static List<CharacterMaster> GetAllCharacters ()
	{
		// The list is new on each call, but it holds the same row objects as the table.
		return new List<CharacterMaster> (Table.RowsById.Values);
	}

	public static List<CharacterMaster> GetAllCharactersList ()
	{
		return new List<CharacterMaster> (Table.RowsById.Values);
	}

	public static List<CharacterMaster> GetAllCharactersCopy ()
	{
		return new List<CharacterMaster> (Table.RowsById.Values);
	}

	public static List<CharacterMaster> GetAllCharactersSnapshot ()
	{
		return new List<CharacterMaster> (Table.RowsById.Values);
	}

	public static List<CharacterMaster> GetAllCharactersClone ()
	{
		return new List<CharacterMaster> (Table.RowsById.Values);
	}

	public static List<CharacterMaster> FilterByUnionId (uint unionId)
	{
		List<CharacterMaster> result = new List<CharacterMaster> ();
		List<CharacterMaster> all = new List<CharacterMaster> (Table.RowsById.Values);
		for (int i = 0; i < all.Count; i++) {
			if (all [i].UnionId == unionId) {
				result.Add (all [i]);
			}
		}
		// Subtracting the sort values gives an ascending order: for UnionSort 3 and 1 the result
		// is 2, so the row with 1 comes first.
		result.Sort ((left, right) => left.UnionSort - right.UnionSort);
		return result;
	}

	protected override string GetTablePath (string key)
	{
		// A key such as "abc" becomes the path "card/abc".
		return "card/" + key;
	}

	protected override bool ParseRows (string json)
	{
		List<object> records = Json.Deserialize (json) as List<object>;
		
		for (int i = 0; i < records.Count; i++) {
			object record = records [i];
			
			CharacterMaster chara = new CharacterMaster (record);
			
			// Rows are keyed by the decimal text of CharaId, so id 12 is stored under "12".
			base.RowsById.Add (chara.CharaId.ToString (), chara);
		}
		
		return true;
	}
}
