/*
 * Shows story item images by crossfading between two Image slots inside a container faded by
 * m_Move. Sprites are loaded by token into m_ImageDic, keyed by the storage string, and Show looks
 * them up by name, so Init or item_new must run first. A tap through OnTouchTextEnd either snaps a
 * running show to its end or hides the item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoryComItem : StoryComBase
{

	[SerializeField]
	private UtilObjectMove m_Move;

	[SerializeField]
	private Image m_Image1;

	[SerializeField]
	private UtilObjectMove m_Image1Move;

	[SerializeField]
	private Image m_Image2;

	[SerializeField]
	private UtilObjectMove m_Image2Move;

	private Dictionary<string, Sprite>	m_ImageDic;
	private bool						m_isOpen	= false;
	private bool						m_isEnable	= false;
	private System.Action				m_ShowCall;

	private Image			m_ActiveImage;
	private Image			m_InactiveImage;
	private UtilObjectMove	m_ActiveMove;
	private UtilObjectMove	m_InactiveMove;

	private enum DisplayState
	{
		None,
		Show,
		Hide,
	}
	private DisplayState		m_State;

	private List<ulong> m_uKeyList = new List<ulong>();


	void OnDestroy()
	{
		for( int i = 0; i < m_uKeyList.Count; i++ )
		{
			SpriteLoader.ReleaseResource( m_uKeyList[i] );
		}
	}


	void Start()
	{
		SetActiveObj( m_Image1Move, m_Image1, m_Image2Move, m_Image2 );
		Hide( true );

		m_State = DisplayState.None;
	}

	public void Init( List<RequestParams> _charalist, System.Action _callback )
	{
		m_ImageDic = new Dictionary<string, Sprite>();

		StartCoroutine( LoadItemTexture( _charalist, _callback ) );
	}

	IEnumerator LoadItemTexture( List<RequestParams> _charalist, System.Action _callback )
	{
		int loadedCount = 0;

		for( int i = 0; i < _charalist.Count; i++ )
		{
			string key = _charalist[i].Parameters["storage"].ToString();
			// Loads run one after another. Only a successful load stores the sprite and its
			// release key, and Dictionary.Add throws if the same storage key loads twice.
			yield return StartCoroutine( SpriteLoader.LoadSpriteByToken( uint.Parse( key ), ( _key, _group, _sprite ) =>
				{	// 成功
					m_ImageDic.Add( key, _sprite );
					m_uKeyList.Add( _key );
					loadedCount++;
				}
			));
		}

		// The callback runs only after every entry has reported success.
		while( loadedCount < _charalist.Count )
		{
			yield return null;
		}

		if( _callback != null )
		{
			_callback();
		}
	}

	public void Show( Dictionary<string, object> _param, System.Action _callback )
	{
		string name       = ParamReader.GetOptionParam< string >( _param, "name"  , string.Empty );
		Sprite img        = m_ImageDic[ name ];
		// Duration is scaled by playback speed: time 1 at PlaySpeed 2 gives 2.
		float  time       = ParamReader.GetOptionParam< float  >( _param, "time"  , 0 ) * StoryScenario.PlaySpeed;
		m_isEnable        = ParamReader.GetOptionParam< bool   >( _param, "enable", false );
		m_ShowCall        = _callback;
		
		m_State           = DisplayState.Show;

		// When an item is already shown, the new sprite fades in on the hidden slot while the
		// visible one fades out, then the two slots swap roles.
		if( m_isOpen )
		{
			m_InactiveImage.sprite = img;
			m_InactiveMove.FadeIn( time );
			m_ActiveMove.FadeOut( time, () =>
			{
				StartCoroutine( ShowEnd() );
			});
			SetActiveObj( m_ActiveMove, m_ActiveImage, m_InactiveMove, m_InactiveImage );
		}
		else
		{
			// On the first show, the image is set fully opaque and the whole container fades in
			// instead.
			m_ActiveImage.sprite = img;
			m_ActiveMove.SetAlpha( 1 );
			m_Move.FadeIn( time, () =>
			{
				StartCoroutine( ShowEnd() );
			});
		}
		m_isOpen = true;
	}

	IEnumerator ShowEnd()
	{
		// Unless enable was set, completion waits 2 seconds times playback speed. The callback is
		// skipped if Hide ran during that wait.
		float delay = 2f * StoryScenario.PlaySpeed;

		if( !m_isEnable )
		{
			yield return new WaitForSeconds( delay );
		}
		if( m_ShowCall != null && m_isOpen )
		{
			m_ShowCall();
		}

		m_State = DisplayState.None;
	}

	public void Hide( bool fade = true )
	{
		m_isOpen = false;
		if( !fade)
		{
			m_Move.SetAlpha( 0 );
		}
		else
		{
			m_ActiveMove.FadeOut( 0.5f );
		}

		// Resets the slots so the next show uses m_Image2 as the visible one.
		SetActiveObj( m_Image1Move, m_Image1, m_Image2Move, m_Image2 );
	}

	void SetActiveObj( UtilObjectMove _activeMove, Image _activeImage, UtilObjectMove _inactiveMove, Image _inactiveImage )
	{
		// The pair passed as active becomes inactive and the other way round, so each call swaps
		// the roles.
		m_ActiveMove   = _inactiveMove;
		m_ActiveImage  = _inactiveImage;
		m_InactiveMove = _activeMove;
		m_InactiveImage= _activeImage;
	}


	public override void OnTouchTextEnd()
	{
		switch( m_State )
		{
		// A tap during a show jumps every fade to its final alpha.
		case DisplayState.Show:
			m_ActiveMove.StopMove();
			m_ActiveMove.SetAlpha( 1 );
			m_InactiveMove.StopMove();
			m_InactiveMove.SetAlpha( 0 );
			m_Move.StopMove();
			m_Move.SetAlpha( 1 );
			m_State        = DisplayState.None;
			break;

		case DisplayState.None:
			// When idle, a tap hides the item at once unless it was shown with enable.
			if( !m_isEnable )
			{
				Hide( false );
			}
			break;

		default:
			break;
		}
		base.OnTouchTextEnd();
	}

	/// <summary>
	/// item_new の先読み：アイテム画像を1枚読み込む。読み込みを始めたら true。
	/// </summary>
	public bool item_new( Dictionary<string, object> _param )
	{
		if( m_ImageDic == null )
		{
			m_ImageDic = new Dictionary<string, Sprite>();
		}
		StartCoroutine( LoadItemTexture( new List<RequestParams> { new RequestParams( "item_new", _param ) }, null ) );
		return true;
	}
}
