/*
 * Runs the opening sequence of the first wave as a coroutine. On wave 0 it expands the battle
 * screen, stops any active skipping, pauses one second, plays the player's and then the enemy's
 * unit-skill presentations, and for two battle types slides the player field in. Each wait shares
 * the PendingCount counter: it is raised before a presentation starts, lowered by that
 * presentation's callback, and the coroutine yields frames until it is back to zero. EndRun is
 * called on every wave, including later waves where nothing else runs.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using System;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
    //---------------------------------------------------------------------
    // バトル状態遷移に必須で呼び出すメソッド達.
    //---------------------------------------------------------------------
        //------------------------
        // 初回のみアタッカー番.
        //------------------------
        public IEnumerator UnitTag_AttackerFirstTurn (Action EndRun)
        {
            // 演出の完了待ち数.
            int PendingCount = 0;

            // 味方に限る. 1Wave目.
            if ( m_NowWaveNum == 0 )
            {
                // バトルパーティンデータ
                var CurrentUnit = m_battleData.BM_d_BattlePartyList[1];
                
                // ここで全員のユニットスキルを発動させる.
                ScreenManager.ChangeScreenExpansion_Battle(true);
                // Stays false when not skipping, so the loop below passes after a single frame.
                bool IsWaiting = false;
                if (ScreenManager.CheckSkipping())
                {
                    IsWaiting = true;

                    // スキップ条件で無い場合はここで中止
                    ScreenManager.StopSkipping(() => { IsWaiting = false; });
                }

                // スキップの中止が終わるまで待機.
                do
                {
                    // A do-while yields at least one frame even when no skip stop was requested.
                    yield return null;
                } while (IsWaiting);

                yield return UtilBattle.CreateWaitForSeconds(1f);

                // 味方のユニットスキル演出.
                if (CurrentUnit.GetUnitSkillList().Count != 0)
                {
                    // Raising the count before starting means a callback that fires at once still
                    // leaves it at zero, and the loop exits after one frame.
                    PendingCount++;
                    DirectingUnitSkill(m_battleData.BM_d_PlayerData, CurrentUnit.GetUnitSkillList(), m_CharaCardSprList, () => { PendingCount--; });
                    do
                    {
                        yield return null;
                    } while (PendingCount > 0);
                }

                // 敵のユニットスキル演出.
                if (CurrentUnit.GetEnemyUnitSkillList().Count != 0)
                {
                    PendingCount++;
                    // The enemy side uses the enemy party data and the PvP enemy card sprites
                    // instead of the player's.
                    DirectingUnitSkill(CurrentUnit.GetEnemyPartyData(), CurrentUnit.GetEnemyUnitSkillList(), m_PvPEnemyCardSprList, () => { PendingCount--; });
                    do
                    {
                        yield return null;
                    } while (PendingCount > 0);
                }
                
                //--------------------------------
                // プレイヤーフィールドスライド開始.
                //--------------------------------
                if (m_BattleType == BattleType.STORY3_SP || m_BattleType == BattleType.TRAINING6)
                {
                    m_BattleUIMgr.InitMove();
                    PendingCount++;
                    Action OnSlideInDone = () => { PendingCount--; };
                    do
                    {
                        // SlideInPlayer is called again on every pass until its callback drops the
                        // count. When WaitSkipCheck returns true, the loop repeats without
                        // yielding a frame.
                        m_BattleUIMgr.SlideInPlayer(OnSlideInDone, m_IsSkip);
                        if (WaitSkipCheck() == false)
                        {
                            yield return null;
                        }
                    } while (PendingCount > 0);
                }
                //--------------------------------

                // UI関連を非表示に他の処理が終わったら表示してもらう
                m_BattleMenu.ChangeActive(false);
                // Runs only on wave 0. The menu stays hidden here for other code to show again.
                InputManager.BackKeyEventLock(false);
            }

            // 完了通知.
            EndRun();
        }
    //---------------------------------------------------------------------
}
