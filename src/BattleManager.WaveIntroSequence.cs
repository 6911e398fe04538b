/*
 * Coroutines for a wave's opening: unless skipping, a voice line and boss cut-in play, the enemy
 * UI fades and slides in while the player UI moves out, and the routine waits for both moves and
 * the cut-in to finish.
 */
using System;
using System.Collections;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager> {
    public IEnumerator WaveIntroSequence() {
        // Counts unfinished cut-ins; the cut-in callback decrements it, and the last loop waits
        // for zero.
        int pendingSteps = 0;
        if (!this.WaitSkipCheck()) {
            pendingSteps++;
            BattlePlayer player = (BattlePlayer)this.m_BtPlayerManager.GetRandomChara();
            UtilBattle.PlayVoice(BattleConfig.VoiceId.EnemyAppearLast, player.GetMstChara().CharaId, null);
            Hashtable objValue = new Hashtable();
            objValue["enemy_spr"] = this.m_EnemySprList[this.m_NowWaveNum][0];
            objValue["battle_num"] = this.m_battleData.Waves[this.m_NowWaveNum].BattleNum;
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.BossStart, objValue, () => {
                pendingSteps--;
            });
        }
        bool bPlayerCompleteFadeOut = false;
        bool bEnemyCompleteFadeOut = false;
        this.m_BattleUIMgr.InitMove();
        Action fadeInComplete = () => {
        };
        this.m_BattleUIMgr.FadeInEnemy(fadeInComplete, this.m_IsSkip, 0.0f);
        Action enemyMoveComplete = () => {
            bEnemyCompleteFadeOut = true;
        };
        Action playerMoveComplete = () => {
            bPlayerCompleteFadeOut = true;
        };
        // Both moves are requested again each frame until their callbacks set the flags; when
        // WaitSkipCheck is true, this loop spins without yielding.
        do {
            this.m_BattleUIMgr.SlideInOriginEnemy(enemyMoveComplete, this.m_IsSkip);
            this.m_BattleUIMgr.MoveOutPlayerUI(playerMoveComplete, this.m_IsSkip);
            if (!this.WaitSkipCheck()) {
                yield return null;
            }
        } while (!bPlayerCompleteFadeOut || !bEnemyCompleteFadeOut);
        // Runs at least once, then waits while the cut-in is pending.
        do {
            if (!this.WaitSkipCheck()) {
                yield return null;
            }
        } while (pendingSteps > 0);
    }

    /// <summary>
    /// Waits one frame unless skipping.
    /// </summary>
    public IEnumerator GetItemOnlyRoutine() {
        if (!this.WaitSkipCheck()) {
            yield return null;
        }
    }
}
