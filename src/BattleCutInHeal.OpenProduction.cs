/*
 * Runs the heal cut-in as one coroutine. It fades in the background, plays the cut-in, waits for
 * the character, and shows the request text. It then waits for a tap and next for a long press,
 * calls the heal API, and shows the thanks message. Finally it waits for the heal callback and a
 * last tap before hiding. A flick during the tap or long-press wait starts RejectHealAction and
 * leaves this coroutine before End is ever reached.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 会話、アイテム使用を表示するカットイン
/// </summary>
public partial class BattleCutInHeal : BattleCutInBase
{
    /// <summary>
    /// オープン演出を開始する
    /// </summary>
    /// <returns></returns>
    public IEnumerator OpenProduction()
    {
        //チュートリアル中で回復の確認がまだならタッチガードを出す
        if (TutorialManager.IsTutorialPending && !SingletonMonoBehaviour<TutorialManager>.Instance.IsBattleCheck(TutorialManager.BattleCheckKind.Recovery))
        {
            // The touch guard appears only during a pending tutorial whose Recovery check is not
            // yet done.
            SingletonMonoBehaviour<TutorialManager>.Instance.ShowTouchGuard();
        }

        //オープンアニメーションする
        yield return StartCoroutine(UtilBattle.ChangeValue(0, 1, 0.3f,
        (float level) => {
            m_BackGroundGroup.alpha = level;
        }));

        //カットイン開始
        m_CutInChild.disp(false);
        SoundManager.PlaySE(29);

        //カットインの終了を待つ
        bool cutInEnd = false;
        // Polls CheckEnd once per frame until the cut-in reports it has finished.
        while (!cutInEnd)
        {
            cutInEnd = m_CutInChild.CheckEnd();
            yield return null;
        }

        yield return UtilBattle.CreateWaitForSeconds(0.4f);

        m_CutInChild.hide();

        //キャラの準備を待つ
        do
        {
            // The do-while yields at least one frame even if m_Chara is already set, and m_Chara
            // must be non-null before SetForm and SetFace are called later.
            yield return null;
        } while (m_Chara == null);

        DispTextArea();
        UtilBattle.PlayVoice(BattleConfig.VoiceId.HealRequest, m_CharaID, null);

        //スタートカットイン用アニメーション
        bool startAnimEnd = false;
        // Starts the "Play" animation at normalized time 0.
        m_StartAnimCutInChild.PlayAnim("Play", 0f);
        while (!startAnimEnd)
        {
            startAnimEnd = m_StartAnimCutInChild.CheckEnd();
            yield return null;
        }

        m_StartAnimCutInChild.StopAnim();
        m_StartAnimCutInChild.AnimatorData.enabled = false;

        //チュートリアル中だったら
        if (TutorialManager.IsTutorialPending)
        {
            //チュートリアルをやる
            SingletonMonoBehaviour<TutorialManager>.Instance.TutorialBattleDesc(TutorialManager.BattleCheckKind.Recovery);
        }

        //タップボタンが活性にする
        m_TapButton.interactable = true;
        //まだ終わってない
        m_TapEnd = false;
        bool flickEnd = false;

        // Each frame yields first and then checks for a flick, so a flick ends the wait before any
        // tap or long press is noticed.
        do
        {
            yield return null;

            //フリックボタン大丈夫なら
            if (IsEnableFlick())
            {
                //フリック終了を確認する
                flickEnd = CheckFlick();
                //フリック終わっていたら
                if (flickEnd)
                {
                    //拒否終了処理を行う
                    StartCoroutine(RejectHealAction());
                    yield break;
                }
            }
        } while (!m_TapEnd);

        //テキスト表示を閉じる
        yield return StartCoroutine(CloseTextArea());

        //長押しボタン活性にする
        m_CharaLongButton.interactabale = true;

        SetActiveHealHelp(true);

        do
        {
            yield return null;

            //フリックボタン大丈夫なら
            if (IsEnableFlick())
            {
                //フリック終了を確認する
                flickEnd = CheckFlick();
                //フリック終わっていたら
                if (flickEnd)
                {
                    //拒否終了処理を行う
                    StartCoroutine(RejectHealAction());
                    yield break;
                }
            }
        } while (!m_LongPressEnd);

        //回復する
        bool healEnd = false;
        // The callback only sets healEnd, so the thanks voice and text play while the heal request
        // is still running.
        m_APIHeal(m_RequestHash, () => { healEnd = true; });

        SetActiveHealHelp(false);

        //フリックボタン非活性にする
        m_CharaLongButton.interactabale = false;

        SoundManager.PlaySE(31);
        m_HealEndEff.SetActive(true);

        yield return UtilBattle.CreateWaitForSeconds(0.7f);

        m_Chara.SetForm(0, false);
        m_Chara.SetFace(SMILE_FACE_NO);

        //ありがとうボイス再生
        UtilBattle.PlayVoice(BattleConfig.VoiceId.HealThanks, m_CharaID, null);

        // With no thanks message, the text is set to an empty string.
        if (m_HealTHANKMsg != null)
            ChangeMessage(m_HealTHANKMsg.Message);
        else
            ChangeMessage(string.Empty);

        yield return StartCoroutine(OpenTextArea());

        //回復が終わるのを待つ
        do
        {
            yield return null;
        } while (!healEnd);

        m_TapButton.interactable = true;
        // Cleared again so that the earlier tap does not close the thanks text at once.
        m_TapEnd = false;

        while (!m_TapEnd)
        {
            yield return null;
        }

        //おわり
        CloseText();
        yield return StartCoroutine(CharaHide());

        End();
    }

}
