/*
 * Represents one menu button. SetGroup routes its Button clicks to OnClick, which hands this
 * button to the group, and the group then calls SetSelect on each button to show the chosen one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// MenuButtonGroup の1ボタン: 番号・文言・選択状態.
/// 押されると親の MenuButtonGroup に自分の buttonNum を知らせる。
/// </summary>
public class MenuButtonContents : MonoBehaviour
{
	/// <summary>押されたときグループのコールバックに渡る番号.</summary>
	public int buttonNum = 0;

	[SerializeField]
	private Text m_Text;

	[SerializeField]
	private GameObject m_SelectObject;

	private Button m_Button;

	private MenuButtonGroup m_Group;

	private bool m_IsSelect;

	public Button button
	{
		get { return m_Button ?? (m_Button = GetComponent<Button>()); }
	}

	public string buttonText
	{
		// Both accessors look up the Text on first use. If none is found, the getter returns an
		// empty string and the setter does nothing.
		get { return (m_Text ?? (m_Text = GetComponentInChildren<Text>())) != null ? m_Text.text : string.Empty; }
		set
		{
			if ((m_Text ?? (m_Text = GetComponentInChildren<Text>())) != null)
			{
				m_Text.text = value;
			}
		}
	}

	public bool IsSelect { get { return m_IsSelect; } }

	/// <summary>グループに登録し、ボタンが押されたらグループへ知らせる.</summary>
	public void SetGroup(MenuButtonGroup group)
	{
		// The listener is added only while no group is set, so collecting the buttons again does
		// not add a second listener; a later group simply replaces the target.
		if (m_Group == null && button != null)
		{
			button.onClick.AddListener(OnClick);
		}
		m_Group = group;
	}

	public void SetSelect(bool isSelect)
	{
		m_IsSelect = isSelect;
		if (m_SelectObject != null)
		{
			m_SelectObject.SetActive(isSelect);
		}
	}

	public void OnClick()
	{
		if (m_Group != null)
		{
			m_Group.OnClickContents(this);
		}
	}
}
