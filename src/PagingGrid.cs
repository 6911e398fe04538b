/*
 * Shows one child of a horizontal grid at a time and moves between them, either jumping at once or
 * sliding with an eased tween, and can advance on a timer. A relative shift past either end first
 * moves the edge child to the other end of the hierarchy and records that rotation in
 * m_BetweenValue, so page numbers stay stable while the slide runs. After the slide the children
 * are rotated back and the offset returns to zero. The timer, the instant and animated moves, and
 * the PageChanged and Scrolled events all share m_Count, CurrentPage and m_Coroutine.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

//页面方格
[RequireComponent(typeof(GridLayoutGroup))]
public class PagingGrid : MonoBehaviour
{
    //センタリングにかかる時間
    [Header("--センタリングにかかる時間")]
    public float m_CenteringTime;
    [Header("--自動スクロールするか")]
    public bool m_AutoScroll;
    [Header("--自動スクロールペース")]
    public float m_AutoScrollPace;
    /// <summary>
    /// Holds the running slide tween; IsMoving reads it, ShiftPage refuses while it is set, and a
    /// new slide stops it first.
    /// </summary>
    Coroutine m_Coroutine;
    //タイル入れ替えのオフセット
    int m_BetweenValue;
    //時間カウント
    float m_Count;
    //GridLayoutGroup
    public GridLayoutGroup GridLayout { get; private set; }
    //，位置
    public RectTransform ContentRect { get; private set; }
    //Side by Side的宽度
    public float CellStride { get; private set; }
    //タイルの番号
    public int CurrentPage { get; private set; }

    private void Awake()
    {
        //コンポーネントを取得
        GridLayout = GetComponent<GridLayoutGroup>();
        // CellStride must be set before SetPage(0), since every page position is a multiple of it;
        // a cell width of 100 with spacing 10 gives 110 per page.
        ContentRect = GetComponent<RectTransform>();

        //セルの幅を計算
        CellStride = GridLayout.cellSize.x + GridLayout.spacing.x;
        SetPage(0);
        //ページスクロールカウントを設定
        m_Count = m_AutoScrollPace;
    }

    private void Start()
    {
    }

    //初期値を設定する
    private void Reset()
    {
        // Unity calls Reset when the component is added or reset in the editor, so these are the
        // inspector defaults.
        m_CenteringTime = 0.2f;
        m_AutoScroll = false;
        m_AutoScrollPace = 4f;
    }

    //自動スクロール
    private void Update()
    {
        if (!m_AutoScroll)
        {
            return;
        }

        // Adding the pace back instead of resetting to it keeps any overshoot, so auto-scroll
        // steps do not drift over time.
        m_Count -= Time.deltaTime;
        if (m_Count <= 0f)
        {
            m_Count += m_AutoScrollPace;
            // Auto-scroll always goes one page forward, wrapping from the last page to the first.
            ShiftPage(1);
        }
    }

    /// <summary>
    /// 有効な子の数（ページ数）を取得する
    /// </summary>
    public int PageCount
    {

        get
        {
            int wCount = 0;
            for (int i = 0; i < this.GridLayout.transform.childCount; i++)
            {
                // Only children active in the hierarchy are counted, so hidden children are not
                // pages.
                if (this.GridLayout.transform.GetChild(i).gameObject.activeInHierarchy)
                    ++wCount;

            }
            return wCount;
        }
    }

    //移動中か
    public bool IsMoving
    {
        get
        {
            return m_Coroutine != null;
        }
    }

    //ページ制をリセットする
    public void ResetAutCount()
    {
        // Restarts the wait, so the next auto step comes a full pace from now.
        m_Count = m_AutoScrollPace;
    }

    /// <summary>
    /// 指定したページへ即座に切り替える
    /// <summary>
    public void SetPage(int page)
    {
        //ページ番号を補正する
        page = Mathf.Clamp(page, 0, (PageCount - 1));
        //ポジションをセンタリングに合わせて移動
        ContentRect.anchoredPosition = GetNextPositionPage(page);
        //表示するページを更新する
        CurrentPage = page;
        //次のページ移動まで時間になる
        m_Count = m_AutoScrollPace;
        //调取事件
        if (PageChanged != null)
        {
            // Unlike MovePage, this jumps with no tween and leaves any running tween alone, but it
            // also restarts the auto-scroll wait.
            PageChanged();
        }
    }

    /// <summary>
    /// 指定したページへ移動する（絶対指定）
    /// <summary>
    public YieldInstruction MovePage(int value)
    {
        //将ページ番号修正
        value = Mathf.Clamp(value, 0, PageCount - 1);
        // The tween target is computed from the new page before CurrentPage changes, so
        // PageChanged handlers already see the new page while the slide is still under way.
        YieldInstruction wYie = NextPageToMove(value);

        //ページを切り替え
        CurrentPage = value;
        //次のページ移動まで時間になる
        m_Count = m_AutoScrollPace;
        //调取事件
        if (PageChanged != null)
        {
            PageChanged();
        }
        // Returning the Coroutine lets a caller yield until the slide ends.
        return wYie;
    }

    //タイル切り替え时的支持事件
    public event Action PageChanged;

    //页面滚动（相对切换）
    public void ShiftPage(int value)
    {
        // Only the sign of value is used, so any positive value moves one page forward and any
        // negative one moves one page back.
        if (value == 0 || m_Coroutine != null) { return; }

        StartCoroutine(MovepointNumberc1(value, null));
    }
    //页面滚动（相对切换）
    public void ShiftPage(int value, Action action)
    {
        if (value == 0 || m_Coroutine != null) { return; }

        // The callback runs after the slide and the rotation back have both finished.
        StartCoroutine(MovepointNumberc1(value, action));
    }

    //缓动变化量的总值
    public event Action<float> Scrolled;

    //表示中のページ番号（オフセット補正後）
    public int GetSiblingIndex()
    {
        // Maps the page to the child slot it holds while children are rotated; with 5 pages, page
        // 0 and an offset of 1 give slot 4.
        return (int)Mathf.Repeat(CurrentPage - m_BetweenValue, PageCount);
    }

    /// <summary>
    /// 指定ページの位置を求める。
    /// </summary>
    private Vector2 GetNextPositionPage(int page)
    {
        int lis_Between = (int)Mathf.Repeat(page - m_BetweenValue, PageCount);
        // Pages lie left to right, so slot 4 with a stride of 110 gives x = -440, and y is kept.
        float lis_MovedValue = -(lis_Between * CellStride);

        return new Vector2(lis_MovedValue, ContentRect.anchoredPosition.y);
    }

    /// <summary>
    /// 周区分の値を調整
    /// </summary>
    private void AdjustBetweenValue()
    {
        Vector2 pos = ContentRect.anchoredPosition;

        //ポジションを正として，最も端にあるタイルを入れ替える
        while (m_BetweenValue != 0)
        {
            // Each step moves one edge child back and steps the offset one toward zero; the
            // position is then recomputed with the offset at zero, so the same page stays in view.
            int between = (int)Mathf.Sign(m_BetweenValue);
            if (between > 0)
            {
                //端にタイルを移動
                ContentRect.GetChild(PageCount - 1).SetAsFirstSibling();
                //位置も移動分補正
                pos.x -= CellStride;
            }
            else
            {
                //末端へ
                ContentRect.GetChild(0).SetSiblingIndex(PageCount - 1);
                //位置も移動分補正
                pos.x += CellStride;
            }

            m_BetweenValue -= between;
        }

        //並べ替え
        LayoutRebuilder.MarkLayoutForRebuild(ContentRect);

        //補正したポジションを適用
        ContentRect.anchoredPosition = GetNextPositionPage(CurrentPage);
    }

    /// <summary>
    /// センタリングに移動する
    /// </summary>
    YieldInstruction NextPageToMove(int pageNumber)
    {
        //既に移動中なら中断
        if (m_Coroutine != null)
        {
            // Stopping the tween skips its completion callback, so m_Coroutine is simply replaced
            // below.
            StopCoroutine(m_Coroutine);
        }
        //現在ページ位置を取得
        Vector2 currentPageLocation = ContentRect.anchoredPosition;
        Vector2 nextPageLocation = GetNextPositionPage(pageNumber);
        //centeringTime秒かけて移動する
        m_Coroutine = StartCoroutine(TweenCoroutines.Tween(m_CenteringTime, TweenCoroutines.EaseType.OutQuad,
            (x) =>
            {
                // x is the eased progress from 0 to 1, and Scrolled receives it on each frame.
                ContentRect.anchoredPosition = Vector2.Lerp(currentPageLocation, nextPageLocation, x);
                //如果执行事件，调用。
                if (this.Scrolled != null) this.Scrolled(x);
            }, () =>
            {
                // Clearing the field makes IsMoving false and allows ShiftPage again.
                m_Coroutine = null;
            }));

        return m_Coroutine;
    }

    //ページ移動を行うコルーチン
    IEnumerator MovepointNumberc1(int value, Action callback = null)
    {
        //计算移动方向
        int between = (int)Mathf.Sign(value);
        int lis_MovePointIndex = PageCount;
        //移動先の並び順
        int lis_Sibling = GetSiblingIndex() + between;
        Vector2 lis_cuPos = ContentRect.anchoredPosition;

        //如果在開始結束ページであるなら
        if (lis_Sibling < 0)
        {
            //瞬间移动达到最后
            ContentRect.GetChild(lis_MovePointIndex - 1).SetAsFirstSibling();
            // Going back from the first slot moves the last child to the front, and x shifts one
            // stride left to keep the view still.
            lis_cuPos.x -= CellStride;
        }
        else if (lis_Sibling >= lis_MovePointIndex)
        {
            //瞬间移动到最初
            ContentRect.GetChild(0).SetSiblingIndex(lis_MovePointIndex - 1);
            // With 5 pages, a stride of 110, offset 0 and page 4, the target slot is 5, so child 0
            // moves last, x goes from -440 to -330 and the offset becomes 1; page 0 then resolves
            // to slot 4 at -440, so the tween slides one stride left.
            lis_cuPos.x += CellStride;
        }

        LayoutRebuilder.MarkLayoutForRebuild(ContentRect);

        //修正位置
        ContentRect.anchoredPosition = lis_cuPos;

        //範囲外ならオフセットを補正する
        if (lis_Sibling < 0 || lis_Sibling >= lis_MovePointIndex)
        {
            m_BetweenValue = (int)Mathf.Repeat(m_BetweenValue + between, lis_MovePointIndex);
        }

        int nextPageNumber = (int)Mathf.Repeat(CurrentPage + between, lis_MovePointIndex);
        // Waits here until the tween ends.
        yield return MovePage(nextPageNumber);

        // In that example the last child returns to the front, and x becomes 0 for page 0.
        AdjustBetweenValue();

        if (callback != null)
            callback();
    }
}
