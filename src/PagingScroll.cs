/*
 * Snaps a horizontally scrolling ScrollRect to whole pages laid out by a GridLayoutGroup on its
 * content. Awake takes the page pitch from cell width plus horizontal spacing and jumps to page 0.
 * Starting a drag stops any running snap or tween, and releasing starts Centering, which waits for
 * the scroll to slow, then tweens to a page through MovePage. SetPage jumps and MovePage tweens;
 * both set CurrentPage and raise PageChanged.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(ScrollRect))]
public class PagingScroll :
    MonoBehaviour,
    IBeginDragHandler,
    IEndDragHandler
{
    [Header("--センタリングを開始するスクロール速度")]
    [SerializeField] private float startCenteringSpeed = 8f;
    [Header("--センタリングにかかる時間")]
    [SerializeField] private float centeringTime = 0.2f;

    private Coroutine moveCoroutine;
    private Coroutine centeringCoroutine;

    public event Action PageChanged;

    public ScrollRect Scroller { get; private set; }
    public GridLayoutGroup Layout { get; private set; }
    public float CellPitch { get; private set; }
    public int CurrentPage { get; private set; }
    /// <summary>
    /// Counts every child of the layout's transform, so each child is one page.
    /// </summary>
    public int PageCount { get { return Layout.transform.childCount; } }

    private RectTransform Content { get { return Scroller.content; } }

    private void Reset()
    {
        startCenteringSpeed = 0.8f;
        centeringTime = 0.2f;
    }

    private void Awake()
    {
        Scroller = GetComponent<ScrollRect>();
        Layout = Content.GetComponent<GridLayoutGroup>();
        if (Layout != null)
        {
            CellPitch = Layout.cellSize.x + Layout.spacing.x;
        }
        else
        {
            Debug.LogError("not found GridLayoutGroup");
        }
        SetPage(0);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (centeringCoroutine != null)
        {
            StopCoroutine(centeringCoroutine);
        }
        if (moveCoroutine != null)
        {
            StopCoroutine(moveCoroutine);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        centeringCoroutine = StartCoroutine(Centering());
    }

    public void SetPage(int page)
    {
        // Max keeps the upper bound at 0 when there are no children.
        page = Mathf.Clamp(page, 0, Mathf.Max(PageCount - 1, 0));
        Content.anchoredPosition = GetPagePosition(page);
        CurrentPage = page;
        if (PageChanged != null)
        {
            PageChanged();
        }
    }

    public YieldInstruction MovePage(int page)
    {
        page = Mathf.Clamp(page, 0, PageCount - 1);
        YieldInstruction move = TweenToPage(page);
        // CurrentPage changes at once, before the tween ends, so PageChanged listeners see the
        // target page.
        CurrentPage = page;
        if (PageChanged != null)
        {
            PageChanged();
        }
        return move;
    }

    private YieldInstruction TweenToPage(int page)
    {
        if (moveCoroutine != null)
        {
            StopCoroutine(moveCoroutine);
        }
        Vector2 startPosition = Content.anchoredPosition;
        Vector2 targetPosition = GetPagePosition(page);
        moveCoroutine = StartCoroutine(TweenCoroutines.Tween(
            centeringTime,
            TweenCoroutines.EaseType.OutQuad,
            t => Content.anchoredPosition = Vector2.Lerp(startPosition, targetPosition, t),
            null));
        return moveCoroutine;
    }

    private Vector2 GetPagePosition(int page)
    {
        // With a pitch of 120, page 2 gives x = -240; y is kept as it is.
        float x = -page * CellPitch;
        return new Vector2(x, Content.anchoredPosition.y);
    }

    private IEnumerator Centering()
    {
        Vector2 lastPosition;
        do
        {
            lastPosition = Content.anchoredPosition;
            yield return null;
        }
        while (Vector2.Distance(lastPosition, Content.anchoredPosition) >= startCenteringSpeed);

        // Stops ScrollRect inertia so it does not fight the tween.
        Scroller.StopMovement();
        // With a pitch of 100, x = -260 gives (-310)/100 = -3.1, truncated to -3, so the target is
        // page 3.
        int pageDelta = (int)((Content.anchoredPosition.x - CellPitch / 2f) / CellPitch);
        yield return MovePage(-pageDelta);
        yield return null;
        Scroller.StopMovement();
    }
}
