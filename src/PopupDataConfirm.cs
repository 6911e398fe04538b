/*
 * Confirmation popup: Open fills in the message, shows either the left-and-right buttons or the
 * center button, sets the yes button's color, stores the given callbacks and scrolls back to the
 * top. Each button handler turns off the scroll sound, plays a sound effect, records a result in
 * m_Exit and closes the popup. When the object is destroyed, OnDestroy runs the OK callback for
 * Enter or the No callback for Close.
 */
using System;
using UnityEngine;

/// <summary>
/// 確認ポップアップ
/// </summary>
public class PopupDataConfirm : PopupBase
{
	#region !プロパティ宣言

	public enum PopupResult { Close = 0, Enter = 1, }; // 戻り値

	/// <summary>ボタンの配置の仕方の列挙</summary>
	public enum ButtonLayout { BOTH = 1, CENTER = 2, }; // ボタンの配置の仕方

	/// <summary>決定ボタン時の色の列挙</summary>
	public enum MessageTone { RED = 1, GREEN = 2, }; // 決定ボタン時の色

	/// <summary>
	/// Defaults to Close (0), so a popup destroyed without any button press runs the No callback.
	/// </summary>
	private PopupResult m_Exit; // 戻り値

	[SerializeField]
	private UnityEngine.UI.Text m_MessageLbl; // コンファム

	[SerializeField]
	private GameObject[] m_Buttons; // ボタンの配置切替

	[SerializeField]
	private UnityEngine.UI.ScrollRect m_ScrollRect; // スクロールレクト

	[SerializeField]
	private UtilScrollRectSe m_ScrollRectSe; // スクロールレクト制御

	[SerializeField]
	private SwitchObject m_YesBtnSwitch; // 決定ボタンの色

	private Action m_OnClickOk; // OKデリゲート

	private Action m_OnClickNo; // NOデリゲート


	#endregion !プロパティ宣言

	#region !そのたの関数

	/// <summary>
	/// OPEN演出終了
	/// </summary>
	public override void OpenEnd()
	{
		base.OpenEnd();

		// The scroll sound stays off from Open until the opening effect finishes.
		m_ScrollRectSe.SeAllowed = true;
	}

	/// <summary>
	/// ClosePopup
	/// </summary>
	public void ClosePopup()
	{
		// スクロールSE禁止
		m_ScrollRectSe.SeAllowed = false;

		// SE
		SoundManager.PlaySE(
			6u, false);

		m_Exit = PopupResult.Close;

		Close();
	}


	/// <summary>
	/// OnClickOkButton
	/// </summary>
	public void OnClickOk()
	{
		// スクロールSE禁止
		m_ScrollRectSe.SeAllowed = false;

		// SE
		SoundManager.PlaySE(
			3u, false);

		m_Exit = PopupResult.Enter;

		Close();
	}

	/// <summary>
	/// OnClickNo
	/// </summary>
	public void OnClickNo()
	{
		// スクロールSE禁止
		m_ScrollRectSe.SeAllowed = false;

		// SE
		SoundManager.PlaySE(
			3u, false);

		m_Exit = PopupResult.Close;

		Close();
	}

	/// <summary>
	/// OnClickYes
	/// </summary>
	public void OnClickYes()
	{
		// スクロールSE禁止
		m_ScrollRectSe.SeAllowed = false;

		// SE
		SoundManager.PlaySE(
			2u, false);

		m_Exit = PopupResult.Enter;

		Close();
	}

	#endregion // !そのたの関数

	#region !コンファムポップアップ

	/// <summary>
	/// コンファム OKボタン 「決定」
	/// </summary>
	public void Open(string titleKey, string messageKey, int buttonFlag, int yesBtnColor, Action OnClickOk = null, Action OnClickNo = null)
	{
		// スクロールレクト
		m_ScrollRectSe.SeAllowed = false;


		// コンファム
		m_MessageLbl.text = messageKey;


		// 決定ボタン判定
		if (m_Buttons != null)
		{
			// ボタンループ
			for (int i = 0; i < m_Buttons.Length; ++i)
			{
				ButtonLayout state = (ButtonLayout)buttonFlag;

				// BOTH shows elements 0 and 2 and hides the rest, while CENTER shows only element
				// 1. Any other flag value leaves every button as it was.
				if (state == ButtonLayout.BOTH) // 左右
				{
					if (i == 0 || i == 2)
					{
						// 表示
						m_Buttons[i].SetActive(true);
					}
					else
					{
						// 非表示
						m_Buttons[i].SetActive(false);
					}

				}
				else if (state == ButtonLayout.CENTER) // 中央
				{
					if (i == 1)
					{
						// 表示
						m_Buttons[i].SetActive(true);
					}
					else
					{
						// 非表示
						m_Buttons[i].SetActive(false);
					}
				}
			} // ボタンループ
		} // 決定ボタン判定


		// 決定ボタンの色
		m_YesBtnSwitch.IsRed = (yesBtnColor == 1);


		// OKデリゲート
		if (OnClickOk != null)
		{
			// A null argument keeps any callback stored by an earlier Open rather than clearing
			// it.
			m_OnClickOk = OnClickOk;
		}


		// NOデリゲート
		if (OnClickNo != null)
		{
			m_OnClickNo = OnClickNo;
		}


		// スクロールポジション
		m_ScrollRect.verticalNormalizedPosition = 1;


		gameObject.SetActive(true);

		// This passes the popup's own OnClickNo method, not the parameter of the same name, so if
		// it is invoked it plays the sound and records Close.
		Open(titleKey, new Action(this.OnClickNo));
	}


	/// <summary>
	/// ポップアップが閉じた時
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();

		// The callbacks run here, at destruction, so they fire only once the popup is actually
		// gone.
		switch (m_Exit)
		{
			case PopupResult.Close:
				if (m_OnClickNo != null)
				{
					m_OnClickNo();
				}
				break;

			case PopupResult.Enter:
				if (m_OnClickOk != null)
				{
					m_OnClickOk();
				}
				break;
		}
	} // !ポップアップが閉じた時

	#endregion // !コンファムポップアップ
}
