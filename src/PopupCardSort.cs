/*
 * A sort popup keeps the chosen sort key in a static field, so the choice outlives each popup
 * until SetDefaultStatus resets it to Rarity. Open must run first to supply the cards and
 * callback. A button press stores its key, sorts a copy of the cards, hands it to the callback and
 * closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupCardSort : PopupBase
{
	private SwitchObject[] switchObjects;

	private List<CardData3> cards;

	private Action<List<CardData3>> onSorted;

	private static PopupCardSort.SortKey currentSortKey = PopupCardSort.SortKey.Rarity;

	private void Start()
	{
		this.GetSwitchObjects(this.ButtonGroup, out this.switchObjects);
		for (int i = 0; i < this.switchObjects.Length; i++)
		{
			// Switch order must match the SortKey enum order, because a switch's index is compared
			// with the key's value.
			this.switchObjects[i].IsOn = (i == (int)PopupCardSort.currentSortKey);
			this.switchObjects[i].GetOnObjects()[0].GetComponent<Button>().enabled = false;
		}
	}

	private void GetSwitchObjects(MenuButtonGroup group, out SwitchObject[] objects)
	{
		objects = group.GetComponentsInChildren<SwitchObject>();
	}

	public void Open(List<CardData3> cardList, Action<List<CardData3>> callback)
	{
		base.Open(TextLocalizer.GetText(TextCategory.Menu, "common_sort", string.Empty), new Action(this.ClosePopup));
		this.cards = cardList;
		this.onSorted = callback;
	}

	public void ClosePopup()
	{
		SoundManager.PlaySE(6U, false);
		base.Close();
	}

	public static void SetDefaultStatus()
	{
		PopupCardSort.currentSortKey = PopupCardSort.SortKey.Rarity;
	}

	protected override void OnButtonPressed(int index)
	{
		base.OnButtonPressed(index);
		SoundManager.PlaySE(2U, false);
		// The button index is cast straight to a key, so index 7 selects GetOrder.
		PopupCardSort.currentSortKey = (PopupCardSort.SortKey)index;
		for (int i = 0; i < this.switchObjects.Length; i++)
		{
			this.switchObjects[i].IsOn = (i == index);
		}
		// Sort reads the static key, so the key must be stored before this call.
		List<CardData3> sorted = PopupCardSort.Sort(this.cards);
		if (this.onSorted != null)
		{
			this.onSorted(sorted);
		}
		base.Close();
	}

	public static List<CardData3> Sort(List<CardData3> cardList)
	{
		// Sorting a copy leaves the caller's list in its old order.
		List<CardData3> list = new List<CardData3>(cardList);
		list.Sort(new Comparison<CardData3>(PopupCardSort.CompareCards));
		return list;
	}

	private static int CompareCards(CardData3 left, CardData3 right)
	{
		int result = 0;
		if (PopupCardSort.currentSortKey == PopupCardSort.SortKey.GetOrder)
		{
			// Newest cards come first; the gap is cut to whole seconds, so cards obtained 0.5 s
			// apart tie and fall to the CardId check.
			result = (int)(right.ObtainedTime - left.ObtainedTime).TotalSeconds;
		}
		else
		{
			// Higher values sort first: left 5 and right 3 give -2, so left goes first.
			result = PopupCardSort.GetSortValue(right) - PopupCardSort.GetSortValue(left);
		}
		if (result == 0)
		{
			// Ties fall back to ascending CardId, which makes the order repeatable.
			result = (int)(left.CardId - right.CardId);
		}
		return result;
	}

	private static int GetSortValue(CardData3 card)
	{
		switch (PopupCardSort.currentSortKey)
		{
		case PopupCardSort.SortKey.Rarity:
			return MasterTable<CardMaster>.Get(card.CardId.ToString()).CardRare;
		case PopupCardSort.SortKey.Lv:
			return card.Level;
		case PopupCardSort.SortKey.Friendship:
			return Mathf.FloorToInt(card.PersonalValueTotal);
		case PopupCardSort.SortKey.HP:
			return card.Hp;
		case PopupCardSort.SortKey.ATK:
			return card.Atk;
		case PopupCardSort.SortKey.DEF:
			return card.Def;
		case PopupCardSort.SortKey.SPD:
			return card.Spd;
		case PopupCardSort.SortKey.Busho:
			// The value is negated so that the descending order gives ascending CardId.
			return -(int)card.CardId;
		default:
			Debug.LogError("nothing tag");
			return 0;
		}
	}

	private enum SortKey
	{
		Rarity,
		Lv,
		Friendship,
		HP,
		ATK,
		DEF,
		SPD,
		GetOrder,
		Busho
	}
}
