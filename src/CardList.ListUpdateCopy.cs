/*
 * Fills a fixed set of CardGridItem views from a list of CardData3 and loads a thumbnail sprite
 * for each card through SpriteLoader. Initialize and UserListUpdate only choose which callback
 * lists to pass, then start the matching coroutine. Each coroutine replaces the stored card list
 * and allocates a fresh thumbnail array of the same length. It waits for the selected card's
 * thumbnail, starts the remaining loads without waiting, and then binds the items. Loaded sprites
 * go into m_CardThumnails by index, their resource keys are collected in
 * m_CardListThumResourceKeyList, and ThumnailUpdateEvent fires when a sequential load pass ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// カードリストの表示
// カードのクリックなどの補償はこちらでは行わない
// ContestCardの形式に左右されないように汎用性を持たせるように努める
public partial class CardList : MonoBehaviour {
    // 表示用カードリスト
    private List<CardData3> m_CardParamList = new List<CardData3>();
    // 表示用カードサムネイル
    private Sprite[] m_CardThumnails = new Sprite[0];

    // ユーザーデータ初期化
    public void Initialize(List<CardData3> cardParamList,int selectIndex = -1) {
        // The Initialize overloads return at once and the items are filled over later frames; a
        // callback list that is not supplied is passed as null, so each item receives a null
        // callback.
        StartCoroutine(ListItemInitInternal(
            cardParamList,
            selectIndex,
            null,
            null
        ));
    }

    public void Initialize(
        List<CardData3> cardParamList,
        List<Action<CardGridItem>> cardListCallbackList,
        int selectIndex = -1
       )
    {
        StartCoroutine(ListItemInitInternal(
            cardParamList,
            selectIndex,
            cardListCallbackList,
            null
        ));
    }

    public void Initialize(
        List<CardData3> cardParamList,
        List<Action<CardGridItem>> cardListCallbackList,
        List<Action<CardGridItem>> cardListCallback2List,
        int selectIndex = -1
       )
    {
        StartCoroutine(ListItemInitInternal(
            cardParamList,
            selectIndex,
            cardListCallbackList,
            cardListCallback2List
        ));
    }

    // ユーザーリスト更新
    public void UserListUpdate(
        List<CardData3> cardParamList,
        int selectIndex = -1
        ,Action updateCallback = null
        )
    {
        // Same flow as Initialize, but through ListItemUpdateInternal, which starts binding at
        // initStartIndex and calls updateCallback once the items are bound.
        StartCoroutine(ListItemUpdateInternal(
            cardParamList,
            selectIndex,
            null,
            null,
            updateCallback
        ));
    }

    public void UserListUpdate(
        List<CardData3> cardParamList,
        List<Action<CardGridItem>> cardListCallbackList,
        int selectIndex = -1
        , Action updateCallback = null
       )
    {
        StartCoroutine(ListItemUpdateInternal(
            cardParamList,
            selectIndex,
            cardListCallbackList,
            null,
            updateCallback
        ));
    }

    public void UserListUpdate(
        List<CardData3> cardParamList,
        List<Action<CardGridItem>> cardListCallbackList,
        List<Action<CardGridItem>> cardListCallback2List,
        int selectIndex = -1
        , Action updateCallback = null
       )
    {
        StartCoroutine(ListItemUpdateInternal(
         cardParamList,
         selectIndex,
         cardListCallbackList,
         cardListCallback2List,
         updateCallback
     ));
    }

    IEnumerator ListItemInitInternal(
        List<CardData3> cardParamList,
        int selectIndex,
        List<Action<CardGridItem>> cardListCallbackList,
        List<Action<CardGridItem>> cardListCallback2List,
        Action initCallback = null
        )
    {
        // カードリストをセットする
        m_CardParamList = cardParamList;
        // カードサムネイルを初期化する
        m_CardThumnails = new Sprite[cardParamList.Count];
        // サムネイルロード
        yield return InitThumnailLoad(selectIndex);

        // サムネイル初期化を先に実行しておく
        StartCoroutine(UpdateThumnailLoad(selectIndex));

        // Only the thumbnail at selectIndex is sure to be loaded here; other entries of
        // m_CardThumnails may still be null, because the rest are loaded by coroutines that are
        // not awaited.
        List<CardGridItem> itemList = GetItemList();
        for (var i=0;i< itemList.Count;i++)
        {
            // Items past the end of the card list are hidden: with 6 items and 4 cards, items 0 to
            // 3 are shown and items 4 and 5 are hidden.
            if (i >= cardParamList.Count)
            {
                itemList[i].gameObject.SetActive(false);
                continue;
            }
            itemList[i].gameObject.SetActive(true);
            // A callback list that is not null is read with [i], so it must hold an entry for
            // every card index shown.
            UserListItemInit(
                itemList[i],
                i,
                cardParamList[i],
                m_CardThumnails[i],
                cardListCallbackList?[i],
                cardListCallback2List?[i]
                );
        }

        if (initCallback != null)
        {
            initCallback.Invoke();
        }
        yield break;
    }

    IEnumerator ListItemUpdateInternal(
        List<CardData3> cardParamList,
        int selectIndex,
        List<Action<CardGridItem>> cardListCallbackList,
        List<Action<CardGridItem>> cardListCallback2List,
        Action updateCallback = null
        )
    {
        // カードリストをセットする
        m_CardParamList = cardParamList;
        // カードサムネイルを初期化する
        m_CardThumnails = new Sprite[cardParamList.Count];
        // サムネイルロード
        yield return StartCoroutine(InitThumnailLoad(selectIndex));

        // サムネイル初期化を先に実行しておく
        StartCoroutine(UpdateThumnailLoad(selectIndex));

        List<CardGridItem> itemList = GetItemList();
        // Items below initStartIndex are left untouched, neither hidden nor rebound.
        for (var i = initStartIndex; i < itemList.Count; i++)
        {
            if (i >= cardParamList.Count)
            {
                itemList[i].gameObject.SetActive(false);
                continue;
            }
            itemList[i].gameObject.SetActive(true);
            UserListItemInit(
                itemList[i],
                i,
                cardParamList[i],
                m_CardThumnails[i],
                cardListCallbackList?[i],
                cardListCallback2List?[i]
                );
        }
  

        if (updateCallback != null)
        {
            updateCallback.Invoke();
        }

        yield break;
    }

    // サムネイル読み込み処理初期化
    IEnumerator InitThumnailLoad(int rootIndex)
    {
        // サムネイルロード
        if (rootIndex >= 0) yield return StartCoroutine(
            SpriteLoader.LoadSpriteByTag(
                m_CardParamList[rootIndex].GetMasterCardId(),
                (a, b, c) =>
                {
                    m_CardThumnails[rootIndex] = c;
                    m_CardListThumResourceKeyList.Add(a);
                }
            )
        );

        // Starts another sequential pass from m_ThumnilLoadRootIndex without waiting, so
        // InitThumnailLoad finishes once the selected thumbnail is in place; a negative rootIndex
        // skips the priority load.
        StartCoroutine(UpdateThumnailLoad(m_ThumnilLoadRootIndex));

        

        yield break;
    }

    /// <summary>
    /// Loads thumbnails one at a time from startIndex to the end of m_CardParamList; for example,
    /// startIndex 2 with 5 cards loads cards 2, 3 and 4.
    /// </summary>
    IEnumerator UpdateThumnailLoad(int startIndex = 1)
    { 
        for (var i = startIndex; i < m_CardParamList.Count; i++)
        {
            // Waiting on each load before the loop advances keeps i, which the callback captures,
            // at this card's index while that load runs.
            yield return StartCoroutine(
            SpriteLoader.LoadSpriteByTag(
                m_CardParamList[i].GetMasterCardId(),
                (a, b, c) =>
                {
                    m_CardThumnails[i] = c;
                    m_CardListThumResourceKeyList.Add(a);
                    m_ThumanilIndex = i;
                }
            )
        );
        }

        // Fires once per pass, after every card from startIndex onward has been requested in
        // order.
        if (ThumnailUpdateEvent != null)
        {
            ThumnailUpdateEvent.Invoke();
        }


        yield break;
    }
}
