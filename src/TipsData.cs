using MiniJSON;
using System.Collections.Generic;

/// <summary>
/// ダウンロード中のチップス (mst_dl_txt): a chara introduction (type 1: name, CV, illustrator,
/// age, height, favourite food, text and union) or a hint (type 2: title and text).
/// </summary>
public class TipsData : MasterTable<TipsData>
{
	/// <summary>
	/// チップスID
	/// </summary>
	public uint TipsId
	{
		get;
		private set;
	}

	/// <summary>
	/// 種類 (1: キャラ紹介, 2: ヒント)
	/// </summary>
	public int TipsKind
	{
		get;
		private set;
	}

	/// <summary>
	/// キャラID: the key of the chara picture
	/// </summary>
	public uint CharaId
	{
		get;
		private set;
	}

	/// <summary>
	/// 勢力ID
	/// </summary>
	public uint UnionId
	{
		get;
		private set;
	}

	/// <summary>
	/// キャラ名
	/// </summary>
	public string HGHIFECOFEB
	{
		get;
		private set;
	}

	/// <summary>
	/// タイトル
	/// </summary>
	public string ONIFBAAGLPF
	{
		get;
		private set;
	}

	/// <summary>
	/// CV
	/// </summary>
	public string LIGHCIMJPMO
	{
		get;
		private set;
	}

	/// <summary>
	/// イラストレーター
	/// </summary>
	public string EBHDPECPFIK
	{
		get;
		private set;
	}

	/// <summary>
	/// 年齢
	/// </summary>
	public string CKPJHMIOFGM
	{
		get;
		private set;
	}

	/// <summary>
	/// 身長
	/// </summary>
	public string DMPHHNLMOOH
	{
		get;
		private set;
	}

	/// <summary>
	/// 好きな食べ物
	/// </summary>
	public string JEJMKIHAENF
	{
		get;
		private set;
	}

	/// <summary>
	/// キャラ紹介文
	/// </summary>
	public string CharaIntroduction
	{
		get;
		private set;
	}

	/// <summary>
	/// ヒント文
	/// </summary>
	public string BFKMCJOEADH
	{
		get;
		private set;
	}

	public TipsData(object data)
	{
		Bind(data);
		TipsId = ReadField<uint>("mst_dl_txt_id");
		TipsKind = ReadField<int>("dl_txt_type");
		CharaId = ReadField<uint>("mst_chara_id");
		UnionId = ReadField<uint>("mst_union_id");
		HGHIFECOFEB = ReadField<string>("chara_name");
		ONIFBAAGLPF = ReadField<string>("title");
		LIGHCIMJPMO = ReadField<string>("cv");
		EBHDPECPFIK = ReadField<string>("illustrator");
		CKPJHMIOFGM = ReadField<string>("age");
		DMPHHNLMOOH = ReadField<string>("height");
		JEJMKIHAENF = ReadField<string>("favorite_food");
		CharaIntroduction = ReadField<string>("introduction");
		BFKMCJOEADH = ReadField<string>("text");
	}

	public TipsData()
	{
	}

	protected override bool ParseRows(string json)
	{
		// The JSON must be a top-level array of records.
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			TipsData entity = new TipsData(list[i]);
			RowsById.Add(entity.TipsId.ToString(), entity);
		}
		return true;
	}

	/// <summary>
	/// The tips of the type, in id order. A copy: the caller may remove entries.
	/// </summary>
	public static List<TipsData> PAGOPAJBNNL(int type, bool ascending)
	{
		List<TipsData> list = new List<TipsData>();
		foreach (TipsData data in Table.RowsById.Values)
		{
			if (data.TipsKind == type)
			{
				list.Add(data);
			}
		}
		list.Sort((left, right) => ascending ? left.TipsId.CompareTo(right.TipsId) : right.TipsId.CompareTo(left.TipsId));
		return list;
	}
}
