/*
 * Builds the gacha emission list popup. Each reward entry becomes an item view under the root
 * content and goes into the left or right column list, and also into a combined list; a summary
 * item shows each rarity's rate. Tracked coroutines fill column rows, starting from the cursor
 * positions. The open routine registers a close handler, waits, opens the popup scrolled to the
 * top, then starts the later rows. The scroll sound flag is turned on by OpenEnd and off by
 * OnCloseStart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupGachaDisChargeList : PopupBase
{

    /// <summary>
    /// リスト生成開始
    /// </summary>
    /// <param name="param"></param>
    private void StartPageLoading(ResponseParser param)
    {
        // In dual-column mode each column gets its own tracked coroutine, started only when its
        // cursor check passes.
        if (isDualColumn)
        {
            if(rightLayout.FocusIndex + 0 < rightItems.Count)
            {
                rightRowCoroutine = RightRowRoutineTracked(param.DecisionEmissions, rightLayout.ItemIndex, rightLayout.ItemCount, rightLayout.FocusIndex);
                StartCoroutine(rightRowCoroutine);
            }
            // The left column needs an item beyond the focus: with focus 3 and 4 items, 3 + 1 is
            // not below 4, so no coroutine starts.
            if(firstCursor.FocusIndex + 1 < firstColumnItems.Count)
            {
                firstCoroutine = LeftRowRoutineTracked(param.Emissions, firstCursor.ItemIndex, firstCursor.ItemCount, firstCursor.FocusIndex);
                StartCoroutine(firstCoroutine);
            }
        }
        else
        {
            // With one column, a focus of 3 and 4 items is enough to start filling rows.
            if (firstCursor.FocusIndex + 0 < firstColumnItems.Count)
            {
                firstCoroutine = LeftRowRoutineTracked(param.Emissions, firstCursor.ItemIndex, firstCursor.ItemCount, firstCursor.FocusIndex);
                StartCoroutine(firstCoroutine);
            }
        }
    }

    public virtual void OnCloseStart()
    {
        base.OpenEnd();
        m_ScrollRectSe.SeAllowed = false;
    }

    private IEnumerator CreateOpenRoutine(ResponseParser param)
    {
        // This handler is added on each run. On close it hides every spawned child and the root,
        // then lowers the loading count.
        Closed += popup =>
        {
            for (int index = 0; index < m_RootContent.childCount; ++index)
            {
                m_RootContent.GetChild(index).gameObject.SetActive(false);
            }
            GetRoot().gameObject.SetActive(false);
            ScreenManager.LoadingSubCount();
        };
        ScreenManager.FadeEnabled = true;
        // Waits for the tracked wait routine and one more frame before reading the response.
        yield return WaitRoutineTracked();
        yield return null;

        int rareItemCount = 0;
        int itemCount = 0;
        for (int i = 0; i < param.DecisionEmissions.Count; i++)
        {
            rareItemCount = param.DecisionEmissions[i].Emissions.Count;
        }
        for (int i = 0; i < param.Emissions.Count; i++)
        {
            itemCount = param.Emissions[i].Emissions.Count;
        }

        ScreenManager.LoadingSubCount();
        yield return null;

        //一覧表示設定
        Open(pendingKey, ClosePopup);
        // A vertical normalized position of 1 is the top of a Unity ScrollRect.
        m_ScrollRect.verticalNormalizedPosition = 1f;
        StartRowCoroutinesFromSecond(param);
    }

    private void SpawnItems(ItemKind kind, List<RewardEntry> items)
    {
        for (int index = 0; index < items.Count; ++index)
        {
            // Passing false keeps the item's local layout relative to the content parent.
            GachaDisChargeItem gachaDisChargeItem = Instantiate(m_GachaDisChargeItem, m_RootContent, false);
            gachaDisChargeItem.Init(items[index].RewardValue, items[index].CardRate);

            // UI リストの生成処理
            if (kind == ItemKind.Normal)
            {
                firstColumnItems.Add(gachaDisChargeItem);
            }
            else
            {
                rightItems.Add(gachaDisChargeItem);
            }
            allItems.Add(gachaDisChargeItem);
        }
    }

    /// <summary>
    /// 排出確率表示
    /// </summary>
    /// <param name="param"></param>
    private void SpawnRareTypeList(ResponseParser param)
    {

        // A single summary item gets one rate label per emission table, in table order.
        GachaDisChargeRareTypeListItem gachaDisChargeRareTypeListItem = Instantiate(m_GachaDisChargeRareTypeItem, m_RootContent, false);
        gachaDisChargeRareTypeListItem.Init();

        for (int i = 0; i < param.Emissions.Count; i++)
        {
            EmissionTable p = param.Emissions[i];
            gachaDisChargeRareTypeListItem.SetRateLabel(p.Rare, p.RareRate);
        }
    }

    /// <summary>
    /// リスト生成用
    /// </summary>
    /// <param name="param"></param>
    private void StartItemRoutine(ResponseParser param)
    {
        // Starts the left column with index, count and focus all at zero.
        firstCoroutine = LeftRowRoutineTracked(param.Emissions, 0, 0, 0);
        StartCoroutine(firstCoroutine);
    }

    /// <summary>
    /// リスト生成用
    /// </summary>
    /// <param name="param"></param>
    private void StartSecondPageRoutine(ResponseParser param)
    {
        // Same as StartItemRoutine, but with count and focus set to 1.
        firstCoroutine = LeftRowRoutineTracked(param.Emissions, 0, 1, 1);
        StartCoroutine(firstCoroutine);
    }

    public override void OpenEnd()
    {
        base.OpenEnd();

        //ScrollRectの再設定
        m_ScrollRectSe.SeAllowed = true;

    }
}
