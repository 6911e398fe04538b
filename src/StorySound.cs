/*
 * Runs story sound commands by reading SE and BGM settings from a parameter dictionary and passing
 * them to SoundManager. The pending end callback sits in one field shared by the SE coroutine,
 * PlayEnd and the tap skip, so a newer SE or a tap replaces or drops it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// ストーリーのサウンド
/// </summary>
public class StorySound : StoryComBase
{
    ////////////////////////////////////////////////
    //定数

    private static readonly string KEY_STORAGE = "storage";
    private static readonly string KEY_LOOP = "loop";
    private static readonly string KEY_STARTTIME = "start_time";
    private static readonly string KEY_LOOPTIME = "loop_time";
    private static readonly string KEY_WAIT = "wait";

    ////////////////////////////////////////////////
    //変数

    //再生停止時のコールバック
    private System.Action m_endCall;

    ////////////////////////////////////////////////
    //処理

    //SE
    public void PlaySE(Dictionary<string, object> _param, System.Action _endCall)
    {
        uint id = ParamReader.GetValue<uint>(_param, KEY_STORAGE, (uint)0);
        bool loop = ParamReader.GetValue<bool>(_param, KEY_LOOP, false);
        float startTime = ParamReader.GetValue<float>(_param, KEY_STARTTIME, (float)0);
        float loopTime = ParamReader.GetValue<float>(_param, KEY_LOOPTIME, (float)0);
        bool wait = ParamReader.GetValue<bool>(_param, KEY_WAIT, false);

        // An id of 0 returns before the coroutine starts, so _endCall is never stored or called.
        if (id == 0)
        {
            return;
        }

        StartCoroutine(PlaySE(id, loop, startTime, loopTime, wait, _endCall));
    }

    //SE
    private System.Collections.IEnumerator PlaySE(uint _id, bool _loop, float _startTime, float _loopTime, bool wait, System.Action _endCall)
    {
        //コールバックセット
        m_endCall = _endCall;

        if (!Mathf.Approximately(_startTime, 0))
        {
            // The start delay is scaled by StoryScenario.PlaySpeed: start_time 2 with PlaySpeed
            // 0.5 waits 1 second, while the loop_time wait below is not scaled.
            yield return new WaitForSeconds(_startTime * StoryScenario.PlaySpeed);
        }

        //再生
        if (wait)
        {
            // PlayEnd is handed to SoundManager as the finish callback, so the story waits until
            // the sound ends.
            SoundManager.PlaySE(_id, PlayEnd, _loop);
        }
        else
        {
            // Without wait the callback runs right after playback starts.
            SoundManager.PlaySE(_id, _loop);

            //再生終了
            PlayEnd();
        }

        //ループ時間があれば
        if (!Mathf.Approximately(_loopTime, 0))
        {
            //時間まち
            yield return new WaitForSeconds(_loopTime);

            //停止
            SoundManager.StopSEGroup(_id, true);
        }
    }

    //SE停止
    public void StopSE(Dictionary<string, object> _param)
    {
        uint id = ParamReader.GetValue<uint>(_param, KEY_STORAGE, (uint)0);

        if (id == 0)
        {
            // An id of 0 stops every SE instead of one group.
            SoundManager.StopAllSE(true, 2f);
        }
        else
        {
            SoundManager.StopSEGroup(id, true);
        }
    }

    //BGM
    public void PlayBGM(Dictionary<string, object> _param)
    {
        uint id = ParamReader.GetValue<uint>(_param, KEY_STORAGE, (uint)0);

        // An id of 0 stops the BGM, and any other id switches to it.
        if (id == 0)
        {
            SoundManager.StopBGM(true);
        }
        else
        {
            SoundManager.PlayCrossBGM(id, true, 1f, 0f, true);
        }
    }
    //再生終了
    private void PlayEnd()
    {
        if (m_endCall != null)
        {
            // The callback is copied and the field cleared before the call, so it runs at most
            // once and a callback that starts a new SE keeps its own callback.
            System.Action endCall = m_endCall;
            m_endCall = null;
            endCall();
        }
    }

    //タップによる強制スキップ
    public override void OnTouchTextEnd()
    {
        base.OnTouchTextEnd();

        // Dropping the callback keeps a sound that ends after the skip from resuming the story.
        m_endCall = null;
    }
}
