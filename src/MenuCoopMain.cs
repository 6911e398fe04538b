/*
 * Runs the main menu of a co-op raid event. Init locks the back key and requests "eventRaid/top"
 * for the event id it is given. On success, APISuccess wraps the reply in a UiScreenState stored
 * in m_Data, which every later method reads. If the EventRaid second-stage tutorial is already
 * finished, StoryCheck runs before the screen is built; otherwise DisplayInit builds the screen,
 * the tutorial runs, and StoryCheck follows. StoryCheck either leaves for the Story scene or
 * unlocks the back key and continues. Button presses go to other menus after period checks, and
 * sprite keys collected while loading are released in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// コープメインメニュー
/// </summary>
public class MenuCoopMain : BaseMenu
{
    /// <summary>
    /// Background image whose sprite DisplayInit loads from the file named by
    /// EventRaidValue.BackgroundImage.
    /// </summary>
    [SerializeField]
    [Header("--イベントメイン画像")]
    Image m_BG;

    // ボタン類列挙 (別途ボタン登録)
    enum ButtonId
    {
        /* 00 */ Rule,                 // ルール説明
        /* 01 */ Story,                // ストーリー
        /* 02 */ Quest,                // バトルへ
        /* 03 */ Boss,                 // ボスを倒す
        /* 04 */ OverallReward,        // 全体のプレゼント
        /* 05 */ PersonReward,         // 個人のプレゼント
        /* 06 */ PersonRanking,        // 個人のランキング
        /* 07 */ Home,                 // 前の画面に戻る
        /* 08 */ Banner,               // ピックアップガチャ
    }

    /// <summary>
    /// m_AllPointText shows the summed point total. m_AllPointNextText shows the points needed for
    /// the next overall reward, or "-" when that value is 0.
    /// </summary>
    [Header("--全体ポイント類")]
    [SerializeField]
    private Text m_AllPointText;
    [SerializeField]
    private Text m_AllPointNextText;
    /// <summary>
    /// This badge is active only while AllPointPath.ReceiveRewardFlag is set.
    /// </summary>
    [SerializeField]
    private UtilObjectMove m_AllRewardNotGet;

    /// <summary>
    /// These fields show the player's own points, rank, points to the next reward and the next
    /// reward itself. All of them are filled from m_Data.UserPointKey in DisplayInit.
    /// </summary>
    [Header("--個人ランキング類")]
    [SerializeField]
    private Text m_PersonPointText;
    [SerializeField]
    private Text m_PersonRankingText;
    [SerializeField]
    private Text m_PersonNextPointText;
    [SerializeField]
    private Text m_PersonRewardNameText;
    /// <summary>
    /// Template that DisplayInit clones under m_PersonRewardParent, once per call, when a personal
    /// reward exists.
    /// </summary>
    [SerializeField]
    private RewardItem m_PersonRewardItem;
    [SerializeField]
    private Transform m_PersonRewardParent;
    /// <summary>
    /// This badge is active only while UserPointKey.ReceiveRewardFlag is set.
    /// </summary>
    [SerializeField]
    private UtilObjectMove m_PersonRewardNotGet;

    /// <summary>
    /// This label's current text is used as the composite format string, with the start time as
    /// argument 0 and the end time as argument 1.
    /// </summary>
    [SerializeField]
    [Header("--イベント開催期間")]
    private Text m_EventPeriodText;

    /// <summary>
    /// The banner is shown and loaded only while IsBattlePriodCheck holds. Tapping it opens the
    /// gacha menu.
    /// </summary>
    [Header("--バナー情報")]
    [SerializeField]
    private Image m_BannerImage;

    /// <summary>
    /// Active only when the response's AppearBossFlag is set.
    /// </summary>
    [SerializeField]
    [Header("--ボスボタン")]
    GameObject m_BossButton;

    /// <summary>
    /// Null until the "eventRaid/top" request succeeds. Every display, story and button path
    /// dereferences it, so none of them may run before APISuccess.
    /// </summary>
    UiScreenState m_Data;

    // テキストキー
    private const string PERIOD_KEY = "common_duration";        // 共通期間
    // コープルール
    private const string POINT_KEY = "common_item_count_pt";     // 獲得XXX pt

    /// <summary>
    /// Used only for the personal "points to next reward" line.
    /// </summary>
    private const string POINT_KEY_24 = "coop_point_28";        // 次まで XXX pt

    /// <summary>
    /// Used for both the overall next-reward points and the player's current points.
    /// </summary>
    private const string POINT_KEY_28 = "coop_point_24";        // XXX pt

    /// <summary>
    /// Filled with the rank only when Rank is non-zero; otherwise the rank label shows "-".
    /// </summary>
    private const string RANK_KEY = "coop_main_ranking_rank";   // 現在XXX位

    private const string TITLE_KEY = "coop_title";  // ビギナーコープ

    // アラートメッセージ
    private const string ALERT_EVENT_KEY = "coop_alert_event_message";     // このイベントを選択するにはクリアする必要があります
    /// <summary>
    /// Shown only by the Banner button once the battle period has ended.
    /// </summary>
    private const string ALERT_GACHA_KEY = "coop_alert_gacha_message";       // ガチャの期間が終了しています

    /// <summary>
    /// Title text for every popup raised by ShowAlert.
    /// </summary>
    private const string ALERT_POPUP_TITLE_KEY = "common_alert";   // 警告

    // 日付キー
    private const string DATE_FORMAT_KEY = "eventstory_date_format";        // MM月dd日 HH:mm

    // 「×」共通
    private const string CROSS_KEY = "common_symbol_cross";

    //--------------------------------------------------------------
    // 読み込み済みスプライトキー
    private List<ulong> m_uKey = new List<ulong>();

    /// <summary>
    /// Releases each loader key gathered in m_uKey: the background, the banner and the personal
    /// reward sprite. Keys added by callbacks that finish after this point are not released here.
    /// </summary>
    void OnDestroy()
    {
        //--------------------------------------------------------------
        // @保存スプライト開放
        int count = m_uKey.Count;

        for (int i = 0; i < count; i++)
        {
            SpriteLoader.ReleaseResource(m_uKey[i]);
        }

        //--------------------------------------------------------------
    }

    // -----------------------------------------------------------
    // 初期化

    public override void Init(Dictionary<string, object> hash)
    {
        // The base class handles the hash first, before the back key is locked for the loading
        // phase.
        base.Init(hash);

        // バックキー入力禁止 (ローディング画面観点)
        InputManager.BackKeyEventLock(true);

        // 通信データ作成
        var param = new Hashtable();
        // Falls back to 0 when "id" is absent. Screens reached from here pass RaidEventId back as
        // "id", so returning reopens the same event.
        param["mstEventRaidID"] = ParamReader.GetValue<int>(hash, "id", 0);

        // No failure handler is given. On success the work moves into a coroutine so the parsed
        // data is set before a one-frame yield.
        Api.Request(
        "eventRaid/top",
        param,
        (result) =>
        {
            StartCoroutine(APISuccess(result));
        },
        null);
    }
    /// <summary>
    /// 通信成功時処理
    /// </summary>
    /// <param name="_result">受け取りデータ</param>
    /// <returns>コルーチン</returns>
    IEnumerator APISuccess(object _result)
    {
        //--------------------------------------------------------------
        // @受け取りデータ解析
        // データ受け取り
        m_Data = new UiScreenState(_result);

        //--------------------------------------------------------------
        yield return null;

        //--------------------------------------------------------------
        // @初画面チュートリアル表示
        if (TutorialManager.IsSeccondProgress(TutorialManager.GuardStep.EventRaid))
        {
            // コープチュートリアル終了ならストーリーチェック後に画面表示
            StoryCheck(new System.Action(() =>
            {
                // DisplayInit runs only when StoryCheck reaches its no-story branch. When a story
                // exists, the scene changes instead and this screen is never shown.
                DisplayInit(null);
            }));
        }
        else
        {
            // 初画面チュートリアル表示
            DisplayInit(new System.Action(() => 
            {
                // Starts only after DisplayInit's fade-in has finished. The back key is locked
                // again because the story request that may follow can leave this screen.
                TutorialManager.SeccondTutorialRun(TutorialManager.GuardStep.EventRaid, new System.Action(() => 
                {
                    // バックキー入力禁止 (ローディング画面観点)
                    InputManager.BackKeyEventLock(true);

                    // ストーリーチェック
                    StoryCheck(null);
                }));
            }));            
        }
        //--------------------------------------------------------------
    }
    /// <summary>
    /// ストーリーチェック
    /// </summary>
    void StoryCheck(System.Action _end)
    {
        // 表ストーリーあり
        if(0 < m_Data.UserPointKey.StoryId)
        {
            // 通信データ作成
            var param = new Hashtable();
            // A positive StoryId means a main story is pending. That story must be fetched from
            // the server before the scene can change.
            param["mstEventStoryID"] = m_Data.UserPointKey.StoryId;
            param["masterVersion"] = UserSession.MasterVersion;

            // 表のストーリー通信
            Api.Request(
            "story/selectEvent",
            param,
            (result) =>
            {
                StoryAPISuccess(result);
            },
            () =>
            {
                // リロード無し
                ScreenManager.FadeEnabled = false;
                // On request failure, fading is disabled and null is returned to the API layer.
                return null;
            });
        }
        // 裏ストーリーあり
        else if(null != m_Data.ScriptName && string.Empty != m_Data.ScriptName)
        {
            // 受け渡しハッシュ生成
            Dictionary<string, object> nextHash = new Dictionary<string, object>();

            // ストーリー名
            nextHash["story_name"] = m_Data.ScriptName;

            // 戻りメニュー
            nextHash["back_menu"] = SceneId.MenuCoopMain;

            // 戻りメニュー引数
            System.Collections.Generic.Dictionary<string, object> d
                = new System.Collections.Generic.Dictionary<string, object>();
            // Passed back through back_data so the Story scene can reopen this menu with the same
            // event id.
            d["id"] = m_Data.EventRaidValue.RaidEventId;

            nextHash["back_data"] = d;

            // ストーリーの種類
            nextHash["type"] = StoryScene.StoryType.OTHER;
            
            //--------------------------------------------------------------
            if (ScreenManager.FadeState == ScreenManager.FadeState2.FinishFadeOut)
            {
                // ストーリーへ遷移
                UnitySceneManager.LoadScene(SceneName.Story, nextHash, false);
            }
            else
            {
                // ストーリーへ遷移
                ScreenManager.FadeOut(() =>
                {
                    // The Story scene loads directly if the screen has already faded out;
                    // otherwise it loads after the fade-out ends.
                    UnitySceneManager.LoadScene(SceneName.Story, nextHash, false);
                });
            }
            //--------------------------------------------------------------
        }
        else
        {
            // バックキー入力有効化
            InputManager.BackKeyEventLock(false);

            // This branch is reached only when there is no main story and ScriptName is null or
            // empty. The back key is unlocked here, and only this branch calls _end.
            if (null != _end)
            {
                _end();
            }
        }
    }
    /// <summary>
    /// 表ストーリー通信成功時処理
    /// </summary>
    void StoryAPISuccess(object result)
    {
        // Parses the "story/selectEvent" reply: the first-clear rewards, the script name and the
        // voice download data.
        SettingsReader packet = new SettingsReader(result);

        // Defaults to null when "rewardDataList" is missing. The value is passed on unchanged as
        // "first_rewards".
        List<GameDataRecord> reward = packet.ReadObjectList<GameDataRecord>("rewardDataList", null);
        string storyName = packet.ReadValue<string>("scriptName");

        // ボイス用URLリスト作成
        System.Object vdd = packet.ReadValue<System.Object>("voiceDownloadData");
        // Built from the raw "voiceDownloadData" value. It decides below which loading path is
        // used.
        DownloadManifest voice = new DownloadManifest(vdd);

        // 受け渡しハッシュ生成
        Dictionary<string, object> nextHash = new Dictionary<string, object>();

        // ストーリー名
        nextHash["story_name"] = storyName;

        // 報酬データ登録
        nextHash["first_rewards"] = reward;

        // 戻りメニュー
        nextHash["back_menu"] = SceneId.MenuCoopMain;

        // 戻りメニュー引数
        System.Collections.Generic.Dictionary<string, object> d
            = new System.Collections.Generic.Dictionary<string, object>();
        d["id"] = m_Data.EventRaidValue.RaidEventId;

        nextHash["back_data"] = d;

        // ストーリーの種類
        nextHash["type"] = StoryScene.StoryType.EVENT;
        // Unlike the script-only story path, this hash also carries the story id and event id, and
        // its type is EVENT rather than OTHER.
        nextHash["story_id"] = m_Data.UserPointKey.StoryId;
        nextHash["id"] = m_Data.EventRaidValue.RaidEventId;

        // ボイスのダウンロード確認後にストーリーへ遷移
        System.Action onInitialize = () =>
        {
            // ダウンロード済みか確認
            VoiceFileUtility.CheckDownloadable(voice, (bool downloaded) =>
            {
                // When CheckDownloadable reports true, the scene loads through
                // VoiceFileUtility.LoadDownloadScene; otherwise the Story scene loads directly.
                if (downloaded)
                {
                    // ストーリーへ遷移
                    VoiceFileUtility.LoadDownloadScene(voice, SceneName.Story, nextHash);
                }
                else
                {
                    UnitySceneManager.LoadScene(SceneName.Story, nextHash, true);
                }
            });
        };

        //--------------------------------------------------------------
        if (ScreenManager.FadeState == ScreenManager.FadeState2.FinishFadeOut)
        {
            // フェードアウト済みならそのまま遷移
            onInitialize();
        }
        else
        {
            // ストーリーへ遷移
            ScreenManager.FadeOut(() =>
            {
                // onInitialize runs right away if the screen has already faded out; otherwise it
                // runs from the fade-out callback.
                onInitialize();
            });
        }
        //--------------------------------------------------------------
    }
    /// <summary>
    /// 最初の画面表示初期化
    /// </summary>
    void DisplayInit(System.Action _end = null)
    {
        //--------------------------------------------------------------
        // @全体ポイント
        m_AllPointText.text = string.Format(
            TextLocalizer.GetText(POINT_KEY, string.Empty),
        // 現在ポイント
            NumberFormatter.Format(m_Data.AllPointPath.SumPoint));

        // 次ポイント
        m_AllPointNextText.text =
            0 != m_Data.AllPointPath.NextRewardNecessaryPoint
            ? string.Format(
            TextLocalizer.GetText(POINT_KEY_28, string.Empty),
            NumberFormatter.Format(m_Data.AllPointPath.NextRewardNecessaryPoint))
            : "-";
        //--------------------------------------------------------------

        //--------------------------------------------------------------
        // @個人ランキング
        // 現在ポイント
        m_PersonPointText.text = string.Format(
            TextLocalizer.GetText(POINT_KEY_28, string.Empty),
            NumberFormatter.Format(m_Data.UserPointKey.Point));
        // 順位がある場合
        if (0 != m_Data.UserPointKey.Rank)
        {
            // 現在順位
            m_PersonRankingText.text = string.Format(
            TextLocalizer.GetText(RANK_KEY, string.Empty),
            NumberFormatter.Format(m_Data.UserPointKey.Rank));
        }
        // 順位なしの場合は-
        else
        {
            // 現在順位
            m_PersonRankingText.text = "-";
        }

        // 次ポイント
        m_PersonNextPointText.text = string.Format(
        TextLocalizer.GetText(POINT_KEY_24, string.Empty),
        NumberFormatter.Format(m_Data.UserPointKey.NextRewardNecessaryPoint));
        //--------------------------------------------------------------
        
        //--------------------------------------------------------------
        // イベント開催期間
        string format = TextLocalizer.GetText(DATE_FORMAT_KEY, string.Empty);
        // For example, with a start time of 9:00 and an end time of 18:00, each is formatted with
        // the localized date format and placed into slots 0 and 1 of the label's text.
        m_EventPeriodText.text = string.Format(m_EventPeriodText.text,
            m_Data.EventRaidValue.StartTime.ToString(format),
            m_Data.EventRaidValue.EndTime.ToString(format));
        //--------------------------------------------------------------

        //--------------------------------------------------------------
        // ボタン機能割り当て

        // 全体報酬の未取得表示
        m_AllRewardNotGet.gameObject.SetActive(m_Data.AllPointPath.ReceiveRewardFlag);

        // 個人報酬の未取得表示
        m_PersonRewardNotGet.gameObject.SetActive(m_Data.UserPointKey.ReceiveRewardFlag);

        // ボスボタン表示
        m_BossButton.SetActive(m_Data.AppearBossFlag);
        

        //--------------------------------------------------------------
        // @個人報酬
        // 表示した報酬の削除
        if (0 != m_PersonRewardParent.childCount)
        {
            // Clears reward items cloned by an earlier DisplayInit call before a new one is added.
            for (int i = 0; i < m_PersonRewardParent.childCount; i++)
            {
                Destroy(m_PersonRewardParent.GetChild(i).gameObject);
            }
        }
        // 報酬なしの場合は名前を空欄に
        if (0 == m_Data.UserPointKey.PresentValue)
        {
            // A PresentValue of 0 means there is no personal reward, so no item is cloned and the
            // name stays blank.
            m_PersonRewardNameText.text = string.Empty;

        }
        else
        {
            // The item is cloned right away. Its sprite, name and count are filled in when
            // GetRewardInfo calls back.
            var item = Instantiate(m_PersonRewardItem, m_PersonRewardParent, false);

            // 個人報酬情報取得
            UserSession.GetRewardInfo(
                (GameConfig.ResourceCategory)m_Data.UserPointKey.PresentType,
                m_Data.UserPointKey.PresentValue,(name, key, sprite) =>
            {
                // テキストセット
                m_PersonRewardNameText.text = name;
                // Name, a line break, the localized cross symbol, then the formatted count. For a
                // reward named Potion with PresentCount 3, this gives "Potion", then a new line
                // with the symbol followed by "3".
                m_PersonRewardNameText.text += "\n" + TextLocalizer.GetText(CROSS_KEY, string.Empty)
                + NumberFormatter.Format(m_Data.UserPointKey.PresentCount);

                // 報酬表示初期化
                item.Init(sprite, 0,
                    (GameConfig.ResourceCategory)m_Data.UserPointKey.PresentType,
                    m_Data.UserPointKey.PresentValue);

                // 保存スプライトキー登録
                m_uKey.Add(key);
            });
        }
        //--------------------------------------------------------------

        //--------------------------------------------------------------
        // @背景画像の読み込み
        StartCoroutine(SpriteLoader.LoadSpriteByFile(m_Data.EventRaidValue.BackgroundImage,
            (key, type, vdd) =>
            {
                // 背景画像
                m_BG.sprite = vdd;

                // キーを保存
                m_uKey.Add(key);
            }));

        // バナーがイベント期間中にのみ表示
        if (IsBattlePriodCheck())
        {
            // バナー読み込み
            StartCoroutine(SpriteLoader.LoadSpriteByGuid(m_Data.EventRaidValue.BannerImage,
            (key, type, vdd) =>
            {
                // Assigned when the GUID-based load completes. The key is kept so OnDestroy can
                // release it.
                m_BannerImage.sprite = vdd;

                 // キーを保存
                m_uKey.Add(key);
            }));
        }
        // Uses the same EndTime check as the load above, so a banner without a sprite is never
        // shown.
        m_BannerImage.gameObject.SetActive(IsBattlePriodCheck());
        //--------------------------------------------------------------

        //--------------------------------------------------------------
        // 共通UI設定
        CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutD);
        // Sets the shared header to the battle title style with the localized event title.
        CommonUI.ShowTitle(CommonUI.TitleKind.Battle, TextLocalizer.GetText(TITLE_KEY, string.Empty));
        CommonUI.ShowHome();

        // 初画面表示演出実行
        ScreenManager.FadeIn(() =>
        {
            // _end runs only after the fade-in finishes. On the tutorial path, this starts the
            // tutorial.
            if (null != _end)
            {
                _end();
            }
        });
        //--------------------------------------------------------------
    }

    // ボタン押下
    public void OnTouchButton(int _num)
    {
        // イベント期間切れチェック
        if (!IsPriodCheck())
        {
            // アラート作成
            ShowAlert(ALERT_EVENT_KEY, () =>
            {
                // Once ViewEndTime has passed, every button shows the alert and then returns to
                // the main menu. No button action runs.
                UnitySceneManager.LoadMenu(SceneId.MainMenu, null, false);
            });
            return;
        }

        // 各ボタン押下に対応
        SoundManager.PlaySE(2, false);
        var hash = new Dictionary<string, object>();
        // _num is the enum ordinal set on each button, for example 2 selects Quest. Values outside
        // 0 to 8 reach the default case.
        switch ((ButtonId)_num)
        {
            // @ルール説明
            case ButtonId.Rule:
                PopupManager.ShowPopupEventRule(m_Data.EventRaidValue.RuleImages);
                break;
            // @ストーリー画面遷移
            case ButtonId.Story:
                // The event type is boxed as a uint, so the receiving menu reads a uint under
                // "event_type".
                hash.Add("event_type", 3u);
                hash.Add("mst_event_id", m_Data.EventRaidValue.RaidEventId);
                // Story, Quest, PersonReward, PersonRanking and Banner set FadeEnabled to true
                // before fading. Boss and OverallReward keep the current setting.
                ScreenManager.FadeEnabled = true;
                ScreenManager.FadeOut(() =>
                {
                    UnitySceneManager.LoadMenu(SceneId.MenuEventStorySelect, hash, true);
                });
                break;
            // @バトルへ遷移
            case ButtonId.Quest:
                // 開催期間中でないならアラートを出して終了
                if(!IsBattlePriodCheck())
                {
                    // Battle entry needs EndTime to be in the future. The outer check uses
                    // ViewEndTime, so the screen stays usable after battles have closed.
                    ShowAlert(ALERT_EVENT_KEY, null);
                    break;
                }

                hash.Add("type", GameConfig.StoryType.Event);
                ScreenManager.FadeEnabled = true;
                ScreenManager.FadeOut(() =>
                {
                    UnitySceneManager.LoadMenu(SceneId.MenuStageBattleSelect, hash, true);
                });
                break;
            // @ボス遷移
            case ButtonId.Boss:
                // 開催期間中でないならアラートを出して終了
                if (!IsBattlePriodCheck())
                {
                    ShowAlert(ALERT_EVENT_KEY, null);
                    break;
                }

                // The raid menu receives only the event id under "id".
                hash.Add("id", m_Data.EventRaidValue.RaidEventId);

                ScreenManager.FadeOut(() =>
                {
                    UnitySceneManager.LoadMenu(SceneId.MenuCoopRaid, hash, false);
                });
                break;
            // @全体のプレゼント案内
            case ButtonId.OverallReward:
                // The whole parsed UiScreenState is handed over, not an id, so the overall reward
                // menu does not need to refetch it.
                hash.Add("data", m_Data);
                ScreenManager.FadeOut(() =>
                {
                    UnitySceneManager.LoadMenu(SceneId.MenuCoopAllReward, hash, false);
                });
                break;
            // @個人のプレゼント案内
            case ButtonId.PersonReward:
                hash.Add("id", m_Data.EventRaidValue.RaidEventId);
                ScreenManager.FadeEnabled = true;
                ScreenManager.FadeOut(() =>
                {
                    UnitySceneManager.LoadMenu(SceneId.MenuCoopReward, hash, false);
                });
                break;
            // @ランキング案内
            case ButtonId.PersonRanking:
                hash.Add("id", m_Data.EventRaidValue.RaidEventId);
                // The ranking menu is opened in its Coop category for this event id.
                hash.Add("type", MenuRanking.MenuCategory.Coop);
                ScreenManager.FadeEnabled = true;
                ScreenManager.FadeOut(() =>
                {
                    UnitySceneManager.LoadMenu(SceneId.MenuRanking, hash, false);
                });
                break;
            // ガチャへ遷移
            case ButtonId.Banner:
                // 開催期間中でないならアラートを出して終了
                if (!IsBattlePriodCheck())
                {
                    ShowAlert(ALERT_GACHA_KEY, null);
                    break;
                }
                // Opens the gacha tied to this event through GachaDisplayId.
                hash.Add("gachaDisplayId", m_Data.EventRaidValue.GachaDisplayId);

                ScreenManager.FadeEnabled = true;
                ScreenManager.FadeOut(() =>
                {
                    UnitySceneManager.LoadMenu(SceneId.GachaMenu, hash, true);
                });
                break;
            default:
                // Reached for any _num that does not map to a ButtonId.
                DebugLog.ReportErrorLine("ID指定外");
                break;
        }
    }

    // アラート表示
    void ShowAlert(string key, System.Action end = null)
    {
        // 警告メッセージ表示
        PopupManager.ShowMessage(TextLocalizer.GetText(ALERT_POPUP_TITLE_KEY, string.Empty),
            TextLocalizer.GetText(key, string.Empty),
            (x) =>
            {
                // The optional end action runs first. Then x, the action the popup passes to this
                // callback, is invoked.
                if (null != end)
                {
                    end();
                }
                x();
            });
    }

    // バトル開催期間チェック
    bool IsBattlePriodCheck()
    {
        // Compares local device time with EndTime. This decides Quest, Boss and Banner access and
        // whether the banner is shown.
        return System.DateTime.Now < m_Data.EventRaidValue.EndTime;
    }

    // イベント期間チェック
    bool IsPriodCheck()
    {
        // ViewEndTime marks the end of the whole event, after which the screen can no longer be
        // used. It is also compared to local device time.
        return System.DateTime.Now < m_Data.EventRaidValue.ViewEndTime;
    }

    //-------------------------------------------------------

    // 戻る
    protected override void OnBack()
    {
        // 戻る
        //-------------------------------------------
        base.OnBack();

        // 遷移
        ScreenManager.FadeEnabled = true;
        // Fading is re-enabled before leaving for the main menu, since the failed story request
        // may have turned it off.
        ScreenManager.FadeOut(() =>
        {
            UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
        });
        //-------------------------------------------
    }
}
