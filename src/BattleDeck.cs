/*
 * Init stores the decks, optional friend, sprite lookup and callbacks, sets the page count from
 * the deck count and shows the requested page. Each page change destroys the previous thumbnails
 * and builds new ones for the current deck's card ids, with the friend card appended last. The
 * unit-edit and auto-edit buttons only forward to the stored callbacks, the latter with the
 * current page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 出撃デッキの表示: 1ページに1デッキ. 今のページのデッキのカード(とヘルプのフレンドのカード)を
/// サムネイルで並べ、ページが変わると onPageChange(ページ) を呼ぶ.
/// </summary>
public class BattleDeck : MonoBehaviour
{
	[SerializeField]
	private Transform m_CardRoot;

	[SerializeField]
	private BattleCardThum m_CardThumPref;

	[SerializeField]
	private Text m_DeckName;

	[SerializeField]
	private Text m_TotalPower;

	private List<DeckInfo> m_Decks = new List<DeckInfo>();

	private FriendUser m_Friend;

	private Dictionary<uint, Sprite> m_CardList = new Dictionary<uint, Sprite>();

	private Action<int> m_OnPageChange;

	private Action<uint, uint> m_OnCardLongTap;

	private Action m_OnUnitEdit;

	private Action<int> m_OnAutoEdit;

	private int m_PageMax = 1;

	private int m_Page;

	private readonly List<BattleCardThum> m_Thums = new List<BattleCardThum>();

	public int Page { get { return m_Page; } }

	/// <summary>ページ数と最初のページを決める(デッキを受け取る前の準備).</summary>
	public void DeckInit(int pageMax, int page)
	{
		// Zero or negative page counts become 1; for example pageMax 3 and page 5 give page 2.
		m_PageMax = Math.Max(1, pageMax);
		m_Page = Mathf.Clamp(page, 0, m_PageMax - 1);
	}

	public void Init(List<DeckInfo> decks, FriendUser friend, Dictionary<uint, Sprite> cardList, int page, Action<int> onPageChange, Action<uint, uint> onCardLongTap, Action onUnitEdit = null, Action<int> onAutoEdit = null)
	{
		m_Decks = decks ?? new List<DeckInfo>();
		m_Friend = friend;
		m_CardList = cardList ?? new Dictionary<uint, Sprite>();
		m_OnPageChange = onPageChange;
		m_OnCardLongTap = onCardLongTap;
		m_OnUnitEdit = onUnitEdit;
		m_OnAutoEdit = onAutoEdit;
		// This recomputes the page count from the deck list, replacing what DeckInit set; an empty
		// list still counts as one page.
		m_PageMax = Math.Max(1, m_Decks.Count);
		MovePage(page, false);
	}

	/// <summary>ヘルプに選んだフレンドのデッキを表示する.</summary>
	public void InitHelpDeck(FriendUser help, Dictionary<uint, Sprite> cardList, Action<int> onPageChange, Action<uint, uint> onCardLongTap)
	{
		// The helper's deck becomes the only page and no friend card is appended; the edit
		// callbacks are left null.
		Init(new List<DeckInfo> { help.DeckData }, null, cardList, 0, onPageChange, onCardLongTap);
	}

	public void SetPage(int page)
	{
		MovePage(page, false);
	}

	/// <summary>page のデッキを表示し、onPageChange を呼ぶ.</summary>
	public void MovePage(int page, bool animate)
	{
		m_Page = Mathf.Clamp(page, 0, m_PageMax - 1);
		ShowPage();
		if (m_OnPageChange != null)
		{
			m_OnPageChange(m_Page);
		}
	}

	/// <summary>ユニット編集ボタン.</summary>
	public void OnUnitEdit()
	{
		if (m_OnUnitEdit != null)
		{
			m_OnUnitEdit();
		}
	}

	/// <summary>おまかせ編成ボタン.</summary>
	public void OnAutoEdit()
	{
		if (m_OnAutoEdit != null)
		{
			m_OnAutoEdit(m_Page);
		}
	}

	private void ShowPage()
	{
		for (int i = 0; i < m_Thums.Count; i++)
		{
			UnityEngine.Object.Destroy(m_Thums[i].gameObject);
		}
		m_Thums.Clear();
		// An empty deck list still leaves page 0, so this returns with no thumbnails and the name
		// and power texts left as they were.
		if (m_Page >= m_Decks.Count || m_Decks[m_Page] == null)
		{
			return;
		}
		DeckInfo deck = m_Decks[m_Page];
		if (m_DeckName != null)
		{
			m_DeckName.text = deck.DeckName;
		}
		if (m_TotalPower != null)
		{
			m_TotalPower.text = deck.TotalPower.ToString();
		}
		for (int i = 0; i < deck.CardIds.Count; i++)
		{
			// Own cards pass user id 0; only the friend card carries the friend's UserId to the
			// long-press callback.
			AddThum(deck.CardIds[i], 0u);
		}
		if (m_Friend != null)
		{
			AddThum(m_Friend.CardMasterId, m_Friend.UserId);
		}
	}

	private void AddThum(uint cardId, uint userId)
	{
		if (m_CardThumPref == null)
		{
			return;
		}
		BattleCardThum thum = UnityEngine.Object.Instantiate(m_CardThumPref);
		thum.transform.SetParent(m_CardRoot != null ? m_CardRoot : transform, false);
		Sprite sprite;
		// A card id missing from the lookup leaves sprite null.
		m_CardList.TryGetValue(cardId, out sprite);
		// Rarity 0 and the default tapType 1 with no tap callback leave the thumbnail
		// non-tappable, so only long press reports.
		thum.Init(sprite, false, 0, cardId, userId, 0, m_OnCardLongTap);
		m_Thums.Add(thum);
	}
}
