using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 軍選択メニュー (SceneId.MenuUnionSelect): one MenuUnionSelectItem per union of the master, in
/// its sort order; a tap on one hands its union id to the tutorial, which asks to confirm it.
/// </summary>
public class MenuUnionSelect : BaseMenu
{
	[SerializeField, Header("--軍項目")]
	private MenuUnionSelectItem m_ItemPrefab;
	[SerializeField, Header("--項目の親")]
	private Transform m_ItemRoot;

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		foreach (UnionMaster union in UnionMaster.GetAllBySortField())
		{
			uint unionId = union.UnionId;
			MenuUnionSelectItem item = Instantiate(m_ItemPrefab, m_ItemRoot);
			item.gameObject.SetActive(true);
			item.Init(unionId, null, () => TutorialManager.TutorialProcessRun(unionId));
		}
		TutorialManager.TutorialProcessRun();
		ScreenManager.FadeIn();
	}
}
