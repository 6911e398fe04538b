/*
 * Runs a unit-editing menu that pages through decks with flick gestures while one shared unit
 * group moves onto whichever page is shown. Init either fades in directly when "cardStatus" is
 * passed, or runs InitCoroutine, which loads the group, caches each page's "GroupRoot" and opens
 * the saved deck page. Paging and leaving the menu first go through CheckUnitSave.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UnitEdit : BaseMenu
{
	#region member

	#region SerializeField

	[Header("--部隊情報グループ")]
	[SerializeField] private UnitEditGroup m_UnitGroup;
	[SerializeField][Header("--ページオブジェ")] private PagingGrid m_UnitPage;
	[Header("--下の点々")]
	[SerializeField] private PagePointerSwitch m_PagePointerSwitch;

	#endregion

	/// <summary>
	/// One "GroupRoot" per child of m_UnitPage, built once in InitCoroutine; m_UnitGroup is
	/// reparented among these.
	/// </summary>
	private Transform[] UnitGoupRoots;

	private SceneId m_BackMenu;

	#endregion

	#region UpdateAndTouchAction

	private void Update()
	{
		if (UserSession.IDKPLDODJJJ())
		{
			switch(InputManager.GetFlickDir(0))
			{
			// A left flick advances one page and a right flick goes back one.
			case VirtualJoystick.Direction.Left:ShiftPage(1);break;
			case VirtualJoystick.Direction.Right:ShiftPage(-1);break;
			default:Debug.LogError("not applicable");break;
			}
		}
	} 

	#endregion

	public override void Init (Dictionary<string, object> hash)
	{
		base.Init (hash);
		CommonUI.ShowTitle(CommonUI.TitleKind.Other, TextLocalizer.GetText(TextCategory.Menu, "unitedit_menu_title", string.Empty));
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowHome();

		bool hasCardStatus = hash.ContainsKey("cardStatus");
		if(hasCardStatus)
		{
			ScreenManager.FadeIn(null);
		}
		else
		{
			TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.GuardStep.EditUnit);
			StartCoroutine(InitCoroutine(hash));
		}

		// The return scene is read only when neither "cardSelectBase" nor "cardStatus" is passed,
		// defaulting to scene id 1.
		if(!hash.ContainsKey("cardSelectBase")
			&& !hasCardStatus)
		{
			m_BackMenu = (SceneId)ParamReader.GetValue<int>(hash, "back_menu", 1);
		}
	}

	private IEnumerator InitCoroutine(Dictionary<string, object> hash)
	{
		CardData3 l_areaList = ParamReader.GetValue<CardData3>(hash, "selected_card", null);

		yield return m_UnitGroup.Init(l_areaList);

		if(UnitGoupRoots == null)
		{
			UnitGoupRoots = new Transform[m_UnitPage.transform.childCount];
			for(int i = UnitGoupRoots.Length - 1; i >= 0; --i)
			{
				UnitGoupRoots[i] = m_UnitPage.transform.GetChild(i).Find("GroupRoot");

				// Pages past the deck count are hidden, e.g. 5 pages and 3 decks hide pages 3 and
				// 4.
				if(i >= UserSession.DeckList.Count)
				{
					m_UnitPage.transform.GetChild(i).gameObject.SetActive(false);
				}
			}
		}

		yield return null;

		m_PagePointerSwitch.Init();
		int areaListNum = PlayerPrefsStore.GetIntPref(CacheDownloadKind.SelectingDeckIndex, 0);
		m_UnitPage.SetPage(areaListNum);
		// The saved deck index also indexes UnitGoupRoots, so it must be below the page count.
		m_UnitGroup.transform.SetParent(UnitGoupRoots[areaListNum], false);
		m_UnitGroup.rectTransform.anchoredPosition = Vector2.zero;
		ScreenManager.FadeIn(delegate {
			TutorialManager.SeccondTutorialRun(TutorialManager.GuardStep.EditUnit, null);
		});
	}
	public void ShiftPage(int direction)
	{
		if (m_UnitPage.IsMoving) return;

		// The shift starts only from CheckUnitSave's callback.
		m_UnitGroup.CheckUnitSave(delegate { StartCoroutine(ShiftPageCoroutine(direction)); });
	}
	private IEnumerator ShiftPageCoroutine(int direction)
	{
		// Stays enabled until m_UnitPage reports the shift finished.
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(SoundManager.SystemSE.PageMove, true);
		m_UnitPage.ShiftPage(direction, delegate {
			ScreenManager.FadeEnabled = false;
		});
		// Each fade takes half the centering time, e.g. 0.4 s gives 0.2 s out and 0.2 s in, with
		// the group moved while hidden.
		yield return StartCoroutine(TweenCoroutines.Tween(m_UnitPage.m_CenteringTime / 2f, delegate(float val) {
			m_UnitGroup.alpha = 1.0f - val;
		}, null));

		m_UnitGroup.transform.SetParent(UnitGoupRoots[m_UnitPage.CurrentPage], false);
		m_UnitGroup.SwitchUnit(m_UnitPage.CurrentPage, null);
		yield return StartCoroutine(TweenCoroutines.Tween(m_UnitPage.m_CenteringTime / 2f, delegate(float val) {
			m_UnitGroup.alpha = val;
		}, null));
	}

	protected override void OnBack ()
	{
		m_UnitGroup.CheckUnitSave(delegate {
			// Back input is locked before the fade-out that loads m_BackMenu.
			InputManager.BackKeyEventLock(true);
			Dictionary<string, object> l_TransitionData = new Dictionary<string, object>(); {
				l_TransitionData.Add("unitedit", (int)1);
			}
			ScreenManager.FadeOut(delegate {
				UnitySceneManager.LoadMenu(m_BackMenu, l_TransitionData, false);
			});
		});
	}
	protected override void OnMoveTop()
	{
		m_UnitGroup.CheckUnitSave(base.OnMoveTop);
	}
}
