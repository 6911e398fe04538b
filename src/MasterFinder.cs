using System.Collections.Generic;

/// <summary>
/// マスター検索
/// Finds a master row of type T by id for the correlation menu (StandMaster, IconMaster); a row
/// that was never added is created with that id.
/// </summary>
public class MasterFinder<T> where T : MasterFinder<T>.IRow, new()
{
	public interface IRow
	{
		uint Id { get; set; }
	}

	private static MasterFinder<T> s_Instance;
	private readonly Dictionary<uint, T> m_Rows = new Dictionary<uint, T>();

	public static MasterFinder<T> Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new MasterFinder<T>();
			}
			return s_Instance;
		}
	}

	public void Add(T _row)
	{
		m_Rows[_row.Id] = _row;
	}

	public T Find(uint _id)
	{
		T row;
		if (!m_Rows.TryGetValue(_id, out row))
		{
			row = new T();
			row.Id = _id;
			m_Rows[_id] = row;
		}
		return row;
	}
}
