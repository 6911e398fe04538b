/*
 * Coroutine helpers for the battle manager. One waits, a frame at a time, until the battle UI
 * reports that the enemy move-in has finished. The other only yields a single frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
//------------------------------------------------------------------------------
/**
 * @brief   バトル戦闘情報管理処理
 */
//------------------------------------------------------------------------------
public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
    //////////////////////////////////////////////////////////////////////////
    #region メソッド
    //////////////////////////////////////////////////////////////////////////
    #region バトルサブ処理

    /// <summary>
    /// エネミー出現、ボスアピール待ち時間処理
    /// </summary>
    IEnumerator Coroutine_TimeEnemyIn()
    {
        bool isPending = true;

        while (isPending) {
            // This is called again on every frame the loop runs, passing the current m_IsSkip each
            // time. The wait ends only when the UI invokes the lambda that clears isPending.
            this.m_BattleUIMgr.MoveInEnemyUI(() => isPending = false, this.m_IsSkip);
            yield return null;
        }
    }

    /// <summary>
    /// 1フレーム待機する
    /// </summary>
    IEnumerator FailedRoutine()
    {
        // A caller that yields on this resumes on the next frame.
        yield return null;
    }

    #endregion // バトルサブ処理
    #endregion	// メソッド
    //////////////////////////////////////////////////////////////////////////
}
