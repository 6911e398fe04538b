/*
 * Coroutine that fills the popup's rate list. Non-empty decision emissions switch it to a
 * dual-column layout with a decision section, framed by two title items, ahead of the normal
 * tiers. Each tier adds a rare header and its items, then waits a frame. Afterwards it starts the
 * row routines, appends the bottom explanation, activates the object and opens the popup.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class PopupGachaDisChargeList : PopupBase
{
	private IEnumerator ModeCreateAsync(ResponseParser data)
	{
		this.Closed += this.HideAllChildren;
		yield return null;
		// True only when DecisionEmissions is non-null with at least one entry; null or empty
		// gives the single-column path.
		bool flag = false;
		if (data.DecisionEmissions != null && data.DecisionEmissions.Count != 0)
		{
			flag = true;
		}
		this.isDualColumn = flag;
		// rightLayout is reset only in dual-column mode.
		this.firstCursor = default(PopupGachaDisChargeList.LayoutState);
		if (flag)
		{
			this.rightLayout = default(PopupGachaDisChargeList.LayoutState);
			this.BuildRateLabels(data);
		}
		else
		{
			this.SpawnRareTypeList(data);
		}
		if (flag)
		{
			GachaDisChargeTitleItem gachaDisChargeTitleItem = UnityEngine.Object.Instantiate<GachaDisChargeTitleItem>(this.m_GachaDisChargeTitleItem, this.m_RootContent, false);
			gachaDisChargeTitleItem.Init(TextLocalizer.GetText(TextKeys.DOJPPBEDNPM, string.Empty));
		}
		if (flag)
		{
			for (int i = 0; i < data.DecisionEmissions.Count; i++)
			{
				GachaDisChargeRareItem inst = UnityEngine.Object.Instantiate<GachaDisChargeRareItem>(this.m_GachaDisChargeRareItem, this.m_RootContent, false);
				EmissionTable emissionTable = data.DecisionEmissions[i];
				string name = FriendTypeText.BPKFDEHLGPL(emissionTable.Rare);
				inst.Init(name, emissionTable.Rare, emissionTable.RareRate);
				this.AddItemsToLayoutInitAlt(PopupGachaDisChargeList.ItemKind.Decision, emissionTable.Emissions);
				yield return null;
			}
			GachaDisChargeTitleItem gachaDisChargeTitleItem2 = UnityEngine.Object.Instantiate<GachaDisChargeTitleItem>(this.m_GachaDisChargeTitleItem, this.m_RootContent, false);
			gachaDisChargeTitleItem2.Init(TextLocalizer.GetText(TextKeys.BBNHAPODGCB, string.Empty));
		}
		// Emissions has no null check, so it must be non-null here.
		for (int j = 0; j < data.Emissions.Count; j++)
		{
			GachaDisChargeRareItem inst2 = UnityEngine.Object.Instantiate<GachaDisChargeRareItem>(this.m_GachaDisChargeRareItem, this.m_RootContent, false);
			EmissionTable emissionTable2 = data.Emissions[j];
			string name2 = FriendTypeText.BPKFDEHLGPL(emissionTable2.Rare);
			inst2.Init(name2, emissionTable2.Rare, emissionTable2.RareRate);
			this.AddItemsToLayoutInitAlt(PopupGachaDisChargeList.ItemKind.Normal, emissionTable2.Emissions);
			yield return null;
		}
		if (flag)
		{
			// In dual-column mode the right routine starts before the left one.
			this.StartRightRowRoutine(data);
			this.StartLeftRowRoutine(data);
		}
		else
		{
			this.StartLeftRowRoutine(data);
		}
		GachaDisChargeExplain gachaDisChargeExplain = UnityEngine.Object.Instantiate<GachaDisChargeExplain>(this.m_GachaBottomExplainItem, this.m_RootContent, false);
		gachaDisChargeExplain.Init(TextLocalizer.GetText(TextKeys.LMMOIDAELCJ, string.Empty));
		// explainText stays null and is passed to Open unchanged.
		string explainText = null;
		ScreenManager.FadeEnabled = true;
		ScreenManager.LoadingSubCount();
		this.gameObject.SetActive(true);
		// One frame passes between activation and Open.
		yield return null;
		this.Open(explainText, new Action(this.ClosePopup));
		yield break;
	}
}
