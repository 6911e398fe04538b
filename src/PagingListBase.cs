/*
 * Shows a list of items one page at a time. It builds two sets of item views, one per grid, so the
 * next page can be filled while the current one stays visible. A subclass calls ShowPagesAtStart
 * with the item count, and ShitPage then steps one page. Each refresh runs OnItemInit per slot,
 * waits for every slot to report back, then updates the arrows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PagingListBase<ItemType> : MonoBehaviour where ItemType : MonoBehaviour
{
	[Header("--項目プレハブ")]
	[SerializeField]
	private ItemType m_Prefab;
	[Header("--グリッド")]
	[SerializeField]
	private RectTransform[] m_Grids;
	[Header("--1ページの項目数")]
	[SerializeField]
	private int m_PageItemNum;
	[Header("--現在のページ数")]
	[SerializeField]
	private Text m_PageNow;
	[Header("--最大ページ数")]
	[SerializeField]
	private Text m_PageMax;
	[Header("--ページ操作用")]
	[SerializeField]
	private PagingGrid m_PagingGrid;
	[Header("--左矢印")]
	[SerializeField]
	private GameObject m_LeftArrow;
	[Header("--右矢印")]
	[SerializeField]
	private GameObject m_RightArrow;
	private int m_CurrentPage;
	private int m_MaxPage;
	private int m_MaxItem;
	private List<ItemType> m_Items = new List<ItemType>();
	protected int CountPagedItems()
	{
		return m_Items.Count;
	}
	protected ItemType GetItem(int index)
	{
		return m_Items[index];
	}
	private void CreateItems()
	{
		if (m_Items.Count > 0)
		{
			for (int i = 0; i < m_Items.Count; i++)
			{
				UnityEngine.Object.Destroy(m_Items[i].gameObject);
			}
			m_Items.Clear();
		}
		// Builds two pages of views. i / m_PageItemNum sends the first half to grid 0 and the
		// second half to grid 1; with 4 per page, items 0–3 go to grid 0 and items 4–7 to grid 1.
		for (int i = 0; i < m_PageItemNum * 2; i++)
		{
			ItemType current = UnityEngine.Object.Instantiate(m_Prefab);
			int index = i / m_PageItemNum;
			current.transform.SetParent(m_Grids[index], false);
			current.transform.localScale = Vector3.one;
			current.gameObject.SetActive(false);
			m_Items.Add(current);
		}
	}
	protected YieldInstruction ShowPagesAtStart(int maxItem)
	{
		m_CurrentPage = 0;
		m_MaxItem = maxItem;
		// Rounds up: 10 items at 4 per page gives 9/4+1 = 3 pages. For 0 items, -1/4 truncates to
		// 0, giving 1 page.
		m_MaxPage = (maxItem - 1) / m_PageItemNum + 1;
		if (m_MaxPage < 1)
		{
			m_MaxPage = 1;
		}
		m_PagingGrid.SetPage(0);
		CreateItems();
		return StartCoroutine(PageRefresh(0, null));
	}
	public virtual void ShitPage(int direct)
	{
		// Mathf.Sign returns 1 for zero, so any input becomes a single step of -1 or 1.
		direct = (int)Mathf.Sign((float)direct);
		if (m_CurrentPage + direct >= m_MaxPage || m_CurrentPage + direct < 0)
		{
			return;
		}
		SoundManager.PlaySE(4u, false);
		m_CurrentPage = (int)Mathf.Repeat((float)(m_CurrentPage + direct), (float)m_MaxPage);
		ScreenManager.FadeEnabled = true;
		// Fills the grid that is not shown, then slides to it. Fading stays enabled until the
		// slide finishes.
		StartCoroutine(PageRefresh((m_PagingGrid.CurrentPage + 1) % 2, delegate
		{
			m_PagingGrid.ShiftPage(direct, delegate
			{
				ScreenManager.FadeEnabled = false;
			});
		}));
	}
	private IEnumerator PageRefresh(int dir, Action callback = null)
	{
		int key = m_CurrentPage * m_PageItemNum;
		// Offset into m_Items of the first view of the target grid.
		int value = dir * m_PageItemNum;
		int num = m_PageItemNum;
		for (int i = 0; i < m_PageItemNum; i++)
		{
			StartCoroutine(OnItemInit(key + i, m_Items[value + i], delegate
			{
				num--;
			}));
		}
		if (m_MaxItem > 0)
		{
			m_PageNow.text = (m_CurrentPage + 1).ToString();
			m_PageMax.text = m_MaxPage.ToString();
		}
		else
		{
			m_PageNow.text = 0.ToString();
			m_PageMax.text = 0.ToString();
		}
		// Blocks until every slot's callback has fired.
		yield return new WaitWhile(() => num > 0);
		m_LeftArrow.SetActive(m_MaxItem > 0 && m_CurrentPage > 0);
		m_RightArrow.SetActive(m_MaxItem > 0 && m_CurrentPage < m_MaxPage - 1);
		if (callback != null)
		{
			callback();
		}
	}
	/// <summary>
	/// Overrides must invoke callback once after filling item. On the last page, index may reach or
	/// pass the item count.
	/// </summary>
	protected virtual IEnumerator OnItemInit(int index, ItemType item, Action callback)
	{
		yield break;
	}
}
