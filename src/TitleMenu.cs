/*
 * Runs the title screen: Start sets up labels and buttons from the stored user key, picks a title
 * voice, turns on the title animation and fades in. When the fade-in ends, the BGM starts, the
 * back key is registered and a coroutine polls the animation each frame; when it exits, the voice
 * plays and the touch guard is lifted. The start button either logs in with the saved key, offers
 * to load a key backup, or shows the terms of service and then registration. Registration saves
 * the store through SavePreferenceCoroutine, one step at a time. Other buttons repair data through
 * the download scene, open settings or open contact.
 */
using System; // System.Action...
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// タイトルメニュー
/// </summary>
public class TitleMenu : BaseMenu
{
    /// <summary>
    /// バージョン情報
    /// </summary>
    [SerializeField]
    private Text m_AppVersionLbl;

    /// <summary>
    /// user-id表示
    /// </summary>
    [SerializeField]
    private Text m_UserIdLbl;

    /// <summary>
    /// 再ダウンロードボタン
    /// </summary>
    [SerializeField]
    private GameObject m_RedownloadButton;

    /// <summary>
    /// タイトルアニメ
    /// </summary>
    [SerializeField]
    private Animator m_TitleAnim;

    /// <summary>
    /// タッチガード
    /// </summary>
    [SerializeField]
    private GameObject m_TouchGuard;

    /// <summary>
    /// データ設定ボタン
    /// </summary>
    [SerializeField]
    private GameObject m_DataSettingBtn;

    /// <summary>
    /// コンタクトボタン
    /// </summary>
    [SerializeField]
    private GameObject m_ContactBtn;

    /// <summary>
    /// タイトルアニメのステート
    /// </summary>
    private readonly int m_TranslationAnim = Animator.StringToHash("Base Layer.Title");

    /// <summary>
    /// 演出アニメー
    /// </summary>
    private const float PERFORMANCE_ANIME_DURATION = 0.4f;

    /// <summary>
    /// ストーリーボイスのファイル名
    /// </summary>
    private const string STORY_VOICE_FORMAT = "ElnotecMV_{0}";

    /// <summary>
    /// ユーザーキー
    /// </summary>
    private string m_userKey = string.Empty;

    public enum AGGEFGPDEOM
    {
        NONE = 0,
        BATTLE = 1,
        PVP_BATTLE = 2,
        EVENT_BATTLE = 3,
    }

    /// <summary>
    /// 再生するボイス名
    /// </summary>
    private string m_voiceName = string.Empty;

    /// <summary>
    /// ストーリーボイスがダウンロード済みか
    /// </summary>
    private bool m_isVoiceFileExist;

