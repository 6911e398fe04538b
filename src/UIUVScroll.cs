/*
 * Scrolls a RawImage's texture each frame by offsetting its uvRect and wrapping x and y into 0–1,
 * keeping width and height; Start caches the RawImage that Update uses.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UIのUVをスクロールします
/// ※RawImageで指定して下さい。
/// </summary>
[RequireComponent(typeof(RawImage))]
public class UIUVScroll : MonoBehaviour
{


	/// <summary>
	/// Added every frame, not scaled by time, so scroll speed follows frame rate.
	/// </summary>
	[Header("--１フレームのスクロール量")]
	[SerializeField]
	Vector2 m_ScroolSpeed;


	/// <summary>
	/// このコンポーネントに設定してある RawImageコンポーネント
	/// </summary>
	public RawImage RawImage { get; private set; }



	/// <summary>
	/// Wrap example: x 0.9 plus speed 0.2 gives 1.1, which Repeat turns into 0.1.
	/// </summary>
	void Update()
	{

		//	無効なら、処理しない
		if (enabled == false)
		{
			return;
		}


		//	rawImageのUVを更新
		RawImage.uvRect = new Rect(
			Mathf.Repeat(
			RawImage.uvRect.x + m_ScroolSpeed.x,
			1
			),
			Mathf.Repeat(
				RawImage.uvRect.y + m_ScroolSpeed.y,
				1),
			RawImage.uvRect.width,
			RawImage.uvRect.height
			);

	}



	void Start()
	{

		RawImage = GetComponent<RawImage>();

	}
}
