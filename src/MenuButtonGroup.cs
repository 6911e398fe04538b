/*
 * Collects the child MenuButtonContents, links each one to this group, and turns a click on any of
 * them into a selection. Select marks every button whose buttonNum matches and raises
 * onClickEvent. Buttons are found lazily on first use or in Start, and must be collected again
 * with ResetChildReference whenever the children change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 子の MenuButtonContents をボタンとしてまとめ、押されたボタンを選択状態にして
/// その buttonNum を onClickEvent に渡す.
/// </summary>
public class MenuButtonGroup : MonoBehaviour
{
	/// <summary>ボタンが押されたとき、その buttonNum で呼ばれる.</summary>
	public event Action<int> onClickEvent;

	[SerializeField]
	private bool m_IncludeInactive = true;

	private MenuButtonContents[] m_Contents;

	private int m_SelectIndex = -1;

	private MenuButtonContents[] Contents
	{
		get
		{
			if (m_Contents == null)
			{
				ResetChildReference();
			}
			return m_Contents;
		}
	}

	public int contentsCount { get { return Contents.Length; } }

	/// <summary>選択中のボタンの buttonNum (未選択なら -1).</summary>
	public int SelectIndex { get { return m_SelectIndex; } }

	void Start()
	{
		if (m_Contents == null)
		{
			ResetChildReference();
		}
	}

	/// <summary>子のボタンを集め直す(子を作り直したあとに呼ぶ).</summary>
	public void ResetChildReference()
	{
		// Inactive children are included unless m_IncludeInactive is off. The order is the
		// hierarchy order that GetComponentsInChildren returns.
		m_Contents = GetComponentsInChildren<MenuButtonContents>(m_IncludeInactive);
		for (int i = 0; i < m_Contents.Length; i++)
		{
			m_Contents[i].SetGroup(this);
		}
	}

	/// <summary>並び順に buttonNum を振る.</summary>
	public void AutoSetContentsNum()
	{
		for (int i = 0; i < Contents.Length; i++)
		{
			Contents[i].buttonNum = i;
		}
	}

	/// <summary>buttonNums の番号(enum でもよい)のボタンを押せるようにする.</summary>
	public void MenuButtonActivate(System.Collections.IEnumerable buttonNums)
	{
		SetInteractable(buttonNums, true);
	}

	/// <summary>buttonNums の番号(enum でもよい)のボタンを押せなくする.</summary>
	public void MenuButtonInactivate(System.Collections.IEnumerable buttonNums)
	{
		SetInteractable(buttonNums, false);
	}

	private void SetInteractable(System.Collections.IEnumerable buttonNums, bool interactable)
	{
		foreach (object buttonNum in buttonNums)
		{
			// Boxed enum values convert through IConvertible, so enum members work as numbers.
			// Numbers that match no button are ignored, and every button sharing a number is
			// changed.
			int num = Convert.ToInt32(buttonNum);
			for (int i = 0; i < Contents.Length; i++)
			{
				if (Contents[i].buttonNum == num && Contents[i].button != null)
				{
					Contents[i].button.interactable = interactable;
				}
			}
		}
	}

	public MenuButtonContents GetContent(int index)
	{
		// Indexes the collected array by position, not by buttonNum.
		return Contents[index];
	}

	/// <summary>buttonNum のボタンを選択状態にし、コールバックする.</summary>
	public void Select(int buttonNum)
	{
		m_SelectIndex = buttonNum;
		for (int i = 0; i < Contents.Length; i++)
		{
			Contents[i].SetSelect(Contents[i].buttonNum == buttonNum);
		}
		if (onClickEvent != null)
		{
			// Raised for code calls to Select as well as for clicks.
			onClickEvent(buttonNum);
		}
	}

	public void OnClickContents(MenuButtonContents contents)
	{
		Select(contents.buttonNum);
	}
}
