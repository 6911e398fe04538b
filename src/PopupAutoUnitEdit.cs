/*
 * Lets the player mark armies and elements to favour, then on confirm ranks the user's cards by a
 * weighted power and passes the top five to the callback given to Open. Start hooks up both button
 * groups and restores switch states from static arrays, so choices carry over between openings.
 * OnButtonPressed saves the states back on confirm and cancel alike before closing. During the
 * sort, CalcPriorityPower reads the live switches through GetCheckedArmyIds and
 * GetCheckedElements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// オート編成：重視する軍・属性ポップアップ
/// </summary>
public class PopupAutoUnitEdit : FilterPopupBase
{
	const string HEADER_TXT = "popup_autoedit_title";

	[Header("--重視する軍ボタン管理")]
	[SerializeField] private MenuButtonGroup m_ArmyButtonGroup = null;

	[Header("--重視する属性ボタン管理")]
	[SerializeField] private MenuButtonGroup m_ElementButtonGroup = null;

	/// <summary>
	/// Both are filled in Start; the checked-list readers skip index 0 and read entries from 1 up.
	/// </summary>
	SwitchObject[] m_switchArmys = null;
	SwitchObject[] m_switchElements = null;

	//記憶
	static bool[] m_keepArmyFlags = null;
	/// <summary>
	/// Static, so they outlive the popup instance; the restore loops in Start assume these arrays
	/// are at least as long as the switch arrays.
	/// </summary>
	static bool[] m_keepElementFlags = null;

	//返却用
	Action<List<CardData3>> m_refectionAction = null;

	/// <summary>
	/// ポップアップを開く
	/// </summary>
	public void Open( Action<List<CardData3>> onReflection )
	{
		// The action handed to the base calls OnButtonPressed(0), which takes the non-confirm
		// branch.
		base.Open( TextLocalizer.GetText( HEADER_TXT, string.Empty ), new Action( () => OnButtonPressed( 0 ) ) );
		this.m_refectionAction = onReflection;
	}

	void Start()
	{
		m_ArmyButtonGroup.onClickEvent += OnArmyButtonClick;
		m_ElementButtonGroup.onClickEvent += OnElementButtonClick;

		GatherGroupSwitches08( m_ArmyButtonGroup, out m_switchArmys );
		GatherGroupSwitches08( m_ElementButtonGroup, out m_switchElements );

		//情報記憶がない時
		if ( m_keepArmyFlags == null )
			m_keepArmyFlags = new bool[m_switchArmys.Length];
		else
			for ( var i = 0; i < m_switchArmys.Length; i++ ) m_switchArmys[i].IsOn = m_keepArmyFlags[i];

		if ( m_keepElementFlags == null )
			m_keepElementFlags = new bool[m_switchElements.Length];
		else
			for ( var i = 0; i < m_switchElements.Length; i++ ) m_switchElements[i].IsOn = m_keepElementFlags[i];
	}

	/// <summary>
	/// 全軍ボタン押し処理
	/// </summary>
	void OnArmyButtonClick( int index )
	{
		SoundManager.PlaySE( SoundManager.CursorSE.CURSOR_OK, false );
		ApplyGroupToggle18( m_switchArmys, index );
	}

	/// <summary>
	/// 全属性ボタン押し処理
	/// </summary>
	void OnElementButtonClick( int index )
	{
		SoundManager.PlaySE( SoundManager.CursorSE.CURSOR_OK, false );
		ApplyGroupToggle18( m_switchElements, index );
	}

	#region UI
	/// <summary>
	/// ボタン押し処理
	/// </summary>
	protected override void OnButtonPressed( int index )
	{
		base.OnButtonPressed( index );
		if ( index == 1 )
		{
			SoundManager.PlaySE( SoundManager.CursorSE.CURSOR_YES, false );
			ApplyAutoEdit();
		}
		else
		{
			SoundManager.PlaySE( SoundManager.CursorSE.CURSOR_NO, false );
		}

		// Saved on both branches, so a cancelled popup also keeps the player's toggles.
		m_keepArmyFlags = m_switchArmys.Select( sw => sw.IsOn ).ToArray();
		m_keepElementFlags = m_switchElements.Select( sw => sw.IsOn ).ToArray();
		Close();
	}
	#endregion

	#region 処理処理
	/// <summary>
	/// 戦闘力の高い順に5枚を選んで返却する
	/// </summary>
	void ApplyAutoEdit()
	{
		var list = UserSession.UserCardList.ToArray();
		// r minus l sorts in descending order, e.g. B (power 3000, favoured army: 20,003,000)
		// comes before A (power 8000, no match: 8000).
		Array.Sort( list, ( l, r ) => CalcPriorityPower( r ) - CalcPriorityPower( l ) );

		List<CardData3> highList = new List<CardData3>();
		int kotei = Mathf.Min( 5, list.Length );
		for ( var i = 0; i < kotei; i++ )
		{
			highList.Add( list[i] );
		}

		// With fewer than five cards, empty CardData3 entries fill the list, so the callback
		// always gets exactly five.
		for ( int i = highList.Count; i < 5; i++ )
		{
			highList.Add( new CardData3() );
		}

		if ( this.m_refectionAction != null )
		{
			this.m_refectionAction( highList );
		}
	}

	/// <summary>
	/// 重視する軍・属性を加味した戦闘力
	/// </summary>
	/// <param name="card"></param>
	/// <returns></returns>
	private int CalcPriorityPower( CardData3 card )
	{
		int power = card.Power;

		//ユニットのステータスを参照する
		CardMaster master = MasterTable<CardMaster>.Get( card.CardId.ToString() );

		uint unionId = MasterTable<CharacterMaster>.Get( master.CharaId.ToString() ).UnionId;

		//重視する軍
		if ( IsPriorityArmy( unionId ) )
		{
			// The army bonus is twice the element bonus, so a card that matches only the army
			// outranks one that matches only the element whenever base powers differ by less than
			// 10,000,000.
			power += 20000000;
		}
		//重視する属性
		if ( GetCheckedElements().Any( element => ( element == master.ElementId ) ) )
		{
			power += 10000000;
		}

		return power;
	}

	/// <summary>
	///  環境判定
	/// </summary>
	/// <param name="unionId"></param>
	/// <returns></returns>
	private bool IsPriorityArmy( uint unionId )
	{
		// A checked id of 100 also matches every unionId of 100 or more.
		return GetCheckedArmyIds().Any( id => id == unionId || (id == 100 && unionId >= 100) ) == true;
	}

	/// <summary>
	/// 重視する属性をONにしているやつの一覧
	/// </summary>
	/// <returns></returns>
	private List<int> GetCheckedElements()
	{
		List<int> list = new List<int>();
		for ( var i = 1; i < m_switchElements.Length; i++ ) //属性アイコン
		{
			// The switch index itself is the element id compared with master.ElementId.
			if ( m_switchElements[i].IsOn == true ) list.Add( i );
		}

		return list;
	}

	/// <summary>
	/// チェックがついている物を返す
	/// </summary>
	/// <returns></returns>
	private List<uint> GetCheckedArmyIds()
	{
		List<uint> result = new List<uint>();
		for ( var i = 1; i < m_switchArmys.Length; i++ ) //軍アイコン
		{
			// Switch i maps to PresetValues[i - 1], because switch 0 is skipped.
			if ( m_switchArmys[i].IsOn == true ) result.Add( PresetValues[i - 1] );
		}

		return result;
	}
	#endregion
}
