/*
 * Shows the result of a card evolution. A caller stores the card with the static setter before
 * Init runs. Init then starts a coroutine that builds the before and after card panels, looks up
 * the voice file, loads the standing character image and fades the screen in. When the fade ends,
 * the animator is polled every frame while a timed sound sequence plays, and the touch guard is
 * turned on once the animation state finishes. OnTouch fades out and loads the card status menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkinShipEvolutionResult : BaseMenu
{
    /// <summary>
    /// Static, so the value outlives any one screen instance; it must be set before Init, or the
    /// screen builds nothing.
    /// </summary>
    private static CardData3 m_UserCardParamData;

    [SerializeField]
    private Animator m_EvolveAnimator;
    [SerializeField]
    private GameObject m_TouchGuard;
    [SerializeField]
    private Transform m_BeforeCardInfoRoot;
    [SerializeField]
    private Transform m_AfterCardInfoRoot;
    [SerializeField]
    private CardInfo m_CardInfoPrefabObj;
    private CardInfo m_BeforeCardInfo;
    private CardInfo m_AfterCardInfo;
    [SerializeField]
    private Transform m_CharaRoot;
    private Sprite m_CharaStandResource;
    private const string EVOLUTION_VOICE_FORMAT = "ElnotecMV_{0}";
    private const string STAND_CHARA_CREATE_ROOT_NAME = "mainChara";
    private static readonly Vector3 STAND_CHARA_TARGET_SCALE = new Vector3(1.45f, 1.45f, 1f);   // スタンドCGのスケール
    private const float FADE_OUT_TIME = 1.0f;
    private string m_VoiceFileName;

    public static void SetSkinShipEvolutionResultData(CardData3 cardParam)
    {
        m_UserCardParamData = cardParam;
    }

    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);
        // The animator stays off until both panels and the standing image are ready, and is
        // switched on again just before the fade-in.
        m_EvolveAnimator.enabled = false;
        StartCoroutine(InitCoroutine());
    }

    private IEnumerator InitCoroutine()
    {
        if (m_UserCardParamData == null)
        {
            // With no card set, no panels are built, the animator stays disabled and no fade-in
            // happens.
            yield break;
        }

        yield return null;

        SoundManager.StopBGM(false);
        SoundManager.UninstallStoryVoice();
        SoundManager.InstallStoryVoice(string.Format(EVOLUTION_VOICE_FORMAT, "00"), null);

        // Drops the first two digits of the card ID, so 123456 becomes "3456" and then 3456; an ID
        // with fewer than three digits makes Substring or Parse throw.
        uint beforeCardId = uint.Parse(m_UserCardParamData.CardId.ToString().Substring(2));
        CardInfo beforeCardInfo = Instantiate(m_CardInfoPrefabObj);
        yield return beforeCardInfo.InitSetCoroutine(beforeCardId, 0);
        beforeCardInfo.transform.SetParent(m_BeforeCardInfoRoot, false);
        m_BeforeCardInfo = beforeCardInfo;

        CardInfo afterCardInfo = Instantiate(m_CardInfoPrefabObj);
        yield return afterCardInfo.InitSetCoroutine(m_UserCardParamData.CardId, 2);
        afterCardInfo.transform.SetParent(m_AfterCardInfoRoot, false);
        m_AfterCardInfo = afterCardInfo;

        CardMaster charaData = MasterTable<CardMaster>.Find(m_UserCardParamData.CardId.ToString());
        // charaData may be null here, so it is checked before being dereferenced.
        CharaMessage voiceData = charaData != null ? UserSession.FindCharaMessage(charaData.CharaId, 2) : null;
        if (voiceData != null)
        {
            // If no message is found, the name stays null and is still passed to PlayVoiceName at
            // the end of SoundPlay.
            m_VoiceFileName = voiceData.VoiceFileName;
        }
        if (charaData != null)
        {
            yield return SetStandChara(charaData.CharaId, m_CharaRoot);
        }

        // アニメーション設定
        m_EvolveAnimator.enabled = true;
        ScreenManager.FadeIn(1f, Color.white, () =>
        {
            SoundManager.PlayJingle(4);
            ScreenManager.FadeEnabled = false;
            // The animation end check only begins after the fade-in has completed.
            StartCoroutine(AnimPlay());
        });
    }

    private IEnumerator AnimPlay()
    {
        yield return null;
        bool isEnd = false;
        // Runs alongside the polling loop; the sounds fire about 2, 3, 7 and 8 seconds after it
        // starts.
        StartCoroutine(SoundPlay());

        do
        {
            isEnd = AnimCheckEnd();
            yield return null;
        } while (!isEnd);

        m_TouchGuard.SetActive(true);
        yield break;
    }

    public static IEnumerator SetStandChara(uint charaId, Transform root)
    {
        // True while loading is still pending, despite the name; the callback clears it, and if
        // the callback never runs the wait never ends.
        bool isLoaded = true;

        StoryChara.Create(STAND_CHARA_CREATE_ROOT_NAME, charaId, root, (chara) =>
        {
            chara.Show(0, Vector3.zero, 0, false);
            chara.transform.localScale = STAND_CHARA_TARGET_SCALE;
            isLoaded = false;
        });

        yield return new WaitWhile(() =>
        {
            return isLoaded;
        });
    }

    private IEnumerator SoundPlay()
    {
        yield return new WaitForSeconds(2.0f);
        SoundManager.PlaySE(1004, false);
        yield return new WaitForSeconds(1.0f);
        SoundManager.PlaySE(1005, false);
        yield return new WaitForSeconds(4.0f);
        SoundManager.PlaySE(1006, false);
        yield return new WaitForSeconds(1.0f);
        SoundManager.PlayVoiceName(m_VoiceFileName, null);
    }

    private bool AnimCheckEnd()
    {
        // Reaches 1 once the current state on layer 0 has played through once; a looping state
        // keeps counting past 1.
        if (m_EvolveAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
        {
            return true;
        }
        return false;
    }

    public void OnTouch()
    {
        SoundManager.StopAllSE(false, 3f);
        ScreenManager.FadeOut(FADE_OUT_TIME, Color.white, () =>
        {
            UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus, null, false);
        });
        // The guard is turned off at once while the fade runs, and the menu loads only in the
        // fade-out callback.
        m_TouchGuard.SetActive(false);
    }
}
