/*
 * Runs the first wave's opening sequence as a coroutine: fade-in, a half-second pause, skill
 * displays for the player side and then the PvP opponent, and a UI slide-in in co-op battles. A
 * shared step counter goes up before each asynchronous call and down in its callback, and the
 * coroutine polls it so each stage ends before the next begins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// マルチ用BattleManager
/// </summary>
public partial class BattleManager
	: SingletonMonoBehaviour<BattleManager>
{
	/// <summary>
	/// 開始時ディレクション
	/// </summary>
	public IEnumerator BattleAutoDirecting(System.Action OnComplete)
	{
		int step = 0;

		if (m_NowWaveNum == 0)
		{
			bool isComplete;

			BattleUnit CurrentUnit = m_battleData.currentWaveEnemyList[0];

			ScreenManager.FadeEnabled = false;
			isComplete = false;

			// isComplete stays true while the fade runs, and FadeIn's callback clears it.
			if ( ScreenManager.IsFade() )
			{
				isComplete = true;
				ScreenManager.FadeIn( ()=>{
					isComplete = false;
				} );
			}
			while ( isComplete ) yield return null;


			// 敵の姿を表示するのを待つ
			yield return UtilBattle.CreateWaitForSeconds( 0.5f );

			// An empty list skips the stage, so nothing waits for a callback that never fires.
			if ( CurrentUnit.enemySkillPlaceList.Count != 0 )
			{
				//敵
				++step;
				//プレイヤー
				DirectingUnitSkill( m_battleData.otherUnit, CurrentUnit.enemySkillPlaceList, m_CharaCardSprList, ()=>{
					--step;
				} );
				while ( step > 0 ) yield return null;
			}

			if ( CurrentUnit.pvpOtherSkillPlaceList.Count != 0 )
			{
				//フレンド
				++step;

				//敵
				DirectingUnitSkill( CurrentUnit.pvpOtherUnitController, CurrentUnit.pvpOtherSkillPlaceList, m_PvPEnemyCardSprList, ()=>{
					--step;
				} );
				while ( step > 0 ) yield return null;
			}

			// 協力戦時のみ
			if ( m_BattleType == BattleType.CoopBattle || m_BattleType == BattleType.CoopBattle )
			{
				m_BattleUIMgr.InitMove();

				++step;
				System.Action OnSlideInDone = () => { --step; };

				do
				{
					m_BattleUIMgr.SlideInPlayer( OnSlideInDone, m_IsSkip );
					if ( !WaitSkipCheck() ) yield return null;
				} while ( step > 0 );
			}

			m_BattleMenu.ChangeActive( true );
			InputManager.BackKeyEventLock( false );
		}

		// Also runs directly when the wave number is not zero.
		OnComplete();
	}

}
