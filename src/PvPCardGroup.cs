using UnityEngine;
using UnityEngine.UI;
using System;

[RequireComponent(typeof(MenuButtonGroup))]
public class PvPCardGroup : MonoBehaviour {
	[SerializeField]
	private MenuButtonContents[] m_CardButtons;
	private MenuButtonGroup m_ButtonGroup;
	private MenuButtonGroup ButtonGroup{
		get{ return m_ButtonGroup ?? ( m_ButtonGroup = GetComponent<MenuButtonGroup>() ); }
	}

	private System.Action<int> m_OnClick;
	private System.Action<int> m_OnLongClick;
	
	// Use this for initialization
	void Start () {
		ButtonGroup.onClickEvent += Onclick;
	}

	/// <summary>
	/// Init the specified callbacks.
	/// </summary>
	/// <param name="OnClick">On click.</param>
	/// <param name="OnLongClick">On long click.</param>
	public void Init( System.Action<int> OnClick, System.Action<int> OnLongClick ){
		m_OnClick = OnClick;
		m_OnLongClick = OnLongClick;
	}

	public void CardInit( CardInfo[] cards ){
		// Indexed by button count, so cards must have at least as many entries as m_CardButtons.
		for( int jj = 0; jj < m_CardButtons.Length; jj++ ){
			Transform dd = cards[ jj ].transform;
			NumberFormatter.AddChild( m_CardButtons[ jj ].transform, dd );

			MenuButtonContents mbc = ButtonGroup.GetContent( jj );
			mbc.buttonNum = jj;
			UtilLongPress up = mbc.gameObject.GetComponent<UtilLongPress>();
			up.PressArgument = jj;
			// The handler is added on every call, so calling CardInit again fires long presses
			// more than once.
			up.LongPressed += OnLongClick;

			cards[ jj ].SetBlackout( Color.black );
		}
		ButtonGroup.ResetChildReference();
	}

	/// <summary>
	/// Onclick the specified index.
	/// </summary>
	/// <param name="index">Index.</param>
	void Onclick( int index ){
		// The callback is invoked without a null check, so Init must be called before the first
		// tap.
		m_OnClick.Invoke( index );
		// The grid hides after the callback runs.
		gameObject.SetActive( false );
		SoundManager.PlaySE( 1u );
	}

	/// <summary>
	/// Ons the long click.
	/// </summary>
	/// <param name="index">Index.</param>
	void OnLongClick( int index ){
		if( m_OnLongClick != null ){
			m_OnLongClick.Invoke( index );
		}
	}
}
