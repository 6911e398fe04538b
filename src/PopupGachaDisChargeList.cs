/*
 * Builds and tears down a popup that lists gacha emission rates and reward items. Both Open
 * overloads raise the loading count, silence the scroll sound and start an enumerator object built
 * from the response. Rows can be filled by left and right enumerators whose handles sit in fields.
 * Each item clone goes into allItems and into one column list, and StartRowCoroutinesFromSecond
 * restarts a column from its saved LayoutState.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupGachaDisChargeList : PopupBase
{
	/// <summary>
	/// Prefab templates, each cloned with Instantiate under m_RootContent: the item template once
	/// per reward entry, the decision list item once per BuildRateLabels call.
	/// </summary>
	[SerializeField]
	private GachaDisChargeRareTypeListItem m_GachaDisChargeRareTypeItem;

	[SerializeField]
	private GachaDisChargeRareItem m_GachaDisChargeRareItem;

	[SerializeField]
	private GachaDisChargeItem m_GachaDisChargeItem;

	[SerializeField]
	private GachaDisChargeTitleItem m_GachaDisChargeTitleItem;

	[SerializeField]
	private GachaDisChargeExplain m_GachaBottomExplainItem;

	[SerializeField]
	private GachaDecisionDisChargeRareTypeListItem m_GachaDecisionDisChargeRareTypeListItem;

	[SerializeField]
	private Transform m_RootContent;

	[SerializeField]
	private UtilScrollRectSe m_ScrollRectSe;

	[SerializeField]
	private ScrollRect m_ScrollRect;

	/// <summary>
	/// Holds only the last left-row enumerator started; each start overwrites it.
	/// </summary>
	private IEnumerator firstCoroutine;

	private IEnumerator rightRowCoroutine;

	/// <summary>
	/// When true, StartRowCoroutinesFromSecond also restarts the right column.
	/// </summary>
	private bool isDualColumn;

	private string pendingKey;

	private const int DefaultRowCount = 5;

	/// <summary>
	/// Saved cursors whose ItemIndex, ItemCount and FocusIndex are passed back into the row
	/// enumerators to resume a column.
	/// </summary>
	private LayoutState firstCursor;

	private LayoutState rightLayout;

	/// <summary>
	/// Gets every item clone, whichever column list it also joins.
	/// </summary>
	private List<GachaDisChargeItem> allItems = new List<GachaDisChargeItem>();

	private List<ulong> thumbnailIds = new List<ulong>();

	private List<GachaDisChargeItem> rightItems = new List<GachaDisChargeItem>();

	private List<GachaDisChargeItem> firstColumnItems = new List<GachaDisChargeItem>();

	public void DisChargeThumnailResource(Action action)
	{
		for (int i = 0; i < thumbnailIds.Count; i++)
		{
			// Zero ids are skipped and never passed to SpriteLoader.
			if (thumbnailIds[i] != 0)
			{
				SpriteLoader.ReleaseResource(thumbnailIds[i]);
			}
		}
		// The callback runs once, after every thumbnail has been released.
		if (action != null)
		{
			action();
		}
	}

	[DebuggerHidden]
	private IEnumerator LeftRowRoutineTracked(List<EmissionTable> itemList, int itemIndex = 0, int itemCount = 0, int phase = 0)
	{
		// With the default arguments the enumerator starts at phase 0, item 0.
		return new LeftRowState
		{
			Phase = phase,
			ItemIndex = itemIndex,
			Items = itemList,
			ItemCount = itemCount,
			Owner = this
		};
	}

	[DebuggerHidden]
	private IEnumerator KeyedOpenRoutineTracked(string explainText, ResponseParser data, int gachaSlot)
	{
		return new ItemBuildEnumerator
		{
			DischargeGroups = data,
			ExplainText = explainText,
			Owner = this
		};
	}

	[DebuggerHidden]
	private IEnumerator OpenWithDataRoutine(ResponseParser data)
	{
		return new OpenDischargeSequence
		{
			Data = data,
			Owner = this
		};
	}

	private void StartLeftRowRoutine(ResponseParser data)
	{
		firstCoroutine = LeftRowRoutineTracked(data.Emissions, 0, 0, 0);
		StartCoroutine(firstCoroutine);
	}

	[DebuggerHidden]
	private IEnumerator RightRowRoutineTracked(List<EmissionTable> itemList, int itemIndex = 0, int itemCount = 0, int phase = 0)
	{
		return new ItemSetEnumerator
		{
			Phase = phase,
			ItemIndex = itemIndex,
			Items = itemList,
			ItemCount = itemCount,
			Owner = this
		};
	}

	/// <summary>
	/// A column restarts only while items remain past its focus: with FocusIndex 2 and five items,
	/// 3 &lt; 5 restarts it, but FocusIndex 4 gives 5 &lt; 5 and nothing starts. In dual mode the
	/// right column is checked first, and both columns can start.
	/// </summary>
	private void StartRowCoroutinesFromSecond(ResponseParser data)
	{
		if (isDualColumn)
		{
			if (rightLayout.FocusIndex + 1 < rightItems.Count)
			{
				rightRowCoroutine = RightRowRoutineTracked(data.DecisionEmissions, rightLayout.ItemIndex, rightLayout.ItemCount, rightLayout.FocusIndex);
				StartCoroutine(rightRowCoroutine);
			}
			if (firstCursor.FocusIndex + 1 < firstColumnItems.Count)
			{
				firstCoroutine = LeftRowRoutineTracked(data.Emissions, firstCursor.ItemIndex, firstCursor.ItemCount, firstCursor.FocusIndex);
				StartCoroutine(firstCoroutine);
			}
		}
		else if (firstCursor.FocusIndex + 1 < firstColumnItems.Count)
		{
			firstCoroutine = LeftRowRoutineTracked(data.Emissions, firstCursor.ItemIndex, firstCursor.ItemCount, firstCursor.FocusIndex);
			StartCoroutine(firstCoroutine);
		}
	}

	private void BuildRateLabels(ResponseParser data)
	{
		// Passing false keeps the clone's local layout values under m_RootContent.
		GachaDecisionDisChargeRareTypeListItem gachaDecisionDisChargeRareTypeListItem = UnityEngine.Object.Instantiate(m_GachaDecisionDisChargeRareTypeListItem, m_RootContent, false);
		gachaDecisionDisChargeRareTypeListItem.DecisionInit();
		gachaDecisionDisChargeRareTypeListItem.Init();
		gachaDecisionDisChargeRareTypeListItem.SetExplain(TextLocalizer.GetText(TextKeys.DecisionMessage, string.Empty));
		// One label call per table entry, decision rates first and then normal rates, so a
		// repeated Rare value calls the setter again.
		for (int k = 0; k < data.DecisionEmissions.Count; k++)
		{
			EmissionTable gachaItems = data.DecisionEmissions[k];
			gachaDecisionDisChargeRareTypeListItem.SetDecisionRateLbl(gachaItems.Rare, gachaItems.RareRate);
		}
		for (int l = 0; l < data.Emissions.Count; l++)
		{
			EmissionTable gachaItems2 = data.Emissions[l];
			gachaDecisionDisChargeRareTypeListItem.SetNormalRateLbl(gachaItems2.Rare, gachaItems2.RareRate);
		}
	}

	public void Open(ResponseParser data)
	{
		// The loading count is raised before the open sequence is started.
		ScreenManager.LoadingAddCount();
		// Scroll sound is turned off before the open sequence starts.
		m_ScrollRectSe.SeAllowed = false;
		StartCoroutine(OpenWithDataRoutine(data));
	}

	private void StartRightRowRoutine(ResponseParser data)
	{
		rightRowCoroutine = RightRowRoutineTracked(data.DecisionEmissions, 0, 0, 0);
		StartCoroutine(rightRowCoroutine);
	}

	public void Open(string explainText, ResponseParser data, int gachaSlot)
	{
		ScreenManager.LoadingAddCount();
		m_ScrollRectSe.SeAllowed = false;
		// The text is kept in pendingKey and also handed to the enumerator.
		pendingKey = explainText;
		StartCoroutine(KeyedOpenRoutineTracked(pendingKey, data, gachaSlot));
	}

	[DebuggerHidden]
	private IEnumerator CloseRoutine()
	{
		return new CloseState
		{
			Owner = this
		};
	}

	/// <summary>
	/// Normal entries go to the first column and every other kind to the right column. Each entry
	/// gets its own clone built from RewardValue and CardRate, and an empty list adds nothing.
	/// </summary>
	private void AddItemsToLayoutInitAlt(ItemKind kind, List<RewardEntry> itemList)
	{
		for (int i = 0; i < itemList.Count; i++)
		{
			GachaDisChargeItem tmp = UnityEngine.Object.Instantiate(m_GachaDisChargeItem, m_RootContent, false);
			tmp.Init(itemList[i].RewardValue, itemList[i].CardRate);
			if (kind == ItemKind.Normal)
			{
				firstColumnItems.Add(tmp);
			}
			else
			{
				rightItems.Add(tmp);
			}
			allItems.Add(tmp);
		}
	}

	public void ClosePopup()
	{
		// Closing, like opening, raises the loading count before its sequence starts.
		ScreenManager.LoadingAddCount();
		StartCoroutine(CloseRoutine());
	}

	[DebuggerHidden]
	private IEnumerator WaitRoutineTracked()
	{
		// The returned sequence is only created here; it runs only once a caller passes it to
		// StartCoroutine.
		return new ChildToggleSequence
		{
			Owner = this
		};
	}
}
