/*
 * Shows the main story's army selection screen. Init sets up the header, then loads the story list
 * from cache or the API. On success it writes each army's highest chapter number and fully read
 * chapter count into the text arrays and fades in. While a tutorial is pending, it also hands one
 * army button to the tutorial and advances the tutorial. Clicking an army fades out to the story
 * select screen with that army's UnionId. Destroying the screen deletes the story list cache.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// メインストーリー
/// 艦隊選択
/// </summary>
public class ArmySelect : BaseMenu
{
    #region SERIALIZE

    [SerializeField]
    [Header("--軍選択グループ")]
    private MenuButtonGroup m_ArmyGroup;

    [SerializeField]
    [Header("--章数テキスト")]
    private Text[] m_ChapterNums;

    [SerializeField]
    [Header("--進捗テキスト")]
    private Text[] m_ProgressNums;

    [Header("--アトラス")]
    [SerializeField]
    private UnityUIAtlas m_Atlas;
    #endregion


    #region MONO

    void Start()
    {
        // The group reports the clicked button's number, which OnClickArmy uses as an index into
        // ArmyList.
        m_ArmyGroup.onClickEvent += OnClickArmy;
    }

    void OnDestroy()
    {
        StoryListRequester.DeleteCache();
    }
    #endregion


    #region PUBLIC

    /// <summary>
    /// 艦隊クリック
    /// </summary>
    private void OnClickArmy(int num)
    {
        SoundManager.PlaySE(2);

        ScreenManager.FadeEnabled = true;
        var hash = new Dictionary<string, object>();
        // The story select screen receives the army under the key "select_army_id" as its UnionId,
        // not as its list position.
        hash.Add("select_army_id", UserSession.MainStory.ArmyList[num].UnionId);
        ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(SceneId.MainStorySelect, hash, false));
    }

    /// <summary>
    /// 戻る
    /// </summary>
    protected override void OnBack()
    {
        base.OnBack();

        ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(SceneId.StoryMenuSelect));
    }

    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);

        // ヘッダーの設定
        CommonUI.ShowTitle(CommonUI.TitleKind.Story, TextLocalizer.GetText(TextCategory.Menu, "mainstory_menu_title"));
        CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutC);
        CommonUI.ShowHome();

        StoryListRequester.GetCacheOrRunAPI(0, OnSuccessStoryList);

        SoundManager.PlayBGM(GameConfig.SceneId.MainMenu);
    }

    private void OnSuccessStoryList()
    {
        var armys = UserSession.MainStory.ArmyList;
        // The loop stops at whichever is shorter, the army list or the progress texts, so extra
        // armies get no text.
        for (int i = 0; i < armys.Count && i < m_ProgressNums.Length; i++)
        {
            var steps = armys[i].Chapters;
            // The displayed total is the highest ChapterId, not a count: chapters with ids 1, 2
            // and 5 show "5".
            var chapterNum = (int)steps.Max(c => c.ChapterId);
            m_ChapterNums[i].text = chapterNum.ToString();

            // A chapter counts only when every stage IsRead, so a chapter with no stages also
            // counts.
            var clearNum = (int)steps.Count(c => c.Stages.All(s => (s.IsRead == true)));
            // Capping at chapterNum keeps the progress from ever exceeding the displayed total.
            clearNum = Mathf.Clamp(clearNum, 0, chapterNum);
            m_ProgressNums[i].text = clearNum.ToString();
        }

        ScreenManager.FadeIn(() =>
        {
            // チュートリアルが進行中の場合指定の階層をイベント通知する
            if (TutorialManager.IsTutorialPending)
            {
                // A ProgressIndex of 0 or less targets button 0, and any other value targets the
                // button before it: ProgressIndex 3 gives button 2.
                int tutorialID = (TutorialManager.Instance.ProgressIndex <= 0) ? 0 : (int)TutorialManager.Instance.ProgressIndex - 1;
                TutorialManager.TutorialProcessRun((Object)m_ArmyGroup.GetContent(tutorialID).transform.parent.gameObject);
            }
        });

        //ここもチュートリアルを次の段階に進める
        if (TutorialManager.IsTutorialPending)
        {
            // This runs right away, before the fade-in callback above fires.
            TutorialManager.Instance.UpdateHeaderAPI();
        }
    }
    #endregion


    #region CALLBACK

    /// <summary>
    /// 戻る先に艦隊選択を指定して遷移する
    /// </summary>
    public void OnClickFriendShip()
    {
        SoundManager.PlaySE(2);

        var hash = new Dictionary<string, object>();
        // The "back" key tells the correlation screen to return to army selection.
        hash.Add("back", SceneId.ArmySelect);
        ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(SceneId.MenuStoryCorrelation, hash, true));
    }
    #endregion
}
