/*
 * Shows the results of a gacha draw. Init reads the arguments dictionary and takes the display
 * text, phase and result kind from the result loader. It then shows either the first record in the
 * status panel or every record in the card list. When display finishes, OnResultDisplayed sets up
 * the header, fades in, runs the tutorial step and shows a reward popup if rewards came back. In
 * the list, tapping a card opens its status and switches to MultiResultStatus, and back or
 * CloseStatus returns to the list. The again buttons pick the prize from the plain or union entry
 * by _selectIndex, and show a limit popup instead of drawing when Flag is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ガチャ結果メニュー
/// </summary>
public class GachaResult : BaseMenu
{
    /// <summary>
    /// Display modes. OnBack only treats MultiResultStatus specially, by closing the status panel;
    /// every other mode leaves for the gacha menu.
    /// </summary>
    public enum ResultState
    {
        None = 0,
        SingleResult,
        MultiResult,
        MultiResultStatus,
    }

    /// <summary>
    /// Set by ShowSingleResult or ShowMultiResult, switched to MultiResultStatus once a card's
    /// status has opened, and back to MultiResult by CloseStatus.
    /// </summary>
    private ResultState _sceneDisplayType;
    private ConfigLoader _gachaResultApiList;
    private GachaData2 _gachaList;

    [SerializeField]
    private GachaResultStatus m_GachaResultStatus;

    [SerializeField]
    private CardList m_CardList;

    [SerializeField]
    private GameObject m_OkButton;

    /// <summary>
    /// Stays empty unless the loader returned at least one reward, which decides whether
    /// ShowReceivedRewards opens a popup.
    /// </summary>
    private List<GameDataRecord> _advReceiveDataList = new List<GameDataRecord>();

    /// <summary>
    /// -1 (NoSelectIndex) selects the plain SinglePrize/MultiPrize; any other value indexes
    /// UnionGachaList and comes from the "unionSelectIndex" argument.
    /// </summary>
    private int _selectIndex = -1;
    /// <summary>
    /// Passed on to the status panel; it stays 0 unless the loader's Index is nonzero.
    /// </summary>
    private int _phase;

    private const int StatusRefreshNum = 8;
    private const int NoSelectIndex = -1;

    string _type = string.Empty;

    /// <summary>
    /// Collects, waits for finalizers, then collects again so objects released by finalizers are
    /// reclaimed before unused assets are unloaded.
    /// </summary>
    private void OnDestroy()
    {
        m_GachaResultStatus.ResourceRelease();
        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    /// <param name="args"></param>
    public override void Init(Dictionary<string, object> args)
    {
        // Missing keys leave fields unchanged, but _gachaResultApiList is read below without a
        // check, so "gachaResultList" must be supplied.
        base.Init(args);
        
        if (args.ContainsKey("gachaResultList"))
        {
            _gachaResultApiList = (ConfigLoader)args["gachaResultList"];
        }
        
        if (args.ContainsKey("gachaListParam"))
        {
            _gachaList = (GachaData2)args["gachaListParam"];
        }

        if (args.ContainsKey("unionSelectIndex"))
        {
            _selectIndex = (int)args["unionSelectIndex"];
        }

        if (!string.IsNullOrEmpty(_gachaResultApiList.Text))
        {
            _type = _gachaResultApiList.Text;
        }

        if (_gachaResultApiList.Index != 0)
        {
            _phase = _gachaResultApiList.Index;
        }

        // Count 1 shows a single result and 2 the list. Any other value shows nothing, and
        // OnResultDisplayed never runs.
        switch (_gachaResultApiList.Count)
        {
            case 1:
                ShowSingleResult();
                break;

            case 2:
                ShowMultiResult();
                break;
        }
    }

    public override void OnExit()
    {
        base.OnExit();
        // Restores the footer that SetupHeader hid.
        CommonUI.ShowFooter();
    }

    /// <summary>
    /// ステータス画面を閉じる
    /// </summary>
    public void CloseStatus()
    {
        SoundManager.PlaySE(2u, false);

        m_GachaResultStatus.ResourceRelease();

        m_CardList.gameObject.SetActive(true);
        _sceneDisplayType = ResultState.MultiResult;
    }
    
    protected override void OnBack()
    {
        // Fade is enabled for leaving the scene; closing the status stays in this menu, so that
        // branch turns it off again.
        ScreenManager.FadeEnabled = true;

        switch (_sceneDisplayType)
        {
            //ステータス画面で戻るボタンが押された場合はステータス画面を閉じる
            case ResultState.MultiResultStatus:
                CloseStatus();
                ScreenManager.FadeEnabled = false;
                break;

            case ResultState.None:
            case ResultState.SingleResult:
            default:
                // The back key is locked before fading out and loading the gacha menu.
                InputManager.BackKeyEventLock(true);
                ScreenManager.FadeOut(() => { UnitySceneManager.LoadMenu(SceneId.GachaMenu, null, true); });
                break;
        }
    }

    // ガチャTOPへ
    public void OnGachaTop()
    {
        SoundManager.PlaySE(2u, false);

        ScreenManager.FadeEnabled = true;

        ScreenManager.FadeOut(() => {
            UnitySceneManager.LoadMenu(SceneId.GachaMenu, null, true);
        });
    }

    //もう一度ガチャシーンボタン用
    public void OnAgainSingleGachaClick()
    {
        SoundManager.PlaySE(2u, false);

        string gachaLimitResultPopup = string.Empty;
        // For example, _selectIndex 2 reads UnionGachaList[2].SingleValue instead of SinglePrize.
        if (_selectIndex == -1)
        {
            gachaLimitResultPopup = _gachaList.SinglePrize.LimitResultText;
        }
        else
        {
            gachaLimitResultPopup = _gachaList.UnionGachaList[_selectIndex].SingleValue.LimitResultText;
        }

        // When Flag is set, only the limit popup is shown and GachaCheck is not called.
        if (_gachaResultApiList.Flag)
        {
            GachaManager.ShowGachaOnceLimitResultPopup(gachaLimitResultPopup);
            return;
        }

        if (_selectIndex == -1)
        {
            GachaManager.GachaCheck(_gachaList, _gachaList.SinglePrize, _selectIndex, null);
        }
        else
        {
            GachaManager.GachaCheck(_gachaList, _gachaList.UnionGachaList[_selectIndex].SingleValue, _selectIndex, null);
        }
    }

    //もう一度ガチャシーンボタン用
    public void OnAgainMultiGachaClick()
    {
        SoundManager.PlaySE(2u, false);

        // Unlike the single button, this enables fade before the check.
        ScreenManager.FadeEnabled = true;

        string gachaLimitResultPopup = string.Empty;
        if (_selectIndex == -1)
        {
            gachaLimitResultPopup = _gachaList.MultiPrize.LimitResultText;
        }
        else
        {
            gachaLimitResultPopup = _gachaList.UnionGachaList[_selectIndex].MultiValue.LimitResultText;
        }

        if (_gachaResultApiList.Flag)
        {
            GachaManager.ShowGachaOnceLimitResultPopup(gachaLimitResultPopup);
            return;
        }

        if (_selectIndex == -1)
        {
            GachaManager.GachaCheck(_gachaList, _gachaList.MultiPrize, _selectIndex, null);
        }
        else
        {
            GachaManager.GachaCheck(_gachaList, _gachaList.UnionGachaList[_selectIndex].MultiValue, _selectIndex, null);
        }
    }

    private void ShowSingleResult()
    {
        _sceneDisplayType = ResultState.SingleResult;

        // The single result goes straight to the status panel. PageSizeSmall sits in the slot that
        // OnCardClick fills with the card's max limit break count.
        m_GachaResultStatus.Init(_gachaResultApiList.Records[0], _sceneDisplayType, _phase,
            GameConfig.PageSizeSmall, () => { OnResultDisplayed(); });
    }

    private void ShowMultiResult()
    {
        _sceneDisplayType = ResultState.MultiResult;
        m_CardList.gameObject.SetActive(true);

        // One identical handler per record, so every card opens its status through OnCardClick.
        var actions = new List<Action<CardGridItem>>();
        for (int i = 0; i < _gachaResultApiList.Records.Count; i++)
        {
            actions.Add(OnCardClick);
        }
        m_CardList.UserListCreate(_gachaResultApiList.Records, actions, 8, null, () => OnResultDisplayed(), true);
    }

    private void OnCardClick(CardGridItem item)
    {
        ScreenManager.FadeEnabled = true;

        CardData3 cardData = item.callbackData as CardData3;
        // The mode switch and hiding of the list wait for the panel's completion callback, so back
        // still closes the list view until the status is ready.
        m_GachaResultStatus.Init(cardData, _sceneDisplayType, _phase, item.GetMaxLimitBreakCount, () =>
        {
            m_CardList.gameObject.SetActive(false);
            _sceneDisplayType = ResultState.MultiResultStatus;
            ScreenManager.FadeEnabled = false;
        });
    }

    private void OnResultDisplayed()
    {
        // Null or empty rewards leave the list empty, so no popup is shown.
        if (_gachaResultApiList.Rewards != null && _gachaResultApiList.Rewards.Count > 0)
        {
            _advReceiveDataList = _gachaResultApiList.Rewards;
        }
        SetupHeader();
        // The reward popup waits until the fade-in has finished.
        ScreenManager.FadeIn(() => { ShowReceivedRewards(); });
    }

    private void ShowReceivedRewards()
    {
        // The OK button is handed to the tutorial step as its only parameter.
        object[] pram = { m_OkButton };
        TutorialManager.TutorialProcessRun(pram);

        if (_advReceiveDataList.Count > 0)
        {
            SoundManager.PlaySE(10u, false);
            PopupManager.ShowPopupADVReward(TextLocalizer.GetText(TextKeys.AdventureRewardTitle, string.Empty), _type, _advReceiveDataList, null);
        }
    }

    private void SetupHeader()
    {
        CommonUI.ShowTitle(CommonUI.TitleKind.Gacha, TextLocalizer.GetText(TextKeys.GachaResultTitle, string.Empty));
        CommonUI.ShowHeader();
        CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutB);
        CommonUI.HideFooter();
    }
}
