/*
 * Coroutine that fills one ranking row: it waits out any pending request, requests the next or
 * previous page when the row lies past either end of the loaded list, and otherwise binds the row
 * to its entry.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// 累積ランキングメニュー.
/// </summary>
public partial class MenuRanking : BaseMenu
{
	private IEnumerator AllItemInit(GameObject aObject, int aItemIndex)
	{
		if (aObject != null)
		{
			aObject.name = aItemIndex.ToString();
		}
		while (true)
		{
			// Polling once per frame keeps rows from issuing overlapping requests.
			if (isReqNow)
			{
				yield return null;
				continue;
			}

			if (isInitEnd && (m_UserDataList != null) && (m_UserDataList.Count > 0))
			{
				if (((aItemIndex >= m_UserDataList.Count)
					 && (m_UserDataList[m_UserDataList.Count - 1].Rank() < GetNowSort().UpIdRanking()))
					|| ((aItemIndex <= 0)
						&& ((m_UserDataList[0].Rank() - 1) > GetNowSort().DownIdRanking())))
				{
					ScreenManager.isReverse = false;
					// This is set before the request so other rows wait, and the callback clears
					// it.
					isReqNow = true;

					uint sRankNo = 0;
					if (aItemIndex <= 0)
					{
						sRankNo = ((m_UserDataList[1].Id() - APIRANKINGNUM) >= GetNowSort().DownLimitIdAt()) ? (m_UserDataList[0].CurRank - APIRANKINGNUM) : GetNowSort().FirstDownRequestId();
					}
					else if (aItemIndex >= m_UserDataList.Count)
					{
						// Forward paging starts one past the last loaded item number.
						sRankNo = m_UserDataList[m_UserDataList.Count - 1].ItemNo + 1;
					}
					RankingRequest(sRankNo, delegate(object aParam) { isReqNow = false; });

					yield break;
				}
			}

			// Rows 1 to Count - 1 get their data, flagged when it is the user's own ranking; other
			// rows are only shown.
			if (1 <= aItemIndex && (m_UserDataList.Count > aItemIndex))
			{
				if (aObject != null)
				{
					aObject.SetActive(true);
					aObject.GetComponent<MenuRankingItem>().Init(m_UserDataList[aItemIndex], m_UserDataList[aItemIndex].ItemNo == m_Data.MyRanking());
				}
			}
			else
			{
				if (aObject != null)
				{
					aObject.SetActive(true);
				}
			}

			yield break;
		}
	}
}
