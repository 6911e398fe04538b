/*
 * Builds the card list: stores the card data, waits for the first thumbnail load, leaves the rest
 * loading in the background, then shows and sets up one list item per card, hides the spare items
 * and calls the finish callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class CardList : MonoBehaviour {

	//カードリストを作成.
	public IEnumerator InitCardListCoroutine(List<CardData3> cardParamList, int disableNum, List<Action<CardGridItem>> actionList_1, List<Action<CardGridItem>> actionList_2, Action finishCallback){
		m_CardParamList = cardParamList;
		// One sprite slot per card, at the same index as the card data.
		m_CardThumnails = new Sprite[m_CardParamList.Count];
		
		// サムネイル画像を読み込み.
		yield return StartCoroutine(InitThumnailLoad(disableNum));
		
		// This is not awaited, so the items below are set up while this load keeps running.
		StartCoroutine(UpdateThumnailLoad(disableNum - 1));
		// 要素を可視化する.
		var listItem = GetItemList();
		
		for(var i = 0; i < listItem.Count; i++){
			// Items past the card count are hidden; with 10 items and 7 cards, items 7 to 9 are
			// hidden.
			if (i >= m_CardParamList.Count) {
				// カード所持数がDisableNum以下の場合、非表示
				listItem [i].gameObject.SetActive(false);
				continue;
			}
			// カード所持数がMin以上の場合、表示
			listItem[i].gameObject.SetActive(true);
			// A non-null action list needs an entry at every card index, or the indexer throws.
			UserListItemInit(
				listItem[i],
				i,
				m_CardParamList[i],
				m_CardThumnails[i],
				actionList_1 != null ? actionList_1[i] : null,
				actionList_2 != null ? actionList_2[i] : null
			);
		}

		if (finishCallback != null) {
			finishCallback ();
		}
	}
}
