using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of banners on the main menu: one button per banner (copies of the banner prefab), paged
/// by the PagingGrid or, for InitNotPage, laid out side by side under the fixed root. A tap hands
/// the banner's index to the callback.
/// </summary>
public class MenuBannerList : MonoBehaviour
{
	[SerializeField]
	private PagingGrid m_PagingGrid = null;

	[SerializeField]
	private Button m_BannerPrefab = null;

	[SerializeField]
	private RectTransform m_FixedRoot = null;

	private readonly List<Button> m_Banners = new List<Button>();

	public PagingGrid GetPagingGrid
	{
		get { return m_PagingGrid; }
	}

	/// <summary>The banners as pages of the grid, starting on the first.</summary>
	public void Init(List<Banner2> banners, Action<int> onClick)
	{
		CreateBanners(m_PagingGrid.GridLayout.transform, banners, onClick);
		m_PagingGrid.SetPage(0);
	}

	/// <summary>The banners side by side, without paging.</summary>
	public void InitNotPage(List<Banner2> banners, Action<int> onClick)
	{
		CreateBanners(m_FixedRoot, banners, onClick);
	}

	private void CreateBanners(Transform parent, List<Banner2> banners, Action<int> onClick)
	{
		for (int i = 0; i < m_Banners.Count; i++)
		{
			Destroy(m_Banners[i].gameObject);
		}
		m_Banners.Clear();
		for (int i = 0; i < banners.Count; i++)
		{
			int index = i;
			Button banner = Instantiate(m_BannerPrefab);
			banner.transform.SetParent(parent, false);
			banner.gameObject.name = "Banner_" + banners[i].BannerId;
			banner.gameObject.SetActive(true);
			banner.onClick.AddListener(() =>
			{
				if (onClick != null)
				{
					onClick(index);
				}
			});
			m_Banners.Add(banner);
		}
	}
}
