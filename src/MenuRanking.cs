/*
 * Shows a paged, scrollable ranking for one event, limited to one record-ID band chosen from the
 * server's range options. Init fetches from record 1, and ApiSuccess wraps the reply in a
 * RankingListPage, keeps only entries inside the current band and builds the list. Each visible
 * list item runs a coroutine that binds its entry. Scrolling past either end fetches the
 * neighbouring page, which AddApiSuccess merges, or uses to replace the list if the server's
 * update time changed. The flags isReqNow and isInitEnd allow only one page request at a time, and
 * none before the list has finished initialising.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuRanking : BaseMenu
{
	[SerializeField]
	[Header("--タイトル")]
	private Text m_Title;
	[SerializeField] Text m_TitleRankStart;
	[SerializeField] Text m_TitleRankEnd;
	[SerializeField] GameObject m_TitleRankRoot;
	[SerializeField]
	[Header("--ランキングリスト")]
	private ItemListCreator m_List;
	[SerializeField]
	[Header("--ランキングリストアイテム")]
	private RectTransform m_ListItem;
	[SerializeField]
	[Header("")]
	private GameObject m_NotUserText;

	/// <summary>
	/// Cast to an int and used as the index into API_NAME, so it picks the endpoint for every
	/// request.
	/// </summary>
	private MenuCategory m_Type;
	private static readonly string[] API_NAME = { "eventRaid/ranking" , "Support" , "Etc" };
	private uint m_EventId;
	/// <summary>
	/// Latest page received; its Options give the band limits and its UserRecordId marks the
	/// player's own row.
	/// </summary>
	private RankingListPage m_Data;
	/// <summary>
	/// Merged entries in display order; list item number num shows entry num.
	/// </summary>
	private List<EventRaidRankingEntry> m_UserDataList = new List<EventRaidRankingEntry>();
	private bool isReqNow = false;
	private bool isInitEnd = false;

	private static readonly uint APIRANKINGNUM = 150;

	/// <summary>
	/// Index into m_Data.Options; 0 means the band containing the player's own record, resolved by
	/// GetNowSort.
	/// </summary>
	private int m_NowSelectIndex;

	private static readonly string TITLE_MENU = "coop_title";
	private static readonly string TITLE_RANKFORMAT = "coop_ranking_title";

	/// <summary>
	/// Restores the shared header and footer state that Init changed.
	/// </summary>
	void OnDestroy()
	{
		CommonUI.HideSp();
		CommonUI.ShowFooter();
		CommonUI.HideHome();
	}

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutD);
		CommonUI.ShowTitle(CommonUI.TitleKind.Battle, TextLocalizer.GetText(TITLE_MENU, string.Empty));
		CommonUI.ShowHome();

		m_Type = ParamReader.Lookup<MenuCategory>(hash, "type", MenuCategory.Coop);
		m_EventId = ParamReader.Lookup<uint>(hash, "id", 0);
		// With "cardStatus" present no ranking request is made here; only the fade-in runs.
		if (hash.ContainsKey("cardStatus"))
		{
			ScreenManager.FadeIn(() =>
			{
				ScreenManager.FadeEnabled = false;
			});
		}
		else
		{
			RankingRequest(1, (result) =>
			{
				ApiSuccess(result);
				ScreenManager.FadeIn(() =>
				{
					ScreenManager.FadeEnabled = false;
				});
			});
		}
		m_NowSelectIndex = 1;
	}

	private void RankingRequest(uint record, Action<object> endCall)
	{
		Hashtable ht = new Hashtable();
		ht["mstEventRaidID"] = m_EventId;
		ht["recordID"] = record;
		Api.Request(
			API_NAME[(int)m_Type],
			ht,
			endCall, null
		);
	}

	/// <summary>
	/// Appends rather than replaces, so callers that switch bands must clear m_UserDataList first,
	/// as OnTapSortButton does.
	/// </summary>
	private void ApiSuccess(object result)
	{
		m_Data = new RankingListPage(result);
		m_UserDataList.AddRange(RemoveOutOgRange(m_Data.RankingEntries).ToArray());
		m_List.Init(m_UserDataList.Count, m_ListItem, OnUpdate, () =>
		{
			isInitEnd = true;
		}, true);
		DispUpdate();
	}
	private void DispUpdate()
	{
		if (m_NowSelectIndex == 0)
		{
			m_Title.gameObject.SetActive(true);
			m_TitleRankRoot.SetActive(false);
		}
		else
		{
			m_Title.gameObject.SetActive(false);
			m_TitleRankRoot.SetActive(true);
			m_TitleRankStart.text = string.Format(TextLocalizer.GetText(TITLE_RANKFORMAT, string.Empty),m_Data.Options[m_NowSelectIndex].Start);
			m_TitleRankEnd.text = string.Format(TextLocalizer.GetText(TITLE_RANKFORMAT, string.Empty),m_Data.Options[m_NowSelectIndex].End);
		}

		m_NotUserText.SetActive( m_UserDataList == null || m_UserDataList.Count<= 0);
	}

	/// <summary>
	/// A changed LastUpdateTime means the ranking was recalculated, so the merged list is dropped
	/// and rebuilt from this page alone. Otherwise the new rows are merged onto the end that was
	/// scrolled.
	/// </summary>
	private void AddApiSuccess(object result, bool isUpper)
	{
		RankingListPage newData = new RankingListPage(result);
		if (newData.LastUpdateTime != m_Data.LastUpdateTime)
		{
			m_UserDataList.Clear();
			m_UserDataList = new List<EventRaidRankingEntry>();
			m_UserDataList = newData.RankingEntries;
			m_List.Init(m_UserDataList.Count, m_ListItem, OnUpdate,null, true);
		}
		else
		{
			if (newData.RankingEntries != null && newData.RankingEntries.Count != 0)
			{
				CombineList(isUpper, newData);
			}
			m_List.AddList(RemoveOutOgRange(newData.RankingEntries).Count, isUpper);
		}
		// m_Data is replaced only after merging, so the filtering above uses the previous page's
		// Options.
		m_Data = newData;
	}

	/// <summary>
	/// Trims the overlap before joining. For example, if the bottom RecordId is 300 and the new
	/// page starts at 298, range is 3 and the first three new entries are dropped. Moving up, a top
	/// of 400 and a new last entry of 402 also give 3, taken from the page's end.
	/// </summary>
	private void CombineList(bool isUpper, RankingListPage newData)
	{
		if (isUpper)
		{
			if (m_UserDataList[0].RecordId <= newData.RankingEntries[newData.RankingEntries.Count - 1].RecordId)
			{
				int range = (int)(newData.RankingEntries[newData.RankingEntries.Count - 1].RecordId - m_UserDataList[0].RecordId) + 1;
				newData.RankingEntries.RemoveRange(newData.RankingEntries.Count - range, range);
			}
			var tmpList = RemoveOutOgRange(newData.RankingEntries);
			tmpList.AddRange(m_UserDataList.ToArray());
			m_UserDataList = tmpList;
		}
		else
		{
			if (m_UserDataList[m_UserDataList.Count - 1].RecordId >= newData.RankingEntries[0].RecordId)
			{
				int range = (int)(m_UserDataList[m_UserDataList.Count - 1].RecordId - newData.RankingEntries[0].RecordId) + 1;
				newData.RankingEntries.RemoveRange(0, range);
			}
			m_UserDataList.AddRange(RemoveOutOgRange(newData.RankingEntries).ToArray());
		}
	}

	// ランキング用
	public void OnUpdate(int num, GameObject obj)
	{
		StartCoroutine(OnUpDateCoro(num, obj));
	}
	IEnumerator OnUpDateCoro(int num, GameObject obj)
	{
		if (obj != null)
		{
			obj.name = num.ToString();
		}
		while (true)
		{
			if (isReqNow == false)
			{
				//下側に突破したか
				if (isInitEnd && m_UserDataList != null && m_UserDataList.Count > 0)
				{
					// Loads more when the item is past the bottom while the band's End is not yet
					// reached, or at or above the top while records above remain. Start is
					// compared against the top RecordId minus 1 for this.
					if ((m_UserDataList.Count <= num
					     && m_UserDataList[m_UserDataList.Count - 1].RecordId < GetNowSort().End)
					    || (0 >= num && m_UserDataList[0].RecordId - 1 > GetNowSort().Start))
					{
						ScreenManager.FadeEnabled = true;
						isReqNow = true;
						uint recordID;
						//取得方法を切り替え
						if (num <= 0)
						{
							 // Moving up requests a page of APIRANKINGNUM (150) records ending
							 // just above the current top. Example: band Start 1, top RecordId 400
							 // gives request 250. The check adds to Start instead of subtracting
							 // from the unsigned RecordId, so nothing wraps; when fewer than 150
							 // records lie above the top, Start is used instead.
							 recordID = m_UserDataList[0].RecordId > GetNowSort().Start + APIRANKINGNUM ? 
								m_UserDataList[0].RecordId - APIRANKINGNUM : GetNowSort().Start;
						}
						else
						{
							// Moving down continues from the record just after the current bottom.
							recordID = m_UserDataList[m_UserDataList.Count - 1].RecordId + 1;
						}
						RankingRequest(recordID, (result) =>
						{
							AddApiSuccess(result, num <= 0);
							ScreenManager.FadeIn(() => ScreenManager.FadeEnabled = false);
							isReqNow = false;
						});
						// The item is left unbound here; the list is refreshed by AddApiSuccess
						// once the page arrives.
						yield break;
					}
				}
				// Indexes outside the loaded entries are hidden. The player's own row is flagged
				// by matching UserRecordId.
				if (0 <= num && m_UserDataList.Count > num)
				{
					if (obj != null)
					{
						obj.SetActive(true);
						obj.GetComponent<MenuRankingItem>()
							.Init(m_UserDataList[num], (m_UserDataList[num].RecordId == m_Data.UserRecordId));
					}
				}
				else
				{
					if (obj != null)
						obj.SetActive(false);
				}
				break;
			}
			yield return null;
		}
	}

	//ソートを元に保存するリストを整形する
	private List<EventRaidRankingEntry> RemoveOutOgRange(List<EventRaidRankingEntry> _dataList)
	{
		List<EventRaidRankingEntry> tmpCoopRankingDataList = new List<EventRaidRankingEntry>();
		for (int i = 0; i < _dataList.Count; i++)
		{
			if (_dataList[i].RecordId >= (GetNowSort().Start) &&
			    _dataList[i].RecordId <= (GetNowSort().End))
			{
				tmpCoopRankingDataList.Add(_dataList[i]);
			}
		}
		return tmpCoopRankingDataList;
	}

	/// <summary>
	/// With index 0, scans every option and returns the last band whose Start..End contains the
	/// player's record. If none matches, option 0 itself is returned.
	/// </summary>
	private RangeSettingRecord GetNowSort()
	{
		int checkIndex = m_NowSelectIndex;
		if (m_NowSelectIndex == 0)
		{
			for (int i = 0; i < m_Data.Options.Count; i++)
			{
				if (m_Data.Options[i].Start <= m_Data.UserRecordId && m_Data.UserRecordId <= m_Data.Options[i].End)
					checkIndex = i;
			}
		}
		return m_Data.Options[checkIndex];
	}

	public void OnClickSort()
	{
		SoundManager.PlaySE(1);
		PopupManager.ShowPopupRankingSort(m_Data, m_NowSelectIndex, OnTapSortButton);
	}

	/// <summary>
	/// Clears the merged list and refetches from the chosen band's Start. isInitEnd is reset so
	/// scrolling cannot trigger paging until the rebuilt list reports it has finished initialising.
	/// </summary>
	private void OnTapSortButton(int _num)
	{
		m_NowSelectIndex = _num;
		m_UserDataList.Clear();
		m_UserDataList = new List<EventRaidRankingEntry>();
		Hashtable ht = new Hashtable();
		ht["mstEventRaidID"] = m_EventId;
		ht["recordID"] = m_Data.Options[_num].Start;
		Api.Request(
			API_NAME[(int)m_Type],
			ht,
			(result) =>
			{
				isInitEnd = false;
				ApiSuccess(result);
			},
			null
		);
	}

	protected override void OnBack()
	{
		base.OnBack();
		ScreenManager.FadeEnabled = true;
		var data = new Dictionary<string, object>();
		// The event id is passed back so the battle-select menu reopens on the same event.
		data["id"] = m_EventId;
		ScreenManager.FadeOut(() =>
		{
			UnitySceneManager.LoadMenu(SceneId.MenuEventBattleSelect, data, false);
		});
	}
}
