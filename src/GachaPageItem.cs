/*
 * Drives one page of a gacha screen: Init fills the title, description, period, key visual, frame
 * and stone counts from a GachaData2, then wires the single and multi draw buttons. Pages whose
 * GachaType is 3 take their prizes from UnionGachaList, keep one emission result and one rate
 * popup per list entry, and let the player switch entries through a popup that calls back into
 * OnUnionChanged. The rate button fetches emission data from the server on first use and caches
 * it, so later clicks reopen the same popup without a new request. m_GachaType is assigned at the
 * end of Init, and the click handlers, the loaded callback and popup cleanup all branch on it, so
 * Init must run before any of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GachaPageItem : MonoBehaviour
{
	[SerializeField]
	private Text m_DescriptionTitleLbl;

	[SerializeField]
	private Text m_DescriptionLbl;

	[SerializeField]
	private Text m_PeriodLbl;

	[SerializeField]
	private Image m_DescriptionLeftArrowIcon;

	[SerializeField]
	private Image m_DescriptionRightArrowIcon;

	[SerializeField]
	private Image m_GachaFlameImg;

	[SerializeField]
	private Image m_GachaKeyVisualImg;

	[SerializeField]
	private GachaBtnItem m_SingleGachaBtnItem;

	[SerializeField]
	private GachaBtnItem m_MultiGachaBtnItem;

	[SerializeField]
	private GameObject m_GachaPeriodRoot;

	[SerializeField]
	private GameObject m_UnionChangeBtnObj;

	[SerializeField]
	private RectTransform m_GachaExplainInFlame;

	[SerializeField]
	private RectTransform m_GachaExplainOutFlame;

	[SerializeField]
	private Image m_UnionFlameImg;

	[SerializeField]
	private Text m_UnionNameLbl;

	[SerializeField]
	private GameObject m_DisChargeBtn;

	[SerializeField]
	private GameObject m_UnionDisChargeBtn;

	[SerializeField]
	private UnityUIAtlas m_GachaAtlas;

	[SerializeField]
	private Text m_BillingItemCountLbl;

	[SerializeField]
	private Text m_NotBillingItemCountLbl;

	/// <summary>
	/// Cleared only after a non-null emission response on the non-union path, so a failed or empty
	/// load leaves the next click requesting again.
	/// </summary>
	private bool m_NeedEmissionRequest = true;

	private ResponseParser m_EmissionInfo;

	private List<RemoteDataRecord> m_UnionGachaList;

	private bool m_IsDetailOpen;

	private GachaData2 m_GachaData;

	private string m_DetailUrl;

	private int m_UnionIndex;

	/// <summary>
	/// Zero marks "not captured yet": Init records the prefab's arrow positions once and resets to
	/// them on every later call, so offsets never accumulate.
	/// </summary>
	private Vector3 m_LeftArrowDefaultPos = Vector3.zero;

	private Vector3 m_RightArrowDefaultPos = Vector3.zero;

	private const string UnionFrameSpriteFormat = "gch_base_army_{0}";

	private const string GachaFrameSpriteFormat = "gch_frame_{0}";

	private uint m_GachaSetId;

	private int m_PrizeCount;

	private static readonly Vector3 DetailPopupTopLeft = new Vector3(-477.4f, 177.6f);

	private static readonly Vector3 DetailPopupBottomRight = new Vector3(477.6f, -185.1f);

	private const int ArrowOffsetPerChar = 12;

	private const int UnionExplainHeightShrink = 65;

	private const int UnionExplainPositionShift = 33;

	private const string PeriodFormat = "{0}〜{1}";

	private const string FrameColorPurple = "purple";

	private const string FramePaidOnly = "paid_only";

	private PopupGachaDisChargeList m_DisChargePopup;

	private int m_GachaType;

	private PopupGachaDisChargeList[] m_UnionDisChargePopups;

	private ResponseParser[] m_UnionEmissionInfos;

	/// <summary>
	/// The period row is hidden when StartTime equals default(DateTime), which is how an unset
	/// start is detected.
	/// </summary>
	private void SetupPeriod(GachaData2 gachaData)
	{
		if (gachaData.StartTime.CompareTo(new DateTime()) != 0)
		{
			string arg = NumberFormatter.FormatDateTime(gachaData.StartTime);
			string arg2 = NumberFormatter.FormatDateTime(gachaData.EndTime);
			m_PeriodLbl.text = string.Format(PeriodFormat, arg, arg2);
		}
		else
		{
			m_GachaPeriodRoot.SetActive(value: false);
		}
	}

	private void UpdateGachaPointCount()
	{
		// "#,0" gives grouped digits and no decimals, e.g. 12345 becomes "12,345" under a
		// comma-grouping culture.
		m_BillingItemCountLbl.text = UserSession.PaidStoneCount.ToString("#,0");
		m_NotBillingItemCountLbl.text = UserSession.FreeStoneCount.ToString("#,0");
	}

	public void Init(GachaData2 gachaData, Sprite keyVisual)
	{
		// Stored before the union setup below, because SetupUnionGacha reads its union list
		// through m_GachaData rather than through the parameter.
		m_GachaData = gachaData;
		m_DetailUrl = gachaData.DetailUrl;
		string text = string.Empty;
		if (gachaData.GachaType == 4)
		{
			m_DescriptionTitleLbl.text = gachaData.SubName;
			text = gachaData.SubName;
		}
		else
		{
			m_DescriptionTitleLbl.text = gachaData.DisplayName;
			text = gachaData.DisplayName;
		}
		if (m_LeftArrowDefaultPos == Vector3.zero)
		{
			m_LeftArrowDefaultPos = m_DescriptionLeftArrowIcon.transform.localPosition;
		}
		if (m_RightArrowDefaultPos == Vector3.zero)
		{
			m_RightArrowDefaultPos = m_DescriptionRightArrowIcon.transform.localPosition;
		}
		m_DescriptionLeftArrowIcon.transform.localPosition = m_LeftArrowDefaultPos;
		m_DescriptionRightArrowIcon.transform.localPosition = m_RightArrowDefaultPos;
		Vector3 localPosition = m_DescriptionLeftArrowIcon.transform.localPosition;
		Vector3 localPosition2 = m_DescriptionRightArrowIcon.transform.localPosition;
		// Arrows spread by 12 units per character beyond the first, e.g. a 5-character title moves
		// each arrow 48 units outward; an empty title moves both 12 units inward.
		localPosition.x -= (text.Length - 1) * ArrowOffsetPerChar;
		localPosition2.x += (text.Length - 1) * ArrowOffsetPerChar;
		m_DescriptionLeftArrowIcon.transform.localPosition = localPosition;
		m_DescriptionRightArrowIcon.transform.localPosition = localPosition2;
		m_DescriptionLbl.text = gachaData.Description;
		SetupPeriod(gachaData);
		ImageExtensions.SetSprite(m_GachaKeyVisualImg, keyVisual, true);
		SetupGachaFrame(gachaData);
		UpdateGachaPointCount();
		if (gachaData.GachaType == 3)
		{
			SetupUnionGacha(gachaData);
		}
		else
		{
			PopulateButtons(gachaData);
		}
		// Set last, so GachaType-dependent click handlers only see it once the buttons and union
		// arrays exist.
		m_GachaType = gachaData.GachaType;
	}

	private void PopulateButtons(GachaData2 gachaData)
	{
		// The multi button is shown only when MultiPrize's Value is a dictionary; otherwise null
		// is passed and SetupGachaButtons hides it.
		SetupGachaButtons(gachaData.SinglePrize, (gachaData.MultiPrize.Value as Dictionary<string, object>) != null ? gachaData.MultiPrize : null, gachaData.GachaType);
		// -1 is the union index handed to GachaManager.GachaCheck by these buttons' click
		// handlers.
		m_UnionIndex = -1;
		m_GachaSetId = gachaData.SinglePrize.GachaSetId;
		m_PrizeCount = gachaData.MultiPrize.PrizeCount;
	}

	private void RequestGachaEmissions()
	{
		Hashtable hashtable = new Hashtable();
		hashtable["userID"] = UserSession.CurrentSession;
		hashtable["gachaSetID"] = m_GachaSetId;
		// The response goes to OnGachaEmissionsLoaded; RetryWait, passed alongside it, just yields
		// one frame.
		Api.Request("gacha/gachaEmissions", hashtable, delegate(object response)
		{
			OnGachaEmissionsLoaded(response);
		}, RetryWait, true);
	}

	private void SetupUnionGacha(GachaData2 gachaData)
	{
		if (gachaData.UnionGachaList != null)
		{
			// Both arrays are indexed by m_UnionIndex, one slot per union entry, and fill lazily
			// as the player opens rates for each entry.
			m_UnionDisChargePopups = new PopupGachaDisChargeList[gachaData.UnionGachaList.Count];
			m_UnionEmissionInfos = new ResponseParser[gachaData.UnionGachaList.Count];
			m_UnionNameLbl.text = MasterTable<UnionMaster>.Get(gachaData.UnionGachaList[0].UnionId.ToString()).UnionName;
			m_UnionGachaList = gachaData.UnionGachaList;
			// m_UnionIndex is not set here, so the union path starts at its field default of 0,
			// matching entry 0 used throughout this block.
			m_GachaSetId = gachaData.UnionGachaList[0].SingleValue.GachaSetId;
			SetupGachaButtons(m_GachaData.UnionGachaList[0].SingleValue, (m_GachaData.UnionGachaList[0].MultiValue.Value as Dictionary<string, object>) != null ? m_GachaData.UnionGachaList[0].MultiValue : null, m_GachaData.GachaType);
			// Each explain frame is made 65 units shorter and raised 33, relative to its current
			// size and position, making room for the union name and change button.
			Vector2 sizeDelta = m_GachaExplainOutFlame.sizeDelta;
			sizeDelta.y -= UnionExplainHeightShrink;
			m_GachaExplainOutFlame.sizeDelta = sizeDelta;
			Vector3 localPosition = m_GachaExplainOutFlame.transform.localPosition;
			localPosition.y += UnionExplainPositionShift;
			m_GachaExplainOutFlame.transform.localPosition = localPosition;
			Vector2 sizeDelta2 = m_GachaExplainInFlame.sizeDelta;
			sizeDelta2.y -= UnionExplainHeightShrink;
			m_GachaExplainInFlame.sizeDelta = sizeDelta2;
			Vector3 localPosition2 = m_GachaExplainInFlame.transform.localPosition;
			localPosition2.y += UnionExplainPositionShift;
			m_GachaExplainInFlame.transform.localPosition = localPosition2;
			m_DisChargeBtn.SetActive(value: false);
			m_UnionDisChargeBtn.SetActive(value: true);
			m_UnionFlameImg.gameObject.SetActive(value: true);
			SetUnionFrameSprite(gachaData.UnionGachaList[0].UnionId);
			m_UnionChangeBtnObj.SetActive(value: true);
			m_PrizeCount = gachaData.UnionGachaList[0].MultiValue.PrizeCount;
		}
	}

	private void ShowDisChargeListPopup()
	{
		if (m_GachaType == 3)
		{
			// Nothing is shown until emission data for the current entry has arrived;
			// OnGachaEmissionsLoaded calls back here once it does.
			if (m_UnionEmissionInfos[m_UnionIndex] == null)
			{
				return;
			}
			// The first open creates the popup and keeps it; later opens reuse it with fresh data
			// via Open.
			if (m_UnionDisChargePopups[m_UnionIndex] == null)
			{
				m_UnionDisChargePopups[m_UnionIndex] = PopupManager.ShowPopupGachaDisChargeList(TextLocalizer.GetText(TextKeys.LODMCJCNBKC, string.Empty), m_UnionEmissionInfos[m_UnionIndex], m_PrizeCount);
			}
			else
			{
				m_UnionDisChargePopups[m_UnionIndex].Open(m_UnionEmissionInfos[m_UnionIndex]);
			}
		}
		else
		{
			if (m_EmissionInfo == null)
			{
				return;
			}
			if (m_DisChargePopup == null)
			{
				m_DisChargePopup = PopupManager.ShowPopupGachaDisChargeList(TextLocalizer.GetText(TextKeys.LODMCJCNBKC, string.Empty), m_EmissionInfo, m_PrizeCount);
			}
			else
			{
				m_DisChargePopup.Open(m_EmissionInfo);
			}
		}
	}

	public void GachaDetailOnClick()
	{
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(2u, false);
		string text = string.Empty;
		// Type 4 pages title the detail popup with SubName, matching what Init shows in the title
		// label.
		text = ((m_GachaData.GachaType != 4) ? m_GachaData.DisplayName : m_GachaData.SubName);
		// Toggles: the first click opens a webview popup and loads m_DetailUrl, a second click
		// deletes it; the popup's close callback also flips the flag back and turns the fade off.
		if (!m_IsDetailOpen)
		{
			m_IsDetailOpen = !m_IsDetailOpen;
			SingletonMonoBehaviour<WebviewManager>.Instance.CreatePopup(DetailPopupTopLeft, DetailPopupBottomRight, string.Format(TextLocalizer.GetText(TextKeys.PLGBNMKPJPM, string.Empty), text), GameConfig.WebviewCommonPrefabPath, null, delegate
			{
				m_IsDetailOpen = !m_IsDetailOpen;
				ScreenManager.FadeEnabled = false;
			});
			SingletonMonoBehaviour<WebviewManager>.Instance.DirectLoadUrl(m_DetailUrl, null);
		}
		else
		{
			m_IsDetailOpen = !m_IsDetailOpen;
			SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
		}
	}

	private void OnUnionChanged(int index)
	{
		if (m_GachaData.UnionGachaList != null)
		{
			m_UnionIndex = index;
			// Switches every union-dependent value at once, so the next draw, rate request and
			// rate popup all use entry index.
			m_UnionNameLbl.text = MasterTable<UnionMaster>.Get(m_GachaData.UnionGachaList[index].UnionId.ToString()).UnionName;
			SetUnionFrameSprite(m_GachaData.UnionGachaList[index].UnionId);
			SetupGachaButtons(m_GachaData.UnionGachaList[index].SingleValue, m_GachaData.UnionGachaList[index].MultiValue, m_GachaData.GachaType);
			m_GachaSetId = m_GachaData.UnionGachaList[index].SingleValue.GachaSetId;
			m_PrizeCount = m_GachaData.UnionGachaList[index].MultiValue.PrizeCount;
		}
	}

	public void DischargeRateOnClick()
	{
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(2u, false);
		if (m_GachaType == 3)
		{
			// A request is made only when this entry has neither a popup nor cached data;
			// otherwise the cached popup or data is shown.
			if (m_UnionDisChargePopups[m_UnionIndex] == null && m_UnionEmissionInfos[m_UnionIndex] == null)
			{
				RequestGachaEmissions();
			}
			else
			{
				ShowDisChargeListPopup();
			}
		}
		else if (m_NeedEmissionRequest)
		{
			RequestGachaEmissions();
		}
		else
		{
			ShowDisChargeListPopup();
		}
	}

	private IEnumerator RetryWait()
	{
		yield return null;
	}

	private void SetUnionFrameSprite(uint unionId)
	{
		// The sprite name embeds the union id, e.g. id 7 gives "gch_base_army_7".
		ImageExtensions.SetSpriteFromAtlas(m_UnionFlameImg, m_GachaAtlas, string.Format(UnionFrameSpriteFormat, unionId), false);
	}

	public void GachaBtnResourceUnload()
	{
		m_SingleGachaBtnItem.ItemResourceUnload();
		m_MultiGachaBtnItem.ItemResourceUnload();
	}

	public void DisChargePopupDelete()
	{
		if (m_GachaType == 3)
		{
			// Each existing popup first releases its thumbnail resources, then its object is
			// destroyed 0.1 seconds after that callback.
			for (int i = 0; i < m_UnionDisChargePopups.Length; i++)
			{
				if (m_UnionDisChargePopups[i] != null)
				{
					int index = i;
					m_UnionDisChargePopups[i].DisChargeThumnailResource(delegate
					{
						// The lambda captures a per-iteration copy of the index, so each callback
						// reads the slot it was made for.
						UnityEngine.Object.Destroy(m_UnionDisChargePopups[index].gameObject, 0.1f);
					});
				}
			}
		}
		else if (m_DisChargePopup != null)
		{
			m_DisChargePopup.DisChargeThumnailResource(delegate
			{
				UnityEngine.Object.Destroy(m_DisChargePopup.gameObject, 0.1f);
			});
		}
	}

	private void OnGachaEmissionsLoaded(object response)
	{
		if (response != null)
		{
			if (m_GachaType == 3)
			{
				// Stored under whichever entry is current when the response arrives.
				m_UnionEmissionInfos[m_UnionIndex] = new ResponseParser(response);
			}
			else
			{
				m_EmissionInfo = new ResponseParser(response);
				m_NeedEmissionRequest = false;
			}
			ShowDisChargeListPopup();
		}
	}

	public void OnUnionChangePopup()
	{
		SoundManager.PlaySE(2u, false);
		// The click sound still plays for pages with no union list; only the popup is skipped.
		if (m_UnionGachaList == null)
		{
			return;
		}
		// The popup receives the current index and reports the chosen one to OnUnionChanged.
		PopupManager.ShowPopupGachaUnionChange(TextLocalizer.GetText(TextKeys.FLLLEEOCJHF, string.Empty), m_UnionIndex, m_UnionGachaList, OnUnionChanged);
	}

	private void SetupGachaButtons(GachaData singlePrize, GachaData multiPrize, int gachaType)
	{
		// The click handlers capture the prize objects now but read m_UnionIndex only when
		// clicked, so they follow later union switches.
		m_SingleGachaBtnItem.Init(singlePrize, gachaType, delegate
		{
			GachaManager.GachaCheck(m_GachaData, singlePrize, m_UnionIndex, UpdateGachaPointCount);
		});
		if (multiPrize != null)
		{
			m_MultiGachaBtnItem.Init(multiPrize, gachaType, delegate
			{
				GachaManager.GachaCheck(m_GachaData, multiPrize, m_UnionIndex, UpdateGachaPointCount);
			});
		}
		else
		{
			// Without a multi prize the single button moves 135 units right and the multi button
			// is hidden.
			Vector3 localPosition = m_SingleGachaBtnItem.transform.localPosition;
			localPosition.x += 135f;
			m_SingleGachaBtnItem.transform.localPosition = localPosition;
			m_MultiGachaBtnItem.gameObject.SetActive(value: false);
		}
	}

	private void SetupGachaFrame(GachaData2 gachaData)
	{
		// Only types 2 and 5 swap the frame sprite, to "gch_frame_purple" and
		// "gch_frame_paid_only"; every other type keeps the image's existing sprite.
		switch (gachaData.GachaType)
		{
		case 2:
			ImageExtensions.SetSprite(m_GachaFlameImg, m_GachaAtlas.GetSprite(string.Format(GachaFrameSpriteFormat, FrameColorPurple)), false);
			break;
		case 5:
			ImageExtensions.SetSprite(m_GachaFlameImg, m_GachaAtlas.GetSprite(string.Format(GachaFrameSpriteFormat, FramePaidOnly)), false);
			break;
		}
	}
}
