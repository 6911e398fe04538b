using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class EventAnnounce : BaseMenu
{
    //--------------------------------------------
    // 色々と固定値

    /** アニメ再生を終了させるアニメステートのチェック用ハッシュ値 */
    private static readonly int HASH_START = Animator.StringToHash("Base Layer.Start");
    /** アニメ再生を終了させるアニメステートのチェック用ハッシュ値 */
    private static readonly int HASH_BUSHOU = Animator.StringToHash("Base Layer.Bushou");
    /** アニメ再生を終了させるアニメステートのチェック用ハッシュ値 */
    private static readonly int HASH_BUSHOU_ROOP_A = Animator.StringToHash("Base Layer.Bushou_Roop_A");
    /** アニメ再生を終了させるアニメステートのチェック用ハッシュ値 */
    private static readonly int HASH_BUSHOU_ROOP_B = Animator.StringToHash("Base Layer.Bushou_Roop_B");
    /** アニメ再生を開始させるパラメータ値 */
    private static readonly string ANIM_START_BOOL_NAME = "Start";

    /// <summary>
    /// 武将アニメレンダーテクスチャサイズ（Ｘ）
    /// </summary>
    private static readonly int RENDER_TEXTURE_DEF_SIZE_X = 1334;

    /// <summary>
    /// 武将アニメレンダーテクスチャサイズ（Ｙ）
    /// </summary>
    private static readonly int RENDER_TEXTURE_DEF_SIZE_Y = 750;

    /// <summary>
    /// ぼかしエフェクト値
    /// </summary>
    private const int BLUR_EFFECT_VALUE = 1;

    //--------------------------------------------

    [SerializeField]
    private Animator m_CharaAnimator = null;

    // Fade animation
    [SerializeField]
    private Animator m_FadeAnimator = null;

    // Busho Image
    [SerializeField]
    private UnityEngine.UI.Image m_BushoStandImg = null;

    // Busho stand Blur Image
    [SerializeField]
    private UnityEngine.UI.RawImage m_BushoStandBlurImg = null;

    // Rare Icon root
    [SerializeField]
    private Transform m_RareIconRoot = null;

    // Rare Icon
    [SerializeField]
    private GameObject m_RareIcon = null;

    // Busho name image
    [SerializeField]
    private UnityEngine.UI.Image m_BushoNameImg = null;

    // BackGround Image
    [SerializeField]
    private UnityEngine.UI.Image m_BackImg = null;

    // BackGround Blur Image
    [SerializeField]
    private UnityEngine.UI.RawImage m_BackBlurImg = null;

    // Mask Image
    [SerializeField]
    private UnityEngine.UI.Image m_KeyImg = null;

    // text
    [SerializeField]
    private Material m_TextMaterial = null;

    // Busho stand Blur Image
    [SerializeField]
    private UnityEngine.UI.Image m_BushoStandBlurBaseImg = null;

    // Branch情報
    private NoticeRecord m_DataAnnounce = null;

    // Busho stand Picture
    private Sprite[] m_CardList = null;

    // Busho Name - Picture
    private Sprite[] m_CardNameList = null;

    // Busho stand Blur Picture
    private RenderTexture[] m_BushoBlurRenderTextures = null;

    // アナウンスの文章画像
    private Sprite m_AnnounceText = null;

    // 生成したケットを破棄するために管理
    private List<ulong> m_uKetList = null;

    // 再生中の「BGM・SE再生と連動（フリック）」アニメコルーチン
    private IEnumerator m_AnimCoroutine = null;

    //アニメ終了フラグ
    private bool m_AnimEndFlg = false;

    //アニメハッシュ
    private int m_AnimHash = 0;

    //アニメチェック用
    private float animCheckVal;

    // 終了タッチ済みフラグ
    private bool m_EndTouch = false;

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="hash"></param>
    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);

        CommonUI.Hide();

        // データ
        m_DataAnnounce = ParamReader.GetValue<NoticeRecord>(hash, "eventMovieData", null);
        // Returning early means InitCoroutine never runs, so the resource arrays and m_uKetList
        // stay null. OnExit checks for that.
        if (m_DataAnnounce == null)
        {
            EndAnnounce();
            return;
        }

        StartCoroutine(InitCoroutine());
    }

    /// <summary>
    /// 初期化コルーチン
    /// </summary>
    /// <returns></returns>
    private IEnumerator InitCoroutine()
    {
        // 各リソースを読み込む
        m_CardList = new Sprite[m_DataAnnounce.CardList.Count];
        // All three arrays have one slot per card in the notice, e.g. 3 cards give 3 sprites, 3
        // name sprites and 3 render textures.
        m_CardNameList = new Sprite[m_DataAnnounce.CardList.Count];
        m_BushoBlurRenderTextures = new RenderTexture[m_DataAnnounce.CardList.Count];
        // Every loaded resource key goes in this list so OnExit can release it, including keys
        // whose sprite came back null.
        m_uKetList = new List<ulong>();

        // Load Chara
        yield return StartCoroutine(LoadChara());

        // Load BG
        yield return StartCoroutine(LoadBG());

        // mask
        {
            // LoadChara already set m_KeyImg.sprite; this load runs later and replaces it, so the
            // order of the loads decides which image shows.
            yield return StartCoroutine(
                SpriteLoader.LoadSpriteByFile(
                    m_DataAnnounce.KeyImageName,
                    (ulong _key, ResourceHandle _type, Sprite _img) =>
                    {
                        m_KeyImg.sprite = _img;
                        m_uKetList.Add(_key);
                    }
                )
            );
        }

        // announce
        {
            yield return StartCoroutine(
                SpriteLoader.LoadSpriteByAlias(
                    m_DataAnnounce.EventText,
                    (ulong _key, ResourceHandle _type, Sprite _img) =>
                    {
                        // If the text image is missing, the material keeps its current texture,
                        // but the key is still recorded for release.
                        if (_img != null)
                        {
                            m_TextMaterial.mainTexture = _img.texture;
                        }
                        // The key is added even when the sprite is null, matching the other
                        // loaders.
                        m_uKetList.Add(_key);
                    }
                )
            );
        }

        // マスクイン
        {
            // The key image is shown only after all loads finish, so it never appears with a
            // sprite that will be replaced.
            m_KeyImg.gameObject.SetActive(true);

            // BGMを鳴らす
            SoundManager.PlayBGM(GameConfig.SceneId.ADVUesugi);

            // タイトルからの読み込み
            {
                // 読み込んだ音のアンインストール
                SoundManager.UninstallStoryVoice();

                // アナウンスで使う予定の音をあらかじめインストール
                SoundManager.InstallVoice(SoundManager.VoiceCategory.Story, null);

                // マスクイン
                ScreenManager.FadeIn(delegate()
                {
                });
            }

            // Tengaアニメスタート（上記マスク表示と連動して鳴らすSEが設定されている場合はスタート時に鳴る）
            m_AnimCoroutine = AnimationRun();
            // The enumerator is kept in a field so the running animation coroutine stays
            // reachable.
            StartCoroutine(m_AnimCoroutine);
        }


        yield break;
    }

    private IEnumerator LoadChara()
    {
        // The name image loads before the mask image; both callbacks add their keys in load order.
        yield return StartCoroutine(
            SpriteLoader.Load(
                m_DataAnnounce.m_shuyakuNameMaskImg,
                (ulong _key, ResourceHandle _type, Sprite _img) =>
                {
                    m_BushoNameImg.sprite = _img;
                    m_uKetList.Add(_key);
                }
            )
        );
        yield return StartCoroutine(
            SpriteLoader.Load(
                m_DataAnnounce.m_shuyakuMaskImg,
                (ulong _key, ResourceHandle _type, Sprite _img) =>
                {
                    m_KeyImg.sprite = _img;
                    m_uKetList.Add(_key);
                }
            )
        );
    }

    private IEnumerator LoadBG()
    {
        yield return StartCoroutine(
            SpriteLoader.Load(
                m_DataAnnounce.m_shuyakuBackGroundImg,
                (ulong _key, ResourceHandle _type, Sprite _img) =>
                {
                    m_BackImg.sprite = _img;
                    m_uKetList.Add(_key);
                }
            )
        );
    }


    /// <summary>
    /// BGM・SE再生と連動したアニメ
    /// </summary>
    /// <returns></returns>
    private IEnumerator AnimationRun()
    {
        bool IsEnd = false;
        int count = 0;

        // This is read before AnimationFlow(0) sets the Start bool, so info and m_AnimHash hold
        // the pre-start state. The loop compares against that hash.
        AnimatorStateInfo info = m_CharaAnimator.GetCurrentAnimatorStateInfo(0);
        m_AnimHash = info.nameHash;

        // Each pass plays one group of sounds from AnimationFlow(count). The loop ends only once
        // the animator returns to the captured state. It has no pass limit, so from the fifth pass
        // on the default group repeats.
        while (IsEnd == false)
        {
            yield return StartCoroutine(AnimationFlow(count));

            AnimatorStateInfo info2 = m_CharaAnimator.GetCurrentAnimatorStateInfo(0);
            animCheckVal = info2.normalizedTime;

            //アニメが冒頭と同じポーズになるかハッシュが変わるまで
            if (m_AnimHash == info2.nameHash)
            {

                //アニメが終わってなければ移行
                if (animCheckVal < 1.0f)
                {
                    // Back in the state captured at start: replay it from the same normalized time
                    // so the pose holds, then leave the loop.
                    m_CharaAnimator.Play(info.nameHash, 0, animCheckVal);
                }
                //フラグを建てる
                IsEnd = true;
            }
            else
            {
                //何もタイミングピッタリだと音が鳴らないので。
                if (animCheckVal > 0.9f)
                {
                    // Near the end of a different state, restart the captured state at 10% rather
                    // than 0 so the next pass of sounds lines up.
                    m_CharaAnimator.Play(info.nameHash, 0, 0.1f);
                }
                else
                {
                    //次のハッシュが変わった時
                    m_CharaAnimator.Play(info2.nameHash, 0, animCheckVal);
                }
            }
            count++;
        }
        // After the loop the scene fades out and the main menu loads. This path does not report to
        // the server; only EndAnnounce does.
        ScreenManager.FadeOut(delegate()
        {
            UnitySceneManager.LoadMenu(SceneId.MainMenu, null);
        });

    }


    //音を出し終わるたびにアニメを一回流すのを連続で行っている実際にアニメが流れてるのほぼ1秒？くらい？
    //そして10秒付近でまた各キャラを順番にスライドするswitchを2秒くらい？流してまた1秒音。
    /// <summary>
    /// ループ制御
    /// </summary>
    /// <returns></returns>
    private IEnumerator AnimationFlow(int count)
    {
        switch (count)
        {
            case 0:
                {
                    //再生アニメ変化
                    m_CharaAnimator.SetBool(ANIM_START_BOOL_NAME, true);

                    //0秒
                    yield return StartCoroutine(PlaySE(1));

                    //1秒
                    yield return StartCoroutine(PlaySE(2));

                    //1.1秒
                    yield return StartCoroutine(PlaySE(3));

                    //1.2秒
                    yield return StartCoroutine(PlaySE(4));

                    //1.35秒
                    yield return StartCoroutine(PlaySE(5));

                    //1.47秒
                    yield return StartCoroutine(PlaySE(6));
                    break;
                }

            case 1:
                {
                    //4.5秒
                    yield return StartCoroutine(PlaySE(7));
                    break;
                }

            case 2:
                {
                    yield return StartCoroutine(PlaySE(8));

                    //4.6秒
                    yield return StartCoroutine(PlaySE(9));

                    //4.8秒
                    yield return StartCoroutine(PlaySE(10));


                    //6.0秒
                    yield return StartCoroutine(PlaySE(11, 0.8f));
                    break;
                }


            case 3:
                {
                    //6.3秒
                    yield return StartCoroutine(PlaySE(12));

                    //6.4秒
                    yield return StartCoroutine(PlaySE(13));

                    //6.5秒
                    yield return StartCoroutine(PlaySE(14));

                    //7.3秒
                    yield return StartCoroutine(PlaySE(15, 0.5f));

                    break;
                }
            // A count of 4 or more lands here on every remaining pass, playing sound 16 after 0.2
            // seconds each time.
            default:

                //7.8秒
                yield return StartCoroutine(PlaySE(16, 0.2f));
                break;
        }

    }

    /// <summary>
    /// SEを再生
    /// </summary>
    /// <param name="_no"></param>
    /// <param name="_time"></param>
    /// <returns></returns>
    private IEnumerator PlaySE(uint _no, float _time = 0)
    {
        // With the default of 0 this still suspends the coroutine, so the sound plays no earlier
        // than the next frame.
        yield return new WaitForSeconds(_time);
        //切り替えが原因か、アニメに合わせてか少し遅れるのでアニメは指定よりちょっと先行気味にしてます
        SoundManager.PlaySE(_no);

        yield break;
    }

    /// <summary>
    /// クリックしたら終了//
    /// </summary>
    public void OnClickEnd()
    {
        // Repeated taps are ignored, so the server report and fade start only once.
        if (m_EndTouch)
        {
            return;
        }
        m_EndTouch = true;
        SoundManager.PlaySE(2, false);
        EndAnnounce();
    }

    /// <summary>
    /// アナウンス終了
    /// </summary>
    private void EndAnnounce()
    {
        // With no announcement data there is no ID to report, so the scene fades straight back to
        // the main menu.
        if (m_DataAnnounce == null)
        {
            ScreenManager.FadeOut(delegate ()
            {
                UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
            });
            return;
        }

        // サーバーへ再生したことを送る
        Hashtable newParam = new Hashtable();
        newParam["mstEventNoticeID"] = m_DataAnnounce.EventNoticeId;
        // The fade and menu load happen only in the success callback. The error callback returns
        // null and starts no transition here.
        Api.Request("event/viewedMovie", newParam, delegate (object result)
        {
            ScreenManager.FadeOut(delegate ()
            {
                UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
            });
        }, delegate ()
        {
            // 通信にはエラーが起こるかもしれないので、あとは知らん。
            return null;
        });

    }

    /// <summary>
    /// メニュー終了
    /// </summary>
    public override void OnExit()
    {
        base.OnExit();

        // The list is null when Init ended early for missing data, so the release loop is skipped.
        if (m_uKetList != null)
        {
            for (int i = 0; i < m_uKetList.Count; i++)
            {
                SpriteLoader.ReleaseResource(m_uKetList[i]);
            }
        }

        // Render textures are deleted after sprite resources are released, on every exit path.
        RenderTextureCreate.DeleteRenderTexture();
    }
}
