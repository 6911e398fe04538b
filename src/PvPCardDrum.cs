/*
 * Lays out up to five cards on an ellipse as a rotating drum: the card at the current page index
 * sits at the front, and the others fill fixed angle slots behind it. Call Init first, because it
 * creates the list that CardInit fills. CardInit then places the cards and draws the resting
 * layout. A flick inside the card area or a page button starts a 0.2 second coroutine that calls
 * CardSet each frame to move, scale and fade the cards between slots. The coroutine then advances
 * the page index. A tap that starts and ends inside the area reports the front card and hides the
 * drum.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class PvPCardDrum : MonoBehaviour {
	const float RADIUSX = 195;
	const float RADIUSY = 65;

	float[] m_fMoveRads;
	/// <summary>
	/// Slot angles in degrees, with slot 0 at the front; CardScale and ALPHA are indexed by the
	/// same slot, so a deck must have at most five cards.
	/// </summary>
	static readonly float[] m_fMoveAngles = new float[ 5 ] { 0, 109, 144, 216, 251 };
	const float ANIM_TIME = 0.2f;

	[SerializeField]
	private RectTransform m_CardRoot = null;

	[Header("ページ切替ボタン")]
	[SerializeField]
	MenuButtonGroup m_Button = null;							/// ページ切替ボタン

	[Header("表示トップCanvas Transform")]
	[SerializeField]
	Transform m_trnsTop = null;

	CardInfo[] m_CardList = null;
	Transform[] m_CardListTrns = null;
	List< Transform > m_ZSortCardList = null;

	int m_iPage = 0;

	static readonly float[] CardScale = new float[ 5 ] { 0.42f, 0.28f, 0.26f, 0.26f, 0.28f };
	static readonly float[] ALPHA = new float[ 5 ] { 0f, 0.6f, 0.7f, 0.7f, 0.6f };

	enum ShiftDirection
	{
		eNone = 0,
		/// <summary>
		/// Added to the page index, so a left shift brings the next card forward and a right shift
		/// brings the previous one.
		/// </summary>
		eShiftL = 1,
		eShiftR = -1,
	}
	enum Side
	{
		eLeft,
		eRight,
	};

	ShiftDirection m_eShift = ShiftDirection.eNone;
	GameObject m_EfeCircle;
	Vector2 m_beforTouch;
	System.Action m_OnClickTopCard = null;
	/// <summary>
	/// Screen-space bounds of the card area, used to hit-test touches.
	/// </summary>
	Rect m_RectRootCard;
	Color m_ColorCacheCard = Color.black;
	Vector3 m_VecCache = new Vector3();

	bool m_IsPageShift = false;

	Transform m_Trns = null;
	Transform Trns{ get{ return m_Trns ?? ( m_Trns = transform ); } }

	void Start(){
		m_Button.onClickEvent += onClick;

		// Maps the corners of m_CardRoot's rect through this object's transform, then through the
		// main camera to screen pixels.
		Vector3 min = Trns.TransformPoint( m_CardRoot.rect.xMin, m_CardRoot.rect.yMin, 0 );
		Vector3 max = Trns.TransformPoint( m_CardRoot.rect.xMax, m_CardRoot.rect.yMax, 0 );

		Vector2 minpos = SingletonMonoBehaviour<CommonObjectSingleton>.Instance.m_MainCamera.WorldToScreenPoint( min );
		Vector2 maxpos = SingletonMonoBehaviour<CommonObjectSingleton>.Instance.m_MainCamera.WorldToScreenPoint( max );

		m_RectRootCard.Set( minpos.x, minpos.y, maxpos.x - minpos.x, maxpos.y - minpos.y );
	}

	/// <summary>
	/// 初期化処理.
	/// </summary>
	public void Init( GameObject eff, System.Action onClickTopCard ){
		m_EfeCircle = eff;
		NumberFormatter.AddChild( Trns, m_EfeCircle.transform );
		m_EfeCircle.SetActive( true );
		m_OnClickTopCard = onClickTopCard;
		m_eShift = ShiftDirection.eNone;
		// Initialises the z-sort list; CardInit appends to it, so it must be called after Init.
		m_ZSortCardList = new List< Transform >();
		m_IsPageShift = false;
	}

	public void CardInit( CardInfo[] deckData, int id ){
		m_CardList = deckData;
		m_iPage = id;

		if( m_CardListTrns == null ){
			m_CardListTrns = new Transform[ m_CardList.Length ];
		}

		for( int jj = 0; jj < m_CardList.Length; jj++ ){
			Transform dd = deckData[ jj ].transform;
			m_CardListTrns[ jj ] = dd;

			m_VecCache.Set( CardScale[ jj ], CardScale[ jj ], 1.0f );
			if( jj == m_iPage ){
				// The front card is parented under the top canvas, so it draws above the other
				// cards.
				m_CardList[ jj ].transform.parent = m_trnsTop;
			} else {
				m_CardList[ jj ].transform.parent = m_CardRoot;
			}
			m_CardListTrns[ jj ].localScale = m_VecCache;

			m_CardList[ jj ].LongCallbackComponentSet( true );
			m_ZSortCardList.Add( m_CardListTrns[ jj ] );
		}

		m_fMoveRads = new float[ m_CardList.Length ];
		for( int jj = 0; jj < m_CardList.Length; jj++ ){
			m_fMoveRads[ jj ] = m_fMoveAngles[ jj ] / 180f * Mathf.PI;
		}

		CardSet( 0 );
	}

	void LongCallbackReset(){
		for( int jj = 0; jj < m_CardList.Length; jj++ ){
			m_CardList[ jj ].LongCallbackComponentSet( false );
		}
	}

	void setCardColor( CardInfo card, float a ){
		m_ColorCacheCard.a = a;
		card.SetBlackout( m_ColorCacheCard, true );
	}

	/// <param name='count'>カウント.</param>
	void CardSet( float count = 0 ){
		// t is the animation progress from 0 to 1; at 0 every card rests in its slot.
		float t = count / ANIM_TIME;

		for( int jj = 0; jj < m_CardList.Length; jj++ ){
			// jj is the slot and ee the card shown in it, counted from the current page with
			// wrap-around.
			int ee = ( m_iPage + jj ) % m_CardList.Length;

			// eTo is the slot this card is moving to; for a left shift, slot 1 moves to slot 0.
			int eTo = ( jj - (int)m_eShift + m_CardList.Length ) % m_CardList.Length;
			// DeltaAngle takes the shortest signed path. With a left shift, slot 0 moves to slot 4
			// by (0 to 251) = -109 degrees, so the front card turns backward through negative
			// angles.
			float fDiffRad = Mathf.DeltaAngle( m_fMoveAngles[ jj ], m_fMoveAngles[ eTo ] ) * t / 180f * Mathf.PI;
			float fMoveRad = m_fMoveRads[ jj ] + fDiffRad;
			float mx = Mathf.Sin( fMoveRad ) * RADIUSX;
			// sca doubles as the z value; for slot 1 halfway to slot 0 (54.5 degrees), mx ≈ 158.8,
			// sca ≈ 0.419, my ≈ 27.3.
			float sca = 1.0f - Mathf.Cos( fMoveRad );
			float my = sca * RADIUSY;
			CollectionUtil.SetLocalPosition( m_CardListTrns[ ee ], mx, my, sca );

			if( m_eShift == ShiftDirection.eNone ){
				if( ee == m_iPage ) {
					setCardColor( m_CardList[ ee ], ALPHA[jj] );
				} else {
					setCardColor( m_CardList[ ee ], ALPHA[jj] );
				}
			} else {
				if( ee == m_iPage ) {
					// The outgoing front card fades from ALPHA[0] to ALPHA[1]; both neighbour
					// slots use 0.6, so this fits either direction.
					float a = Mathf.Lerp( ALPHA[0], ALPHA[1],t );
					setCardColor( m_CardList[ ee ], a );
				} else if( ee == ( m_iPage + (int)m_eShift + m_CardList.Length ) % m_CardList.Length ) {
					float a = Mathf.Lerp( ALPHA[1], ALPHA[0],t );
					setCardColor( m_CardList[ ee ], a );
				} else {
					setCardColor( m_CardList[ ee ], ALPHA[jj] );
				}
			}

			float fScale = Mathf.Lerp( CardScale[ jj ], CardScale[ ( m_CardList.Length + jj - (int)m_eShift ) % m_CardList.Length ], t );
			m_VecCache.Set( fScale, fScale, 1.0f );
			m_CardListTrns[ ee ].localScale = m_VecCache;
		}

		// Orders siblings by the value from GetLocalDepth, descending, so the larger value is drawn
		// first.
		m_ZSortCardList.Sort( delegate( Transform a, Transform b ) {
				return ZSortCard( a, b );
			}
		 );
		
		for( int jj = 0; jj < m_ZSortCardList.Count; jj++ ){
			// Each card's sibling index is set within its own parent, so this ordering applies
			// separately under m_CardRoot and the top canvas.
			m_ZSortCardList[ jj ].SetSiblingIndex( jj );
		}
	}

	public int ZSortCard( Transform trnsA, Transform trnsB ){
		float a = CollectionUtil.GetLocalDepth( trnsA ) - CollectionUtil.GetLocalDepth( trnsB );
		int zsort = 0;
		if( a < 0 ){
			zsort = 1;
		} else if( a == 0 ){
			zsort = 0;
		} else {
			zsort = -1;
		}
		return (zsort);
	}

	void Update(){
		if( ( !SingletonMonoBehaviour<InputManager>.SharedInstanceSet ) || ScreenManager.FadeEnabled ){
			return;
		}

		if( InputManager.IsTouch() ){
			// Keeps the latest touch point, so flicks and taps are tested against where the touch
			// was.
			m_beforTouch = InputManager.GetTouchPos();
		}

		if( m_IsPageShift ){
			return;
		}

		if( InputManager.IsFlick() ){
			if( !m_RectRootCard.Contains( m_beforTouch ) ){
				return;
			}
			ShiftDirection shift = ShiftDirection.eNone;
			switch( InputManager.GetFlickDir() ){
				case VirtualJoystick.Direction.LeftDown:
				case VirtualJoystick.Direction.Left:
				case VirtualJoystick.Direction.LeftUp:
					shift = ShiftDirection.eShiftL;
					break;
				case VirtualJoystick.Direction.RightUp:
				case VirtualJoystick.Direction.Right:
				case VirtualJoystick.Direction.RightDown:
					shift = ShiftDirection.eShiftR;
					break;
				default:
					// Up, down and no direction are ignored.
					return;
			}
			ShiftPage( shift );
		} else if( InputManager.IsTouchUp() ){
			if( !m_RectRootCard.Contains( m_beforTouch ) ){
				return;
			}
			Vector2 touchPos = InputManager.GetTouchPos();
			if( !m_RectRootCard.Contains( touchPos ) ){
				return;
			}

			m_OnClickTopCard.Invoke();
			gameObject.SetActive( false );
			LongCallbackReset();
		}
	}

	/// <summary>
	/// 選択したとき.
	/// </summary>
	/// <param name="idx">インデックス.</param>
	void onClick( int idx ){
		// The button index is used directly as the direction, so 1 shifts left and -1 shifts
		// right.
		ShiftPage( ( ShiftDirection )idx );
	}

	/// <summary>
	/// ページ切替.
	/// </summary>
	void ShiftPage( ShiftDirection shift ){
		if( m_IsPageShift ){
			return;
		}
		
		SoundManager.PlaySE( 4u );
		m_eShift = shift;
		// The coroutine runs to its first yield inside StartCoroutine, so m_IsPageShift is already
		// true when this returns.
		StartCoroutine( AnimationShiftPage() );
	}

	/// <summary>
	/// ページ切替アニメ.
	/// </summary>
	IEnumerator AnimationShiftPage( ){
		float fAddCount = 0;
		m_IsPageShift = true;
		// The incoming card moves to the top canvas before it starts moving.
		m_CardList[ ( m_CardList.Length + m_iPage + (int)m_eShift ) % m_CardList.Length ].transform.parent = m_trnsTop;
		while( true ) {
			fAddCount += Time.deltaTime;
			// The loop never draws t = 1; the final layout comes from CardSet(0) after the index
			// advances.
			if( fAddCount >= ANIM_TIME ) {
				break;
			}
			CardSet( fAddCount );

			yield return null;
		}

		// The old front card goes back under m_CardRoot before m_iPage changes, while the index
		// still refers to it.
		m_CardList[ m_iPage ].transform.parent = m_CardRoot;
		m_iPage = ( m_CardList.Length + m_iPage + (int)m_eShift ) % m_CardList.Length;
		m_eShift = ShiftDirection.eNone;

		CardSet( 0 );
		m_IsPageShift = false;
	}

	public void AllStopEffect(){
		m_EfeCircle.SetActive( false );
	}
}
