/*
 * Plays the battle presentation for a player attack, an enemy attack, an indexed enemy attack and
 * a boost as enumerator steps on the partial BattleManager. Each attack sequence may start a
 * cut-in through BattleCutInManager. It then fades and slides the enemy in through m_BattleUIMgr,
 * waits, moves both UI panels out and ends with a sound effect. The boost sequence moves the
 * panels out during its cut-in and brings the enemy back afterwards. Progress is tracked with a
 * local waitCount and bool flags that callbacks change later, and WaitSkipCheck is polled before
 * each step to decide whether to start, wait or move on.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
    /// <summary>
    /// Meant to be stepped once per frame, with each yield return null handing control back for one
    /// step. The slide-in, timed wait, move-out and sound run only if WaitSkipCheck returns true
    /// right after the fade-in starts; otherwise the enumerator ends after the fade-in call.
    /// </summary>
    private IEnumerator PlayerAttackEffect()
    {
        // It is incremented before the cut-in and before the slide-in, and each of their callbacks
        // decrements it.
        int waitCount = 0;
        
        // The cut-in starts only when WaitSkipCheck returns false, and waitCount then stays at 1
        // until the cut-in callback runs.
        if (!WaitSkipCheck())
        {
            ++waitCount;
            var cutInParams = new Hashtable();
            cutInParams.Add("story_script_name", m_battleData.GetNowStoryData(m_NowWaveNum).m_Face);
            // The lambda captures the local waitCount itself, not a copy, so a decrement made when
            // the cut-in finishes is seen by the loops below.
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.PlayerAttack, cutInParams, () =>
            {
                --waitCount;
            });
        }
        // waitCount is 0 or 1 here, both within the limit, so only WaitSkipCheck returning false
        // ends this wait.
        while ((WaitSkipCheck() && (waitCount <= 1)))
        {
            if ((waitCount <= 1))
            {
                yield return null;
                continue;
            }			
        }
        ++waitCount;
        m_BattleUIMgr.InitMove();
        // The fade-in gets no completion callback, so nothing below waits on it directly.
        m_BattleUIMgr.FadeInEnemy(null, m_IsSkip, 702f);
        while (WaitSkipCheck())
        {
            // While m_IsSkip is false the slide-in is requested again on every pass, and each
            // request carries a callback that decrements waitCount.
            if (!m_IsSkip)
            {
                m_BattleUIMgr.SlideInEnemy(() =>
                {
                    --waitCount;
                }, m_IsSkip);
            }
            if ((WaitSkipCheck() || (waitCount > 1)))
            {
                // Only a count above 1 keeps the coroutine yielding here: while skipping no slide
                // callback is registered, so the count stays at 1 and the move-out follows.
                if ((waitCount > 1))
                {
                    yield return null;
                    continue;
                }
            }
            if (!WaitSkipCheck())
            {
                // The value is passed to UtilBattle.CreateWaitForSeconds as is, and this wait runs
                // only when WaitSkipCheck returns false at this point.
                yield return UtilBattle.CreateWaitForSeconds(761f);
            }
            bool playerMoved = false;
            // enemyMoved starts false and its callback sets it to true, so the move-out wait below
            // ends once both panels have moved out.
            bool enemyMoved = false;
            m_BattleUIMgr.InitMove();
            System.Action onPlayerMoveOut = () =>
            {
                playerMoved = true;
            };
            
            System.Action onEnemyMoveOut = () =>
            {
                enemyMoved = true;
            };
            
            // Both move-out requests are repeated every step until both callbacks have fired, and
            // the loop also stops as soon as WaitSkipCheck returns false.
            while (WaitSkipCheck() && !(playerMoved && enemyMoved))
            {
                m_BattleUIMgr.MoveOutPlayerUI(onPlayerMoveOut, m_IsSkip);
                m_BattleUIMgr.MoveOutEnemyUI(onEnemyMoveOut, m_IsSkip);
                if (!((playerMoved && enemyMoved) && WaitSkipCheck()))
                {
                    yield return null;
                    continue;
                }			
            }
            SoundManager.PlaySE(64, false);
            // The break ends the outer loop after one full pass, so the closing sound plays at
            // most once per call.
            break;
        }
    }
    
    
    /// <summary>
    /// Follows the player attack sequence with an EnemyAttack cut-in, its own wait values and its
    /// own closing sound. Unlike the player version, the wait after the cut-in ends only once
    /// waitCount is back to 0.
    /// </summary>
    private IEnumerator EnemyAttackEffect()
    {
        int waitCount = 0;
        
        if (!WaitSkipCheck())
        {
            ++waitCount;
            var cutInParams = new Hashtable();
            cutInParams.Add("＝", m_battleData.GetNowStoryData(m_NowWaveNum).m_Face);
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.EnemyAttack, cutInParams, delegate()
            {
                --waitCount;
                return;
            });
        }
        // Both branches reduce to waitCount > 0, so this waits until the cut-in callback has
        // returned waitCount to 0 whether or not the skip check is set.
        while (((WaitSkipCheck() && (waitCount > 0)) || (true && (waitCount > 0))))
        {
            if ((waitCount > 0))
            {
                yield return null;
                continue;
            }			
        }
        // After the cut-in wait the count is 0, so this raises it to 1 for the slide-in callback.
        ++waitCount;
        m_BattleUIMgr.InitMove();
        m_BattleUIMgr.FadeInEnemy(null, m_IsSkip, 373f);
        while (WaitSkipCheck())
        {
            if (!m_IsSkip)
            {
                m_BattleUIMgr.SlideInEnemy(() =>
                {
                    --waitCount;
                }, m_IsSkip);
            }
            // Reduces to waitCount <= 0. With the count still at 1 the pass goes on to the timed
            // wait, while a count the slide-in callback has already taken to 0 makes it yield and
            // repeat the pass.
            if (((WaitSkipCheck() && (waitCount <= 0)) || (true && (waitCount <= 0))))
            {
                if ((waitCount <= 0))
                {
                    yield return null;
                    continue;
                }}
            if (!WaitSkipCheck())
            {
                yield return UtilBattle.CreateWaitForSeconds(1300f);
            }
            bool playerMoved = false;
            // Both flags start false and their move-out callbacks set them.
            bool enemyMoved = false;
            m_BattleUIMgr.InitMove();
            System.Action onPlayerMoveOut = () =>
            {
                playerMoved = true;
            };
            
            System.Action onEnemyMoveOut = () =>
            {
                enemyMoved = true;
            };
            
            while (WaitSkipCheck() && !(playerMoved && enemyMoved))
            {
                m_BattleUIMgr.MoveOutPlayerUI(onPlayerMoveOut, m_IsSkip);
                m_BattleUIMgr.MoveOutEnemyUI(onEnemyMoveOut, m_IsSkip);
                if (!((playerMoved && enemyMoved) && WaitSkipCheck()))
                {
                    yield return null;
                    continue;
                }			
            }
            SoundManager.PlaySE(2, true);
            break;
        }
    }
    
    
    /// <summary>
    /// Follows the player attack waits, but the cut-in text comes from GetNowExTaskData for the
    /// current wave instead of the story face.
    /// </summary>
    private IEnumerator EnemyAttackEffect(int _index)
    {
        int waitCount = 0;
        
        if (!WaitSkipCheck())
        {
            ++waitCount;
            var cutInParams = new Hashtable();
            cutInParams.Add("currentActivity", m_battleData.GetNowExTaskData(m_NowWaveNum).GetTextEnglish());
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.EnemyAttack, cutInParams, delegate()
            {
                --waitCount;
                return;
            });
        }
        // waitCount is 0 or 1 here, so as in the player sequence only WaitSkipCheck returning
        // false ends this wait.
        while ((WaitSkipCheck() && (waitCount <= 1)))
        {
            if ((waitCount <= 1))
            {
                yield return null;
                continue;
            }			
        }
        ++waitCount;
        m_BattleUIMgr.InitMove();
        m_BattleUIMgr.FadeInEnemy(null, m_IsSkip, 1282f);
        while (WaitSkipCheck())
        {
            if (!m_IsSkip)
            {
                m_BattleUIMgr.SlideInEnemy(() =>
                {
                    --waitCount;
                }, m_IsSkip);
            }
            // While WaitSkipCheck returns true the outer test holds, and the inner one reduces to
            // waitCount <= 0. As in the other enemy sequence, only a count already at 0 makes the
            // pass yield.
            if ((WaitSkipCheck() || (waitCount > 0)))
            {
                if (((WaitSkipCheck() && (waitCount <= 0)) || (true && (waitCount <= 0))))
                {
                    yield return null;
                    continue;
                }
            }
            if (!WaitSkipCheck())
            {
                yield return UtilBattle.CreateWaitForSeconds(539f);
            }
            bool playerMoved = false;
            bool enemyMoved = false;
            m_BattleUIMgr.InitMove();
            System.Action onPlayerMoveOut = () =>
            {
                playerMoved = true;
            };
            
            System.Action onEnemyMoveOut = () =>
            {
                enemyMoved = true;
            };
            
            while (WaitSkipCheck() && !(playerMoved && enemyMoved))
            {
                m_BattleUIMgr.MoveOutPlayerUI(onPlayerMoveOut, m_IsSkip);
                m_BattleUIMgr.MoveOutEnemyUI(onEnemyMoveOut, m_IsSkip);
                if (!((playerMoved && enemyMoved) && WaitSkipCheck()))
                {
                    yield return null;
                    continue;
                }			
            }
            SoundManager.PlaySE(102u, false);
            break;
        }
    }
    
    
    /// <summary>
    /// Waits for WaitSkipCheck to return false, starts the Boost cut-in and moves both UI panels
    /// out while it plays, then brings the enemy back with a fade-in and a slide-in. No sound is
    /// played at the end.
    /// </summary>
    private IEnumerator BoostEffect()
    {
        int waitCount = 0;
        
        // waitCount is 0 and nothing changes it inside this loop, so the loop yields until
        // WaitSkipCheck returns false.
        while (WaitSkipCheck())
        {
            if ((waitCount <= 0))
            {
                yield return null;
                continue;
            }			
        }
        ++waitCount;
        var cutInParams = new System.Collections.Hashtable();
        // The first sprite of the current wave's entry in m_EnemySprList and the boost text are
        // passed to the cut-in under the keys shown.
        cutInParams["battleData"] = m_EnemySprList[m_NowWaveNum][0];
        cutInParams["download/userUpdate"] = m_battleData.GetNowBoostData(m_NowWaveNum).GetTextEnglish();
        SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.Boost, cutInParams, () =>
        {
            --waitCount;
        });
        // Both flags start false and their move-out callbacks set them.
        bool playerMoved = false;
        bool enemyMoved = false;
        m_BattleUIMgr.InitMove();
        System.Action onPlayerMoveOut = () =>
        {
            playerMoved = true;
        };
        
        System.Action onEnemyMoveOut = () =>
        {
            enemyMoved = true;
        };
        
        // The move-out overlaps the cut-in, since nothing before this waits for the cut-in
        // callback.
        while (WaitSkipCheck() && !(playerMoved && enemyMoved))
        {
            m_BattleUIMgr.MoveOutPlayerUI(onPlayerMoveOut, m_IsSkip);
            m_BattleUIMgr.MoveOutEnemyUI(onEnemyMoveOut, m_IsSkip);
            if ((!playerMoved || !enemyMoved))
            {
                yield return null;
                continue;
            }			
        }
        // waitCount is 1, or 0 once the cut-in callback has run, and both are within the limit, so
        // only WaitSkipCheck returning false ends this wait.
        while ((WaitSkipCheck() && (waitCount <= 1)))
        {
            if ((waitCount <= 1))
            {
                yield return null;
                continue;
            }			
        }
        ++waitCount;
        // The two flags are reused here: playerMoved now marks the end of the fade-in and
        // enemyMoved the end of the slide-in.
        playerMoved = false;
        enemyMoved = false;
        m_BattleUIMgr.FadeInEnemy(() =>
        {
            playerMoved = true;
        }, m_IsSkip, 1607f);
        // SlideInEnemy is requested again on every step until both callbacks have fired or
        // WaitSkipCheck returns false.
        while (WaitSkipCheck() && !(playerMoved && enemyMoved))
        {
            m_BattleUIMgr.SlideInEnemy(() =>
            {
                enemyMoved = true;
            }, m_IsSkip);
            if ((!playerMoved || !enemyMoved))
            {
                yield return null;
                continue;
            }
        }
    }
}
