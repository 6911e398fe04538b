/*
 * Plays the raid-appearance cut-in. FirstInitialize builds the Animator prefab under this object
 * and leaves it inactive. Initialize reads a whiteout callback and an optional character sprite
 * from the hashtable. TimeLine then shows the prefab, plays sound and polls every frame until the
 * animation finishes, firing the whiteout callback once on the way. FirstInitialize must run
 * first, because Initialize and TimeLine both use the Animator and CutInChild it stores.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;


// ・レイド出現

//====================================================================================================
//====================================================================================================
//====================================================================================================

public class BattleCutInRaidAppear : BattleCutInBase
{
	/// <summary>
	/// The prefab's root needs both an Animator and a CutInChild, since GetComponent results are
	/// used without checks.
	/// </summary>
	[SerializeField] protected GameObject m_CutInRaidApperPref;
	CutInChild m_CutInChild;

	/// <summary>
	/// Set in Initialize and invoked from TimeLine with no null check, so the hashtable must carry
	/// it under WhiteoutStCb.
	/// </summary>
	Action m_WhiteoutStartCallback;

	Animator m_Animator;

	//====================================================================================================
	/*!
	@brief	通常初期化
	*/
	//----------------------------------------------------------------------------------------------------
	public override void FirstInitialize()
	{
		base.FirstInitialize();

		m_Animator = Instantiate(m_CutInRaidApperPref).GetComponent<Animator>();

		// Parents the instance under this cut-in so it lives and moves with this object.
		UtilBattle.AttachObject(m_Animator.gameObject, this.transform);

		//スクリプト取得
		m_CutInChild = m_Animator.gameObject.GetComponent<CutInChild>();

		//非アクティブで開始
		m_Animator.gameObject.SetActive( false );
	}

	//====================================================================================================
	/*!
	@brief	初期化
	*/
	//----------------------------------------------------------------------------------------------------
	public override void Initialize( Hashtable hash, Action endCallback = null )
	{
		base.Initialize( hash, endCallback );

		m_WhiteoutStartCallback = (Action)( hash[ "WhiteoutStCb" ] );

		// Without raid_spr the prefab's own image and position are kept.
		if( hash.ContainsKey("raid_spr") )
		{
			//バストアップ引数でお手製スプライトが到着したので設定しておく
            ImageExtensions.SetSprite(m_CutInChild.CharaImg, (Sprite)hash["raid_spr"], true);

			var rect = m_CutInChild.CharaImg.GetComponent<RectTransform>();

            // The offset is applied only together with the supplied sprite.
            rect.anchoredPosition = new Vector2( 0, -240 );
		}
	}

	//====================================================================================================
	/*!
	@brief	表示
	*/
	//----------------------------------------------------------------------------------------------------
	public override void disp()
	{
		base.disp();
	}

	//====================================================================================================
	/*!
	@brief		非表示
	@details	非表示になると同時に破棄する
	*/
	//----------------------------------------------------------------------------------------------------
	public override void hide()
	{
		base.hide();
	}

	//====================================================================================================
	/*!
	@brief	タイムライン	
	*/
	//----------------------------------------------------------------------------------------------------
	protected override IEnumerator TimeLine()
	{
		// ** SE *************************************************************************

		SoundManager.PlayJingle( 5 );
		SoundManager.PlaySE( 1021, false );

		// ** イラスト移動 *************************************************************************
		m_Animator.gameObject.SetActive( true );

		//白抜きのタイミング
		float fCount		= 118.0f / 60.0f;

		// isWhiteOn keeps the callback to one call. The countdown starts at 118/60, about 1.97
		// seconds, and is tested after the end check, so if the animation ends first the callback
		// never fires.
		bool isWhiteOn		= false;
		bool isAnimationEnd	= false;

		while( !isAnimationEnd )
		{
			//アニメーション終了チェック
			isAnimationEnd = AnimCheckEnd();
			
			//カウントダウン
			fCount -= GameClock.DeltaTime;

			//アクティブが完全にオフになったタイミングで処理を発行する
			if( isWhiteOn == false && 0.0f > fCount )
			{
				//フラグをたてる
				isWhiteOn = true;

				//白抜き通知
				m_WhiteoutStartCallback();
			}
			
			// Yields one frame so GameClock.DeltaTime advances between checks.
			yield return null;
		}

		//表示を終了しておく
		m_Animator.gameObject.SetActive( false );

		//最期はここで処刑
		End();
	}

	//====================================================================================================
	/*!
	@brief	アニメーション終了チェック
	*/
	//----------------------------------------------------------------------------------------------------
	bool AnimCheckEnd()
	{
		// Layer 0's normalizedTime reaches 1.0 once the current state has played through one full
		// length.
		if( m_Animator.GetCurrentAnimatorStateInfo( 0 ).normalizedTime >= 1.0f )
		{
			return true;
		}

		return false;
	}
}
