/*
 * Shows a list of friends to pick as raid helpers and passes the chosen index to the caller's
 * callback. Each list item closes the popup on select or cancel, and button-group clicks also
 * select and close. Scroll sound effects stay off until OpenEnd turns them on, and are turned off
 * again before a selection or OnEnter sound.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PopupRaidHelpSelect : PopupBase
{
	private static readonly string TitleTextKey = "common_help_select";
	public void Open(List<FriendUser> friends, Dictionary<uint, Sprite> sprites, Action<int> onSelect)
	{
		m_ScrollRectSe.SeAllowed = false;
		selectCallback = onSelect;
		// The same index chooses the friend for an item and is the value that item passes back on
		// selection.
		m_List.Init(friends.Count, m_ListItem, delegate(int index, GameObject item)
		{
			Sprite sprite = null;
			// The icon is looked up by the first entry of the deck's CardIds; when that key is
			// absent the item gets a null sprite.
			if (sprites.ContainsKey(friends[index].DeckData.CardIds[0]))
			{
				sprite = sprites[friends[index].DeckData.CardIds[0]];
			}
			item.GetComponent<MenuCoopRaidHelpItem>().Init(friends[index], sprite, index, delegate(int selected)
			{
				OnSelectHelp(selected);
				Close();
			}, delegate
			{
				Close();
			});
		}, delegate
		{
			ButtonGroup.onClickEvent += delegate(int selected)
			{
				OnSelectHelp(selected);
				Close();
			};
			ButtonGroup.ResetChildReference();
			base.gameObject.SetActive(true);
			Open(TextLocalizer.GetText(PopupRaidHelpSelect.TitleTextKey, string.Empty), delegate
			{
				OnEnter();
			});
		}, true);
	}
	[SerializeField]
	private ItemListCreator m_List;
	[SerializeField]
	private RectTransform m_ListItem;
	[SerializeField]
	private UtilScrollRectSe m_ScrollRectSe;
	/// <summary>
	/// A null callback still lets a selection play its sound and close the popup.
	/// </summary>
	private Action<int> selectCallback;
	private void OnSelectHelp(int index)
	{
		m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(2u, false);
		if (selectCallback != null)
		{
			selectCallback(index);
		}
	}
	public override void OpenEnd()
	{
		base.OpenEnd();
		// Scroll sounds turn on only here, after opening has finished.
		m_ScrollRectSe.SeAllowed = true;
	}
	public PopupRaidHelpSelect()
	{
	}
	public void OnEnter()
	{
		m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(2u, false);
		Close();
	}
}
