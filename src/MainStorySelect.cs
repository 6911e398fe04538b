/*
 * Runs the main story selection menu, where stories are grouped into army pages that the player
 * flicks or taps through. Init shows the common UI and starts InitCoroutine, which fetches the
 * story list, loads the single shared page item and opens the requested army page. Flicks and army
 * icon clicks change the page; OnArmyShift then moves the page item, refreshes the icons and
 * switches the BGM. Clicking a story either runs the unlock popups or requests story/selectMain
 * and, on success, fades out into the story scene. The static s_LastArmyID keeps the 1-based army
 * of the last page shown between openings of the menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainStorySelect : BaseMenu
{
	[SerializeField]
	[Header("--軍ページ")]
	private PagingGrid m_ArmyPage;

	[SerializeField]
	[Header("--軍ページグリッドの親")]
	private Transform m_ArmyPageGridRoot;

	[SerializeField]
	[Header("--軍ページ項目")]
	private ArmyPageItem m_PageItem;

	[SerializeField]
	[Header("--軍アイコンのグループ")]
	private MenuButtonGroup m_ArmyIconGroup;

	private Transform[] m_PageRoots;

	/// <summary>
	/// One-based army number, kept equal to the page index plus one, so the default of 1 opens the
	/// first page.
	/// </summary>
	private static int s_LastArmyID = 1;

	/// <summary>
	/// Page index already shown; comparing against it tells a real page change from a no-op.
	/// </summary>
	private int m_PrevPageIndex;

	private UtilImageOnOff[] m_ArmyIcons;

	private StorySelectItem m_SelectStory;

	private void Start()
	{
		m_ArmyIconGroup.onClickEvent += OnClickArmyIcon;
	}

	private void OnDestroy()
	{
		StoryListRequester.DeleteCache();
	}

	private void Update()
	{
		// Flicks are ignored while input is disabled or a tutorial step is pending.
		if (!UserSession.IsInputEnabled() || TutorialManager.IsTutorialPending)
		{
			return;
		}
		switch (InputManager.GetFlickDir())
		{
		// A left flick advances one page and a right flick goes back one.
		case VirtualJoystick.Direction.Left:
			ShiftPage(1);
			break;
		case VirtualJoystick.Direction.Right:
			ShiftPage(-1);
			break;
		default:
			Debug.LogError("not applicable");
			break;
		}
	}

	private void OnClickStory(StorySelectItem storyItem)
	{
		SoundManager.PlaySE(2u);
		if (storyItem.isUnlocked)
		{
			StartStory(storyItem);
		}
		else
		{
			// During the tutorial, the tutorial is pointed at the first story item before the
			// unlock popups open.
			if (TutorialManager.IsTutorialPending)
			{
				TutorialManager.TutorialProcessRun(m_PageItem.chapterGroup.storyGroup.Items[0].gameObject);
			}
			// After the popups finish, the tutorial opens the stage and advances, then the item
			// unlocks and refreshes the page through UpdatePage.
			StartCoroutine(StoryUnlockPopups.UnlockStoryCoroutine(storyItem.mainStory.UnionId, storyItem.storyData.MainStoryId, delegate
			{
				if (TutorialManager.IsTutorialPending)
				{
					storyItem.storyData.OpenStage();
					TutorialManager.TutorialProcessRun();
				}
				storyItem.Unlock(m_PageItem.UpdatePage);
			}));
		}
	}

	private void StartStory(StorySelectItem storyItem)
	{
		// Stores the army before leaving, so the menu reopens on this page when it is shown again.
		s_LastArmyID = m_ArmyPage.CurrentPage + 1;
		// MoveADV later reads the chapter and union IDs from this item.
		m_SelectStory = storyItem;
		ReqStartStory(storyItem.mainStory.UnionId, storyItem.storyData.MainStoryId, OnSuccessStartStory);
	}

	/// <summary>
	/// The fade stays on until either callback clears it; the returned WaitWhile keeps waiting
	/// until the request has answered either way.
	/// </summary>
	private static CustomYieldInstruction ReqStartStory(uint mstUnionID, uint mstMainStoryID, Action<object> onSuccess)
	{
		bool c_ProcessingYieldFlag = true;
		ScreenManager.FadeEnabled = true;
		Hashtable hashtable = new Hashtable();
		hashtable["userID"] = UserSession.CurrentSession;
		hashtable["mstUnionID"] = mstUnionID;
		hashtable["mstMainStoryID"] = mstMainStoryID;
		hashtable["masterVersion"] = UserSession.MasterVersion;
		Api.Request("story/selectMain", hashtable, delegate(object res)
		{
			c_ProcessingYieldFlag = false;
			ScreenManager.FadeEnabled = false;
			onSuccess(res);
		}, delegate
		{
			c_ProcessingYieldFlag = false;
			ScreenManager.FadeEnabled = false;
			return null;
		});
		return new WaitWhile(() => c_ProcessingYieldFlag);
	}

	private void OnSuccessStartStory(object result)
	{
		SettingsReader settingsReader = new SettingsReader(result);
		string story_name = settingsReader.ReadValue<string>("scriptName");
		List<GameDataRecord> rewards = settingsReader.ReadObjectList<GameDataRecord>("rewardDataList", null);
		DownloadManifest voiceDownloadData = new DownloadManifest(settingsReader.ReadValue<object>("voiceDownloadData"));
		// The scene change waits until the fade-out has finished.
		ScreenManager.FadeOut(delegate
		{
			MoveADV(story_name, rewards, voiceDownloadData);
		});
	}

	private void MoveADV(string scriptName, List<GameDataRecord> rewards, DownloadManifest voiceList)
	{
		SoundManager.StopBGM();
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add("story_name", scriptName);
		dictionary.Add("type", StoryScene.StoryType.MAIN);
		dictionary.Add("back_menu", SceneId.MainStorySelect);
		dictionary.Add("first_rewards", rewards);
		dictionary.Add("story_id", m_SelectStory.chapterItem.chapterData.ChapterId);
		dictionary.Add("id", m_SelectStory.mainStory.UnionId);
		// When voice files can be downloaded, the download scene loads first and is given the
		// story parameters; otherwise the story scene loads directly.
		VoiceFileUtility.CheckDownloadable(voiceList, delegate(bool exists)
		{
			if (exists)
			{
				VoiceFileUtility.LoadDownloadScene(voiceList, SceneName.Story, dictionary);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Story, dictionary, true);
			}
		});
	}

	private void OnClickArmyIcon(int index)
	{
		// Clicks are ignored while the scroll effect is running or when the icon's page is already
		// shown.
		if (!m_PageItem.isScrollEffecting && m_ArmyPage.CurrentPage != index)
		{
			SoundManager.PlaySE(1u);
			MovePage(index);
		}
	}

	private void MovePage(int index)
	{
		// With 5 pages, an index of 7 clamps to 4.
		index = Mathf.Clamp(index, 0, m_ArmyPage.PageCount - 1);
		if (m_PrevPageIndex != index)
		{
			m_ArmyPage.MovePage(index);
			OnArmyShift();
		}
	}

	public void ShiftPage(int direction)
	{
		m_ArmyPage.ShiftPage(direction);
		// The sound plays only if the grid actually moved, but OnArmyShift still runs so
		// s_LastArmyID stays in step.
		if (m_PrevPageIndex != m_ArmyPage.CurrentPage)
		{
			SoundManager.PlaySE(4u);
		}
		OnArmyShift();
	}

	private void OnArmyShift()
	{
		int currentPageIndex = m_ArmyPage.CurrentPage;
		s_LastArmyID = currentPageIndex + 1;
		if (m_PrevPageIndex != currentPageIndex)
		{
			// m_PrevPageIndex is updated only after scrolling, so the comparison above sees the
			// old page.
			m_PageItem.ScrollPage(currentPageIndex, m_PageRoots[currentPageIndex]);
			UpdateArmyIcons();
			m_PrevPageIndex = currentPageIndex;
			PlayArmyBGM(currentPageIndex);
		}
	}

	private void UpdateArmyIcons()
	{
		for (int i = 0; i < m_ArmyIcons.Length; i++)
		{
			m_ArmyIcons[i].ImageSet(i == m_ArmyPage.CurrentPage);
		}
		for (int j = 0; j < m_ArmyIconGroup.contentsCount; j++)
		{
			// The current page's icon button is disabled, so it cannot trigger a move to the page
			// already shown.
			m_ArmyIconGroup.GetContent(j).button.enabled = j != m_ArmyPage.CurrentPage;
		}
	}

	protected override void OnBack()
	{
		base.OnBack();
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(SceneId.ArmySelect);
		});
	}

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		CommonUI.ShowTitle(CommonUI.TitleKind.Story, TextLocalizer.GetText(TextCategory.Menu, "mainstory_menu_title"));
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutC);
		CommonUI.ShowHome();
		StartCoroutine(InitCoroutine(hash));
	}

	private IEnumerator InitCoroutine(Dictionary<string, object> hash)
	{
		// The parameter is 1-based; for example, 3 opens page index 2.
		int selectArmyId = ParamReader.GetValue<int>(hash, "select_army_id", s_LastArmyID);
		yield return StoryListRequester.GetCacheOrRunAPI(0);
		yield return m_PageItem.Load();
		if (m_ArmyIcons == null)
		{
			m_ArmyIcons = m_ArmyIconGroup.GetComponentsInChildren<UtilImageOnOff>();
		}
		PageInit(selectArmyId - 1);
		UpdateArmyIcons();
		// Waits half a second before fading in.
		yield return new WaitForSeconds(0.5f);
		ScreenManager.FadeIn(delegate
		{
			if (TutorialManager.IsTutorialPending)
			{
				TutorialManager.TutorialProcessRun(m_PageItem.chapterGroup.storyGroup.Items[0].gameObject);
			}
		});
	}

	private void PageInit(int armyIndex)
	{
		if (m_PageRoots == null)
		{
			// Child i of the grid root is taken as the root of page i; the array is built only
			// once.
			m_PageRoots = new Transform[m_ArmyPageGridRoot.childCount];
			for (int i = 0; i < m_ArmyPageGridRoot.childCount; i++)
			{
				m_PageRoots[i] = m_ArmyPageGridRoot.GetChild(i);
			}
		}
		int num = armyIndex;
		m_ArmyPage.SetPage(num);
		// The single page item is reparented under the chosen page root, keeping its local layout.
		m_PageItem.transform.SetParent(m_PageRoots[num].transform, false);
		m_PageItem.Init(num, OnClickStory);
		m_PrevPageIndex = num;
		PlayArmyBGM(armyIndex);
	}

	private void PlayArmyBGM(int index)
	{
		// BGM ids follow page order from 5, so page index 2 plays id 7.
		SoundManager.PlayBGM((GameConfig.SceneId)(5 + index));
	}
}
