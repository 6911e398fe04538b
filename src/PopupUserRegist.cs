/*
 * A Unity popup collects a user name, a nickname and a birthday month and day, and enables its OK
 * button only when OnValueChanged accepts the input. Open stores the callback, clears the two name
 * fields and disables OK. The birthday handlers wipe text that does not parse as an integer, then
 * revalidate. OnEnter and ClosePopup record m_Result before calling Close, and OnDestroy reads it
 * to decide whether to pass the values to the callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupUserRegist : PopupBase
{
	private enum RegistResult
	{
		Close,
		Enter
	}

	/// <summary>
	/// Defaults to Close, the first enum value, so a popup destroyed without OnEnter never invokes
	/// the callback.
	/// </summary>
	private PopupUserRegist.RegistResult m_Result;

	private Action<string, string, string> m_OnRegist;

	[SerializeField]
	private InputField m_UserNameInputField;

	[SerializeField]
	private InputField m_NickNameInputField;

	[SerializeField]
	private InputField m_BirthDayMonthInputField;

	[SerializeField]
	private InputField m_BirthDayDayInputField;

	[SerializeField]
	private Image m_OkBtnImg;

	[SerializeField]
	private Text m_OkLbl;

	[SerializeField]
	private Button m_OkBtnComponent;

	[SerializeField]
	private UnityUIAtlas m_CommonUIAtlas;

	private const int MinLength = 1;

	private const int MaxLength = 10;

	private static readonly Color32 EnabledLabelColor = new Color32(60, 60, 60, 255);

	private static readonly Color32 DisabledLabelColor = new Color32(180, 180, 180, 255);

	private const string EnabledButtonSprite = "com_btn_m_off_white";

	private const string DisabledButtonSprite = "com_btn_m_gray";

	private const int BirthDatePartLength = 2;

	private const string PadPrefix = "0";

	public void OnEnter()
	{
		SoundManager.PlaySE(2u, false);
		m_UserNameInputField.text = m_UserNameInputField.text.Trim();
		m_NickNameInputField.text = m_NickNameInputField.text.Trim();
		m_Result = RegistResult.Enter;
		Close();
	}

	public void BirthDayDayValueChanged()
	{
		string text = m_BirthDayDayInputField.text.Trim();
		if (text.Length != 0)
		{
			int result = 0;
			if (!int.TryParse(text, out result))
			{
				// Clears any entry that int.TryParse rejects, so a later parse in OnValueChanged
				// sees either digits or an empty field.
				m_BirthDayDayInputField.text = null;
			}
		}
		OnValueChanged();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		// Runs only after OnEnter. The fields are trimmed again because they are read at destroy
		// time, not at the moment of the click.
		if (m_OnRegist != null && m_Result == RegistResult.Enter)
		{
			ScreenManager.FadeEnabled = true;
			string arg = m_UserNameInputField.text.Trim();
			string arg2 = m_NickNameInputField.text.Trim();
			string text = m_BirthDayMonthInputField.text.Trim();
			string text2 = m_BirthDayDayInputField.text.Trim();
			// Pads a single character to two, so month "3" and day "7" become the third argument
			// "0307", while "12" and "25" give "1225".
			text = ((text.Length < 2) ? ("0" + text) : text);
			text2 = ((text2.Length < 2) ? ("0" + text2) : text2);
			m_OnRegist(arg, arg2, text + text2);
		}
	}

	public void Open(string title, Action<string, string, string> onRegist)
	{
		// A null onRegist keeps the callback from an earlier Open instead of clearing it.
		if (onRegist != null)
		{
			m_OnRegist = onRegist;
		}
		m_UserNameInputField.text = string.Empty;
		m_NickNameInputField.text = string.Empty;
		SetOkButtonEnabled(false);
		base.gameObject.SetActive(value: true);
		base.Open(title, null);
	}

	public void BirthDayMonthValueChanged()
	{
		string text = m_BirthDayMonthInputField.text.Trim();
		if (text.Length != 0)
		{
			int result = 0;
			if (!int.TryParse(text, out result))
			{
				m_BirthDayMonthInputField.text = null;
			}
		}
		OnValueChanged();
	}

	public void OnValueChanged()
	{
		// If all four fields are empty, validation is skipped and the button is disabled.
		if (!string.IsNullOrEmpty(m_UserNameInputField.text) || !string.IsNullOrEmpty(m_NickNameInputField.text) || !string.IsNullOrEmpty(m_BirthDayMonthInputField.text) || !string.IsNullOrEmpty(m_BirthDayDayInputField.text))
		{
			string text = m_UserNameInputField.text.Trim();
			string text2 = m_NickNameInputField.text.Trim();
			string text3 = m_BirthDayMonthInputField.text.Trim();
			string text4 = m_BirthDayDayInputField.text.Trim();
			// Trimmed lengths must fall within bounds taken from GameConfig, so whitespace alone
			// never counts toward the minimum.
			if (text.Length != 0 && text2.Length != 0 && text3.Length != 0 && text4.Length != 0 && text.Length >= GameConfig.InitialStep && text.Length <= GameConfig.MaxListSize && text2.Length >= GameConfig.InitialCount && text2.Length <= GameConfig.MaxSlotCount)
			{
				int result = 0;
				int result2 = 0;
				// Both parts must parse, and UserSession.IsValidBirthday must accept the month and
				// day pair.
				if (int.TryParse(text3, out result) && int.TryParse(text4, out result2) && UserSession.IsValidBirthday(result, result2))
				{
					SetOkButtonEnabled(true);
					return;
				}
			}
		}
		SetOkButtonEnabled(false);
	}

	private void SetOkButtonEnabled(bool isEnabled)
	{
		if (isEnabled)
		{
			ImageExtensions.SetSprite(m_OkBtnImg, m_CommonUIAtlas.GetSprite(EnabledButtonSprite), false);
			m_OkLbl.color = EnabledLabelColor;
			// Toggling the Button component blocks clicks while the button stays visible in its
			// gray style.
			m_OkBtnComponent.enabled = true;
		}
		else
		{
			ImageExtensions.SetSprite(m_OkBtnImg, m_CommonUIAtlas.GetSprite(DisabledButtonSprite), false);
			m_OkLbl.color = DisabledLabelColor;
			m_OkBtnComponent.enabled = false;
		}
	}

	public void ClosePopup()
	{
		SoundManager.PlaySE(3u, false);
		m_Result = RegistResult.Close;
		Close();
	}
}
