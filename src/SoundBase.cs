/*
 * Plays sound through an AudioSource that Awake adds to the same GameObject, and tracks what has
 * been asked of it as bit flags in m_state. Play sets the play flag and starts the source, and
 * Stop swaps it for a stop flag and starts a timer from fUpdateTime toward fTweenTime. Each frame,
 * Update advances that timer and calls UpdateVolume, which stops the source once the ratio reaches
 * 1. Pause and the app's pause events set flags that freeze Update. When playback ends, the state
 * drops back to NONE.
 */
#pragma warning disable 0168
#pragma warning disable 0219
#pragma warning disable 0414

using UnityEngine;



/// <summary>
/// 사운드 베이스
/// </summary>
public class SoundBase : MonoBehaviour
{

    #region 멤버 변수
    /// <summary> 유니티의 사운드 리소스 </summary>
    private AudioSource m_audio_source = null;

    /// <summary> 볼륨조정 값 </summary>
    private float fUpdateTime = 0f;

    /// <summary> TWEEN볼륨조정 값 </summary>
    private float fTweenTime = 0f;

    /// <summary> 상태값 </summary>
    private uint m_state = (uint)PlaybackFlags.NONE;
    #endregion


    /// <summary> 상태 플래그 </summary>
    private enum PlaybackFlags : int
    {
        /// <summary>
        /// Each value is a distinct power of two, so flags can be OR-combined in m_state; NONE
        /// means nothing is pending, which is what IsWait reports.
        /// </summary>
        NONE = 0,
        CALL_PLAY = 1,
        CALL_STOP = 2,
        CALL_PAUSE = 4,
        STOP_END_AUDIO_CLIP_NULL = 8,
        APPLICATION_PAUSE = 16,
    }



    #region 멤버 함수
    /// <summary>
    /// 초기화
    /// </summary>
    private void Awake()
    {
        // The component is owned here and destroyed in Release, after which every method that
        // touches it bails out early.
        m_audio_source = gameObject.AddComponent<AudioSource>();
        fUpdateTime = 0f;
        fTweenTime = 0f;
        m_state = (uint)PlaybackFlags.NONE;
    }


    // 초기화
    void Start()
    {
    }


    // 업데이트
    void Update()
    {
        // Idle objects do no per-frame work.
        if ((uint)PlaybackFlags.NONE == m_state)
            return;

        // While the app or a caller has paused playback, the timer does not advance and a stopped
        // source is not mistaken for a finished clip.
        if (NumberFormatter.HasBits(m_state, (uint)(PlaybackFlags.APPLICATION_PAUSE | PlaybackFlags.CALL_PAUSE)))
        {
            return;
        }

        // A non-looping clip that ended by itself still has the play flag set, so it is stopped at
        // once here, passing on any request to clear the clip; this is how the state returns to
        // NONE.
        if (NumberFormatter.HasBits(m_state, (uint)PlaybackFlags.CALL_PLAY) && !m_audio_source.isPlaying)
        {
            Stop(0f, NumberFormatter.HasBits(m_state, (uint)PlaybackFlags.STOP_END_AUDIO_CLIP_NULL));
            return;
        }

        fUpdateTime += Time.deltaTime;

        // Clamping makes the ratio in UpdateVolume land on exactly 1 instead of overshooting.
        if (fUpdateTime > fTweenTime)
        {
            fUpdateTime = fTweenTime;
        }

        UpdateVolume();
    }


