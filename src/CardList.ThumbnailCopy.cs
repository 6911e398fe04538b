/*
 * Builds a card grid from a list of card data and manages the thumbnail sprites shown in it.
 * CreateCardList stores the list and sizes the sprite arrays. It then waits for InitThumnailLoad
 * to fetch the first cards' thumbnails, starts UpdateThumnailLoad in the background and
 * initialises the grid through m_ItemListCreator. The resource keys collected while loading are
 * released by ClearList or OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class CardList : MonoBehaviour
{
    /// <summary>
    /// Enables the list mask only when isNew is true. CreateCardList passes false once the grid is
    /// built.
    /// </summary>
    public void OnDispChange(bool isNew)
    {
        m_CardListMask.enabled = isNew;
    }

    public IEnumerator CreateCardList(List<CardData3> cardParamList, int initLoadCount,
        List<Action<CardGridItem>> itemActions, List<Action<CardGridItem>> itemSecondaryActions,
        Action<int, CardGridItem> onItemInitialized, Action onComplete)
    {
        m_CardParamList = cardParamList;
        // Cleared before loading so a handler set for an earlier list is not invoked. While it is
        // null, UpdateThumnailLoad skips every request.
        ThumnailUpdateEvent = null;
        // Both arrays cover the whole list, but the initial load fills only indexes below
        // initLoadCount. initLoadCount must not exceed cardParamList.Count.
        m_CardThumnails = new Sprite[cardParamList.Count];
        m_MaxLimitBreakItemThumnails = new Sprite[cardParamList.Count];
        m_CardListThumResourceKeyList = new List<ulong>();

        yield return InitThumnailLoad(initLoadCount);

        // Started rather than yielded, so the grid below is created without waiting for these
        // updates.
        StartCoroutine(UpdateThumnailLoad(initLoadCount));

        m_ItemListCreator.Init(cardParamList.Count, m_CardGridItemRect, (index, obj) =>
        {
            SetupCardGridItem(index, obj, cardParamList, itemActions, itemSecondaryActions, onItemInitialized);
        }, null, true);

        OnDispChange(false);

        if (onComplete != null)
        {
            onComplete();
        }
    }

    /// <summary>
    /// For each card, loads the normal thumbnail (flag false) and then the max-limit-break one
    /// (flag true), waiting on each load. Each sprite is stored at the card's index and its key is
    /// recorded for later release.
    /// </summary>
    public IEnumerator InitThumnailLoad(int num)
    {
        for (int i = 0; i < num; ++i)
        {
            ulong resourceKey = CardResource.Instance.GetCardThumnailResourceKey(
                m_CardParamList[i].id, m_CardParamList[i].maxLimit, m_CardParamList[i].level,
                (int)m_CardParamList[i].bondsLevel, m_CardParamList[i].imageId, false);

            yield return CardResource.Instance.GetCardThumnailAsync(
                m_CardParamList[i].id, m_CardParamList[i].maxLimit, m_CardParamList[i].level,
                (int)m_CardParamList[i].bondsLevel, m_CardParamList[i].imageId, false,
                (key, res, spr) =>
                {
                    m_CardThumnails[i] = spr;
                    m_CardListThumResourceKeyList.Add(key);
                }
            );

            ulong resourceKey2 = CardResource.Instance.GetCardThumnailResourceKey(
                m_CardParamList[i].id, m_CardParamList[i].maxLimit, m_CardParamList[i].level,
                (int)m_CardParamList[i].bondsLevel, m_CardParamList[i].imageId, true);

            yield return CardResource.Instance.GetCardThumnailAsync(
                m_CardParamList[i].id, m_CardParamList[i].maxLimit, m_CardParamList[i].level,
                (int)m_CardParamList[i].bondsLevel, m_CardParamList[i].imageId, true,
                (key, res, spr) =>
                {
                    m_MaxLimitBreakItemThumnails[i] = spr;
                    m_CardListThumResourceKeyList.Add(key);
                }
            );

            // Yields one frame per card, so loading 10 cards spans at least 10 frames.
            yield return null;
        }
        yield break;
    }

    /// <summary>
    /// Passes each card's two resource keys to ThumnailUpdateEvent and handles the sprite it
    /// reports back. The first pass stores both sprites and sets the grid item's image.
    /// </summary>
    public IEnumerator UpdateThumnailLoad(int num)
    {
        int cnt = 0;

        for (int i = 0; i < num; ++i)
        {
            ulong resourceKey = CardResource.Instance.GetCardThumnailResourceKey(
                m_CardParamList[i].id, m_CardParamList[i].maxLimit, m_CardParamList[i].level,
                (int)m_CardParamList[i].bondsLevel, m_CardParamList[i].imageId, false);

            if(ThumnailUpdateEvent != null)
            {
                yield return ThumnailUpdateEvent(i, resourceKey, (item, spr) =>
                {
                    m_CardThumnails[i] = spr;
                    m_CardGridItemList[item].transform.FindChild("CardColor/CardImage").GetComponent<Image>().sprite = spr;
                });
            }

            ++cnt;

            ulong resourceKey2 = CardResource.Instance.GetCardThumnailResourceKey(
                m_CardParamList[i].id, m_CardParamList[i].maxLimit, m_CardParamList[i].level,
                (int)m_CardParamList[i].bondsLevel, m_CardParamList[i].imageId, true);

            if (ThumnailUpdateEvent != null)
            {
                yield return ThumnailUpdateEvent(i, resourceKey2, (item, spr) =>
                {
                    m_MaxLimitBreakItemThumnails[i] = spr;
                });
            }

            ++cnt;

            // cnt rises by two per card. After 8 cards it reaches 16 and one frame is yielded,
            // then counting restarts from zero.
            if (cnt > 15)
            {
                cnt = 0;
                yield return null;
            }
        }

        // Requests the normal thumbnails again, this time only assigning each sprite to the grid
        // item's CardColor/CardImage Image.
        for (int i = 0; i < num; ++i)
        {
            ulong resourceKey = CardResource.Instance.GetCardThumnailResourceKey(
                m_CardParamList[i].id, m_CardParamList[i].maxLimit, m_CardParamList[i].level,
                (int)m_CardParamList[i].bondsLevel, m_CardParamList[i].imageId, false);

            if (ThumnailUpdateEvent != null)
            {
                yield return ThumnailUpdateEvent(i, resourceKey, (item, spr) =>
                {
                    m_CardGridItemList[item].transform.FindChild("CardColor/CardImage").GetComponent<Image>().sprite = spr;
                });
            }
        }

        // Repeats the max-limit-break requests, storing the sprites only in
        // m_MaxLimitBreakItemThumnails.
        for (int i = 0; i < num; ++i)
        {
            ulong resourceKey2 = CardResource.Instance.GetCardThumnailResourceKey(
                m_CardParamList[i].id, m_CardParamList[i].maxLimit, m_CardParamList[i].level,
                (int)m_CardParamList[i].bondsLevel, m_CardParamList[i].imageId, true);

            if (ThumnailUpdateEvent != null)
            {
                yield return ThumnailUpdateEvent(i, resourceKey2, (item, spr) =>
                {
                    m_MaxLimitBreakItemThumnails[i] = spr;
                });
            }
        }
        yield break;
    }

    public void ClearList()
    {
        // Releases the keys gathered during loading, then empties the card list and clears
        // CardResource's cached detail.
        CardResource.Instance.ReleaseCardResource(m_CardListThumResourceKeyList);
        m_CardParamList.Clear();
        CardResource.Instance.ClearCachedDetail();
    }

    void OnDestroy()
    {
        // Releases the same keys on destruction but, unlike ClearList, leaves the cached detail in
        // place.
        CardResource.Instance.ReleaseCardResource(m_CardListThumResourceKeyList);
        m_CardParamList.Clear();
    }

    public List<GameObject> GetCardGridItemList()
    {
        // Returns the field itself, so callers share the same list.
        return m_CardGridItemList;
    }
}
