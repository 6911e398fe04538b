/*
 * Builds a paged gacha menu. Init asks the server for the gacha list, and the reply coroutine
 * loads one title sprite per gacha item, fills a page grid and a matching row of selector buttons,
 * then fades the screen in. The grid and the buttons are linked by index: flicks, arrow presses
 * and button clicks move the grid, then SelectButton highlights the button for the grid's current
 * page. Sprite request IDs and page items are kept in fields so OnDestroy can release them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GachaMenu : BaseMenu
{
	[SerializeField]
	private PagingGrid m_PageGridLayout;
	[SerializeField]
	private GachaPageItem m_GachaPageItem;
	[SerializeField]
	private UnityUIAtlas m_GachaUIAtlas;
	[SerializeField]
	private MenuButtonGroup m_ButtonGroup;
	[SerializeField]
	private MenuButtonContents m_ButtonContent;

	/// <summary>
	/// Stays null until a non-null list reply arrives; SelectButton checks it before looking up the
	/// selected item.
	/// </summary>
	private GachaData3 m_GachaManager = null;

	/// <summary>
	/// Zero means no gacha was requested, so the first page (index 0) is shown.
	/// </summary>
	private uint m_SelectedGachaDisplayId;

	private int m_PageIndex = 0;

	private Sprite[] m_GachaTitleTextures;

	/// <summary>
	/// Filled by the sprite-load callbacks and read only by ReleaseGachaTextures.
	/// </summary>
	private List<ulong> m_GachaTextureRequestIDList;
	private ComponentPool<GachaPageItem> m_PageDataGrid;
	private const int s_invalidIndex = -1;
	private const int s_incrementOrDecrement = 1;
	#region TitleLayout
	private void SetTitleButtonGachaLayout()
	{
		CommonUI.ShowTitle(CommonUI.TitleKind.Gacha, TextLocalizer.GetText(TextKeys.MenuTitleGacha, string.Empty));
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		CommonUI.HideFooter();
		CommonUI.ShowHome();
	}

	private void SetTitleButtonGachaMenuLayout()
	{
		CommonUI.ShowTitle(CommonUI.TitleKind.Gacha, TextLocalizer.GetText(TextKeys.MenuTitleGacha, string.Empty));
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutB);
		CommonUI.HideFooter();
		CommonUI.ShowHome();
	}
	#endregion
	public override void Init(Dictionary<string, object> param)
	{
		base.Init(param);

		SoundManager.PlayBGM(GameConfig.SceneId.MainMenu);
		if (param.ContainsKey("gachaDisplayId"))
		{
			// The boxed value must be a uint, because unboxing to any other type throws.
			m_SelectedGachaDisplayId = (uint)param["gachaDisplayId"];
		}

		Hashtable requestParams = new Hashtable();
		requestParams["userID"] = UserSession.CurrentSession;
		// The reply is handled by OnGachaListReceived, which starts the SetupGachaList coroutine.
		Api.Request("gacha/gachaList", requestParams, new System.Action<object>(OnGachaListReceived), new System.Func<System.Collections.IEnumerator>(WaitOneFrame), true);
	}
	private System.Collections.IEnumerator WaitOneFrame()
	{
		yield return null;
	}
	private void OnGachaListReceived(object response)
	{
		OnGachaListResponse(response);
	}
	private void OnGachaListResponse(object response)
	{
		StartCoroutine(SetupGachaList(response));
	}
	/// <summary>
	/// When the reply is null, no pages or buttons are built, but the button wiring, layout and
	/// fade-in at the end still run.
	/// </summary>
	private System.Collections.IEnumerator SetupGachaList(object response)
	{
		if (response != null)
		{
			m_GachaManager = new GachaData3(response);
			if (m_GachaManager != null)
			{
				m_GachaTextureRequestIDList = new List<ulong>();
				// Sized to the item count so slot i can hold item i's sprite.
				m_GachaTitleTextures = new Sprite[m_GachaManager.GachaItems.Count];
				// Every sprite load finishes before the pages are created, so each page gets its
				// sprite in Init.
				yield return LoadGachaTitleTextures(m_GachaManager.GachaItems);
				UserSession.ApplyStatusList(m_GachaManager.ItemList);

				#region GridShop
				m_PageDataGrid = new ComponentPool<GachaPageItem>(m_GachaPageItem, m_GachaManager.GachaItems.Count, m_PageGridLayout.transform, false);
				for (int i = 0; i < m_PageDataGrid.Count; i++)
				{
					m_PageDataGrid[i].Init(m_GachaManager.GachaItems[i], m_GachaTitleTextures[i]);
				}
				#endregion

				if (m_SelectedGachaDisplayId != 0)
				{
					// The loop has no break, so if several items share the id, the last one wins.
					// If none match, m_PageIndex stays 0.
					for (int i = 0; i < m_GachaManager.GachaItems.Count; ++i)
					{
						if (m_GachaManager.GachaItems[i].GachaDisplayId == m_SelectedGachaDisplayId)
						{
							m_PageIndex = i;
						}
					}
				}

				m_PageGridLayout.SetPage(m_PageIndex);

				#region GachaListButton
				// One button per gacha item, and buttonNum equals the page index that the button
				// selects.
				var list_content = new ComponentPool<MenuButtonContents>(m_ButtonContent, m_GachaManager.GachaItems.Count, m_ButtonGroup.transform, false);
				for (int i = 0; i < list_content.Count; ++i)
				{
					list_content[i].buttonNum = i;
					GachaGroupBtn btn = list_content[i].GetComponent<GachaGroupBtn>();
					btn.SetNewIcon(m_GachaManager.GachaItems[i].NewFlag == 1);
					// Type 4 labels join the display name and the sub name with the separator. For
					// example, "A" and "B" give "A", the separator, then "B". Other types show
					// only the display name.
					if (m_GachaManager.GachaItems[i].GachaType == 4)
					{
						string path = string.Concat(m_GachaManager.GachaItems[i].DisplayName, TextKeys.NameSeparator, m_GachaManager.GachaItems[i].SubName);
						btn.SetBtn(path, true);
					}
					else
					{
						btn.SetBtn(m_GachaManager.GachaItems[i].DisplayName, false);
					}

				}
				#endregion
			}
		}

		m_ButtonGroup.ResetChildReference();
		m_ButtonGroup.onClickEvent += ChangeLineUpIndex;
		SelectButton(m_PageGridLayout.CurrentPage);
		SetTitleButtonGachaMenuLayout();
		ScreenManager.FadeIn(delegate() { ScreenManager.FadeEnabled = false; });
	}
	private System.Collections.IEnumerator LoadGachaTitleTextures(List<GachaData2> gachaItems)
	{
		for (int i = 0; i < gachaItems.Count; i++)
		{
			// Each load is awaited before i advances, so the sprites load one at a time in item
			// order. The callback stores the sprite in slot i and records the request ID.
			yield return StartCoroutine(SpriteLoader.LoadSpriteByUrl(gachaItems[i].MainImage, delegate(ulong requestId, ResourceHandle handle, Sprite sprite)
			{
				m_GachaTitleTextures[i] = sprite;
				m_GachaTextureRequestIDList.Add(requestId);
			}));
		}
		yield break;
	}
	public void onStoneShop()
	{
	}
	private bool CanFlickPage()
	{
		// A flick counts only when the input manager exists, no fade is running and no popup is
		// open.
		return SingletonMonoBehaviour<InputManager>.SharedInstanceSet && InputManager.IsFlick(0) && !ScreenManager.FadeEnabled && PopupManager.OpenPopupCount == 0;
	}
	private void Update()
	{
		if (CanFlickPage())
		{
			// Other directions leave direction at 0, so ShiftPage(0) runs with no sound.
			int direction = 0;
			switch (InputManager.GetFlickDir(0))
			{
				// A left flick moves forward one page and a right flick moves back one.
				case VirtualJoystick.Direction.Left:
					direction = s_incrementOrDecrement;
					SoundManager.PlaySE(4u, false);
					break;
				case VirtualJoystick.Direction.Right:
					direction = -s_incrementOrDecrement;
					SoundManager.PlaySE(4u, false);
					break;
				default:
					break;
			}
			m_PageGridLayout.ShiftPage(direction);
			SelectButton(m_PageGridLayout.CurrentPage);
		}
	}
	public void ArrowChangePage(int direction)
	{
		SoundManager.PlaySE(4u, false);
		m_PageGridLayout.ShiftPage(direction);
		SelectButton(m_PageGridLayout.CurrentPage);
	}
	protected override void OnBack()
	{
		base.OnBack();
		// Setting this makes CanFlickPage refuse flicks while the screen fades out.
		ScreenManager.FadeEnabled = true;
		ScreenManager.FadeOut(delegate() { UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true); });
	}
	public void OnHome()
	{
		SoundManager.PlaySE(2u, false);
		ScreenManager.FadeEnabled = true;
		ScreenManager.FadeOut(delegate() { UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true); });
	}
	private void SelectButton(int index)
	{
		for (int i = 0; i < m_ButtonGroup.contentsCount; i++)
		{
			GachaGroupBtn btn = m_ButtonGroup.GetContent(i).GetComponent<GachaGroupBtn>();
			btn.SetActiveImg(i == index);
			// A shown new icon is turned off on the selected button and set on the others.
			if (btn.NewIconShown)
			{
				btn.SetNewIcon(i != index);
			}
		}
		// The first time a type-3 gacha is selected before this tutorial step is done, the back
		// key is locked and the step starts.
		if (m_GachaManager != null && !TutorialManager.IsSeccondProgress(TutorialManager.GuardStep.GachaArmy) && m_GachaManager.GachaItems[index].GachaType == 3)
		{
			InputManager.BackKeyEventLock(true);
			TutorialManager.SeccondTutorialRun(TutorialManager.GuardStep.GachaArmy, null);
		}
	}
	private void ChangeLineUpIndex(int index)
	{
		// Clicking the button for the page already shown does nothing and plays no sound.
		if (m_PageGridLayout.CurrentPage == index)
		{
			return;
		}
		SoundManager.PlaySE(1u, false);
		m_PageGridLayout.MovePage(index);
		SelectButton(m_PageGridLayout.CurrentPage);
	}
	public override void OnExit()
	{
		base.OnExit();
		// Brings back the footer that both title layouts hide.
		CommonUI.ShowFooter();
	}
	/// <summary>
	/// Each cleanup helper checks for null, because the list reply may never have arrived.
	/// </summary>
	private void OnDestroy()
	{
		ReleaseGachaTextures();
		UnloadPageResources();
		DeletePageDischargePopups();
	}
	private void ReleaseGachaTextures()
	{
		if (m_GachaTextureRequestIDList != null)
		{
			for (int i = 0; i < m_GachaTextureRequestIDList.Count; i++)
			{
				SpriteLoader.ReleaseResource(m_GachaTextureRequestIDList[i]);
			}
		}
	}
	private void UnloadPageResources()
	{
		if (m_PageDataGrid != null)
		{
			for (int i = 0; i < m_PageDataGrid.Count; i++)
			{
				m_PageDataGrid[i].GachaBtnResourceUnload();
			}
		}
	}
	private void DeletePageDischargePopups()
	{
		if (m_PageDataGrid != null)
		{
			for (int i = 0; i < m_PageDataGrid.Count; i++)
			{
				m_PageDataGrid[i].DisChargePopupDelete();
			}
		}
	}
}
