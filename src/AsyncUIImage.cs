using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 読み込んだスプライトを表示する画像. 使い終わったら FNIFDIFGICL で手放す.
/// </summary>
public class AsyncUIImage : MonoBehaviour
{
	[SerializeField]
	private Image m_Image;

	public Image Image
	{
		get { return m_Image ?? (m_Image = GetComponent<Image>()); }
	}

	public void SetSprite(Sprite sprite)
	{
		Image.sprite = sprite;
	}

	/// <summary>表示中のスプライトを手放す.</summary>
	public void FNIFDIFGICL()
	{
		if (Image != null)
		{
			Image.sprite = null;
		}
	}
}
