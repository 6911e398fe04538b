/*
 * Plays a frame animation on a UI Image by swapping sprites at a fixed interval. RebuildAnimation
 * fetches one sprite from the atlas for each number from m_FromNo to m_ToNo, naming each sprite by
 * the chosen format rule. Reset shows the first frame. LateUpdate then advances through the frames
 * and loops back to the start. Start calls these in order: the play flag, then the build, then the
 * reset.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageAnimation : MonoBehaviour
{
	//----------------------------------------------------------------------------------------------------------

	//! @brief Spriteに指定する名称のフォーマットのタイプ
	public enum SpriteNameFormat
	{
		//! @brief 前に文字列を結合
		Prefix,

		//! @brief 後ろに文字列を結合
		Postfix,

		//! @brief stringのFormatで指定
		Format,
	}

	/*!
	 * @brief ターゲットのUnity.UI.Image
	 */
	[SerializeField]
	[Tooltip( "ターゲット" )]
	private Image m_TargetImage;

	/*!
	 * @brief スプライトを指定するアトラス指定
	 */
	[Tooltip( "アトラス" )]
	[SerializeField]
	private UnityUIAtlas m_Atlas;

	/*!
	 * @brief 開始番号
	 */
	[SerializeField]
	[Tooltip( "開始番号" )]
	private int m_FromNo;

	/*!
	 * @brief 終了番号
	 */
	[Tooltip( "終了番号" )]
	[SerializeField]
	private int m_ToNo;

	/*!
	 * @brief 再生間隔
	 */
	[SerializeField]
	[Tooltip( "再生間隔(秒)" )]
	private float m_During;

	/*!
	 * @brief Spriteに指定する名称のフォーマットのタイプ
	 */
	[Tooltip( "スプライト名に指定するフォーマットのタイプ\nPrefix:前に文字列を結合\nPostfix:後ろに文字列を結合\nFormat:string.Formatで指定" )]
	[SerializeField]
	private SpriteNameFormat m_FormatType;

	/*!
	 * @brief スタート時に再生するか否か
	 */
	[SerializeField]
	[Tooltip( "スタート時に再生するか否か" )]
	private bool m_DoPlayWhenStart = true;

	/*!
	 * @brief Spriteの名称のフォーマット
	 */
	[Tooltip( "Sprite名のフォーマット" )]
	[SerializeField]
	private string m_FormatString = string.Empty;

	/*!
	 * @brief ネイティブサイズで表示するか否か
	 */
	[Tooltip( "Spriteの元のサイズで表示するか" )]
	[SerializeField]
	private bool m_DoSetNativeSize = true;

	//! @brief 経過時間
	[SerializeField]
	private float m_SpentTime;

	//! @brief Spriteデータ
	[SerializeField]
	private Sprite[] m_AnimationSprites;

	//! @brief 再生中か否か
	private bool IsPlaying { get; set; }

	//! @brief 処理中のアニメーション番号
	private int m_CurrentAnimationIndex = 1;

	//----------------------------------------------------------------------------------------------------------
	// MonoBehaviourメソッド

	//! @brief Start処理
	private void Start()
	{
		IsPlaying = m_DoPlayWhenStart;
		RebuildAnimation();
		// Reset must come after RebuildAnimation because it reads m_AnimationSprites[0].
		Reset();
	}

	//! @brief 時間加算
	private void LateUpdate()
	{
		if( IsPlaying == false )
			return;

		// The timer is set to zero rather than reduced by m_During, so any overshoot past the
		// interval is dropped on each frame change.
		if( m_SpentTime >= m_During )
		{
			ImageExtensions.SetSprite( m_TargetImage, m_AnimationSprites[m_CurrentAnimationIndex], m_DoSetNativeSize );
			++m_CurrentAnimationIndex;
			m_SpentTime = 0.0f;
		}

		// Wraps after the last frame. For example, numbers 1 to 3 give indices 0 to 2, so the
		// order shown is 1, 2, then 0 again.
		if( m_CurrentAnimationIndex >= m_AnimationSprites.Length )
		{
			m_CurrentAnimationIndex = 0;
		}

		// Time is added after the check, so a newly reset animation waits at least one full
		// interval before its second frame.
		m_SpentTime += GameClock.DeltaTime;
	}

	//----------------------------------------------------------------------------------------------------------
	//! @brief アニメーションの作成
	public void RebuildAnimation()
	{
		System.Func<int, string> filter = null;

		switch( m_FormatType )
		{
		case SpriteNameFormat.Prefix:
		{
			// For example, a format string of "icon_" and number 3 gives "icon_3". Postfix gives
			// "3icon_". Format puts the number into a {0} placeholder.
			filter = ( int number ) =>
			{
				return m_FormatString + number;
			};
			break;
		}

		case SpriteNameFormat.Postfix:
		{
			filter = ( int number ) =>
			{
				return number + m_FormatString;
			};
			break;
		}

		case SpriteNameFormat.Format:
		{
			filter = ( int number ) =>
			{
				return string.Format( m_FormatString, number );
			};
			break;
		}
		}

		//Animationの各要素を設定
		m_AnimationSprites = new Sprite[m_ToNo - m_FromNo + 1];
		// The array holds m_ToNo - m_FromNo + 1 sprites, so 5 to 8 gives 4.
		int index = 0;
		for( int code = m_FromNo; code <= m_ToNo; ++code )
		{
			string spriteName = filter( code );

			m_AnimationSprites[index] = m_Atlas.GetSprite( spriteName );
			++index;
		}
	}

	//----------------------------------------------------------------------------------------------------------
	//! @brief 最初のSpriteを表示して状態を初期化
	public void Reset()
	{
		m_SpentTime = 0.0f;

		if( m_TargetImage != null && m_AnimationSprites != null )
		{
			ImageExtensions.SetSprite( m_TargetImage, m_AnimationSprites[0], m_DoSetNativeSize );
		}

		// Starts at 1 because frame 0 is already on screen.
		m_CurrentAnimationIndex = 1;
	}
}
