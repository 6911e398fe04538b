/*
 * Base for card-selection menus that keeps the user's card list in the chosen order and has
 * subclasses rebuild the display through CreateCardList after each change. The sort popup supplies
 * a newly sorted list, while the order button flips direction and reverses the current list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CharaSelectBase : BaseMenu
{
	[Header("--ソート順ボタンアイコン")]
	[SerializeField]
	private RectTransform m_SortOrderIcon;

	protected bool isChangeSortOrder = true;

	protected List<CardData3> userCardList { get; set; }

	/// <summary>
	/// There is no separate field for direction; it is read from the icon's rotation sign, and the
	/// setter writes 1 or -1.
	/// </summary>
	protected bool isAscendingOrder
	{
		get
		{
			return CollectionUtil.GetIconRotation(m_SortOrderIcon) > 0f;
		}
		set
		{
			CollectionUtil.SetIconRotation(m_SortOrderIcon, (!value) ? (-1) : 1);
		}
	}

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		isAscendingOrder = true;
	}

	protected virtual void CreateCardList(Action createEndCallback = null)
	{
	}

	protected virtual void OnClickSort()
	{
		SoundManager.PlaySE(SEEnum.cursor_change_item);
		PopupManager.ShowPopupCardSort(userCardList, delegate(List<CardData3> list)
		{
			SortOrderListUpdate(list);
			CreateCardList();
		});
	}

	/// <summary>
	/// When descending, a reversed copy is stored, so [A,B,C] becomes [C,B,A].
	/// </summary>
	protected void SortOrderListUpdate(List<CardData3> _list)
	{
		if (!isAscendingOrder)
		{
			List<CardData3> list = new List<CardData3>();
			for (int num = _list.Count - 1; num >= 0; num--)
			{
				list.Add(_list[num]);
			}
			userCardList = list;
		}
		else
		{
			userCardList = _list;
		}
	}

	protected virtual void OnClickSortOrder()
	{
		if (isChangeSortOrder)
		{
			SoundManager.PlaySE(SEEnum.cursor_change_unit);
			isAscendingOrder = !isAscendingOrder;
			List<CardData3> list = new List<CardData3>();
			// Reversing is enough because the list already holds the previous direction's order.
			for (int num = userCardList.Count - 1; num >= 0; num--)
			{
				list.Add(userCardList[num]);
			}
			userCardList = list;
			CreateCardList();
		}
	}
}
