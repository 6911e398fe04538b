/*
 * Declares the nested enums GameConfig exposes for battle, quest, follow, scene, reward and
 * effect-event codes. It also holds static save-file names, paths and limits, and static helpers
 * that return strings or ints. Most string helpers switch on UserSession.CurrentEnvironment on
 * every call: Develop, Staging and Dev_Stg share one result, Release and InReview share a second,
 * and any other value falls to the default branch. The remaining Get helpers return a fixed
 * literal, and the int helpers forward to NumberFormatter.GetDeviceCode. No helper writes state,
 * so they can be called in any order.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine.UI;
using UnityEngine;
using Elnotec;

public partial class GameConfig
{
    /// <summary>
    /// Numbering starts at 1, so default(BattleMode), which is 0, matches no named member; Normal
    /// is 1, PvP 2 and Coop 3.
    /// </summary>
    public enum BattleMode
    {
        Normal = 1,
        PvP,
        Coop,
    }

    /// <summary>
    /// Like BattleMode, this starts at 1, so runs Normal 1 through Support 4; inserting a member
    /// before Support would shift Support's underlying value.
    /// </summary>
    public enum QuestType
    {
        Normal = 1,
        Special,
        Coop,
        Support,
    }

    /// <summary>
    /// Only two explicit values exist, 1 and 4, so a cast of 2 or 3 produces an unnamed value for
    /// which Enum.IsDefined returns false.
    /// </summary>
    public enum PopupCause
    {
        Gacha = 1,
        Evolution = 4
    }

    /// <summary>
    /// Starts at 0, so a default-initialised field reads as None; FollowRelase is 2 and
    /// FollowerRelease is 3.
    /// </summary>
    public enum FollowAction
    {
        None = 0,
        Follow,
        FollowRelase,
        FollowerRelease
    }

    /// <summary>
    /// Counts 0 to 2, so an unset value reads as NONE and BREAK_AWAY_RELEASE is 2.
    /// </summary>
    public enum BreakAwayState
    {
        NONE = 0,
        BREAK_AWAY,
        BREAK_AWAY_RELEASE
    }

    /// <summary>
    /// Counts 0 to 2, so an unset value reads as NORMAL and EVOLVED is 2.
    /// </summary>
    public enum EvolutionState
    {
        NORMAL = 0,
        EVOLUTION_POSSIBLE,
        EVOLVED
    }

    /// <summary>
    /// NotFollowAndFollower is 0 and therefore the default; Follower takes 2 implicitly and
    /// MutalFollow 3.
    /// </summary>
    public enum FollowStatus
    {
        NotFollowAndFollower = 0,
        Follow = 1,
        Follower,
        MutalFollow
    }

    /// <summary>
    /// Normal 1, Special 2, Event 3; 0 is not a named member.
    /// </summary>
    public enum StoryType
    {
        Normal = 1,
        Special,
        Event,
    }

    /// <summary>
    /// Values after Billing are implicit, giving Item 2 through Still 9; adding a member in the
    /// middle renumbers every later one.
    /// </summary>
    public enum ResourceCategory
    {
        Billing = 1,
        Item,
        Card,
        UserExp,
        CardExp,
        MainStory,
        CardStory,
        EventStory,
        Still
    }

    /// <summary>
    /// Knuckle 1, Sword 2, Spear 3.
    /// </summary>
    public enum WeaponType
    {
        Knuckle = 1,
        Sword,
        Spear
    }

    /// <summary>
    /// Normal2 1 up to UltraRare 5; relational operators on enum values compare these ints, so Rare
    /// (3) &lt; SuperRare (4).
    /// </summary>
    public enum Rarity2
    {
        Normal2 = 1,
        Super,
        Rare,
        SuperRare,
        UltraRare
    }

    /// <summary>
    /// BOTH is 3, the same number as STATUSUP (1) and ITEMUP (2) combined bitwise, though the enum
    /// carries no Flags attribute.
    /// </summary>
    public enum BoostType
    {
        NONE = 0,
        STATUSUP,
        ITEMUP,
        BOTH
    }

    /// <summary>
    /// GRAY is 0 and GREEN 3, so LENGTH comes out as 4, the count of members declared before it; a
    /// colour added before LENGTH raises it to 5.
    /// </summary>
    public enum CardColor
    {
        GRAY = 0,
        RED,
        BLUE,
        GREEN,
        LENGTH
    }

    /// <summary>
    /// Normal 1, Event 2, Bug 3.
    /// </summary>
    public enum NoticeType
    {
        Normal = 1,
        Event,
        Bug,
    }

    /// <summary>
    /// BRONZE 1 through GOLDSP 4, so ordering comparisons follow declaration order.
    /// </summary>
    public enum RankTier
    {
        BRONZE = 1,
        SILVER,
        GOLD,
        GOLDSP
    }

    /// <summary>
    /// Value 3 is skipped: Title 1, MainMenu 2, Eventnotice 4, then implicit counting gives ADVOda
    /// 5, ADVPleasure 21, Battle 22 and RaidBattle 23.
    /// </summary>
    public enum SceneId
    {
        Title = 1,
        MainMenu,
        Eventnotice = 4,
        ADVOda,
        ADVToyotomi,
        ADVUesugi,
        ADVTakeda,
        ADVSanada,
        ADVDate,
        ADVMouri,
        ADVTokugawa,
        ADVSkinship,
        ADVSuckingBlood,
        ADVUsually,
        ADVComical,
        ADVTension,
        ADVSerious,
        ADVSad,
        ADVSweet,
        ADVPleasure,
        Battle,
        RaidBattle
    }

    /// <summary>
    /// NotAchieved 1, NotReceiveYet 2, AlreadyRecieve 3, and CantRecieve jumps to 11, leaving 4 to
    /// 10 unnamed.
    /// </summary>
    public enum ReceiveStatus
    {
        NotAchieved = 1,
        NotReceiveYet,
        AlreadyRecieve,
        CantRecieve = 11
    }

    /// <summary>
    /// Every value is explicit, so reordering members does not change any code; the limit results
    /// sit at 101 to 103 and SEARCH_FAILED at 201.
    /// </summary>
    public enum FollowResultCode
    {
        SUCCESS = 1,
        FOLLOW_LIMIT = 101,
        FOLLOWER_LIMIT = 102,
        FOLLOWE_FOLLOWER_LIMIT = 103,
        SEARCH_FAILED = 201
    }

    /// <summary>
    /// Implicit counting runs between explicit anchors, so members added inside a run shift every
    /// later member up to the next anchor.
    /// </summary>
    public enum EffectEventType
    {
        /// <summary>
        /// CommonPushBtn 1 through CommonUsePoint 13 are consecutive.
        /// </summary>
        CommonPushBtn = 1,
        CommonDecisionBtn,
        CommonCancelBtn,
        CommonFlick,
        CommonShowPopup,
        CommonClosePopup,
        CommonScroll,
        CommonPushTab,
        CommonNg,
        CommonGetItem,
        CommonRecoverAPBP,
        CommonGetPoint,
        CommonUsePoint,
        /// <summary>
        /// 14 is the value this member would take implicitly anyway, since CommonUsePoint is 13;
        /// LoginReceiveLetter becomes 15 and BattlePushStart 17.
        /// </summary>
        LoginPushStamp = 14,
        LoginReceiveLetter,
        LoginCompleteBonus,
        BattlePushStart,
        /// <summary>
        /// Jumps from 17 to 29, then SkinShipChangedMap to 65 with SkinShipGetReward 66, and
        /// BattleRaraBonus1 to 97 with BattleRaraBonus2 98.
        /// </summary>
        BattleDamageEffect = 29,
        SkinShipChangedMap = 65,
        SkinShipGetReward,
        BattleRaraBonus1 = 97,
        BattleRaraBonus2,
        /// <summary>
        /// Starts a run where AwakeAnimEnd is 1006, StoryUseLock 1007, GachaAnimStart 1009 and
        /// GachaAnimTransitionResult 1020.
        /// </summary>
        AwakeAnimStart = 1004,
        AwakeAnimCircle,
        AwakeAnimEnd,
        StoryUseLock,
        StoryReleaseLock,
        GachaAnimStart,
        GachaAnimOpenDoor,
        GachaAnimFadeInMoon1,
        GachaAnimFadeInMoon2,
        GachaAnimShiningMoon,
        GachaAnimEnterCharaShadow,
        GachaAnimGlitterTransition,
        GachaAnimEnterCrest,
        GachaAnimEnterGlitter1,
        GachaAnimEnterGlitter2,
        GachaAnimOutCharaShadow,
        GachaAnimTransitionResult,
        /// <summary>
        /// Resumes at 1025 after a gap, so SkinShipWaveAwakeBtn ends the enum at 1029.
        /// </summary>
        SkinShipShiningBottle = 1025,
        SkinShipMoveLightningBall,
        SkinShipEnterShiningBottle,
        SkinShipEnterAwakeBtn,
        SkinShipWaveAwakeBtn,
    }

    /// <summary>
    /// These save names share one prefix and the .sav extension, while DownloadListFileName uses a
    /// different name and extension.
    /// </summary>
    public static readonly string SaveFileName = "senbura.sav";

    public static readonly string UserSaveFileName = "senbura_usr.sav";

    public static readonly string BackupUserSaveFileName = "senbura_backup_usr.sav";

    public static readonly string ServerSaveFileName = "senbura_srv.sav";

    public static readonly string TokenSaveFileName = "senbura_token.sav";

    public static readonly string DataConnectSaveFileName = "senbura_data_connect.sav";

    public static readonly string DownloadListFileName = "download_list.save";

    /// <summary>
    /// Static readonly fields are assigned once during type initialisation and cannot be reassigned
    /// afterwards.
    /// </summary>
    public static readonly int MaxAttemptCount = 5;

    /// <summary>
    /// Both paths begin with a slash and carry no scheme or host.
    /// </summary>
    public static readonly string ShikinHtmlPath = "/webview/tos/shikin.html";

    public static readonly string LegalHtmlPath = "/webview/tos/legal.html";

    public static readonly string FaqUrl = "http://game-site.example/faq/";

    public static readonly string TestFaqUrl = "http://www-test.example/test/faq/";

    public static readonly string SiteUrl = "http://game-site.example";

    /// <summary>
    /// Equals default(uint), which is 0.
    /// </summary>
    public static readonly uint DefaultUintValue = 0;

    public static readonly int InitialStep = 1;

    public static readonly int InitialCount = 1;

    public static readonly int MaxListSize = 10;

    public static readonly int MaxSlotCount = 6;

    public static readonly int PageSizeSmall = 5;

    /// <summary>
    /// Not readonly, so any code can reassign these prefab paths, and later reads see the new
    /// value.
    /// </summary>
    public static string WebviewPrefabPath = "MenuPrefabs/Webview";

    public static string WebviewCommonPrefabPath = "MenuPrefabs/WebviewCommon";

    /// <summary>
    /// A mutable static field of struct type; assigning ReferenceResolution.x alters the shared
    /// field directly, since it is a field, not a property.
    /// </summary>
    public static Vector2 ReferenceResolution = new Vector2(1334f, 750f);

    /// <summary>
    /// Held as a string and not as a SceneId member, so it cannot be compared directly with that
    /// enum.
    /// </summary>
    public static readonly string StartupSceneId = "V0101_HO_0010";


    /// <summary>
    /// This and every other ReadSharedValue method, plus SharedValue, return the same
    /// NumberFormatter.GetDeviceCode call. The different names do not give different values.
    /// </summary>
    public static int ReadSharedValueAlpha()
    {
        return NumberFormatter.GetDeviceCode();
    }

    public static int ReadSharedValueBeta()
    {
        return NumberFormatter.GetDeviceCode();
    }

    /// <summary>
    /// The environment is read on every call, so the result follows the current setting without
    /// caching; any environment outside the five listed returns the default string.
    /// </summary>
    public static string SelectDataLinkText()
    {
        // Every branch, including default, overwrites this initial value, so the empty string is
        // never returned.
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "データ連携";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "unitedit_addalbum_popup_text";
                break;
            default:
                text = "back_menu";
                break;
        }
        return text;
    }

    /// <summary>
    /// Same three-way split as SelectDataLinkText; in Staging this returns the Develop literal.
    /// </summary>
    public static string SelectElementKey()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "element_id";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "battle_retry_title";
                break;
            default:
                text = "Movie not Playing";
                break;
        }
        return text;
    }

    /// <summary>
    /// Dev_Stg is grouped with Develop and Staging, so it gets the same literal.
    /// </summary>
    public static string SelectUserHpPath()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "userHP";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "eventRaid/receiveReward";
                break;
            default:
                text = "effect_param";
                break;
        }
        return text;
    }

    /// <summary>
    /// InReview is grouped with Release, so builds in review receive the Release literal.
    /// </summary>
    public static string SelectMoveFileKey()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "MoveFile";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "targetUserID";
                break;
            default:
                text = "time";
                break;
        }
        return text;
    }

    public static int ReadSharedValueGamma()
    {
        return NumberFormatter.GetDeviceCode();
    }

    public static int ReadSharedValueDelta()
    {
        return NumberFormatter.GetDeviceCode();
    }

    public static int ReadSharedValueEpsilon()
    {
        return NumberFormatter.GetDeviceCode();
    }

    public static int ReadSharedValueZeta()
    {
        return NumberFormatter.GetDeviceCode();
    }

    /// <summary>
    /// The development literal ends with a colon and a space, so anything appended follows directly
    /// after it.
    /// </summary>
    public static string SelectItemDataMessage()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "アイテムデータがありません！\nMasterId : ";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "userCardList";
                break;
            default:
                text = "chara_face";
                break;
        }
        return text;
    }

    /// <summary>
    /// Returns one of three literals chosen by environment, the Release and InReview choice being a
    /// three-letter code.
    /// </summary>
    public static string SelectCurrencyKey()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "ulh";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "JPY";
                break;
            default:
                text = "raid_button_myunit_select";
                break;
        }
        return text;
    }

    /// <summary>
    /// Same grouping: one literal for the development trio, one for Release and InReview, one for
    /// any other value.
    /// </summary>
    public static string SelectStoryStatusKey()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "status_story_release";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "access_token";
                break;
            default:
                text = "mst_main_story_id";
                break;
        }
        return text;
    }

    /// <summary>
    /// The development result is a four-character string of digits, returned as text, not as a
    /// number.
    /// </summary>
    public static string SelectSymbolKey()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "0000";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "common_symbol_cross";
                break;
            default:
                text = "skinshipcardstatus";
                break;
        }
        return text;
    }

    public static int ReadSharedValueEta()
    {
        return NumberFormatter.GetDeviceCode();
    }

    /// <summary>
    /// Follows the shared environment switch with its own three literals.
    /// </summary>
    public static string SelectAreaRewardKey()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "battle_result_areareward_title";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "skillEff";
                break;
            default:
                text = "last_login_str";
                break;
        }
        return text;
    }

    /// <summary>
    /// Only the last assignment reaches the caller, so editing the first literal has no effect on
    /// the result.
    /// </summary>
    public static string GetBattleDataKey()
    {
        string text = "back_menu";
        text = "battleData";
        return text;
    }

    public static int ReadSharedValueTheta()
    {
        return NumberFormatter.GetDeviceCode();
    }

    public static int ReadSharedValueIota()
    {
        return NumberFormatter.GetDeviceCode();
    }

    /// <summary>
    /// In the development trio the result is a .NET custom numeric format: 12345.ToString(text)
    /// gives 12,345 with the current culture's group separator and no decimals.
    /// </summary>
    public static string SelectNumberFormat()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "#,0";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "bgm_play";
                break;
            default:
                text = "multi_start";
                break;
        }
        return text;
    }

    /// <summary>
    /// Three environment-dependent literals, chosen on each call.
    /// </summary>
    public static string SelectOptionHelpKey()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "option_help_title";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "max_hp";
                break;
            default:
                text = "limit_time";
                break;
        }
        return text;
    }

    /// <summary>
    /// The development literal contains a {0} placeholder, so string.Format(text, 3) yields
    /// com_chara_frame_type_3.
    /// </summary>
    public static string SelectCharaFrameKey()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "com_chara_frame_type_{0}";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "IDToken";
                break;
            default:
                text = "new_flg";
                break;
        }
        return text;
    }

    /// <summary>
    /// The returned label ends with a colon and a space; the earlier literal is replaced before
    /// return.
    /// </summary>
    public static string GetEffectResourceLabel()
    {
        string text = "mstEventRaidID";
        text = "effectResouse : ";
        return text;
    }

    /// <summary>
    /// Both assignments hold the same literal, so the result does not depend on which one is kept.
    /// </summary>
    public static string GetVersionString()
    {
        string text = "1.0.0";
        text = "1.0.0";
        return text;
    }

    /// <summary>
    /// Returns the second literal, the earlier one being overwritten first.
    /// </summary>
    public static string GetWeekdayKey()
    {
        string text = "y";
        text = "common_week_tuesday";
        return text;
    }

    /// <summary>
    /// Returns the second assignment's value.
    /// </summary>
    public static string GetSrKey()
    {
        string text = "enemyUnitSkillDataList";
        text = "sr";
        return text;
    }

    /// <summary>
    /// Switch on environment with the usual grouping.
    /// </summary>
    public static string SelectUserMaxBpKey()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "user_max_bp";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "in_time";
                break;
            default:
                text = "mst_personal";
                break;
        }
        return text;
    }

    /// <summary>
    /// The returned format has one {0} slot, so string.Format(text, 2) produces com_btn_tab_2.
    /// </summary>
    public static string GetTabTextFormat()
    {
        string text = "menu_prebox_list_title";
        text = "com_btn_tab_{0}";
        return text;
    }

    public static int ReadSharedValueKappa()
    {
        return NumberFormatter.GetDeviceCode();
    }

    /// <summary>
    /// The development literal ends with an underscore, so a suffix appended to it joins without a
    /// separator.
    /// </summary>
    public static string SelectCardThumbPath()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "card_thum/ca_thum_";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "unit/unitSave";
                break;
            default:
                text = "back_menu";
                break;
        }
        return text;
    }

    public static int ReadSharedValueLambda()
    {
        return NumberFormatter.GetDeviceCode();
    }

    public static int ReadSharedValueMu()
    {
        return NumberFormatter.GetDeviceCode();
    }

    /// <summary>
    /// The default branch repeats the development name, so only Release and InReview get the
    /// shorter folder name.
    /// </summary>
    public static string SelectDebugFolder()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "senburadebug";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "senbura";
                break;
            default:
                text = "senburadebug";
                break;
        }
        return text;
    }

    /// <summary>
    /// Three literals by environment; the default branch returns a slash-separated path.
    /// </summary>
    public static string SelectStoryListPath()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "deviceVersion";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "mainbg_01";
                break;
            default:
                text = "story/storyList";
                break;
        }
        return text;
    }

    public static int ReadSharedValueNu()
    {
        return NumberFormatter.GetDeviceCode();
    }

    /// <summary>
    /// Standard environment switch; the development trio gets the shortest of the three literals.
    /// </summary>
    public static string SelectBeginnerMissionKey()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "id";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "back_data";
                break;
            default:
                text = "mst_beginner_mission_detail_id";
                break;
        }
        return text;
    }

    /// <summary>
    /// The result ends with an underscore, so an appended suffix attaches directly; the first
    /// literal never reaches the caller.
    /// </summary>
    public static string GetItemThumbMiniPath()
    {
        string text = "＞";
        text = "item/mini/item_thum_mini_";
        return text;
    }

    public static int ReadSharedValueXi()
    {
        return NumberFormatter.GetDeviceCode();
    }

    /// <summary>
    /// A get-only property whose getter calls GetDeviceCode on each read, so no value is stored
    /// between reads.
    /// </summary>
    public static int SharedValue
    {
        get
        {
            return NumberFormatter.GetDeviceCode();
        }
    }

    public static int ReadSharedValueOmicron()
    {
        return NumberFormatter.GetDeviceCode();
    }

    /// <summary>
    /// The Release and InReview branch returns a full address; the other two branches return
    /// shorter, relative-looking strings.
    /// </summary>
    public static string SelectBitemarkPath()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "bitemark/userUpdate";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "https://appreview-cdn.example";
                break;
            default:
                text = "deckData";
                break;
        }
        return text;
    }

    /// <summary>
    /// Returns the second literal, the first being replaced before return.
    /// </summary>
    public static string GetPopupCharaFilterKey()
    {
        string text = "PopupCharaFilter";
        text = "userID";
        return text;
    }

    /// <summary>
    /// Same three-way environment grouping as the other Select helpers.
    /// </summary>
    public static string SelectAdvRewardPath()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "eventRaid/ranking";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "count";
                break;
            default:
                text = "PopupADVReward";
                break;
        }
        return text;
    }

    /// <summary>
    /// Development gets one literal, Release and InReview another, any other value a third.
    /// </summary>
    public static string SelectUnionIdKey()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "mst_union_id";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "common_conf";
                break;
            default:
                text = "common_ok";
                break;
        }
        return text;
    }

    public static int ReadSharedValuePi()
    {
        return NumberFormatter.GetDeviceCode();
    }

    /// <summary>
    /// Results differ in length by environment: a single character in the development trio and in
    /// the default branch, a longer literal for Release and InReview.
    /// </summary>
    public static string SelectSeparator()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "]";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "mstCardID";
                break;
            default:
                text = ",";
                break;
        }
        return text;
    }

    /// <summary>
    /// Only the last assignment is returned.
    /// </summary>
    public static string GetCharaFormKey()
    {
        string text = "gacha_union_change_popup_title";
        text = "chara_form";
        return text;
    }

    /// <summary>
    /// Returns the literal from the second assignment.
    /// </summary>
    public static string GetTypeKey()
    {
        string text = "menu_text";
        text = "type";
        return text;
    }

    /// <summary>
    /// The default branch returns a slash-separated prefab-style path, unlike the other two
    /// branches.
    /// </summary>
    public static string SelectTargetTeamKey()
    {
        string text = string.Empty;
        switch (UserSession.CurrentEnvironment)
        {
            case ServerEnvironment.Develop:
            case ServerEnvironment.Staging:
            case ServerEnvironment.Dev_Stg:
                text = "targetTeam";
                break;
            case ServerEnvironment.Release:
            case ServerEnvironment.InReview:
                text = "No Unit Type";
                break;
            default:
                text = "MenuPrefabs/TroopItem";
                break;
        }
        return text;
    }

    public static int ReadSharedValueRho()
    {
        return NumberFormatter.GetDeviceCode();
    }

    public static int ReadSharedValueSigma()
    {
        return NumberFormatter.GetDeviceCode();
    }

    /// <summary>
    /// Like the other ReadSharedValue methods, this re-invokes GetDeviceCode on every call.
    /// </summary>
    public static int ReadSharedValueTau()
    {
        return NumberFormatter.GetDeviceCode();
    }
}
