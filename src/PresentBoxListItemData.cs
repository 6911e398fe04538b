/*
 * Holds the display values for one present box list row. The Set coroutine fills count, message
 * and a localized date from a DataItem, then loads the reward's name and icon through a callback;
 * UnloadSprite later releases the sprite id recorded there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PresentBoxListItemData
{
	private const string TEXT_DATE_FORMAT = "menu_prebox_date_recieved";
	private const string TEXT_LIMIT_FORMAT = "option_itemlist_date_limit";

	public UnityEngine.Sprite sprIcon { get; private set; }

	public string txtName { get; private set; }
	public string txtCount { get; private set; }
	public string txtMassage { get; private set; }
	public string txtDate { get; private set; }
	public GameConfig.ResourceCategory ePresentType { get; private set; }
	public System.Action<uint>	btnAction	{ get; private set; }

	public uint presetnId { get; private set; }
	public ulong m_ulSpriteId = 0;

	public IEnumerator Set(DataItem data, System.Action<uint> btn, MonoBehaviour mono, UnityUIAtlas atlas, PresentBoxList.ListMode eListMode)
	{
		btnAction = btn;

		txtCount = data.RewardCount.ToString();
		txtMassage = data.Message;

		string sDateText = string.Empty;
		// Only history and look modes pick a text key; other modes keep it empty.
		if (eListMode == PresentBoxList.ListMode.eHistory)
		{
			sDateText = TEXT_DATE_FORMAT;
		}
		else if (eListMode == PresentBoxList.ListMode.eLook)
		{
			sDateText = TEXT_LIMIT_FORMAT;
		}

		// The localized format gets DateColor as argument 0 and Date as argument 1.
		txtDate = string.Format(TextLocalizer.GetText(sDateText, string.Empty), data.DateColor, data.Date);

		presetnId = data.Id;
		ePresentType = (GameConfig.ResourceCategory)data.RewardType;

		// Name, sprite id and icon are assigned only when this callback runs, so callers must wait
		// for the coroutine before reading them.
		yield return UserSession.LoadRewardResource(ePresentType, data.RewardTypeValue, delegate(string name, ulong id, UnityEngine.Sprite spr)
		{
			txtName = name;
			m_ulSpriteId = id;
			sprIcon = spr;
		});
	}

	public void UnloadSprite()
	{
		// Uses the id stored by Set's callback; before that callback runs it is still 0.
		SpriteLoader.ReleaseResource(this.m_ulSpriteId);
	}
}
