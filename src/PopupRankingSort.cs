/*
 * Builds a sort-option popup for a ranking page: Open sizes the content to fit two options per
 * row, creates one item per option with the current choice marked, and wires button clicks to
 * report the chosen index through the callback before closing. Both the enter action and a click
 * disable scroll sound effects, then close the base popup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupRankingSort : PopupBase
{
    [SerializeField]
    private GameObject m_ItemObj;
    [SerializeField]
    private GridLayoutGroup m_Grid;
    [SerializeField]
    private RectTransform m_RectTra;
    [SerializeField]
    private UtilScrollRectSe m_ScrollSE;
    private Action<int> m_OnClose;
    private static readonly string POPUP_SORT_PREFAB = "common_sort";

    public void OnEnter()
    {
        SoundManager.PlaySE(3u, false);
        this.OnClose();
    }

    public void OnClose()
    {
        this.m_ScrollSE.SeAllowed = false;
        base.Close();
    }

    public void Open(RankingListPage info, int selectIndex, Action<int> callback)
    {
        this.m_OnClose = callback;
        // Height is one row plus spacing per two options, rounded up, e.g. 5
        // options with cell 80 and spacing 10 give 270, 4 options give 180.
        float y = (float)((info.Options.Count / 2 + info.Options.Count % 2) * (this.m_Grid.cellSize.y + this.m_Grid.spacing.y));
        this.m_RectTra.sizeDelta = new Vector2(this.m_RectTra.sizeDelta.x, y);
        for (int i = 0; i < info.Options.Count; i++)
        {
            GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.m_ItemObj);
            NumberFormatter.AddChild(this.m_Grid.gameObject, gameObject);
            gameObject.GetComponent<MenuRankingSortItem>().Init(i, info.Options[i], selectIndex == i);
            // The first option is hidden when the page's UserRecordId is zero, but the remaining
            // items keep their original indices.
            if (i == 0 && info.UserRecordId == 0u)
            {
                gameObject.gameObject.SetActive(false);
            }
        }
        // The clicked index goes to the callback stored at the start of Open, then the popup
        // closes.
        this.ButtonGroup.onClickEvent += delegate(int index)
        {
            SoundManager.PlaySE(2u, false);
            this.m_OnClose(index);
            this.OnClose();
        };
        this.ButtonGroup.ResetChildReference();
        base.Open(TextLocalizer.GetText(PopupRankingSort.POPUP_SORT_PREFAB, string.Empty), new Action(this.OnEnter));
    }
}
