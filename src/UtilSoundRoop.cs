/*
 * Plays a sound effect repeatedly while the play flag is set, by adding each frame's unscaled
 * delta to a counter and firing once the counter passes the interval. Either Init overload resets
 * the counter and flag, and the second also replaces the interval.
 */
using UnityEngine;

/// <summary>
/// サウンドループ管理クラス
/// </summary>
public class UtilSoundRoop : MonoBehaviour {
    /// <summary>サウンドループ最初の開始時間(s) </summary>
    [SerializeField]
    private float m_RoopSoundStartTime;
    /// <summary>サウンドループ最初の開始時間の初期化(s) </summary>
    [SerializeField]
    private float m_RoopSoundInitTime;
    /// <summary>サウンドループ間隔時間(s) </summary>
    [SerializeField]
    private float m_RoopSoundIntervalTime = 3.5f;
    /// <summary>サウンドループフラグ </summary>
    [SerializeField]
    private bool m_PlayFlg;
    /// <summary>サウンド番号</summary>
    [SerializeField]
    private uint m_SoundNum;

    /// <summary>
    /// 初期化(開始時間を初期値に戻す)
    /// </summary>
    public void Init(bool playFlg = true) {
        m_RoopSoundStartTime = m_RoopSoundInitTime;
        m_PlayFlg = playFlg;
    }

    /// <summary>
    /// 初期化(開始時間と間隔時間を指定)
    /// </summary>
    public void Init(float startTime, float intervalTime, bool playFlg = true) {
        // With startTime 0 and interval 3.5, the first play comes just after 3.5 s, while later
        // plays wait the interval minus the init time.
        m_RoopSoundStartTime = startTime;
        m_RoopSoundIntervalTime = intervalTime;
        m_PlayFlg = playFlg;
    }

    private void Update() {
        if (m_PlayFlg) {
            m_RoopSoundStartTime += GameClock.UnscaledDeltaTime;
            if (m_RoopSoundIntervalTime < m_RoopSoundStartTime) {
                SoundManager.PlaySE(m_SoundNum, false);
                // Resetting to the init time drops any overshoot past the interval rather than
                // carrying it into the next cycle.
                m_RoopSoundStartTime = m_RoopSoundInitTime;
            }
        }
    }
}
