/*
 * Drives a shared header UI: static methods switch serialized header objects on and off, write
 * numbers into their Text labels, and apply a preset of visible widgets for each ButtonLayout.
 * Almost every static call goes through Access with a lambda, a helper method that takes the
 * instance, or a small object that carries the call's arguments, so callers never hold a CommonUI
 * reference. Shared static state includes the per-button callbacks indexed by ButtonId, one
 * tap-guard callback, the recovery spans and the gauge ratio. PlayButtonSound plays a sound effect
 * and then runs the callback registered for that button. RefreshBpAndSp pushes session values into
 * the labels and restarts the recovery timer so that only one copy of it runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 共通UI用クラス
/// </summary>
public partial class CommonUI : CommonBehaviour<CommonUI>
{
    /// <summary>
    /// Localization key for the BP label; RefreshBpAndSp formats the looked-up text with current BP
    /// first and max BP second.
    /// </summary>
    private const string BpFormatKey = "commonheader_bp_format";
    /// <summary>
    /// Localization key for countdowns; FormatTimespan passes span.Minutes then span.Seconds, which
    /// are components and not totals, so 1:05:03 is shown with 5 and 3 and the hour is dropped.
    /// </summary>
    private const string TimespanFormatKey = "commonheader_timespan_format";
    /// <summary>
    /// Looked up by casting TitleKind to int, so reordering these entries changes which icon each
    /// kind gets; GetSpTitle also reads index 2 directly.
    /// </summary>
    private static readonly string[] MenuIconNames = new[] {
        "com_icon_areadisplay_battle",
        "com_icon_areadisplay_gacha",
        "com_icon_areadisplay_other",
        "com_icon_areadisplay_relation",
        "com_icon_areadisplay_story"
    };

    /// <summary>
    /// Pairs a title localization key with an icon name. Static initializers run in text order, so
    /// this must stay below MenuIconNames; moved above it, it would index a null array during type
    /// initialization.
    /// </summary>
    private static readonly MenuEntry[] MenuTitleEntries = {
			//Story
			new MenuEntry("menu_com_title_story", MenuIconNames[(int)TitleKind.Story]),
			new MenuEntry("menu_com_title_mainstory",MenuIconNames[(int)TitleKind.Story]),
			new MenuEntry("menu_com_title_skinship",MenuIconNames[(int)TitleKind.Story]),
			//Area
			new MenuEntry("menu_com_title_battle",MenuIconNames[(int)TitleKind.Area]),
			new MenuEntry("menu_com_title_pvpselect",MenuIconNames[(int)TitleKind.Area]),
			new MenuEntry("menu_com_title_pvpconfirmation",MenuIconNames[(int)TitleKind.Area]),
        };

    /// <summary>
    /// Scene references assigned in the Inspector; the Show/Hide methods below only toggle these
    /// objects' active state.
    /// </summary>
    [SerializeField, Header("--親オブジェ")]
    private GameObject m_Root = null;

    [SerializeField, Header("--ボタングループ")]
    private MenuButtonGroup m_ButtonGroup = null;

    [SerializeField, Header("--BPオブジェ")]
    private GameObject m_BPRoot = null;

    [SerializeField, Header("--BP数")]
    private Text m_BPNumText = null;

    [SerializeField, Header("--BP回復時間")]
    private Text m_BPTimeText = null;

    [SerializeField, Header("-SPオブジェ")]
    private GameObject m_SPRoot = null;

    [SerializeField, Header("-SP回復時間")]
    private Text m_SPTimeText = null;

    [SerializeField, Header("--石オブジェ")]
    private GameObject m_StoneRoot = null;

    [SerializeField, Header("--鍵オブジェ")]
    private GameObject m_KeyRoot = null;

    [SerializeField, Header("--鍵数")]
    private Text m_KeyNumText = null;

    [SerializeField, Header("--魔石数")]
    private Text m_StoneNumText = null;

    [SerializeField, Header("--右上のメニュー名")]
    private Text m_MenuTitle = null;

    [SerializeField, Header("--右上のメニューアイコン")]
    private Image m_MenuTitleIcon = null;

    [SerializeField, Header("--アトラス")]
    private UnityUIAtlas m_Atlas = null;

    [SerializeField, Header("--BPゲージのコントロール")]
    private GageController m_BpGage;
    [SerializeField, Header("--SPゲージ")]
    private GameObject[] m_SpList = null;
    [SerializeField, Header("--魔結晶アイテム")]
    private GameObject m_MagicQuartzItem = null;
    [SerializeField, Header("--CanvasGroup")]
    private CanvasGroup m_CanvasGroup = null;
    [SerializeField, Header("--タップガード")]
    private GameObject m_TapGuard = null;
    [SerializeField, Header("--ヘッダー")]
    private GameObject m_Header = null;
    [SerializeField, Header("--ホーム")]
    private GameObject m_Home = null;
    [SerializeField, Header("--ガチャポイント")]
    private GameObject m_GachaPoint = null;
    [SerializeField, Header("--ガチャポイント数テキスト")]
    private Text m_GachaPointNumText = null;
    [SerializeField, Header("--魔結晶1数ラベル")]
    private Text m_MagicQuartz1Lbl = null;
    [SerializeField, Header("--魔結晶2数ラベル")]
    private Text m_MagicQuartz2Lbl = null;
    [SerializeField, Header("--魔結晶3数ラベル")]
    private Text m_MagicQuartz3Lbl = null;
    [SerializeField, Header("--魔結晶4数ラベル")]
    private Text m_MagicQuartz4Lbl = null;
    [SerializeField, Header("--最前面表示用位置")]
    private Transform m_FrontRoot = null;

    /// <summary>
    /// Static so the values can be read without an instance; the public properties below read and
    /// write these same fields.
    /// </summary>
    private static TimeSpan BpRecoverySpan;
    private static TimeSpan SpRecoverySpan;
    /// <summary>
    /// Written by SetGageRatio and SetGageRatioValue and read by GetGageRatio; no code in this
    /// class reads it for drawing.
    /// </summary>
    private static float GageRatio;

    public static TimeSpan BpRecoveryTime
    {
        get { return BpRecoverySpan; }
        private set { BpRecoverySpan = value; }
    }

    public static TimeSpan SpRecoveryTime
    {
        get { return SpRecoverySpan; }
        private set { SpRecoverySpan = value; }
    }

    /// <summary>
    /// Holds the running timer so RefreshBpAndSp can stop it before starting a new one; without it,
    /// each refresh would add another concurrent loop.
    /// </summary>
    private Coroutine RecoveryCoroutine = null;

    /// <summary>
    /// Five slots indexed by (int)ButtonId, written by SetButtonCallback and read by
    /// PlayButtonSound; any button id whose value is 5 or more falls outside the array.
    /// </summary>
    private static Action[] ButtonCallbacks = new Action[5];
    /// <summary>
    /// A single shared slot. Showing the tap guard with a non-null callback replaces it, while
    /// passing null keeps whatever was stored before.
    /// </summary>
    private static Action TapGuardCallback = null;

    public static TimeSpan GetBpRecoverySpan()
    {
        return SpRecoverySpan;
    }

    public static TimeSpan GetSpRecoverySpan()
    {
        return BpRecoverySpan;
    }

    public static float GetGageRatio()
    {
        return GageRatio;
    }

    private static void SetSpRecoverySpan(TimeSpan span)
    {
        SpRecoverySpan = span;
    }

    private static void SetGageRatio(float ratio)
    {
        GageRatio = ratio;
    }

    private static void SetGageRatioValue(float ratio)
    {
        GageRatio = ratio;
    }

    /// <summary>
    /// Runs the stored callback without clearing it, so every later tap runs the same callback
    /// again until it is replaced.
    /// </summary>
    public void TapGuardOnClick()
    {
        Access(_ =>
        {
            if (TapGuardCallback != null) TapGuardCallback();
        });
    }

    public void TapGuardClick()
    {
        Access(_ =>
        {
            if (TapGuardCallback != null) TapGuardCallback();
        });
    }

    public static void ShowFooter()
    {

    }

    public static void ShowTerop(string text)
    {

    }

    public static void HideTerop()
    {

    }

    public static void HideSpRootView()
    {
        Access(_ => _.m_SPRoot.SetActive(false));
    }

    public static void HideHomeView()
    {
        Access(_ => _.m_Home.SetActive(false));
    }

    public static void HideHome()
    {
        Access(_ => _.m_Home.SetActive(false));
    }

    /// <summary>
    /// Shows the header and hides the home object in one Access call.
    /// </summary>
    public static void ShowHeaderView()
    {
        Access(_ =>
        {
            _.m_Header.SetActive(true);
            _.m_Home.SetActive(false);
        });
    }

    public static void HideHomeScreen()
    {
        Access(_ => _.m_Home.SetActive(false));
    }

    public static void HideGachaPointView()
    {
        Access(_ => _.m_GachaPoint.SetActive(false));
    }

    /// <summary>
    /// Takes the instance as a parameter so it can be passed to Access as a method group instead of
    /// a new lambda.
    /// </summary>
    private static void ShowGachaPointRoot(CommonUI commonUI)
    {
        commonUI.m_GachaPoint.SetActive(true);
    }

    private static void ShowMagicQuartzItemRoot(CommonUI commonUI)
    {
        commonUI.m_MagicQuartzItem.SetActive(true);
    }

    public static void ShowGachaPointView()
    {
        Access(ShowGachaPointRoot);
    }

    public static void ShowGachaPointPanel()
    {
        Access(ShowGachaPointRoot);
    }

    public static void ShowGachaPoint()
    {

        Access(ShowGachaPointRoot);
    }

    public static void HideGachaPoint()
    {
        Access(_ => _.m_GachaPoint.SetActive(false));
    }

    public static void HideGachaPointPanel()
    {
        Access(_ => _.m_GachaPoint.SetActive(false));
    }

    public static void ShowStoneAction()
    {
        Access(_ => _.m_MagicQuartzItem.SetActive(false));
    }

    public static void HideMagicQuartzItem()
    {
        Access(_ => _.m_MagicQuartzItem.SetActive(false));
    }

    /// <summary>
    /// Callers may omit the callback to reuse the one already registered; the guard object is
    /// activated either way.
    /// </summary>
    public static void ShowTapGuardWithCallback(Action callback = null)
    {
        if (callback != null)
        {
            TapGuardCallback = callback;
        }
        Access(_ => _.m_TapGuard.SetActive(true));
    }

    public static void ShowTapGuard(Action callback = null)
    {
        if (callback != null)
        {
            TapGuardCallback = callback;
        }
        Access(_ => _.m_TapGuard.SetActive(true));
    }

    private static void ShowKeyRoot(CommonUI commonUI)
    {
        commonUI.m_KeyRoot.SetActive(true);
    }

    public static void ShowKey()
    {
        Access(_ => _.m_KeyRoot.SetActive(true));
    }

    private static void ShowSpRoot(CommonUI commonUI)
    {
        commonUI.m_SPRoot.SetActive(true);
    }

    public static void ShowBP()
    {
        Access(_ => _.m_BPRoot.SetActive(true));
    }

    public static void HideBP()
    {
        Access(_ => _.m_BPRoot.SetActive(false));
    }

    public static void ShowStone()
    {
        Access(_ => _.m_StoneRoot.SetActive(true));
    }

    private static void HideHeader2(CommonUI commonUI)
    {
        commonUI.m_Header.SetActive(false);
    }

    private static void HideTapGuardRoot(CommonUI commonUI)
    {
        commonUI.m_TapGuard.SetActive(false);
    }

    /// <summary>
    /// Both popups pass null as the second argument and differ only in the BattlePointType they
    /// request.
    /// </summary>
    private static void ShowSpRecoveryPopup()
    {
        PopupManager.ShowPopupRecovery2(GameConfig.BattlePointType.SkillPoint, null);
    }

    private static void ShowBpRecoveryPopup()
    {
        PopupManager.ShowPopupRecovery2(GameConfig.BattlePointType.BattlePoint, null);
    }

    /// <summary>
    /// ボタン動作を登録 
    /// </summary>
    public static void SetButtonCallback(ButtonId buttonId, Action callback)
    {
        // Overwrites any earlier callback for that button; passing null empties the slot, after
        // which PlayButtonSound only plays the sound.
        ButtonCallbacks[(int)buttonId] = callback;
    }

    /// <summary>
    /// LayoutのPresetに従ったボタン配置を行う
    /// </summary>
    public static void SetButtonLayout(ButtonLayout layout)
    {
        // Every case sets all six widgets (BP, stone, key, SP, gacha points, magic-quartz item)
        // explicitly, so the result does not depend on the previous layout. For example, LayoutB
        // shows BP, gacha points and stone, and hides key, SP and the quartz item.
        switch (layout)
        {
            case ButtonLayout.LayoutA:
                ShowBP();
                ShowStone();

                HideKey();
                HideSp();
                HideGachaPoint();
                HideMagicQuartzItem();
                break;
            case ButtonLayout.LayoutB:
                ShowBP();
                ShowGachaPoint();
                ShowStone();

                HideKey();
                HideSp();
                HideMagicQuartzItem();
                break;
            case ButtonLayout.LayoutC:
                ShowBP();
                ShowKey();
                ShowStone();

                HideSp();
                HideGachaPoint();
                HideMagicQuartzItem();
                break;
            case ButtonLayout.LayoutD:
                ShowBP();
                ShowSp();
                ShowStone();

                HideKey();
                HideGachaPoint();
                HideMagicQuartzItem();
                break;
            case ButtonLayout.LayoutE:
                ShowMagicQuartzItem();
                HideBP();
                HideStone();
                HideKey();
                HideSp();
                HideGachaPoint();
                break;
            // Any value not listed above hides BP and shows the stone and gacha-point widgets.
            default:
                HideBP();
                ShowStone();
                HideKey();
                HideSp();
                ShowGachaPoint();
                HideMagicQuartzItem();
                break;
        }
    }

    public static void SetButtonLayoutDefault()
    {
        // Passes the ids to MenuButtonActivate as given, including the repeated Back entries; Home
        // is the only other id.
        SetButtonEnable(true,
            ButtonId.Back,
            ButtonId.Back,
            ButtonId.Home,
            ButtonId.Back,
            ButtonId.Back,
            ButtonId.Back,
            ButtonId.Back
            );

    }

    /// <summary>
    /// タイトルを表示
    /// </summary>
    public static void ShowTitle(TitleKind titleKind, string titleText)
    {
        // The binder carries the text and kind into the call, because Access is given a method and
        // not these values.
        var binder = new MenuTitleBinder();
        binder.MenuTitleText = titleText;
        binder.TitleKind = titleKind;
        Access(binder.ShowMenuTitle10);
    }

    private static string GetSpTitle(TitleKind titleKind)
    {
        // IconName starts as MenuIconNames[2], so the method returns that icon name unless
        // ApplyTitle replaces it during the Access call.
        var closure = new SpTitleClosure();
        closure.Kind = titleKind;
        closure.IconName = MenuIconNames[2];
        Access(closure.ApplyTitle);
        return closure.IconName;
    }

    /// <summary>
    /// ボタンの有効化を行う
    /// </summary>
    public static void SetButtonEnable(bool enable, params ButtonId[] buttonIds)
    {
        Access(_ =>
        {
            // One flag chooses between activating and deactivating the whole id list; an empty
            // params list still reaches the button group as an empty array.
            if (enable)
            {
                _.m_ButtonGroup.MenuButtonActivate(buttonIds);
            }
            else
            {
                _.m_ButtonGroup.MenuButtonInactivate(buttonIds);
            }
        });
    }

    public static void HideTapGuard()
    {
        Access(_ => _.m_TapGuard.SetActive(false));
    }


    /// <summary>
    /// Hides both objects inside one Access call, for use as a method group.
    /// </summary>
    private static void HideHeaderAndHome(CommonUI commonUI)
    {
        commonUI.m_Header.SetActive(false);
        commonUI.m_Home.SetActive(false);
    }

    public static void Show(CommonUI.MenuKind menuKind)
    {
        // Show and ShowMenuView fill the same binder field but pass it different methods, so their
        // effects differ despite the similar names.
        var binder = new MenuIconBinder();
        binder.MenuIndex = menuKind;
        Access(binder.ShowMenuPanelIcon01);
    }

    public static void ShowMenuView(CommonUI.MenuKind menuKind)
    {
        var binder = new MenuIconBinder();
        binder.MenuIndex = menuKind;
        Access(binder.HideMenuPanelIcon06);
    }

    public static void SetAlpha(float alpha)
    {
        // The alpha travels in the closure object because Access receives only a method.
        var closure = new AlphaClosure();
        closure.CanvasAlpha = alpha;
        Access(closure.SetCanvasAlpha14);
    }

    public static void SetDefaultButtonLayout()
    {
        // Activates Back, Top and StonePlus; other buttons keep whatever state they already had.
        SetButtonEnable(true,
           ButtonId.Back,
           ButtonId.Top,
           ButtonId.StonePlus
           );
    }

    /// <summary>
    /// The localized format receives minutes then seconds, so 2:07 becomes the format applied to 2
    /// and 7.
    /// </summary>
    private static string FormatTimespan(System.TimeSpan span)
    {
        return string.Format(TextLocalizer.GetText(TimespanFormatKey, string.Empty), span.Minutes, span.Seconds);
    }

    /// <summary>
    /// Labels are written first and the timer restarted afterwards. For example, with 30 of 50 BP,
    /// the BP format receives 30 and 50 and SetBP gets the same two numbers.
    /// </summary>
    private void RefreshBpAndSp()
    {
        SetBP(UserSession.CurrentBp, UserSession.MaxBp, string.Format(TextLocalizer.GetText(BpFormatKey, string.Empty), UserSession.CurrentBp, UserSession.MaxBp));
        SetSP(UserSession.CurrentSp);

        // Stops the earlier loop so two timers never run at the same time.
        if (RecoveryCoroutine != null)
        {
            StopCoroutine(RecoveryCoroutine);
        }

        RecoveryCoroutine = StartCoroutine(RecoverySpLoop());
    }

    /// <summary>
    /// Pushes each session count through the matching static setter, so each label update still
    /// goes through Access.
    /// </summary>
    private void RefreshCounts()
    {
        SetGachaPointNum(UserSession.GachaPointCount);
        SetKeyNum(UserSession.UserId);
        SetMagicQuartz1(UserSession.MagicQuarts1Count);
        SetMagicQuartz2(UserSession.MagicQuarts2Count);
        SetMagicQuartz3(UserSession.MagicQuarts3Count);
        SetMagicQuartz4(UserSession.MagicQuarts4Count);
    }

    /// <summary>
    /// This is not an iterator method: it builds the enumerator right away with its owner set, and
    /// Unity steps it only after StartCoroutine receives it.
    /// </summary>
    private IEnumerator RecoverySpLoop()
    {
        var enumerator = new TimerEnumerator();
        enumerator.Owner = this;
        return enumerator;
    }

    public static void SetBP(long current, long max, string text)
    {
        // SetBP, SetBpWithOverlay and SetBpWithCallback fill identical fields and differ only in
        // which closure method Access receives.
        var closure = new BpClosure();
        closure.CurrentBp = current;
        closure.MaxBp = max;
        closure.Text = text;
        Access(closure.ApplyBp);
    }

    public static void SetBpWithOverlay(long current, long max, string text)
    {
        var closure = new BpClosure();
        closure.CurrentBp = current;
        closure.MaxBp = max;
        closure.Text = text;
        Access(closure.ApplyBpWithOverlay);
    }

    public static void SetBpWithCallback(long current, long max, string text)
    {
        var closure = new BpClosure();
        closure.CurrentBp = current;
        closure.MaxBp = max;
        closure.Text = text;
        Access(closure.ApplyBpWithCallback);
    }

    public static void SetSP(int value)
    {
        // The SP value is carried in the field named SpriteLimit.
        var closure = new SpNumClosure();
        closure.SpriteLimit = value;
        Access(closure.ApplySpNum);
    }

    public static void SetStoneNum(int value)
    {
        var closure = new StoneNumClosure();
        closure.StoneNumberValue = value;
        Access(closure.RefreshStoneNumber31);
    }

    private void SetStoneNumFromStatus()
    {
        // Reads the stone count from the session and reuses the public setter.
        SetStoneNum(UserSession.StoneCount);
    }

    public static void SetGachaPointNum(int value)
    {
        var updater = new GachaPointLabelUpdater();
        updater.GachaPointValue = value;
        Access(updater.RefreshGachaPoint26);
    }

    public static void SetKeyNum(int value)
    {
        var closure = new KeyNumClosure();
        closure.KeyNumberValue = value;
        Access(closure.RefreshKeyNumber43);
    }

    public static void SetMagicQuartz1(int value)
    {
        var closure = new MagicQuartz1Closure();
        closure.Quartz1Value = value;
        Access(closure.ApplyQuartz1Text6);
    }

    public static void SetMagicQuartz2(int value)
    {
        var closure = new MagicQuartz2Closure();
        closure.Quartz2Value = value;
        Access(closure.ApplyQuartz2Text8);
    }

    public static void SetMagicQuartz3(int value)
    {
        var closure = new MagicQuartz3Closure();
        closure.Quartz3Value = value;
        Access(closure.ApplyQuartz3Text20);
    }

    public static void SetMagicQuartz4(int value)
    {
        var closure = new MagicQuartz4Closure();
        closure.Quartz4Value = value;
        Access(closure.ApplyQuartz4Text34);
    }

    public static string GetBPTimeText()
    {
        // The local starts empty and is replaced only when the lambda runs; it is read right after
        // Access returns, so it reflects the label only if the lambda has run by then.
        string text = string.Empty;
        Access(_ => text = _.m_BPTimeText.text);

        return text;
    }

    public static string GetSPTimeText()
    {
        string text = string.Empty;
        Access(_ => text = _.m_SPTimeText.text);

        return text;
    }

    public static string GetBpTimeText()
    {
        // Same capture pattern as GetBPTimeText, but the value is held in a capture object instead
        // of a lambda-captured local.
        var capture = new BpTimeCapture();
        capture.CachedBpTimeText = string.Empty;
        Access(capture.CaptureBpTimeText02);

        return capture.CachedBpTimeText;
    }

    private static string FormatAreaTime(TimeSpan span)
    {
        // Uses the same minute and second components as FormatTimespan, but with the "areaList"
        // localization key.
        return String.Format(TextLocalizer.GetText("areaList", string.Empty), span.Minutes, span.Seconds);
    }

    private static void PlayButtonSound(int buttonIndex)
    {
        // The raw index is cast back to ButtonId only to choose the sound; the uncast index is
        // still used for the callback array.
        var buttonId = (ButtonId)buttonIndex;

        // Top, SPPlus, StonePlus and BPPlus play sound 2 and every other button plays sound 3,
        // always before the callback runs.
        if (buttonId == ButtonId.Top || buttonId == ButtonId.SPPlus || buttonId == ButtonId.StonePlus || buttonId == ButtonId.BPPlus)
        {
            SoundManager.PlaySE(2u, false);
        }
        else
        {
            SoundManager.PlaySE(3u, false);
        }

        // Empty slots are skipped, so a button with no registered callback only plays its sound.
        if (ButtonCallbacks[buttonIndex] != null)
        {
            ButtonCallbacks[buttonIndex]();
        }
    }
}
