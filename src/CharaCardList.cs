using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Card list of one album character: a CardInfo per card of the album entry, showing the card,
/// marking the cards already in the album, and reporting taps.
/// </summary>
public class CharaCardList : MonoBehaviour
{
	[HeaderAttribute("--カード")]
	[SerializeField]
	private CardInfo m_CardInfoPrefab;
	[HeaderAttribute("--カードの親")]
	[SerializeField]
	private Transform m_ListRoot;

	private List<CardInfo> m_Items = new List<CardInfo>();

	/// <summary>
	/// Builds one card per entry of album.CardList (reusing the cards of an earlier call), then
	/// calls onEnd once every card picture has been set.
	/// </summary>
	public void InitAlbum(CardListScreen album, Action<CardInfo> onSelect, Action onEnd = null)
	{
		StartCoroutine(InitAlbumCoroutine(album, onSelect, onEnd));
	}

	private IEnumerator InitAlbumCoroutine(CardListScreen album, Action<CardInfo> onSelect, Action onEnd)
	{
		List<CardDetailScreen> cards = album.CardList;
		for (int i = 0; i < cards.Count; i++)
		{
			if (i >= m_Items.Count)
			{
				m_Items.Add(Instantiate(m_CardInfoPrefab, m_ListRoot != null ? m_ListRoot : transform, false));
			}
			CardInfo item = m_Items[i];
			item.gameObject.SetActive(true);
			item.SetClickCallback(onSelect);
			item.SetAlbumFlag(cards[i].IsAlbum);
			yield return item.InitSetCoroutine(cards[i].MstCardId, 0);
		}
		// Cards left over from a longer list are hidden.
		for (int i = cards.Count; i < m_Items.Count; i++)
		{
			m_Items[i].gameObject.SetActive(false);
		}
		if (onEnd != null)
		{
			onEnd();
		}
	}
}
