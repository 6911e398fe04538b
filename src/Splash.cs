/*
 * Runs the startup sequence. It waits for four user-session loads in turn, then reloads sound,
 * localized texts and master data. It fades the screen in and shows each sprite with a
 * black-to-white fade, a hold and a fade back to black. Finally it calls the callback passed from
 * Start, which loads the Title scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Splash : MonoBehaviour
{
    [SerializeField]
    private Image m_SplashImage;

    [SerializeField]
    private Sprite[] m_SplashSprites;

    private static readonly float IntervalTime = 1.0f;//再生時間

    private static readonly float DisplayTime = 1.0f;//2枚目以降の表示前の待ち時間

    private static readonly float WaitTime = 3.0f;

    private void Start()
    {
        StartCoroutine(PlaySplash(new System.Action(GoToTitle)));
    }

    private IEnumerator PlaySplash(System.Action onComplete)
    {
        // ユーザー情報の読み込みを順に待つ
        bool isLoaded = false;
        // Each flag is set by the callback whatever the result holds, so a failed load still lets
        // the sequence move on to the next load.
        UserSession.LoadMainSave((result) => { isLoaded = true; });
        yield return new WaitUntil(() => isLoaded == true);

        bool isReady = false;
        UserSession.LoadUserFile((result) => { isReady = true; });
        yield return new WaitUntil(() => isReady == true);

        bool isConfigured = false;
        UserSession.LoadDataConnectFile((result) => { isConfigured = true; });
        yield return new WaitUntil(() => isConfigured == true);

        bool isPrepared = false;
        UserSession.LoadTokenFile((result) => { isPrepared = true; });
        yield return new WaitUntil(() => isPrepared == true);

        // 必要データの読み込み
        {
            ScreenManager.FadeActive = false;
            SoundManager.UninstallMusic();
            SoundManager.InstallMusic(false);
            TextLocalizer.ReleaseTexts();
            TextLocalizer.LoadTexts();
            MasterLoadManager.DataAllLoad();
            // The master-data wait happens only when the data file exists; otherwise the sequence
            // continues at once.
            if (MasterLoadManager.DataIsFileExist())
            {
                bool data = true;
                yield return new WaitUntil(() => MasterLoadManager.IsDataLoadComplete() == data);
            }
        }

        // Starting from black matches the first value of the fade-in tween, so the first sprite
        // does not flash white.
        m_SplashImage.color = Color.black;
        yield return ScreenManager.FadeIn((System.Action)null);

        Color color = Color.white;

        //画像の順調に表示を行う
        for (int i = 0 ; i < this.m_SplashSprites.Length; i++)
        {
            this.m_SplashImage.sprite = this.m_SplashSprites[i];
            // The first sprite has no pre-delay, so two sprites take 1+3+1 plus 1+1+3+1, which is
            // 11 seconds.
            if(0 < i)
            {
                yield return new WaitForSeconds(DisplayTime);
            }
            yield return StartCoroutine(TweenCoroutines.Tween(IntervalTime,(t) => {
                                                            //黒から白に変化
                                                            color = ( Color.white * t );
                                                            // Multiplying by t also scales alpha, so it is reset
                                                            // to keep only brightness changing; t=0.5 gives grey
                                                            // (0.5,0.5,0.5,1).
                                                            color.a = 1;
                                                            m_SplashImage.color = color;
            }, null));

            // 余裕を持って見せる
            yield return new WaitForSeconds(WaitTime);

            yield return StartCoroutine(TweenCoroutines.Tween(IntervalTime,(t) => {
                                                            //白から黒に変化
                                                            color = ( Color.white * ( 1 - t ) );
                                                            color.a = 1;
                                                            m_SplashImage.color = color;
            }, null));
        }

        // With an empty sprite array the loop is skipped and this runs right after the fade-in.
        onComplete();
    }

    private void GoToTitle()
    {
        // This restores the fading that was turned off before loading.
        ScreenManager.DispFadeBoad( true );
        ScreenManager.FadeEnabled = true;
        ApplicationHelper.LoadScene( "Title" );
    }
}
