/*
 * Opens a choice popup with either a Yes/No pair or any number of cloned buttons, and reports the
 * pressed index to a caller callback that decides when the popup closes. Open and OpenYesNo share
 * OpenBase, then lay out buttons in the grid and have the button group collect them again. The
 * open animation widens the window to fit the grid. Scroll sound stays off from the start of an
 * open until OpenEnd, and goes off again on a press.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupMultiSelect : PopupBase
{
	private const float ButtonMargin = 50f;

	/// <summary>
	/// Exactly this many button texts selects the Yes/No layout.
	/// </summary>
	private const int YesNoButtonCount = 2;

	private const string YesTextId = "common_yes";

	private const string NoTextId = "common_no";

	[SerializeField]
	[Header("--本文")]
	private Text m_Text;

	[SerializeField]
	[Header("--ボタングリッド")]
	private GridLayoutGroup m_ButtonGrid;

	[SerializeField]
	[Header("--ボタングリッドTrans")]
	private RectTransform m_ButtonGridTrans;

	[Header("--複製元ボタン")]
	[SerializeField]
	private MenuButtonContents m_BaseButtonContent;

	[Header("--ボタンRect")]
	[SerializeField]
	private RectTransform m_BaseButtonRect;

	[Header("--Yesボタン")]
	[SerializeField]
	private RectTransform m_YesButton;

	[Header("--Noボタン")]
	[SerializeField]
	private RectTransform m_NoButton;

	[Header("--スクロールバー")]
	[SerializeField]
	private Scrollbar m_ScrollBar;

	[SerializeField]
	[Header("--スクロールバーSE")]
	private UtilScrollRectSe m_ScrollSe;

	private Action<int, Action> DecideCallbackAction;

	/// <summary>
	/// Raised in Awake and lowered in OnDestroy, so it counts popups that exist, whether or not
	/// they are shown.
	/// </summary>
	private static int openCount = 0;

	public static bool IsAnyPopupOpen
	{
		get
		{
			return PopupMultiSelect.openCount > 0;
		}
	}

	public override void OpenEnd()
	{
		base.OpenEnd();
		this.m_ScrollSe.SeAllowed = true;
	}

	protected override void OnButtonPressed(int index)
	{
		base.OnButtonPressed(index);
		this.m_ScrollSe.SeAllowed = false;
		if (this.DecideCallbackAction != null)
		{
			// The callback receives a close action, and the popup stays open until the callback
			// invokes it.
			this.DecideCallbackAction(index, delegate
			{
				this.Close();
			});
		}
		else
		{
			this.Close();
		}
	}

	private void Awake()
	{
		PopupMultiSelect.openCount++;
	}

	private float GetButtonWidth()
	{
		return this.m_ButtonGridTrans.sizeDelta.x + ButtonMargin * 2f;
	}

	private void OnCancel()
	{
		// Cancel reports index 0, the index the first generic button gets.
		this.OnButtonPressed(0);
	}

	private void OpenBase(string titleId, string bodyText, Action<int, Action> callback)
	{
		this.Open(titleId, new Action(this.OnCancel));
		this.DecideCallbackAction = callback;
		this.m_Text.text = bodyText;
		this.m_ScrollBar.value = 1f;
	}

	public void OpenYesNo(string titleId, string bodyText, Action<int, Action> callback)
	{
		this.m_ScrollSe.SeAllowed = false;
		this.OpenBase(titleId, bodyText, callback);
		this.ResetYesNoButton(new string[]
		{
			TextLocalizer.GetText(NoTextId, string.Empty),
			TextLocalizer.GetText(YesTextId, string.Empty)
		});
	}

	public void Open(string titleId, string bodyText, Action<int, Action> callback, params string[] button)
	{
		this.m_ScrollSe.SeAllowed = false;
		this.OpenBase(titleId, bodyText, callback);
		if (button.Length == YesNoButtonCount)
		{
			this.ResetYesNoButton(button);
			return;
		}
		this.m_YesButton.gameObject.SetActive(false);
		this.m_NoButton.gameObject.SetActive(false);
		this.ResetButton(button);
	}

	private void ResetYesNoButton(params string[] button)
	{
		this.m_BaseButtonContent.gameObject.SetActive(false);
		this.m_NoButton.gameObject.SetActive(true);
		this.m_NoButton.transform.SetParent(this.m_ButtonGridTrans, false);
		// Texts are assigned No first and Yes second, so OpenYesNo passes the No text at index 0.
		this.m_NoButton.GetComponent<MenuButtonContents>().buttonText = button[0];
		this.m_YesButton.gameObject.SetActive(true);
		this.m_YesButton.transform.SetParent(this.m_ButtonGridTrans, false);
		this.m_YesButton.GetComponent<MenuButtonContents>().buttonText = button[1];
		this.m_ButtonGrid.cellSize = new Vector2(this.m_YesButton.sizeDelta.x, this.m_YesButton.sizeDelta.y);
		base.ButtonGroup.ResetChildReference();
	}

	private void ResetButton(string[] button)
	{
		for (int i = 0; i < button.Length; i++)
		{
			// The first button is the template itself and the rest are clones. With texts A, B and
			// C, the template becomes A with number 0, and the clones become B and C with numbers
			// 1 and 2.
			MenuButtonContents content = (i == 0) ? this.m_BaseButtonContent : UnityEngine.Object.Instantiate<MenuButtonContents>(this.m_BaseButtonContent);
			content.transform.SetParent(this.m_ButtonGridTrans, false);
			content.buttonText = button[i];
			content.buttonNum = i;
		}
		this.m_ButtonGrid.cellSize = new Vector2(this.m_BaseButtonRect.sizeDelta.x, this.m_BaseButtonRect.sizeDelta.y);
		this.m_ButtonGridTrans.gameObject.SetActive(true);
		// Collected again so that the clones are linked to the group and receive clicks.
		base.ButtonGroup.ResetChildReference();
	}

	protected override IEnumerator OpenAnimation()
	{
		base.IsVisible = true;
		yield return null;
		float width = this.GetButtonWidth();
		// The window only widens. For example, a grid of 400 gives 500 with the two 50 margins; a
		// 450-wide window grows to 500, and a 600-wide one stays as it is.
		if (width > base.WindowSize.x)
		{
			base.WindowSize = new Vector2(width, base.WindowSize.y);
		}
		yield return base.OpenAnimation();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		PopupMultiSelect.openCount--;
	}
}
