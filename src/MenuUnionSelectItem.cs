/*
 * Shows one union choice with a localized army name, description and key sprite, and runs a stored
 * callback on click.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuUnionSelectItem : MonoBehaviour
{
	[SerializeField, Header("--キー画像")]
	private Image	m_KeyImage;
	[SerializeField, Header("--軍名")]
	private Text	m_ArmyNameText;
	[SerializeField, Header("--軍説明")]
	private Text	m_DiscText;

	private System.Action	m_Callback;

	/// <summary>
	/// {0} takes the localized name, followed by a smaller 軍 suffix.
	/// </summary>
	private static readonly string	ARMY_NAME_FORMAT	= "{0}<size=30>軍</size>";

	public void Init(uint _armyID, Sprite _keySprite, System.Action _callback)
	{
		m_Callback = _callback;

		// Text keys come from the ID: ID 3 reads "common_union_3".
		string	workStr	= TextLocalizer.GetText("common_union_" + _armyID.ToString(), string.Empty);
		m_ArmyNameText.text	= string.Format(ARMY_NAME_FORMAT, workStr);

		m_DiscText.text	= TextLocalizer.GetText("union_description_" + _armyID.ToString(), string.Empty);

		m_KeyImage.sprite	= _keySprite;
	}

	/// <summary>
	/// Does nothing if Init was never called or got no callback.
	/// </summary>
	public void OnClickButton() { if(m_Callback != null) m_Callback(); }
}
