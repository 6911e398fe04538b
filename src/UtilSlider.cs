///**
// * @file   UtilSlider.cs
// * @brief  スライダー（UI）拡張クラス
// * @date   2012/10/05
// */

using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/** スライダー（UI）拡張クラス */
[RequireComponent(typeof(Slider))]
public class UtilSlider : MonoBehaviour
{
	private const float SE_INTERVAL = 0.2f;	/**< SE再生間隔(秒) */
	[Header("--スライダーハンドルOFF画像")]
	[SerializeField] Sprite m_HandleOffSprite;	/**< スライダーのオフの時画像 */
	[Header("--SE")]
	[SerializeField]
	uint m_Se;		/**< SE番号 */
	Slider m_Slider;		/**< スライダー */
	Image m_RectImage;		/**< スライダーのハンドル領域に設置されているImage */
	Sprite m_HandleSprite;	/**< スライダーのオンの時画像 */
	bool m_EnableSeChange;	/**< SE変化のフラグ */

	void Start()
	{
		var rect = CachedSlider.handleRect;
		if (rect != null)
		{
			m_RectImage = rect.GetComponent<Image>();
			if (m_RectImage != null)
			{
				m_HandleSprite = m_RectImage.sprite;
			}
		}
		// Clearing the flag while syncing the handle sprite to the starting value keeps startup
		// silent; the listener is added afterwards, so this first call is not repeated by the
		// event.
		m_EnableSeChange = false;
		// m_Slider is already set here because reading CachedSlider above fills it.
		onValueChanged(m_Slider.value);
		m_EnableSeChange = true;
		m_Slider.onValueChanged.AddListener(onValueChanged);
	}

	/**
	* 値変更イベント
	*/
	public void onValueChanged(float value)
	{
		if (m_HandleOffSprite != null)
		{
			// Only an exact 0 shows the off sprite; any other value, negatives included, restores
			// the sprite captured in Start.
			if (value != 0)
			{
				m_RectImage.sprite = m_HandleSprite;
			}
			else
			{
				m_RectImage.sprite = m_HandleOffSprite;
			}
		}
		// SE number 0 means silent. The flag is also cleared while Co_SoundPlay waits, so changes
		// within SE_INTERVAL of a played SE make no sound.
		if (m_EnableSeChange && m_Se != 0)
		{
			StartCoroutine(Co_SoundPlay());
		}
	}

	/**
	* SE番号のプロパティ
	*/
	public uint SoundEffectId
	{
		get
		{
			return m_Se;
		}
		set
		{
			m_Se = value;
		}
	}

	/**
	* SlideのComponentを取得するプロパティ
	*/
	public Slider CachedSlider
	{
		get
		{
			if (m_Slider == null)
			{
				m_Slider = GetComponent<Slider>();
			}
			return m_Slider;
		}
	}

	/**
	* SEを鳴らさずに値を変更する
	*@param value 値
	*/
	public void SeOffValueChange(float value)
	{
		// The value setter fires onValueChanged synchronously, so the cleared flag suppresses its
		// SE.
		m_EnableSeChange = false;
		CachedSlider.value = value;
		m_EnableSeChange = true;
	}

	/**
	* SE再生
	*/
	private IEnumerator Co_SoundPlay()
	{
		m_EnableSeChange = false;
		//スライダー音
		SoundManager.PlaySE(m_Se, false);
		// Throttle: for example, dragging continuously plays at most one SE per 0.2 seconds.
		yield return new WaitForSeconds(SE_INTERVAL);
		m_EnableSeChange = true;
	}
}
