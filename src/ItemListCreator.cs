/*
 * Builds a UI list by cloning one template RectTransform per row under a resolved content parent
 * and keeping the clones in order, so a row's list index is the row number passed to the update
 * callback. Init throws away every row and rebuilds the list. UpdateContents keeps the existing
 * rows and grows or trims at the end, and AddList adds rows at the top or bottom. All three finish
 * by calling the stored callback once per row. The template and callback saved by Init are reused
 * by the later calls, so Init must run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// アイテムのプレハブ(RectTransform)を行ごとに複製してリストを作る.
/// 各行を作るたびに onUpdate(行番号, 行のオブジェクト) を呼び、全行ができたら onComplete を呼ぶ。
/// 行はリストの Content (未設定なら ScrollRect の content、それもなければ自分) の下に並ぶ。
/// </summary>
public class ItemListCreator : MonoBehaviour
{
	[SerializeField]
	private RectTransform m_Content;

	[SerializeField]
	private ScrollRect m_ScrollRect;

	private List<GameObject> m_Contents = new List<GameObject>();

	private RectTransform m_Item;

	private Action<int, GameObject> m_OnUpdate;

	/// <summary>
	/// Resolved on each access, so assigning m_Content later changes where new rows go but does not
	/// move existing ones.
	/// </summary>
	private Transform Content
	{
		get
		{
			if (m_Content != null)
			{
				return m_Content;
			}
			ScrollRect scrollRect = GetScrollRect();
			if (scrollRect != null && scrollRect.content != null)
			{
				return scrollRect.content;
			}
			return transform;
		}
	}

	public int Count { get { return m_Contents.Count; } }

	/// <summary>
	/// GetComponentInParent checks this object before its ancestors. The first non-null result is
	/// cached, and a null result is searched for again on the next call.
	/// </summary>
	private ScrollRect GetScrollRect()
	{
		if (m_ScrollRect == null)
		{
			m_ScrollRect = GetComponentInParent<ScrollRect>();
		}
		return m_ScrollRect;
	}

	public UtilScrollRectEx GetScrollRectEx()
	{
		// Null when there is no scroll rect or when it is not a UtilScrollRectEx.
		return GetScrollRect() as UtilScrollRectEx;
	}

	public List<GameObject> GetContents()
	{
		// Returns the live list, not a copy, so changes to it change Count and which rows later
		// updates and Clear touch.
		return m_Contents;
	}

	/// <summary>
	/// 今の行を捨てて count 行を作り直す. resetPosition ならスクロールを先頭に戻す.
	/// </summary>
	public void Init(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete = null, bool resetPosition = true)
	{
		// Destroy takes effect at the end of the frame, so the old rows still sit under Content
		// while the new ones are created.
		Clear();
		m_Item = item;
		m_OnUpdate = onUpdate;
		// The template is hidden only when it is an active direct child of Content; a template
		// anywhere else is left as it is.
		if (item != null && item.gameObject.activeSelf && item.parent == Content)
		{
			// シーン上に置かれた原本は隠しておき、複製だけを並べる.
			item.gameObject.SetActive(false);
		}
		for (int i = 0; i < count; i++)
		{
			m_Contents.Add(CreateRow());
		}
		// Rows get their callback only after all of them exist, so the callback can look at the
		// whole list.
		UpdateRows();
		if (resetPosition)
		{
			ScrollRect scrollRect = GetScrollRect();
			if (scrollRect != null)
			{
				// Scrolls to the top-left corner of the content.
				scrollRect.normalizedPosition = new Vector2(0f, 1f);
			}
		}
		if (onComplete != null)
		{
			// Called synchronously, after the rows exist and have been updated.
			onComplete();
		}
	}

	/// <summary>スクロール位置はそのままで、count 行をすぐに作る.</summary>
	public void CreateInstant(int count, RectTransform item, Action<int, GameObject> onUpdate)
	{
		Init(count, item, onUpdate, null, false);
	}

	/// <summary>
	/// 既にある行を使い回して count 行に合わせ(足りなければ作り、余りは捨てる)、各行を onUpdate で書き直す.
	/// </summary>
	public void UpdateContents(int count, Action<int, GameObject> onUpdate)
	{
		// Replaces the callback, which AddList will also use later.
		m_OnUpdate = onUpdate;
		while (m_Contents.Count < count)
		{
			m_Contents.Add(CreateRow());
		}
		// Trimming removes rows from the end, so rows 0 to count-1 keep their objects, and count 0
		// removes every row. For example, 5 rows and a count of 3 destroys the rows at indices 4
		// and 3.
		while (m_Contents.Count > count)
		{
			GameObject row = m_Contents[m_Contents.Count - 1];
			m_Contents.RemoveAt(m_Contents.Count - 1);
			UnityEngine.Object.Destroy(row);
		}
		UpdateRows();
	}

	/// <summary>
	/// count 行を足す. isUpper なら先頭に、そうでなければ末尾に足し、全行を新しい番号で書き直す.
	/// </summary>
	public void AddList(int count, bool isUpper)
	{
		for (int i = 0; i < count; i++)
		{
			GameObject row = CreateRow();
			if (isUpper)
			{
				// Each new row goes to the front of both the hierarchy and the list. With 2 rows
				// present and a count of 3, the old rows end up at list indices 3 and 4 and are
				// renumbered by the update below.
				row.transform.SetSiblingIndex(0);
				m_Contents.Insert(0, row);
			}
			else
			{
				m_Contents.Add(row);
			}
		}
		UpdateRows();
	}

	public void Clear()
	{
		for (int i = 0; i < m_Contents.Count; i++)
		{
			// Entries already destroyed elsewhere compare equal to null under Unity's object check
			// and are skipped.
			if (m_Contents[i] != null)
			{
				UnityEngine.Object.Destroy(m_Contents[i]);
			}
		}
		m_Contents.Clear();
	}

	private GameObject CreateRow()
	{
		// Requires m_Item from a previous Init. The clone is parented with worldPositionStays set
		// to false, so it takes Content's layout space instead of keeping its world position.
		GameObject row = UnityEngine.Object.Instantiate(m_Item.gameObject);
		row.transform.SetParent(Content, false);
		// Activated explicitly because Init may have hidden the template, and a clone of an
		// inactive object starts inactive.
		row.SetActive(true);
		return row;
	}

	private void UpdateRows()
	{
		// Without a callback the rows are still created, but they are not filled in.
		if (m_OnUpdate == null)
		{
			return;
		}
		for (int i = 0; i < m_Contents.Count; i++)
		{
			m_OnUpdate(i, m_Contents[i]);
		}
	}

	// Init の別名(呼び出し側の各所で使われている名前).
	public void InitItems(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	/// <summary>
	/// Like InitItems above, these forward all five arguments to Init unchanged; none of them has
	/// Init's default values.
	/// </summary>
	public void InitList(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void InitRows(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void Initialize(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void Setup(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void SetupItems(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void SetupList(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void SetupRows(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void Build(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void BuildItems(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void Rebuild(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void Populate(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void Fill(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void Create(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void InitAlt(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void InitAlt2(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void InitAlt3(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void InitAlt4(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void InitAlt5(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void InitAlt6(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void InitAlt7(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void FillList(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void PopulateList(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void RebuildList(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void RefreshList(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void ReloadList(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void ResetList(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
	public void UpdateList(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onComplete, bool resetPosition) { Init(count, item, onUpdate, onComplete, resetPosition); }
}
