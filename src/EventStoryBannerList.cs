/*
 * Shows a paged list of event banners. A caller hands over a list of EventRecord and a selection
 * callback. The banner images are then loaded one after another through SpriteLoader into
 * spriteMap, and only after that is the paging base told how many items to show. OnItemInit fills
 * each slot from that cache and hides slots past the end of the list, clicks arrive from the
 * MenuButtonGroup as an index into eventList, and the loaded reference ids are kept so they can be
 * released when the component is destroyed.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// バナーリスト
/// </summary>
public class EventStoryBannerList : PagingListBase<MenuEventSelectItem>
{
    /// <summary>
    /// Cache of loaded banner sprites keyed by EventRecord.BannerImage; it is filled by LoadSprites
    /// and read by the item init routines, and it is never cleared, so entries from earlier
    /// refreshes stay.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, Sprite> spriteMap = new System.Collections.Generic.Dictionary<string, Sprite>();
    /// <summary>
    /// Reference id returned by SpriteLoader for each banner key, kept only so OnDestroy can
    /// release it; a later load of the same key overwrites the stored id.
    /// </summary>
    private Dictionary<string, ulong> resourceIds = new Dictionary<string, ulong>();

    /// <summary>
    /// Button group whose click index is treated as an index into eventList, and whose child
    /// references are reset after each refresh.
    /// </summary>
    [Header("--ボタン管理")]
    [SerializeField]
    private MenuButtonGroup m_ButtonGroup;

    #region public
    /// <summary>
    /// Initialize
    /// </summary>
    public YieldInstruction SetItemsAndStartLoad(List<EventRecord> events, System.Action<EventRecord> onSelect, System.Action onComplete = null)
    {
        // The list is stored by reference, not copied, and must be non-null because LoadSprites
        // reads its Count straight away.
        eventList = events;
        onSelectEvent = onSelect;
        // The returned Coroutine can be yielded by the caller to wait for loading and page setup;
        // onComplete runs at the same point.
        return StartCoroutine(RefreshList(onComplete));
    }

    public YieldInstruction Init(List<EventRecord> events, System.Action<EventRecord> onSelect, System.Action onComplete = null)
    {
        // Same steps as SetItemsAndStartLoad: replace the list and callback, then run RefreshList.
        eventList = events;
        onSelectEvent = onSelect;

        return StartCoroutine(RefreshList(onComplete));
    }

    public YieldInstruction SetItemsAndStartSelect(List<EventRecord> events, System.Action<EventRecord> onSelect, System.Action onComplete = null)
    {
        // Each of these public entry points does the same two assignments and starts RefreshList;
        // they differ only in name.
        eventList = events;
        onSelectEvent = onSelect;

        return StartCoroutine(RefreshList(onComplete));
    }

    public YieldInstruction SetItemsAndStartDebug(List<EventRecord> events, System.Action<EventRecord> onSelect, System.Action onComplete = null)
    {
        eventList = events;
        onSelectEvent = onSelect;

        return StartCoroutine(RefreshList(onComplete));
    }

    public YieldInstruction SetItemsAndStartInit(List<EventRecord> events, System.Action<EventRecord> onSelect, System.Action onComplete = null)
    {
        eventList = events;
        onSelectEvent = onSelect;

        return StartCoroutine(RefreshList(onComplete));
    }

    public YieldInstruction SetItemsAndStartRefreshAlt(List<EventRecord> events, System.Action<EventRecord> onSelect, System.Action onComplete = null)
    {
        eventList = events;
        onSelectEvent = onSelect;

        return StartCoroutine(RefreshList(onComplete));
    }

    public YieldInstruction SetItemsAndStartRefresh(List<EventRecord> events, System.Action<EventRecord> onSelect, System.Action onComplete = null)
    {
        eventList = events;
        onSelectEvent = onSelect;

        return StartCoroutine(RefreshList(onComplete));
    }

    public YieldInstruction SetItemsAndStartLoop(List<EventRecord> events, System.Action<EventRecord> onSelect, System.Action onComplete = null)
    {
        eventList = events;
        onSelectEvent = onSelect;

        return StartCoroutine(RefreshList(onComplete));
    }
    #endregion

    #region LOAD

    protected virtual IEnumerator CreateItemInitRoutineJ(int index, MenuEventSelectItem item, System.Action onComplete)
    {
        // Slots beyond the list are deactivated rather than initialised, e.g. with 3 events the
        // slot for index 4 is hidden.
        item.gameObject.SetActive(index < eventList.Count);
        if (index >= eventList.Count)
        {
            // onComplete is called without a null check, so callers must always pass one.
            onComplete();
        }
        else
        {
            Sprite sprite;
            // A missing key leaves sprite null, and that null is passed on to item.Init.
            spriteMap.TryGetValue(eventList[index].BannerImage, out sprite);
            item.Init(index, sprite, false);
            onComplete();
        }

        yield break;
    }

    protected virtual IEnumerator CreateItemInitRoutineD(int index, MenuEventSelectItem item, System.Action onComplete)
    {
        // Same result as the routines with an else branch; the early yield break ends the iterator
        // after the hidden-slot callback.
        item.gameObject.SetActive(index < eventList.Count);
        if (index >= eventList.Count)
        {
            onComplete();
            yield break;
        }

        Sprite sprite;
        spriteMap.TryGetValue(eventList[index].BannerImage, out sprite);
        item.Init(index, sprite, false);
        onComplete();
    }

    protected virtual IEnumerator CreateItemInitRoutineK(int index, MenuEventSelectItem item, System.Action onComplete)
    {
        item.gameObject.SetActive(index < eventList.Count);
        if (index >= eventList.Count)
        {
            onComplete();
        }
        else
        {
            Sprite sprite;
            spriteMap.TryGetValue(eventList[index].BannerImage, out sprite);
            item.Init(index, sprite, false);
            onComplete();
        }

        yield break;
    }

    protected virtual IEnumerator CreateItemInitRoutineI(int index, MenuEventSelectItem item, System.Action onComplete)
    {
        item.gameObject.SetActive(index < eventList.Count);
        if (index >= eventList.Count)
        {
            onComplete();
        }
        else
        {
            Sprite sprite;
            spriteMap.TryGetValue(eventList[index].BannerImage, out sprite);
            item.Init(index, sprite, false);
            onComplete();
        }

        yield break;
    }

    protected virtual IEnumerator CreateItemInitRoutineM(int index, MenuEventSelectItem item, System.Action onComplete)
    {
        item.gameObject.SetActive(index < eventList.Count);
        if (index >= eventList.Count)
        {
            onComplete();
            yield break;
        }

        Sprite sprite;
        spriteMap.TryGetValue(eventList[index].BannerImage, out sprite);
        item.Init(index, sprite, false);
        onComplete();
    }

    /// <summary>
    /// Override of the base list's per-item hook; nothing inside it yields, so the whole body runs
    /// on the first MoveNext and onComplete fires synchronously.
    /// </summary>
    protected override IEnumerator OnItemInit(int index, MenuEventSelectItem item, System.Action onComplete)
    {
        item.gameObject.SetActive(index < eventList.Count);
        if (index >= eventList.Count)
        {
            onComplete();
        }
        else
        {
            Sprite sprite;
            // Looks up by the same BannerImage key LoadSprites used, so the sprite is found only
            // if that load reported back before this runs.
            spriteMap.TryGetValue(eventList[index].BannerImage, out sprite);
            item.Init(index, sprite, false);
            onComplete();
        }

        yield break;
    }

    protected virtual IEnumerator CreateItemInitRoutineE(int index, MenuEventSelectItem item, System.Action onComplete)
    {
        item.gameObject.SetActive(index < eventList.Count);
        if (index >= eventList.Count)
        {
            onComplete();
        }
        else
        {
            Sprite sprite;
            spriteMap.TryGetValue(eventList[index].BannerImage, out sprite);
            item.Init(index, sprite, false);
            onComplete();
        }

        yield break;
    }

    protected virtual IEnumerator CreateItemInitRoutineF(int index, MenuEventSelectItem item, System.Action onComplete)
    {
        item.gameObject.SetActive(index < eventList.Count);
        if (index >= eventList.Count)
        {
            onComplete();
        }
        else
        {
            Sprite sprite;
            spriteMap.TryGetValue(eventList[index].BannerImage, out sprite);
            item.Init(index, sprite, false);
            onComplete();
        }

        yield break;
    }

    protected virtual IEnumerator CreateItemInitRoutineH(int index, MenuEventSelectItem item, System.Action onComplete)
    {
        item.gameObject.SetActive(index < eventList.Count);
        if (index >= eventList.Count)
        {
            onComplete();
        }
        else
        {
            Sprite sprite;
            spriteMap.TryGetValue(eventList[index].BannerImage, out sprite);
            item.Init(index, sprite, false);
            onComplete();
        }

        yield break;
    }

    protected virtual IEnumerator CreateItemInitRoutineL(int index, MenuEventSelectItem item, System.Action onComplete)
    {
        item.gameObject.SetActive(index < eventList.Count);
        if (index >= eventList.Count)
        {
            onComplete();
        }
        else
        {
            Sprite sprite;
            spriteMap.TryGetValue(eventList[index].BannerImage, out sprite);
            item.Init(index, sprite, false);
            onComplete();
        }

        yield break;
    }

    protected virtual IEnumerator CreateItemInitRoutineA(int index, MenuEventSelectItem item, System.Action onComplete)
    {
        item.gameObject.SetActive(index < eventList.Count);
        if (index >= eventList.Count)
        {
            onComplete();
        }
        else
        {
            Sprite sprite;
            spriteMap.TryGetValue(eventList[index].BannerImage, out sprite);
            item.Init(index, sprite, false);
            onComplete();
        }

        yield break;
    }

    protected virtual IEnumerator CreateItemInitRoutineB(int index, MenuEventSelectItem item, System.Action onComplete)
    {
        item.gameObject.SetActive(index < eventList.Count);
        if (index >= eventList.Count)
        {
            onComplete();
        }
        else
        {
            Sprite sprite;
            spriteMap.TryGetValue(eventList[index].BannerImage, out sprite);
            item.Init(index, sprite, false);
            onComplete();
        }

        yield break;
    }

    protected virtual IEnumerator CreateItemInitRoutineC(int index, MenuEventSelectItem item, System.Action onComplete)
    {
        item.gameObject.SetActive(index < eventList.Count);
        if (index >= eventList.Count)
        {
            onComplete();
        }
        else
        {
            Sprite sprite;
            spriteMap.TryGetValue(eventList[index].BannerImage, out sprite);
            item.Init(index, sprite, false);
            onComplete();
        }

        yield break;
    }

    protected virtual IEnumerator CreateItemInitRoutineG(int index, MenuEventSelectItem item, System.Action onComplete)
    {
        item.gameObject.SetActive(index < eventList.Count);
        if (index >= eventList.Count)
        {
            onComplete();
        }
        else
        {
            Sprite sprite;
            spriteMap.TryGetValue(eventList[index].BannerImage, out sprite);
            item.Init(index, sprite, false);
            onComplete();
        }

        yield break;
    }

    IEnumerator LoadSprites(System.Action onComplete = null)
    {
        // Banners are loaded strictly one at a time because each StartCoroutine is yielded before
        // the next index; an empty list skips straight to onComplete.
        for (int i = 0; i < eventList.Count; i++)
        {
            // Captured per iteration, so each callback writes under the key of its own event.
            string bannerId = eventList[i].BannerImage;

            // The callback's second argument (handle) is not used here; only the reference id and
            // the sprite are kept.
            yield return StartCoroutine(SpriteLoader.LoadSpriteByGuid(bannerId, (referenceId, handle, texture) =>
            {
                // Assigning by indexer means a banner key that appears twice is loaded twice, and
                // the later result replaces the earlier one.
                spriteMap[bannerId] = texture;
                resourceIds[bannerId] = referenceId;
            }));
        }

        // RefreshList calls this without a callback, so this branch only runs for other callers.
        if (onComplete != null)
        {
            onComplete();
        }
    }
    #endregion

    #region PRIVATE METHOD

    IEnumerator RefreshList(System.Action onComplete)
    {
        // Pages are set up only after every banner load has finished, so spriteMap is already
        // filled when items are initialised.
        yield return StartCoroutine(LoadSprites());

        // The page count comes from the full event count; slots past it are hidden by OnItemInit.
        ShowPagesAtStart(eventList.Count);
        // Done after the pages are shown so the group picks up the current item buttons.
        m_ButtonGroup.ResetChildReference();

        if (onComplete != null)
        {
            // Runs after loading and page setup, at the same moment the caller's yielded Coroutine
            // completes.
            onComplete();
        }
    }

    void Start()
    {
        // Subscribed once in Start; clicks received before a list is set would index a null
        // eventList.
        m_ButtonGroup.onClickEvent += OnBannerClick;
    }

    private void OnBannerClick(int index)
    {
        // The sound plays even when no selection callback is set.
        SoundManager.PlaySE(2U, false);
        if (onSelectEvent != null)
        {
            // The index comes from the button group and is used unchecked, so it must lie within
            // eventList.
            onSelectEvent(eventList[index]);
        }
    }

    #endregion

    #region FIELD

    /// <summary>
    /// Set by every public entry point and replaced on each call.
    /// </summary>
    private System.Action<EventRecord> onSelectEvent;
    private List<EventRecord> eventList;

    #endregion

    void OnDestroy()
    {
        // Iterates a copy of the ids, so the loop does not walk the dictionary itself while
        // resources are released.
        List<ulong> ids = resourceIds.Values.ToList();
        for (int i = 0; i < ids.Count; i++)
        {
            // Releases each stored reference id once.
            SpriteLoader.ReleaseResource(ids[i]);
        }
    }
}
