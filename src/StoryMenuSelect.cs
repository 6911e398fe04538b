/*
 * Runs the story menu screen. Init starts a coroutine that sets the shared title, button layout
 * and home button, then fades in and runs any pending tutorial on the first button. Start
 * subscribes to the button group, so each click index goes to a handler. Each handler plays a
 * sound effect, fades out and loads the matching menu scene. Back returns to the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StoryMenuSelect : BaseMenu
{
	private enum StoryMenuType
	{
		Main,
		Card,
		Event,
		Still
	}

	[SerializeField, Header("--ストーリーメニューボタングループ")]
	private MenuButtonGroup m_StoryMenuGroup;

	private void Start()
	{
		m_StoryMenuGroup.onClickEvent += OnSelectStoryMenu;
	}

	private IEnumerator InitCoroutine(Dictionary<string, object> hash)
	{
		CommonUI.ShowTitle(CommonUI.TitleKind.Story, TextLocalizer.GetText(TextCategory.Menu, "story_menu_select_title", string.Empty));
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutC);
		CommonUI.ShowHome();
		ScreenManager.FadeEnabled = true;
		yield return ScreenManager.FadeIn();
		if (TutorialManager.IsTutorialPending)
		{
			TutorialManager.TutorialProcessRun(m_StoryMenuGroup.GetContent(0).gameObject);
		}
	}

	private void OnSelectStoryMenu(int index)
	{
		// Indices 0 to 3 map to the group's buttons. Any other index only logs an error, and no
		// scene loads.
		switch (index)
		{
		case 0:
			OnClickMainStory();
			break;
		case 1:
			OnClickCardStory();
			break;
		case 2:
			OnClickEventStory();
			break;
		case 3:
			OnClickStill();
			break;
		default:
			Debug.LogError("not applicable");
			break;
		}
	}

	private void OnClickMainStory()
	{
		SoundManager.PlaySE(2u);
		// The scene load is passed as the fade-out callback rather than called directly.
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(SceneId.ArmySelect);
		});
	}

	private void OnClickCardStory()
	{
		SoundManager.PlaySE(2u);
		// The card selection scene gets the card-story mode and a "back" entry naming this scene.
		Dictionary<string, object> p = new Dictionary<string, object>
		{
			{
				"type",
				CardSelectBase.CardSelectMode.CardStory
			},
			{
				"back",
				SceneId.StoryMenuSelect
			}
		};
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(SceneId.CardSelectBase, p);
		});
	}

	private void OnClickEventStory()
	{
		SoundManager.PlaySE(2u);
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(SceneId.MenuEventSelect);
		});
	}

	private void OnClickStill()
	{
		SoundManager.PlaySE(2u);
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(SceneId.MenuStillStory);
		});
	}

	protected override void OnBack()
	{
		base.OnBack();
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
		});
	}

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		StartCoroutine(InitCoroutine(hash));
	}
}
