/*
 * Lists event stories so their downloaded voice files can be deleted one event at a time or all at
 * once. Init requests the event list, keeps the raw record set and shows the filtered result in
 * the banner list. Each banner's callback deletes that event's voices. Sorting reverses the shown
 * list, and filtering rebuilds it from the stored record set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EventStoryVoiceMenu : BaseMenu
{
	[Header("--イベント一覧")]
	[SerializeField]
	private EventStoryBannerList m_EventItemList;

	[Header("--ソート順ボタンアイコン")]
	[SerializeField]
	private RectTransform m_SortOrderIcon;

	[Header("--表示物がない時の表示物")]
	[SerializeField]
	private GameObject m_EmptyObj;

	private RecordSet m_CurrentFilterInfo;

	private List<EventRecord> m_PackCategoryAllList;

	/// <summary>
	/// The sort direction is kept only in the icon's rotation. A positive rotation reads as
	/// descending, and the setter writes 1 or -1.
	/// </summary>
	private bool isSortDescending
	{
		get
		{
			return CollectionUtil.GetIconRotation(m_SortOrderIcon) > 0f;
		}
		set
		{
			CollectionUtil.SetIconRotation(m_SortOrderIcon, value ? 1 : -1);
		}
	}

	public override void Init(Dictionary<string, object> param)
	{
		base.Init(param);
		CommonUI.ShowTitle(CommonUI.TitleKind.Story, TextLocalizer.GetText(TextCategory.Menu, "eventstory_title", string.Empty));
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowHome();
		Hashtable hashtable = new Hashtable();
		hashtable["userID"] = UserSession.CurrentSession;
		// Both fields stay null until this callback runs, so sorting, filtering and deleting all
		// need the request to have returned first.
		Api.Request("story/eventList", hashtable, delegate(object ret)
		{
			m_CurrentFilterInfo = new RecordSet(ret);
			m_PackCategoryAllList = PopupSelectPeriod.Filtering(m_CurrentFilterInfo);
			m_EmptyObj.SetActive(m_PackCategoryAllList.Count == 0);
			m_EventItemList.Init(m_PackCategoryAllList, delegate(EventRecord item)
			{
				DeleteEventVoice(item);
			}, delegate
			{
				// The first build fades the screen in, while later rebuilds set FadeEnabled on and
				// then off around the rebuild.
				ScreenManager.FadeIn((Action)null);
			});
		}, (Func<IEnumerator>)null);
	}

	private void DeleteEventVoice(EventRecord item)
	{
		string s = item.Id.ToString();
		string caption = string.Format(TextLocalizer.GetText(TextCategory.Menu, "voice_event", string.Empty), item.EventName);
		// A single path, "event/" plus the event's Id, is passed, and the caption inserts the
		// event name into the localized format.
		StartCoroutine(VoiceFileUtility.DeleteVoicesCoroutine(caption, null, new string[1]
		{
			"event/" + s
		}));
	}

	private void Filtering()
	{
		// The list is rebuilt from the stored record set, not from the list currently shown.
		m_PackCategoryAllList = PopupSelectPeriod.Filtering(m_CurrentFilterInfo);
		ScreenManager.FadeEnabled = true;
		m_EventItemList.Init(m_PackCategoryAllList, delegate(EventRecord data)
		{
			DeleteEventVoice(data);
		}, delegate
		{
			ScreenManager.FadeEnabled = false;
		});
		m_EmptyObj.SetActive(m_PackCategoryAllList.Count == 0);
	}

	public void OnClickSort()
	{
		SoundManager.PlaySE(8u, false);
		List<EventRecord> list = new List<EventRecord>();
		// The list is copied backwards, so [A,B,C] becomes [C,B,A], and the icon flips with it.
		for (int num = m_PackCategoryAllList.Count - 1; num >= 0; num--)
		{
			list.Add(m_PackCategoryAllList[num]);
		}
		m_PackCategoryAllList = list;
		ScreenManager.FadeEnabled = true;
		m_EventItemList.Init(m_PackCategoryAllList, delegate(EventRecord data)
		{
			DeleteEventVoice(data);
		}, delegate
		{
			ScreenManager.FadeEnabled = false;
		});
		isSortDescending = !isSortDescending;
	}

	public void OnClickFilter()
	{
		SoundManager.PlaySE(2u, false);
		PopupManager.ShowPopupSelectPeriod(TextLocalizer.GetText(TextCategory.Menu, "common_filter", string.Empty), m_CurrentFilterInfo.Filters, delegate
		{
			Filtering();
		});
	}

	public void OnAllDelete()
	{
		SoundManager.PlaySE(2u, false);
		// Only events shown under the current filter are included, and an empty list gives an
		// empty path array.
		string[] array = new string[m_PackCategoryAllList.Count];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = "event/" + m_PackCategoryAllList[i].Id;
		}
		StartCoroutine(VoiceFileUtility.DeleteVoicesCoroutine(TextLocalizer.GetText(TextCategory.Menu, "voice_all_event", string.Empty), null, array));
	}

	protected override void OnBack()
	{
		base.OnBack();
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(SceneId.VoiceManageMenu, null, false);
		});
	}
}