    /// <summary>
    /// 앱 일시 중지 처리
    /// </summary>
    /// <param name="pause"></param>
    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            NumberFormatter.SetBits(ref m_state, (uint)PlaybackFlags.APPLICATION_PAUSE);
        }
        else
        {
            NumberFormatter.ClearBits(ref m_state, (uint)PlaybackFlags.APPLICATION_PAUSE);
        }
    }




    #region 공통 인터페이스
    /// <summary>
    /// 볼륨을 조정하며 중지 예약
    /// </summary>
    /// <param name="time"></param>
    /// <param name="bforce"></param>
    public void Stop(float time = 0, bool bforce = false)
    {
        // A second Stop during a pending delayed stop is ignored, because the first one already
        // cleared the play flag.
        if (!NumberFormatter.HasBits(m_state, (uint)PlaybackFlags.CALL_PLAY))
            return;


        NumberFormatter.SetBits(ref m_state, (uint)PlaybackFlags.CALL_STOP);   // 중지 요청
        NumberFormatter.ClearBits(ref m_state, (uint)PlaybackFlags.CALL_PLAY);   // 플레이 아님
        if (bforce) NumberFormatter.SetBits(ref m_state, (uint)PlaybackFlags.STOP_END_AUDIO_CLIP_NULL);  // 중지 후 오디오 클립 NULL

        // While paused, Update never advances the timer, so a delay could not elapse; setting both
        // times to 1 gives a ratio of 1 and the UpdateVolume call below stops the source now.
        if (time <= 0 || NumberFormatter.HasBits(m_state, (uint)PlaybackFlags.CALL_PAUSE))      //! 중지 예약
        {
            fUpdateTime = 1.0f;
            fTweenTime = 1.0f;
        }
        else       // 볼륨조정 중지 예약
        {
            // For example, Stop(2f) starts at 0 of 2 seconds; once summed frame times pass 2, the
            // value is clamped to 2, the ratio is 1, and the source stops.
            fUpdateTime = 0.0f;
            fTweenTime = time;
        }

        UpdateVolume();
    }


    /// <summary>
    /// 일시 중지
    /// </summary>
    /// <param name="force"></param>

    public void Pause(bool force)
    {
        // The pause flag is recorded even when idle, so a later Play leaves the source stopped
        // until Pause(false).
        if (force)
        {
            //! 일시중지 명령
            NumberFormatter.SetBits(ref m_state, (uint)PlaybackFlags.CALL_PAUSE);

            if (NumberFormatter.HasBits(m_state, (uint)(PlaybackFlags.CALL_PLAY | PlaybackFlags.CALL_STOP)))
            {
                m_audio_source.Pause();
            }
        }
        else
        {
            //! 일시중지 해제 명령
            NumberFormatter.ClearBits(ref m_state, (uint)PlaybackFlags.CALL_PAUSE);

            if (NumberFormatter.HasBits(m_state, (uint)(PlaybackFlags.CALL_PLAY | PlaybackFlags.CALL_STOP)))
            {
                UpdateVolume();
                // A pending stop is checked before resuming, so a stop that is already due ends
                // the sound instead.
                m_audio_source.Play();
            }
        }
    }


    /// <summary>
    /// 리소스 해제
    /// </summary>
    public void Release()
    {
        if (m_audio_source != null)
        {
            // Stop runs first so the flags are cleared while the source still exists.
            Stop(0f, false);
            m_audio_source.clip = null;
            Destroy(m_audio_source);
            m_audio_source = null;
        }
    }


    /// <summary>
    /// 재생 중이나 ?
    /// </summary>
    /// <returns></returns>
    public bool IsPlaying()
    {
        if (m_audio_source == null)
            return false;

        return m_audio_source.isPlaying ? true : false;
    }


    /// <summary>
    /// 상태값이 없나
    /// </summary>
    /// <returns></returns>
    public bool IsWait()
    {
        return m_state == (uint)PlaybackFlags.NONE;
    }
    #endregion
    #endregion




    #region SoundBGM 인터페이스
    /// <summary>
    /// 재생
    /// </summary>
    /// <param name="type"></param>
    /// <param name="clip"></param>
    /// <param name="invTime"></param>
    /// <param name="Loop"></param>
    /// <param name="bforce"></param>
    public void Play(IMEPFMBCFDJ type, AudioClip clip, float invTime = 0, bool Loop = false, bool bforce = false)
    {
        if (m_audio_source == null || clip == null)
            return;

        NumberFormatter.SetBits(ref m_state, (uint)PlaybackFlags.CALL_PLAY);
        NumberFormatter.ClearBits(ref m_state, (uint)PlaybackFlags.CALL_STOP);

        if (bforce)
            NumberFormatter.SetBits(ref m_state, (uint)PlaybackFlags.STOP_END_AUDIO_CLIP_NULL);

        // A ratio of 1 has no effect here, because the stop flag was just cleared; only Stop gives
        // the timer meaning.
        if (invTime <= 0.0f)
        {
            //! 바로 재생
            fUpdateTime = 1.0f;
            fTweenTime = 1.0f;

        }
        else
        {
            //! 볼륨조정 시간 설정
            fUpdateTime = 0.0f;
            fTweenTime = invTime;

        }
        UpdateVolume();

        m_audio_source.clip = clip;
        m_audio_source.loop = Loop;

        // If paused, the clip is assigned but starts only when Pause(false) is called.
        if (!NumberFormatter.HasBits(m_state, (uint)PlaybackFlags.CALL_PAUSE))
            m_audio_source.Play();
    }


    /// <summary>
    /// 현재 클립으로 재생
    /// </summary>
    public void Play(IMEPFMBCFDJ type, float invTime = 0, bool Loop = false, bool bforce = false)
    {
        if (m_audio_source != null)
        {
            // If no clip was ever assigned, the inner Play returns without changing state.
            Play(type, m_audio_source.clip, invTime, Loop, bforce);
        }
    }


    /// <summary>
    /// 진행 시간에 따른 중지 처리
    /// </summary>
    public void UpdateVolume()
    {
        if (m_audio_source != null)
        {
            // With both times at zero the ratio is NaN, and every NaN comparison is false, so
            // nothing stops.
            float Percent = (fUpdateTime / fTweenTime);  //! 현재 진행비율 

            if (Percent >= 1f && NumberFormatter.HasBits(m_state, (uint)PlaybackFlags.CALL_STOP))
            {
                m_audio_source.Stop();

                if (NumberFormatter.HasBits(m_state, (uint)PlaybackFlags.STOP_END_AUDIO_CLIP_NULL))
                {
                    m_audio_source.clip = null;
                }

                NumberFormatter.ClearBits(ref m_state, (uint)(PlaybackFlags.CALL_STOP | PlaybackFlags.STOP_END_AUDIO_CLIP_NULL));
            }
        }
    }

    #endregion
}
