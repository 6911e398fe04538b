/*
 * Plays the battle victory cut-in. FirstInitialize creates the win child object once. Initialize
 * reads the character, form, face and optional character ID from a hashtable and moves the
 * character under m_CharaParent. disp hides the background and child, then shows the character.
 * The TimeLine coroutine plays the win voice and a sound, waits, and fades a white overlay in and
 * out, swapping the character for the background while the overlay is opaque, then calls the end
 * callback.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 勝利演出.
/// </summary>
public class BattleCutInAllWin : BattleCutInBase
{
    [SerializeField]
    private CanvasGroup m_BGGroup;
    [SerializeField]
    private CanvasGroup m_WhileOitGroup;
    [SerializeField]
    private Transform m_CharaParent;
    [SerializeField]
    protected GameObject m_CutInWinPref;

    /// <summary>
    /// Created only in FirstInitialize; disp, TimeLine and ResultBGShow use it, so FirstInitialize
    /// must run before them.
    /// </summary>
    private CutInChild m_CutInChild = null;

    /// <summary>
    /// キャラ.
    /// </summary>
    private StoryChara m_Chara = null;
    /// <summary>
    /// フォーム.
    /// </summary>
    private int m_Form = 0;
    /// <summary>
    /// フェイス.
    /// </summary>
    private int m_Face = 0;
    
    /// <summary>
    /// Stays 0 when the hashtable has no "charaID" key; it is passed to the win voice playback.
    /// </summary>
    private uint m_CharaID = 0;

    /// <summary>
    /// 初期化系.
    /// </summary>
    public override void FirstInitialize()
    {
        base.FirstInitialize();

        m_CutInChild = GameObject.Instantiate(m_CutInWinPref).GetComponent<CutInChild>();
        UtilBattle.AttachObject(m_CutInChild.gameObject, transform);
        m_CutInChild.transform.localPosition = new Vector3(302.5f,0,0);
    }

    /// <summary>
    /// 設定.
    /// </summary>
    public override void Initialize(Hashtable hash, Action endCallback = null)
    {
        // The keys "chara", "chara_form" and "chara_face" are required: unboxing a missing entry
        // to int throws. A null chara is allowed and skipped below.
        m_Chara = (StoryChara)hash["chara"];
        m_Form = (int)hash["chara_form"];
        m_Face = (int)hash["chara_face"];
        // Reset so an ID from an earlier run does not carry over.
        m_CharaID = 0;
        if (hash.ContainsKey("charaID"))
        {
            m_CharaID = (uint)hash["charaID"];
        }
        if (m_Chara != null)
        {
            // The local position is saved and restored so the character keeps its offset after
            // being reparented.
            Vector3 position = m_Chara.transform.localPosition;
            UtilBattle.AttachStoryCharaObject(m_Chara.gameObject, m_CharaParent);
            m_Chara.transform.localPosition = position;
        }

        base.Initialize(endCallback);
    }

    /// <summary>
    /// 表示.
    /// </summary>
    public override void disp()
    {
        // The background stays hidden until the white overlay peaks in TimeLine.
        m_BGGroup.gameObject.SetActive(false);
        m_CutInChild.hide();

        base.disp();

        // キャラ生成.
        if (m_Chara != null)
        {
            m_Chara.Show(m_Face, Vector3.zero, m_Form, false);
        }
    }

    /// <summary>
    /// 隠す.
    /// </summary>
    public override void hide()
    {
        base.hide();
    }

    /// <summary>
    /// スキップ.
    /// </summary>
    public override void skip()
    {
        base.skip();
        gameObject.SetActive(true);
        // Skipping goes straight to the end state with the background visible.
        m_BGGroup.gameObject.SetActive(true);
    }

    //=================================================================	//
	// Update
	//=================================================================	//
    /// <summary>
    /// カットインタイムライン.
    /// </summary>
    /// <returns></returns>
    protected override IEnumerator TimeLine()
    {
        // 基本演出
        GameClock.Scale = 1f;

        UtilBattle.PlayVoice(BattleConfig.VoiceId.Win, m_CharaID);
        m_CutInChild.disp(false);

        SoundManager.PlaySE(22);

        yield return UtilBattle.CreateWaitForSeconds(3.0f);

        // リザルトデータ未設定なら1フレーム待つ.
        if (SingletonMonoBehaviour<BattleManager>.Instance.IsNullResultData())
        {
            // Waits only one frame; it does not loop until result data exists.
            yield return null;
        }
        // 0 -> 1 effect
        yield return StartCoroutine(UtilBattle.ChangeValue(0.0f, 1.0f, 0.3f, ChangeWhileOutAlpha));

        // BG出現.
        m_BGGroup.gameObject.SetActive(true);
        if (m_Chara != null)
        {
            m_Chara.gameObject.SetActive(false);
        }
        // The swap above happens while the overlay is fully opaque after the 0.3 s fade-in; this
        // 0.5 s fade-out then reveals the background.
        yield return StartCoroutine(UtilBattle.ChangeValue(1.0f, 0.0f, 0.5f, ChangeWhileOutAlpha));

        // カットイン終了.
        if (m_endCallback != null)
        {
            // Runs only after both fades finish.
            m_endCallback();
        }
    }


    // アルファ値の更新
    private void ChangeWhileOutAlpha(float alpha)
    {
        // Called by ChangeValue with each interpolated alpha value.
        m_WhileOitGroup.alpha = alpha;
    }

    // リザルト用背景表示
    public void ResultBGShow()
    {
        this.m_BGGroup.gameObject.SetActive(true);
        m_CutInChild.SetActive(false);
    }

}
