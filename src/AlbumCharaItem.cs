using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One character of the album's character roll: the character's name and stand picture.
/// </summary>
public class AlbumCharaItem : MonoBehaviour
{
	[HeaderAttribute("--キャラ名")]
	[SerializeField]
	private Text m_CharaNameLbl;
	[HeaderAttribute("--キャラ画像")]
	[SerializeField]
	private Image m_CharaImage;

	public void SetCharaName(string charaName)
	{
		if (m_CharaNameLbl != null)
		{
			m_CharaNameLbl.text = charaName;
		}
	}

	public void SetCharaImage(Sprite sprite)
	{
		if (m_CharaImage != null)
		{
			m_CharaImage.sprite = sprite;
		}
	}
}
