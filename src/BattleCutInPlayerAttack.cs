/*
 * Plays a player-side attack cut-in as a coroutine timeline. The character slides in from the
 * lower left while scaling up, and the attack starts partway through the slide. The cut-in then
 * either hands control back early or slides off and ends. Both initialization methods pass
 * straight to the base class.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleCutInPlayerAttack : BattleCutInAttack {

    // 初期化.
    public override void FirstInitialize()
    {
        base.FirstInitialize();
    }
    // 表示.
    public override void Initialize(System.Collections.Hashtable hash, System.Action endCallback = null)
    {
        base.Initialize(hash, endCallback);
    }

    // タイムライン再生.
    protected override IEnumerator TimeLine()
    {
        m_Chara.Show(m_Face, Vector3.zero, m_Form);

        // 声.
        if (m_VoiceType != BattleConfig.VoiceId.NONE)
        {
            UtilBattle.PlayVoice(m_VoiceType, m_CharaID);
        }

        // 移動.
        StartCoroutine(ChangeScale(m_MoveObj, new Vector3(0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.2f));
        // The scale-up is started without waiting and runs alongside the first move; both last 0.2
        // s, so they finish together.
        yield return StartCoroutine(Move(m_MoveObj, new Vector3(-544.5f, -332.75f, 0f), new Vector3(-262.57f, -100f, 0f), 0.2f));
        // 移動.
        yield return StartCoroutine(Move(m_MoveObj, new Vector3(-262.57f, -100f, 0f), new Vector3(-202.07f, -100f, 0f), 0.3f));
        // 移動.
        yield return StartCoroutine(Move(m_MoveObj, new Vector3(-202.07f, -100f, 0f), new Vector3(-171.82f, -100f, 0f), 0.15f));
        // 攻撃.
        StartCoroutine(Attack(m_SoundNo));
        // 移動.
        yield return StartCoroutine(Move(m_MoveObj, new Vector3(-171.82f, -100f, 0f), new Vector3(-135.52f, -100f, 0f), 0.3f));

        // When HasSurviveInPlayer is true, the callback fires and the coroutine stops with the
        // character still shown, skipping Hide and End.
        if (BattleManager.Instance.GetBattleLog.HasSurviveInPlayer)
        {
            if (m_endCallback != null)
            {
                m_endCallback();
            }
            yield break;
        }
        else
        {
            // Otherwise the character leaves to the right in 0.1 s before being hidden.
            yield return StartCoroutine(base.Leave(new Vector3(-135.52f, -100f, 0f), new Vector3(60.5f, -100f, 0f), 0.1f));
        }

        // 終了.
        m_Chara.Hide();
        End();
    }
}
