using System.Collections.Generic;

/// <summary>
/// マスターデータのキャッシュ
/// The character rows that the correlation menu reads by chara id (GNG_CHARA[id].IconId). A chara
/// without its own row uses its chara id as icon id.
/// </summary>
public static class MasterDataTable
{
	public static readonly CharaRows GNG_CHARA = new CharaRows();

	public class CharaRows
	{
		private readonly Dictionary<uint, MasterDataTableCacheData> m_Rows = new Dictionary<uint, MasterDataTableCacheData>();

		public MasterDataTableCacheData this[uint _charaId]
		{
			get
			{
				MasterDataTableCacheData row;
				if (!m_Rows.TryGetValue(_charaId, out row))
				{
					row = new MasterDataTableCacheData();
					row.IconId = _charaId.ToString();
					m_Rows[_charaId] = row;
				}
				return row;
			}
			set
			{
				m_Rows[_charaId] = value;
			}
		}
	}
}
