/*
 * Plays a battle-lose cut-in by creating the cut-in prefab once, parenting it under this object,
 * and running a timeline. The timeline shows the background and the cut-in child, plays a sound
 * effect, waits three seconds and then fires the end callback. disp hides both before the base
 * display runs, and skip turns this object and the background back on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class BattleCutInLose : BattleCutInBase 
{
	//--------------------------------------
	//メンバ
	//--------------------------------------

	private CutInChild m_CutInChild;

	[SerializeField]
	protected GameObject              m_CutInLosePref;

	[SerializeField]
	private CanvasGroup       m_BGGroup;

	//--------------------------------------
	// メソッド
	//--------------------------------------
	public override void FirstInitialize() 
	{
		base.FirstInitialize();

		// FirstInitialize must run before disp or TimeLine, since both use m_CutInChild set here.
		GameObject cutInObj = (GameObject)GameObject.Instantiate( m_CutInLosePref );
		m_CutInChild = cutInObj.GetComponent<CutInChild>();
		UtilBattle.AttachObject( m_CutInChild.gameObject, this.transform );
	}

	public override void Initialize( Hashtable hash, System.Action endCallback = null)
	{
		// The hash argument is ignored; only the callback is forwarded.
		base.Initialize( endCallback );

	}

	public override void disp() 
	{
		m_BGGroup.gameObject.SetActive( false );
		m_CutInChild.hide();

		base.disp();
	}

	public override void hide()
	{
		base.hide();
	}

	public override void skip() 
	{
		base.skip();
		this.gameObject.SetActive( true );

		m_BGGroup.gameObject.SetActive( true );
	}

	protected override IEnumerator TimeLine()
	{
		GameClock.Scale = 1;

		m_BGGroup.gameObject.SetActive( true );
		m_CutInChild.disp( false );
		SoundManager.PlaySE( SEID.CUTIN_DRAC_READY );

		yield return UtilBattle.CreateWaitForSeconds(3);
		// The callback defaults to null, so it is checked before the call.
		if ( m_endCallback != null ) 
		{
			m_endCallback();
		}
	}
}
