/*
 * Keeps a Unity Toggle's on/off state reflected in sets of GameObjects and its target graphic. It
 * plays a sound effect when the state changes and reports each change to a callback with the new
 * state, the previous state and the id. Init must run first to register the listener and the
 * callback. State set from code through IsOn or Init plays no sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

[RequireComponent(typeof(Toggle))]
public class ToggleContents : MonoBehaviour
{
	[SerializeField]
	[Header("--ID")]
	private int m_Id;

	[SerializeField]
	[Header("--ONオブジェクト")]
	private GameObject[] m_OnObjects;

	[SerializeField]
	[Header("--OFFオブジェクト")]
	private GameObject[] m_OffObjects;

	[SerializeField]
	[Header("--ON SE")]
	private uint m_OnSeID;

	[SerializeField]
	[Header("--OFF SE (トグルグループで使う場合は0指定(使用しない)推奨)")]
	private uint m_OffSeID;

	private Toggle m_Toggle;

	private Text m_Text;

	private CircleOutline m_CircleOutline;

	/// <summary>
	/// Last state applied by OnValueChanged. It is passed to the callback as the previous state and
	/// used to detect real transitions.
	/// </summary>
	private bool m_IsOn = false;

	private Action<bool, bool, int> m_Callback = null;

	/// <summary>
	/// Cleared while the state is set from code, so OnValueChanged skips the sound effects.
	/// </summary>
	private bool m_Flag = false;

	[SerializeField]
	private Image m_UnderLine;

	/// <summary>文字の下線(なければ null).</summary>
	public Image UnderLine
	{
		get { return m_UnderLine; }
	}

	/// <summary>true にすると、このトグルをオンにしてクリックしたときと同じ処理を行う.</summary>
	public bool DoInitOnClicked
	{
		get { return IsOn; }
		set
		{
			// False is ignored. OnValueChanged is called explicitly so the callback and objects
			// update even when the toggle was already on.
			if (value)
			{
				IsOn = true;
				OnValueChanged(true);
			}
		}
	}

	public CircleOutline Outline
	{
		get
		{
			if (this.m_CircleOutline == null && this.m_Text)
			{
				this.m_CircleOutline = this.m_Text.gameObject.GetComponent<CircleOutline>();
			}
			return this.m_CircleOutline;
		}
		set
		{
			this.m_CircleOutline = value;
		}
	}

	public int Id
	{
		get
		{
			return this.m_Id;
		}
		set
		{
			this.m_Id = value;
		}
	}

	public void Init(Action<bool, bool, int> callback)
	{
		this.ToggleComponent.onValueChanged.AddListener(new UnityAction<bool>(this.OnValueChanged));
		if (this.ToggleComponent.targetGraphic)
		{
			bool isOn = this.ToggleComponent.isOn;
			this.ToggleComponent.targetGraphic.enabled = !isOn;
		}
		// The first apply is silent. Since m_IsOn starts false, the callback's first call reports
		// false as the previous state.
		this.m_Flag = false;
		this.m_Callback = callback;
		this.OnValueChanged(this.ToggleComponent.isOn);
		this.m_Flag = true;
	}

	public string TextValue
	{
		get
		{
			return (!(this.m_Text != null)) ? string.Empty : this.m_Text.text;
		}
	}

	public Toggle ToggleComponent
	{
		get
		{
			return this.m_Toggle ?? (this.m_Toggle = base.GetComponent<Toggle>());
		}
		set
		{
			this.m_Toggle = value;
		}
	}

	public Text LabelText
	{
		get
		{
			return this.m_Text ?? (this.m_Text = base.GetComponentInChildren<Text>());
		}
		set
		{
			this.m_Text = value;
		}
	}

	public bool IsOn
	{
		get
		{
			return this.ToggleComponent.isOn;
		}
		set
		{
			this.m_Flag = false;
			this.ToggleComponent.isOn = value;
			this.m_Flag = true;
		}
	}

	public void OnValueChanged(bool isOn)
	{
		if (this.m_Callback != null)
		{
			this.m_Callback(isOn, this.m_IsOn, this.m_Id);
		}
		if (this.m_Flag)
		{
			// A sound plays only on a transition, for example isOn true while m_IsOn is false. An
			// ID of 0 disables that sound.
			if (this.m_OnSeID != 0 && isOn && !this.m_IsOn)
			{
				SoundManager.PlaySE(this.m_OnSeID, false);
			}
			if (this.m_OffSeID != 0 && !isOn && this.m_IsOn)
			{
				SoundManager.PlaySE(this.m_OffSeID, false);
			}
		}
		if (this.ToggleComponent.targetGraphic)
		{
			this.ToggleComponent.targetGraphic.enabled = !isOn;
		}
		for (int i = 0; i < this.m_OnObjects.Length; i++)
		{
			this.m_OnObjects[i].SetActive(isOn);
		}
		for (int i = 0; i < this.m_OffObjects.Length; i++)
		{
			this.m_OffObjects[i].SetActive(!isOn);
		}
		// This is recorded last so that the callback and sound checks above compare against the
		// old state.
		this.m_IsOn = isOn;
	}
}
