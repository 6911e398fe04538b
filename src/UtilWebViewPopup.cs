/*
 * A Unity popup that frames a web view between two corner markers, shows a title and hooks the
 * back key to a close handler. Each open method stores the close callback and camera, sets
 * WebviewManager.webViewOpen, offsets the corners, sets the title, pushes a back-key handler and
 * then releases the popup back-key lock. Each close path runs the stored callback before a
 * base-class teardown and a WebviewManager cleanup call.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UtilWebViewPopup : UtilWebViewBase
{
	[SerializeField]
	private Text	m_TitleLbl;

	private void Start()
	{
		// Runs once when the component first becomes active, so the web content is shown as soon
		// as the popup exists.
		WebMediator.Show();
	}

	/// <summary>
	/// These overrides ignore text updates; the title label is set only from the title argument of
	/// the open methods.
	/// </summary>
	public override void OnDescriptionChanged(string text)
	{
	}

	public override void OnFooterChanged(string text)
	{
	}

	public override void OnHintChanged(string text)
	{
	}

	public override void OnBodyChanged(string text)
	{
	}

	public override void OnButtonLabelChanged(string text)
	{
	}

	public override void OnMessageChanged(string text)
	{
	}

	public override void UpdateTitle(string text)
	{
	}

	public override void OnSubtitleChanged(string text)
	{
	}

	public void OpenPopupHidden(Camera camera, Vector3 topLeftPos, Vector3 bottomRightPos, Action onClosedCallback, string title)
	{
		onClosed = onClosedCallback;
		uiCamera = camera;
		WebviewManager.webViewOpen = false;
		// The corners are moved by fixed amounts from the given positions, and each open method
		// uses its own offsets.
		topLeft.localPosition = new Vector3(topLeftPos.x + 88f, topLeftPos.y - 1525f);
		bottomRight.localPosition = new Vector3(bottomRightPos.x - 1988f, bottomRightPos.y + 639f);
		m_TitleLbl.text = title;
		// OnClose pops this handler again, so each open should be matched by exactly one close.
		InputManager.BackKeyEventPush(OnClose);
		InputManager.BackKeyEventLock_WebViewPopup(false);
	}

	public void OpenPopupWithSkillBack(Camera camera, Vector3 topLeftPos, Vector3 bottomRightPos, Action onClosedCallback, string title)
	{
		onClosed = onClosedCallback;
		uiCamera = camera;
		WebviewManager.webViewOpen = true;
		topLeft.localPosition = new Vector3(topLeftPos.x + 1873f, topLeftPos.y - 1148f);
		bottomRight.localPosition = new Vector3(bottomRightPos.x - 774f, bottomRightPos.y + 735f);
		m_TitleLbl.text = title;
		InputManager.BackKeyEventPush(CloseSkillPopup);
		InputManager.BackKeyEventLock_WebViewPopup(false);
	}

	public void CloseIdPopup()
	{
		Debug.logger.Log("id");
		// Clears the whole back-key stack instead of popping a single handler as OnClose and
		// CloseSkillPopup do.
		InputManager.BackKeyEventClear();
		InputManager.BackKeyEventLock(false);
		DismissToMenu();
	}

	public void CloseMissionRewardPopup()
	{
		Debug.logger.Log("result_mission_title_reward");
		InputManager.BackKeyEventClear();
		InputManager.BackKeyEventLock(false);
		DismissAndRestore();
	}

	public void CloseSkillPopup()
	{
		Debug.logger.Log("cad_base_skill_yellow");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock(true);
		DismissAndReturn();
	}

	public void Initialize(Camera camera, Vector3 topLeftPos, Vector3 bottomRightPos, Action onClosedCallback, string title)
	{
		onClosed = onClosedCallback;
		uiCamera = camera;
		WebviewManager.webViewOpen = true;
		topLeft.localPosition = new Vector3(topLeftPos.x + 15f, topLeftPos.y - 40f);
		bottomRight.localPosition = new Vector3(bottomRightPos.x - 15f, bottomRightPos.y + 15f);
		m_TitleLbl.text = title;
		InputManager.BackKeyEventPush(OnClose);
		InputManager.BackKeyEventLock_WebViewPopup(false);
	}

	public void OnClose()
	{
		Debug.logger.Log("OnClose");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(true);
		Delete();
	}

	public void Delete()
	{
		// The callback is optional; a null one passed to an open method is skipped here.
		if (onClosed != null)
		{
			onClosed();
		}
		// The callback has already run by this point, before the web view is terminated.
		TerminateWebView();
		WebviewManager.Instance.Delete();
	}

	public void DismissAndReturn()
	{
		if (onClosed != null)
		{
			onClosed();
		}
		CloseWebView();
		WebviewManager.Instance.DestroyWebviewA();
	}

	public void DismissAndRestore()
	{
		if (onClosed != null)
		{
			onClosed();
		}
		OpenWebViewBackdrop();
		WebviewManager.Instance.DestroyWebviewA();
	}

	public void DismissToMenu()
	{
		if (onClosed != null)
		{
			onClosed();
		}
		CloseAndHideWebView();
		WebviewManager.Instance.DestroyWebviewD();
	}
}
