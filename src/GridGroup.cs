using UnityEngine;

/// <summary>
/// Lays its active children out in a grid, row by row from the top left, m_MaxPerLine to a row
/// (0: one row), each cell m_CellWidth by m_CellHeight. Setting m_RepositionNow lays them out again
/// on the next frame.
/// </summary>
public class GridGroup : MonoBehaviour
{
	[Header("--1行の最大数")]
	public int m_MaxPerLine = 0;

	[Header("--セルの幅")]
	public float m_CellWidth = 100f;

	[Header("--セルの高さ")]
	public float m_CellHeight = 100f;

	public bool m_RepositionNow = false;

	private void Update()
	{
		if (m_RepositionNow)
		{
			m_RepositionNow = false;
			Reposition();
		}
	}

	public void Reposition()
	{
		int index = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (!child.gameObject.activeSelf)
			{
				continue;
			}
			int column = (m_MaxPerLine > 0) ? (index % m_MaxPerLine) : index;
			int row = (m_MaxPerLine > 0) ? (index / m_MaxPerLine) : 0;
			child.localPosition = new Vector3(column * m_CellWidth, -row * m_CellHeight, child.localPosition.z);
			index++;
		}
	}
}
