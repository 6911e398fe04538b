/*
 * ImageSet stores the on/off state and shows the matching on or off sprite on the image.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// オン/オフで画像のスプライトを切り替える.
/// </summary>
public class UtilImageOnOff : MonoBehaviour
{
	[SerializeField]
	private Image m_Image;

	[SerializeField]
	private Sprite m_OnSprite;

	[SerializeField]
	private Sprite m_OffSprite;

	/// <summary>
	/// Changed only by ImageSet; it starts false without touching the sprite.
	/// </summary>
	private bool m_IsOn;

	public bool IsOn { get { return m_IsOn; } }

	public void ImageSet(bool isOn)
	{
		m_IsOn = isOn;
		// Found lazily on the same GameObject if not assigned; without an Image only the state is
		// stored.
		if (m_Image == null)
		{
			m_Image = GetComponent<Image>();
		}
		if (m_Image != null)
		{
			m_Image.sprite = isOn ? m_OnSprite : m_OffSprite;
		}
	}
}
