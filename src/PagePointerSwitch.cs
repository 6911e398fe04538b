/*
 * Marks the current page among the child SwitchObject pointers by turning on only the pointer at
 * that index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ページ位置を示すポインタ: 子の SwitchObject を1ページ1つとして、今のページだけをオンにする.
/// </summary>
public class PagePointerSwitch : MonoBehaviour
{
	private SwitchObject[] m_Pointers = new SwitchObject[0];

	private int m_Page = 0;

	public int Page { get { return m_Page; } }

	public int PageCount { get { return m_Pointers.Length; } }

	/// <summary>子のポインタを集め直し、最初のページを指す.</summary>
	public void Init()
	{
		m_Pointers = GetComponentsInChildren<SwitchObject>(true);
		SetPage(0);
	}

	public void SetPage(int page)
	{
		m_Page = page;
		for (int i = 0; i < m_Pointers.Length; i++)
		{
			// A page outside 0 to PageCount-1 turns every pointer off but is still stored. Before
			// Init, only the page number is stored.
			m_Pointers[i].IsOn = (i == page);
		}
	}
}
