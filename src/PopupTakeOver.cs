/*
 * Shows a scrollable message with two choice buttons and a close action, and hands the choice back
 * to the caller through callbacks. Open stores the callbacks and shows the popup; each button
 * handler plays a sound, records a result and closes. The stored callback runs only in OnDestroy,
 * chosen by the recorded result. The scroll sound is switched off while opening or closing and on
 * once opening has finished.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupTakeOver : PopupBase
{
	public override void OpenEnd()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = true;
	}

	public void OnClickDataSet()
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(2U, false);
		this.m_Result = PopupTakeOver.PopupResult.DataSet;
		base.Close();
	}

	public void Open(string title, string message, Action onDataSet, Action onDataConnect, Action onClose = null)
	{
		this.m_ScrollRectSe.SeAllowed = false;
		this.m_MessageLbl.text = message;
		// A null argument keeps any callback stored by an earlier call instead of clearing it.
		if (onDataSet != null)
		{
			this.m_OnDataSet = onDataSet;
		}
		if (onDataConnect != null)
		{
			this.m_OnDataConnect = onDataConnect;
		}
		if (onClose != null)
		{
			this.m_OnClose = onClose;
		}
		// In ScrollRect's normalized range 1 is the top, so each opening starts at the top of the
		// message.
		this.m_ScrollRect.verticalNormalizedPosition = 1f;
		base.gameObject.SetActive(true);
		base.Open(title, new Action(this.OnClosePopup));
	}

	public void OnClickDataConnect()
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(2U, false);
		this.m_Result = PopupTakeOver.PopupResult.DataConnect;
		base.Close();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		// Close is the enum's default value, so if the popup is destroyed without any button
		// handler having run, onClose is the callback that fires.
		switch (this.m_Result)
		{
		case PopupTakeOver.PopupResult.Close:
			if (this.m_OnClose != null)
			{
				this.m_OnClose();
			}
			break;
		case PopupTakeOver.PopupResult.DataSet:
			if (this.m_OnDataSet != null)
			{
				this.m_OnDataSet();
			}
			break;
		case PopupTakeOver.PopupResult.DataConnect:
			if (this.m_OnDataConnect != null)
			{
				this.m_OnDataConnect();
			}
			break;
		}
	}

	public void OnClosePopup()
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(3U, false);
		this.m_Result = PopupTakeOver.PopupResult.Close;
		base.Close();
	}

	private PopupTakeOver.PopupResult m_Result;

	[SerializeField]
	private Text m_MessageLbl;

	[SerializeField]
	private ScrollRect m_ScrollRect;

	[SerializeField]
	private UtilScrollRectSe m_ScrollRectSe;

	private Action m_OnDataSet;

	private Action m_OnDataConnect;

	private Action m_OnClose;

	private enum PopupResult
	{
		Close,
		DataSet,
		DataConnect
	}
}
