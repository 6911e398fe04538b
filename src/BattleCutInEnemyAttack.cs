/*
 * Plays an enemy's attack cut-in. Initialize sets up the base cut-in and can apply a scale to the
 * character image from the hash. TimeLine then shows the character, plays its voice, grows the
 * moving object while sliding it through fixed waypoints, starts the attack sound, leaves, hides
 * the character and calls End.
 */
using System.Collections;
using UnityEngine;

/* 攻撃時のカットイン */
public class BattleCutInEnemyAttack : BattleCutInAttack
{
    // 開始 //
    public override void Initialize(Hashtable hash, System.Action endCallback = null)
    {
        base.Initialize(hash, endCallback);

        // カットイン用のサイズの指定がある場合 //
        if(hash.Contains("chara_scale")){
            // The unboxing cast throws if "chara_scale" holds anything other than a Vector3.
            Vector3 scale = (Vector3)hash["chara_scale"];
            m_CharaImage.transform.localScale = scale;
        }
    }

    protected override IEnumerator TimeLine()
    {
        // キャラを表示する //
        if(m_Chara != null){
            m_Chara.Show(m_Face, Vector3.zero, m_Form, false);
        }
        if(m_VoiceType != BattleConfig.VoiceId.NONE){
            UtilBattle.PlayVoice(m_VoiceType, m_CharaID);
        }

        // This is started without yield, so the 0.2 s scale-up from zero width and height runs
        // alongside the first 0.2 s move.
        StartCoroutine(ChangeScale(m_MoveObj, new Vector3(0.0f, 0.0f, 1.0f), new Vector3(1.0f, 1.0f, 1.0f), 0.2f));

        // 構え位置へ移動 //
        yield return StartCoroutine(Move(m_MoveObj, new Vector3(544.5f, 280.75f, 0.0f), new Vector3(262.57f, 0, 0), 0.2f));

        // 移動2 //
        yield return StartCoroutine(Move(m_MoveObj, new Vector3(262.57f, 0, 0), new Vector3(202.07f, 0, 0), 0.3f));

        // 移動3 //
        yield return StartCoroutine(Move(m_MoveObj, new Vector3(202.07f, 0, 0), new Vector3(171.82f, 0, 0), 0.15f));

        // 攻撃 SE再生 //
        StartCoroutine(Attack(m_SoundNo));
        
        // 移動4 //
        yield return StartCoroutine(Move(m_MoveObj, new Vector3(171.82f, 0, 0), new Vector3(135.52f, 0, 0), 0.3f));

        // 退場 //
        yield return StartCoroutine(Leave(new Vector3(135.52f, 0, 0), new Vector3(-60.5f, 0, 0), 0.1f));

        // 非表示 //
        if(m_Chara != null){
            m_Chara.Hide();
        }

        // 終了イベント発生 //
        End();
    }
    

    /* 退場演出 */
    IEnumerator Leave(Vector3 startPos, Vector3 endPos, float endTime)
    {
        // Returns the base Leave enumerator unchanged.
        return base.Leave(startPos, endPos, endTime);
    }
}
