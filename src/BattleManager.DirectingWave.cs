/*
 * Plays the intro for the current wave. Stage and co-op battles choose an appearance sequence from
 * the wave's kind, and PvP battles play their start sequence. A half-second pause follows, and the
 * callback runs last.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
    /// <summary>
    /// ウェーブ処理
    /// </summary>
    public IEnumerator DirectingWave(System.Action endCallback)
    {
        if (!WaitSkipCheck())
        {
            if (m_BattleType == BattleType.StageBattle || m_BattleType == BattleType.CoopBattle)
            {
                if (!WaitSkipCheck())
                {
                    // m_NowWaveNum must be a valid index into m_battleData.Waves; its stored kind
                    // is cast to pick the sequence.
                    BattleConfig.EnemyWaveKind waveKind = (BattleConfig.EnemyWaveKind)m_battleData.Waves[m_NowWaveNum]
                            .WaveKind;
                    switch (waveKind)
                    {
                        case BattleConfig.EnemyWaveKind.Zako:
                            yield return StartCoroutine(DirectingEnemyAppearZako());
                            break;
                        case BattleConfig.EnemyWaveKind.Boss:
                            yield return StartCoroutine(DirectingEnemyAppearBoss());
                            break;
                        case BattleConfig.EnemyWaveKind.ItemOnly:
                            yield return StartCoroutine(DirectingGetItemOnly());
                            break;
                        // Any other wave kind plays no sequence and goes straight to the pause
                        // check.
                        default:
                            break;
                    }
                }
            }
            else if (m_BattleType == BattleType.PvPBattle)
            {
                yield return StartCoroutine(DirectiongPvPStart());
            }

            // Skipping is checked again because it may have been requested while a sequence was
            // playing.
            if (!WaitSkipCheck())
            {
                yield return UtilBattle.CreateWaitForSeconds(0.5f);
            }
        }

        // Reached even when skipping bypasses every sequence, so the caller always continues.
        endCallback();
    }
}