    private void Start()
    {
        // The data-setting and contact buttons are hidden only in the InReview environment.
        m_DataSettingBtn.SetActive( UserSession.CurrentEnvironment != Elnotec.ServerEnvironment.InReview );
        m_ContactBtn.SetActive( UserSession.CurrentEnvironment != Elnotec.ServerEnvironment.InReview );

        m_AppVersionLbl.text = string.Format( TextKeys.NHLCJEONIKK, GameConfig.GetVersionString() );

        // A non-empty key marks an existing user. The label shows the store's Source rather than
        // the key. The key is kept in m_userKey for OnClickGameStart, and CurrentSession is taken
        // from the store's Revision.
        var userId = UserSession.GetStore().Key;
        if( !string.IsNullOrEmpty( userId ) )
        {
            m_UserIdLbl.gameObject.SetActive( true );
            m_UserIdLbl.text = string.Format( TextKeys.JJDOIGGKMIP, UserSession.GetStore().Source );
            m_userKey = userId;
            UserSession.CurrentSession = UserSession.GetStore().Revision;

            m_RedownloadButton.SetActive( true );
        }
        else
        {
            // With no key there is nothing to show or redownload, so the id label and the
            // redownload button stay hidden.
            m_UserIdLbl.gameObject.SetActive( false );
            m_RedownloadButton.SetActive( false );
        }

        // The guard blocks touches until WaitTitleAnimCoroutine finishes after the title
        // animation.
        m_TouchGuard.SetActive( true );
        ScreenManager.FadeEnabled = true;

        CommonUI.Hide();

        var soundPath = Path.Combine( NumberFormatter.GetDownloadDirectory(), "sound" );
        // Whether the "00" voice file exists in the download directory's sound folder decides how
        // the voice is chosen here and how PlayTitleVoice plays it.
        m_isVoiceFileExist = FileUtility.FileExists( Path.Combine( soundPath, "ElnotecMV_00.acb" ) );
        if( m_isVoiceFileExist )
        {
            // Any installed story voice is removed first. STORY_VOICE_FORMAT with "00" gives
            // "ElnotecMV_00", which is installed with no callback.
            SoundManager.UninstallStoryVoice();
            SoundManager.InstallStoryVoice( string.Format( STORY_VOICE_FORMAT, "00" ), null );

            // ランダムボイス
            m_voiceName = GameConfig.StartupSceneId;
            // m_voiceName stays StartupSceneId when either master table is null or no message
            // matches the chosen character.
            CharacterMaster[] charas = MasterTable<CharacterMaster>.GetArray();
            if( charas != null )
            {
                // Random.Range with int bounds excludes the upper bound, so for 5 characters the
                // index is 0 to 4.
                var index = UnityEngine.Random.Range( 0, charas.Length );
                var charaId = charas[index].CharaId;

                CharaMessage[] messages = MasterTable<CharaMessage>.GetArray();
                if( messages != null )
                {
                    for( int lcl = 0; lcl < messages.Length; lcl++ )
                    {
                        // The first message of the chosen character with MessageType 15 gives the
                        // voice file, and the search stops there.
                        if( messages[lcl].CharaId == charaId && messages[lcl].MessageType == 15 )
                        {
                            m_voiceName = messages[lcl].VoiceFileName;
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            // Without the voice file, StartupSceneId is kept and PlayTitleVoice plays it as a
            // sound effect.
            m_voiceName = GameConfig.StartupSceneId;
        }
        m_TitleAnim.enabled = true;
        // OnTitleFadeInEnd continues the sequence once the fade-in completes.
        ScreenManager.FadeIn( OnTitleFadeInEnd );
    }

    /// <summary>
    /// フェードイン完了時
    /// </summary>
    private void OnTitleFadeInEnd()
    {
        SoundManager.PlayBGM( GameConfig.SceneId.Title );
        // The back-key handler is pushed before the back key is unlocked.
        InputManager.BackKeyEventPush( UserSession.BBGLOJENHIJ );
        InputManager.BackKeyEventLock( false );
        StartCoroutine( WaitTitleAnimCoroutine( PlayTitleVoice ) );
    }

    /// <summary>
    /// タイトルアニメの終了を待つ
    /// </summary>
    private IEnumerator WaitTitleAnimCoroutine( System.Action onFinish = null )
    {
        bool isEnd = false;
        while( !isEnd )
        {
            // Checked once per frame until CheckAnimExit reports that the Title state, given by
            // its hash, has exited with the 0.4 second duration.
            isEnd = UserSession.CheckAnimExit( m_TitleAnim, m_TranslationAnim, PERFORMANCE_ANIME_DURATION );
            yield return null;
        }

        if( onFinish != null )
        {
            onFinish();
            // The guard is lifted only after the callback returns, and only when a callback was
            // given.
            m_TouchGuard.SetActive( false );
        }
    }

    /// <summary>
    /// タイトルボイス再生
    /// </summary>
    private void PlayTitleVoice()
    {
        if( m_isVoiceFileExist )
        {
            // With the file present, the name chosen in Start is played as a voice; otherwise it
            // is played as a sound effect with no callback.
            SoundManager.PlayVoiceName( m_voiceName );
        }
        else
        {
            SoundManager.PlaySE( m_voiceName, ( SoundManager.VoiceCallback )null, false );
        }
    }

    /// <summary>
    /// ユーザーデータの保存を順に行う
    /// </summary>
    /// <param name="store">保存先</param>
    /// <param name="onComplete">完了時</param>
    /// <returns></returns>
    private IEnumerator SavePreferenceCoroutine( PreferenceStore store, System.Action onComplete )
    {
        // Each store call reports completion through its callback, and WaitUntil holds the next
        // step until then. The order is SaveAlias, ResetKey, SavePrefix, then SaveConnectFiles.
        // The callback argument is ignored, so the chain goes on whatever each step reports.
        bool completed = false;
        store.SaveAlias( ( _ ) => { completed = true; } );
        yield return new WaitUntil( () => completed == true );
        // Without this reset, the next WaitUntil would pass at once on the previous step's flag.
        completed = false;
        store.ResetKey( ( _ ) => { completed = true; } );
        yield return new WaitUntil( () => completed == true );
        completed = false;
        store.SavePrefix( ( _ ) => { completed = true; } );
        yield return new WaitUntil( () => completed == true );
        // onComplete is handed to SaveConnectFiles rather than called here.
        yield return UserSession.SaveConnectFiles( store, onComplete );
    }

    /// <summary>
    /// ユーザー情報取得後にログインする
    /// </summary>
    private IEnumerator LoginCoroutine()
    {
        bool completed = false;
        // The login flow starts only after the main save load calls back, whatever result it
        // passes.
        UserSession.LoadMainSave( ( _ ) => { completed = true; } );
        yield return new WaitUntil( () => completed == true );
        DownloadManager.StartLoginFlow();
    }

    /// <summary>
    /// ゲーム開始
    /// </summary>
    public void OnClickGameStart()
    {
        SoundManager.PlaySE( 2, false );
        ScreenManager.FadeEnabled = true;

        // A saved key goes straight to login and blocks touches. Otherwise the popup to load a key
        // is offered when HasKeyBackup is true, else the terms of service come first.
        if( !string.IsNullOrEmpty( m_userKey ) )
        {
            // The guard is turned on again so nothing else can be tapped while login runs.
            DownloadManager.StartLoginFlow();
            m_TouchGuard.SetActive( true );
        }
        else if( UserSession.HasKeyBackup() )
        {
            PopupManager.ShowPopupData( TextKeys.FEBJOGENCLJ, TextKeys.KEBJAJMIOBN, 1, 1, LoadUserKey, null );
        }
        else
        {
            PopupManager.ShowPopupTermsOfService( OnAgreeTermsOfService );
        }
    }

    /// <summary>
    /// ユーザーキー読み込み
    /// </summary>
    private void LoadUserKey()
    {
        // On success, the main save is loaded and login follows. On failure, a second popup leads
        // to user registration.
        UserSession.GetStore().LoadKey( ( bool isSuccess ) =>
        {
            if( isSuccess )
            {
                StartCoroutine( LoginCoroutine() );
            }
            else
            {
                PopupManager.ShowPopupData( TextKeys.DCPFPLBLJAE, TextKeys.LIAICKOHCGE, 2, 2, ShowUserRegist, null );
            }
        } );
    }

    /// <summary>
    /// ユーザー登録
    /// </summary>
    private void ShowUserRegist()
    {
        DownloadManager.ShowUserRegistPopup( StartSavePreference );
    }

    /// <summary>
    /// Does the same as the lambda in OnAgreeTermsOfService, so both registration paths end in
    /// SavePreferenceCoroutine.
    /// </summary>
    private void StartSavePreference( PreferenceStore store, System.Action onComplete )
    {
        StartCoroutine( SavePreferenceCoroutine( store, onComplete ) );
    }

    /// <summary>
    /// 利用規約同意後
    /// </summary>
    private void OnAgreeTermsOfService()
    {
        DownloadManager.ShowUserRegistPopup(
            ( store, onComplete ) =>
            {
                StartCoroutine( SavePreferenceCoroutine( store, onComplete ) );
            } );
    }

    /// <summary>
    /// データ修復
    /// </summary>
    public void OnClickRepair()
    {
        SoundManager.PlaySE( 2, false );

        // データ不備により再取得を行う
        PopupManager.ShowPopupData( TextKeys.BEHDIDNENEM, TextKeys.DJJBADDLNBJ, 1, 1,
            () =>
            {
                // When the ShortDownloading pref is 0 or unset, the short download runs first and
                // then opens the download scene; any other value goes straight to the download
                // scene.
                if( PlayerPrefsStore.GetIntPref( CacheDownloadKind.ShortDownloading, 0 ) == 0 )
                {
                    DownloadManager.RunShortDownloadPublic( GoToDownloadScene );
                }
                else
                {
                    GoToDownloadScene();
                }
            }, null );
    }

    /// <summary>
    /// ダウンロード画面へ
    /// </summary>
    private void GoToDownloadScene()
    {
        SoundManager.PlaySE( 2, false );
        // The DLL list cache is cleared before the fade-out, and the Download scene loads only
        // when the fade-out completes.
        ResourceDownloader.ClearDllListCache();
        ScreenManager.FadeOut( () =>
        {
            UnitySceneManager.LoadScene( SceneName.Download, null, false );
        } );
    }

    /// <summary>
    /// 設定
    /// </summary>
    public void OnClickSettings()
    {
        SoundManager.PlaySE( 2, false );
        // Saving from settings is passed on to MainManager's DataSaveCallback with the same store
        // and completion action.
        UserSession.JMDKPFNMEPM( ( store, onComplete ) =>
        {
            SingletonMonoBehaviour<MainManager>.Instance.DataSaveCallback( store, onComplete );
        } );
    }

    /// <summary>
    /// お問い合わせ
    /// </summary>
    public void OnClickContact()
    {
        SoundManager.PlaySE( 2, false );
        UserSession.OAPKHHAAGKJ();
    }

    public override void OnExit()
    {
        // After the base exit, the whole title object is deactivated.
        base.OnExit();
        gameObject.SetActive( false );
    }
}
