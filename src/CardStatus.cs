/*
 * Drives a card detail menu. Init reads the navigation parameters and gets the card data either
 * straight from the hash or from a "card/cardDetail" request, then starts the display coroutine
 * with a callback that fades the screen in. The button handlers move the card through the NORMAL,
 * ZOOM and ZOOM_DECO zoom states, with m_IsAnim blocking overlapping transitions. They also send
 * lock and album-release requests, switch the card view between its pre- and post-evolution ids,
 * and navigate to the card story or back to m_BackMenu. Leaving the menu destroys the card
 * instance and its zoom overlay objects unless CardInfoDelete has already run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CardStatus : BaseMenu
{
    //**********************-定数-**********************
    ///カードの詳細(中)スキル名の位置
    private static readonly Vector3 SKILL_OBJ_POS = new Vector3(-60.0f, 22.0f, 0.0f);

    ///カードの詳細(中)カード情報の位置
    private static readonly Vector3 CARDINFO_OBJ_POS = new Vector3(-391.0f, -9.7f);

    ///カードの詳細(中)カード情報のスケール
    private static readonly Vector3 CARDINFO_OBJ_SCALE = new Vector3(0.54f, 0.54f, 1f);

    ///カードの詳細(中)カード情報の変化後のスケール
    private static readonly Vector3 CARDINFO_OBJ_CHANGED_SCALE = new Vector3(0f, 0f, 90f);

    ///カードの詳細(中)カードLockiconの位置
    private static readonly Vector3 CARDINFO_LOCK_ICON_OBJ_POS = new Vector3(-198f, 245f);

    //**********************-インスペクタ-**********************
    [SerializeField]
    private Text m_LevelLbl;	//レベル

    [SerializeField]
    private Text m_LimitBreakLbl;	//限界突破

    [SerializeField]
    private Text m_LimitBreakMaxLbl;	//限界突破

    [SerializeField]
    private TestGauge m_ExpGauge;	//経験値ゲージ

    [SerializeField]
    private Text m_ExpGaugeValueLbl;	//経験値ゲージの数値

    [SerializeField]
    private Text m_HpLbl;	//HP

    [SerializeField]
    private Text m_AtkLbl;	//ATK

    [SerializeField]
    private Text m_DeffenceLbl;	//DEF

    [SerializeField]
    private Text m_SpeedLbl;	//SPD

    //スキル
    [SerializeField]
    private Text m_SkillNameLbl;

    [SerializeField]
    private Text m_SkillContentLbl;

    [SerializeField]
    private Text m_SpecialSkillContentLbl;

    [SerializeField]
    private GameObject m_SkillObj;

    [SerializeField]
    private GameObject m_SpecialSkillObj;

    //マップ
    [SerializeField]
    private Text[] m_PersonalmapNameLbls;	//マップ名

    [SerializeField]
    private Text m_PersonalMapValLbl;	//マップ値

    [SerializeField]
    private DeformationalImage m_PersonalMap;	//マップの画像

    [SerializeField]
    private GameObject m_PrefabCardInfo;	//カード情報Prefab

    [SerializeField]
    private Image m_CardLockImg;	//カードImage

    [SerializeField]
    private Text m_EvolutionChangeLbl;	//進化変化のテキスト

    [SerializeField]
    private GameObject m_EvolutionChangeBtn;	//進化変化ボタン

    [SerializeField]
    private GameObject m_PrefabCardLockIcon;

    [SerializeField]
    private GameObject m_PrefabCardZoomTapGuard;

    [SerializeField]
    private GameObject m_PrefabZoomSideBar;

    [SerializeField]
    private GameObject m_PrefabZoomCover;

    [SerializeField]
    private GameObject m_CardBgBrown;

    [SerializeField]
    private GameObject m_CardBgPink;

    [SerializeField]
    private UnityUIAtlas m_StoryAtlas;	//ストーリーAtlas(進行ボタンの画像用)

    private CardInfo m_CardInfo;
    private GameObject m_CardLockIcon;
    private UtilObjectMove m_CardObjectMove;
    private GameObject m_CardZoomTapGuard;
    private GameObject m_CardZoomSideBar;
    private GameObject m_CardZoomCover;

    [SerializeField]
    private SwitchObject m_LockOrRemoveSwitch;

    [SerializeField]
    private SwitchObject m_StatusDispSwitch;

    [SerializeField]
    private GameObject m_CardStoryButton;

    /// <summary>
    /// Set from the hash's targetUserId only when Init requests another player's card from the
    /// server.
    /// </summary>
    private uint m_TargetUserId;		// 他のプレイヤーのユーザーID

    //**********************-定数-**********************
    private const string CARD_LOCK_IMG_FORMAT = "cai_icon_key";
    /// <summary>
    /// Appended to CARD_LOCK_IMG_FORMAT for the locked sprite, so locked shows "cai_icon_key_lock"
    /// and unlocked shows "cai_icon_key" from m_StoryAtlas.
    /// </summary>
    private const string CARD_LOCK_IMG_ON_FORMAT = "_lock";
    private const float ROTATE_MOVE_SPEED = 0.2f;

    /// <summary>
    /// OnCardZoom moves this from NORMAL to ZOOM when its animation ends; OnZoomChangeState moves
    /// it from ZOOM to ZOOM_DECO at once, and from ZOOM_DECO back to NORMAL after the return
    /// animation.
    /// </summary>
    private CardStatus.CardZoomMode m_ZoomCardState;
    private SceneId m_BackMenu;
    private bool m_IsCardLock;
    private bool m_IsCardEvolution;
    private uint m_BeforeEvolvedCardId;
    private uint m_AfterEvolvedCardId;
    private bool m_IsAlbam;
    /// <summary>
    /// True while a zoom transition runs. The completion callbacks clear it, and so does the
    /// instant ZOOM to ZOOM_DECO step.
    /// </summary>
    private bool m_IsAnim;
    private uint m_MstCardId;	//選択されているカードのマスタID
    private System.Collections.Generic.Dictionary<string, object> m_BackDataHash;
    /// <summary>
    /// Starts false, so OnCardLock ignores taps until CardLockSet has run. OnCardLock clears it
    /// before each request, so repeated taps are ignored until a successful response arrives.
    /// </summary>
    private bool m_isLockDone;	//ロックの状態が変更されたか

    //アルバム
    private bool m_IsCardDelete;                                    //カードが解放されたか(開いた時点で=>アルバムでカード解放)
    private bool m_HaveEvolutionFlg;                                //自身が保持しているか
    //**********************-関数-**********************

    //スキル説明の文章が変わったら位置調整
    private const int SKILL_OBJ_CHANGED_POS = 30;
    private const int SKILL_OBJ_SECOND_LINE_CHANGED_POS = 35;

    //レベル表示用フォーマット
    private const string LEVEL_FORMAT = "{0}/<size=24>{1}</size>";
    //限界突破表示用フォーマット
    private const string LIMIT_BREAK_FORMAT = "{0}/";
    //経験値表示用フォーマット
    private const string EXP_FORMAT = "{0} / {1}";
    //ハイフンフォーマット
    private const string HYPHN_FORMAT = "-";
    //パーセント表示用フォーマット
    private const string PERCENT_FORMAT = "{0}%";

    /// <summary>
    /// Kept across Init calls. On a return with back_cardStatusFlg 1, this stored instance is shown
    /// again instead of anything from the hash.
    /// </summary>
    private CardData3 m_CardParam;    //(受信用)

    public override void Init( Dictionary<string,object> hash)
    {
        base.Init( hash);
        m_IsCardDelete = false;
        CommonUIInitialize();
        m_ZoomCardState = CardStatus.CardZoomMode.NORMAL;
        m_IsAnim = false;

        // When back_cardStatusFlg is 1, the hash's other keys are ignored and the stored
        // navigation fields are reused. If m_CardParam is null, no coroutine or fade-in starts.
        // The cast requires the value to be a boxed int, or it throws InvalidCastException.
        if (hash.ContainsKey("back_cardStatusFlg") && ((int)hash["back_cardStatusFlg"]) == 1){
            // 進化後カード詳細から戻る場合
            if (m_CardParam != null){
                StartCoroutine(Init(m_CardParam,
                    () =>
                    {
                        ScreenManager.FadeIn
                        (() =>
                            {
                                ScreenManager.FadeEnabled = false;
                            }
                        );
                    }
                ));
            }
        }else{
            // Defaults to SceneId 0 when back_menu is absent. OnBack navigates to this scene.
            m_BackMenu = (SceneId)ParamReader.GetValue( hash, "back_menu", 0);
            // Always a fresh dictionary unless backData replaces it, so OnBack forwards an empty
            // one when none was passed in.
            m_BackDataHash = new Dictionary<string, object>();

            if (hash.ContainsKey("backData")){
                m_BackDataHash = (Dictionary<string, object>)hash["backData"];
            }

            m_MstCardId = ParamReader.GetValue<uint>( hash, "mstCardId", 0);
            // IsOn is true only when albumFlag equals 1, while m_IsAlbam below is true
            // whenever the key exists, whatever its value.
            m_LockOrRemoveSwitch.IsOn = ParamReader.GetValue( hash, "albumFlag", 0) == 1;
            m_IsAlbam = hash.ContainsKey( "albumFlag");
            m_HaveEvolutionFlg = ParamReader.GetValue( hash, "haveEvolutionFlg", (bool)false);

            // cardParam takes priority over the targetUserId request. A CardId of 0 keeps the
            // mstCardId read from the hash.
            if (hash.ContainsKey("cardParam")){
                m_CardParam = (CardData3)hash["cardParam"];
                if (m_CardParam.CardId != 0){
                    m_MstCardId = m_CardParam.CardId;
                }
                StartCoroutine(Init(m_CardParam,
                    () =>
                    {
                        ScreenManager.FadeIn
                            (() =>
                            {
                                ScreenManager.FadeEnabled = false;
                            }
                            );
                    }
                ));
            }else if (hash.ContainsKey("mstCardId") && hash.ContainsKey("targetUserId")){
                // 他のプレイヤーのカードを参照する場合

                Hashtable postData = new Hashtable();
                postData["userID"] = UserSession.CurrentSession;
                // These direct casts need the values boxed as uint; an int would throw
                // InvalidCastException.
                postData["targetUserID"] = (uint)hash["targetUserId"];
                postData["mstCardID"] = (uint)hash["mstCardId"];
                m_TargetUserId = (uint)hash["targetUserId"];
                
                // On success, GetCardStatusSuccess builds a CardData3 from the response's
                // "cardData" entry. The failure callback finishes without doing anything.
                Api.Request("card/cardDetail", postData, GetCardStatusSuccess, GetCardStatusFaild, true);
            }
        }
    }

    private void GetCardStatusSuccess( object result){
        if(result != null)
        {
            SettingsReader dataObj = new SettingsReader(result);
            if(dataObj != null)
            {
                //Step1 : カード情報
                m_CardParam = new CardData3( dataObj.ReadValue<object>( "cardData"));
                if( m_CardParam != null){
                    StartCoroutine( Init( m_CardParam,
                        ()=>{
                            ScreenManager.FadeIn( () => {
                                ScreenManager.FadeEnabled = false;
                            });
                        }
                    ));
                }
            }
        }
    }

    //Api取得失敗
    private IEnumerator GetCardStatusFaild(){
        yield break;
    }

    /// <summary>
    /// ボタンShow
    /// </summary>
    public void OnCardZoom()
    {
        // The early return needs both a non-NORMAL state and a running animation. The transition
        // below starts only from NORMAL.
        if (m_ZoomCardState != CardZoomMode.NORMAL && m_IsAnim == true)
        {
            return;
        }

        m_IsAnim = true;

        SoundManager.PlaySE(1, false);
        // The tap guard stays active for the whole zoom and is hidden in OnZoomChangeState's
        // return callback.
        m_CardZoomTapGuard.SetActive(true);

        //Lock状態表示切り替えてから変更
        if (m_IsCardLock)
        {
            // Hidden only when locked, matching the restore in OnZoomChangeState.
            m_CardLockIcon.SetActive(false);
        }

        //該当カード背景のStretchParent無効
        m_CardBgPink.SetActive(false);
        m_CardBgBrown.SetActive(false);

        Vector3 nextPos = CARDINFO_OBJ_POS;
        Vector3 nextRotate = Vector3.zero;

        switch (m_ZoomCardState)
        {
            case CardZoomMode.NORMAL:
                {
                    m_CardObjectMove.ScaleRotateMoveObj(ROTATE_MOVE_SPEED, Vector3.one, CARDINFO_OBJ_CHANGED_SCALE, nextPos, nextRotate, () =>
                    {
                        // The state change and side bar wait for the animation to finish, so the
                        // next OnZoomChangeState sees ZOOM only after the card has arrived.
                        m_ZoomCardState = CardZoomMode.ZOOM;
                        m_IsAnim = false;
                        m_CardZoomSideBar.SetActive(true);
                    }
                    );
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Advances the zoom. From ZOOM it turns off the card decoration and shows the cover without
    /// animating. From ZOOM_DECO it restores the decoration, hides the overlays and animates the
    /// card back to CARDINFO_OBJ_SCALE.
    /// </summary>
    public void OnZoomChangeState()
    {
        if (m_IsAnim)
        {
            return;
        }

        m_IsAnim = true;

        Vector3 nextPos = Vector3.zero;
        Vector3 nextRotate = CARDINFO_OBJ_POS;

        switch (m_ZoomCardState)
        {
            case CardZoomMode.ZOOM:
                m_CardInfo.SetDecoration(false);
                m_CardZoomCover.SetActive(true);
                m_ZoomCardState = CardZoomMode.ZOOM_DECO;
                m_IsAnim = false;
                break;

            case CardZoomMode.ZOOM_DECO:
                {
                    m_CardInfo.SetDecoration(true);
                    m_CardZoomSideBar.SetActive(false);
                    m_CardZoomCover.SetActive(false);

                    m_CardObjectMove.ScaleRotateMoveObj(ROTATE_MOVE_SPEED, CARDINFO_OBJ_SCALE, Vector3.zero, nextPos, nextRotate, () =>
                    {
                        // The tap guard and backgrounds come back only once the card has returned,
                        // so input stays blocked during the animation.
                        m_CardZoomTapGuard.SetActive(false);

                        //どちらもカードから発生するので条件外
                        if (m_IsCardLock)
                        {
                            m_CardLockIcon.SetActive(true);
                        }

                        m_CardBgPink.SetActive(true);
                        m_CardBgBrown.SetActive(true);

                        m_ZoomCardState = CardZoomMode.NORMAL;
                        m_IsAnim = false;
                    }
                    );
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// カード施錠
    /// </summary>
    public void OnCardLock()
    {
        // A false flag covers both cases: no lock state has been received yet, or a lock request
        // is still pending.
        if (!m_isLockDone)
        {
            return;
        }

        m_isLockDone = false;
        SoundManager.PlaySE(2, false);
        // Asks for the opposite of the current lock state. The icon and m_IsCardLock change only
        // in CardLockSet, from the server's lock_flg.
        ApiCardLock( !m_IsCardLock);
    }

    /// <summary>
    /// 進化後カードの表示・非表示
    /// </summary>
    public void OnCardEvolvedChange()
    {
        SoundManager.PlaySE(8, false);
        // Each tap flips between the post-evolution and pre-evolution view, and
        // EvolvedChangeBtnSet records the new state.
        EvolvedChangeBtnSet( !m_IsCardEvolution);
    }

    /// <summary>
    /// アルバムから削除
    /// </summary>
    public void OnRemoveAlbum()
    {
        SoundManager.PlaySE(2, false);

        PopupManager.ShowTwoSelect(
            TextLocalizer.GetText(TextKeys.MCBBBMLMOPI, string.Empty),
            TextLocalizer.GetText(TextKeys.EALKLKADLJL, string.Empty),
            (bool yes, Action close) =>
            {
                if (yes)
                {
                    //アルバムから削除
                    ReqRemoveAlbum();
                }
                // The popup closes for either answer; only "yes" sends the release request.
                close.Invoke();
            });
    }

    private void ReqRemoveAlbum() {
        Hashtable postData = new Hashtable();
        postData["userID"] = UserSession.CurrentSession;
        postData["mstCardID"] = m_MstCardId;
        // The fade is enabled for the request and disabled in the success callback. No failure
        // callback is passed.
        ScreenManager.FadeEnabled = true;

        Api.Request("album/releaseAlbum", postData,
            (_) => {
                ScreenManager.FadeEnabled = false;
                AlbumRequester.DeleteCache();
                // Sets the switch to the state Init gives it when albumFlag isn't 1, after the
                // album cache has been cleared.
                m_LockOrRemoveSwitch.IsOn = false;
            },
            null);
    }

    /// <summary>
    /// カードストーリーに進む(Okだった場合)
    /// </summary>
    public void  OnMoveCardStory(){

        SoundManager.PlaySE(2, false);

        //遷移先に送るデータ
        Dictionary<string, object> hash = new Dictionary<string, object>();
        hash.Add("selected_card_id",    m_MstCardId);
        hash.Add("back_menu",           SceneId.CardStatus);
        // Init checks this key to reuse the stored m_CardParam when this menu is shown again.
        hash.Add("back_cardStatusFlg",  1);

        ScreenManager.FadeOut( () =>
            {
                GetComponent<CardStoryButton>().ShowSection(hash);
            }
        );

    }

    /// <summary>
    /// カードLockApi処理
    /// </summary>
    /// <param name="isLock">Switch.isActiveの設定</param>
    private void ApiCardLock(bool isLock)
    {
        Hashtable postData = new Hashtable();
        postData["userID"] = UserSession.CurrentSession;
        postData["mstCardID"] = m_MstCardId;

        // The request carries only the user and card ids, and ApiCardLockSuccess takes the
        // resulting state from the response.
        Api.Request("card/cardLock", postData, ApiCardLockSuccess, ApiCardLockFaild, true);
    }

    /// <summary>
    /// ApiCardLock成功
    /// </summary>
    /// <param name="result">Api結果</param>
    private void ApiCardLockSuccess(object result)
    {
        if (result != null){
            SettingsReader data = new SettingsReader(result);
            if (data != null){
                // A lock_flg of 1 means locked; any other value means unlocked.
                CardLockSet( data.ReadValue<int>("lock_flg") == 1 ? true : false);
            }
        }
    }

    /// <summary>
    /// ApiCardLock失敗
    /// </summary>
    /// <returns>IEnumerator</returns>
    private IEnumerator ApiCardLockFaild()
    {
        yield break;
    }

    /// <summary>
    /// カード施錠設定
    /// </summary>
    /// <param name="isLock">設定する施錠状態</param>
    private void CardLockSet(bool isLock)
    {
        // Returns before m_isLockDone is set, so while the icon is missing OnCardLock keeps
        // ignoring taps.
        if (m_CardLockIcon == null)
        {
            return;
        }
        if (isLock)
        {
            ImageExtensions.SetSprite( m_CardLockImg, m_StoryAtlas.GetSprite(CARD_LOCK_IMG_FORMAT + CARD_LOCK_IMG_ON_FORMAT), false);
        }
        else
        {
            ImageExtensions.SetSprite( m_CardLockImg, m_StoryAtlas.GetSprite(CARD_LOCK_IMG_FORMAT), false);
        }

        m_CardLockIcon.SetActive( isLock);
        m_IsCardLock = isLock;
        m_isLockDone = true;
    }

    /// <summary>
    /// 進化変化ボタン設定
    /// </summary>
    /// <param name="isEvolved">進化後カードへの変更かどうか</param>
    private void EvolvedChangeBtnSet(bool isEvolved)
    {
        if (isEvolved)
        {
            m_EvolutionChangeLbl.text = TextLocalizer.GetText(TextKeys.ADHCEMJDFOE, string.Empty);
            // An id of 0 leaves the card view as it is, while the label text and m_IsCardEvolution
            // still change.
            if (m_AfterEvolvedCardId != 0)
            {
                m_CardInfo.Init( m_AfterEvolvedCardId, 2);
            }
        }
        else
        {
            m_EvolutionChangeLbl.text = TextLocalizer.GetText(TextKeys.PAEBHLPOMKD, string.Empty);
            if (m_BeforeEvolvedCardId != 0)
            {
                //本体
                m_CardInfo.Init( m_BeforeEvolvedCardId, 0);
            }
        }

        m_IsCardEvolution = isEvolved;
        // Runs after every switch, whether or not the card view was reinitialized.
        m_CardInfo.ButtonComponentSet( true);
    }

    /// <summary>
    //BackButton処理
    /// </summary>
    protected override void OnBack()
    {
        base.OnBack();

        //遷移先に送るデータ
        Dictionary<string,object>   hash = new Dictionary<string,object>();
        // backData is added only when not null. Init always assigns m_BackDataHash, so it is null
        // only if Init never ran.
        hash.Add("cardStatus",  1);
        if( m_BackDataHash  != null){
            hash.Add("backData",    m_BackDataHash);
        }

        ScreenManager.FadeEnabled = true;

        ScreenManager.FadeOut(
            ()=>{
                // Needs a CardStatusBackButton component on the same GameObject; GetComponent
                // returns null otherwise.
                GetComponent<CardStatusBackButton>().ShowSection( m_BackMenu, hash);
            }
        );
    }

    public void onStoneShop(){
    }

    /// <summary>
    /// Card削除
    /// </summary>
    private void CardInfoDelete(){
        // Unity's overloaded null check also treats destroyed objects as null, so each object is
        // destroyed at most once here. The objects go immediately rather than at the end of the
        // frame.
        if (m_CardInfo != null){
            DestroyImmediate(m_CardInfo.gameObject);
        }
        if (m_CardLockIcon != null){
            DestroyImmediate(m_CardLockIcon);
        }
        if (m_CardZoomTapGuard != null){
            DestroyImmediate(m_CardZoomTapGuard);
        }
        if (m_CardZoomSideBar != null){
            DestroyImmediate(m_CardZoomSideBar);
        }
        if (m_CardZoomCover != null){
            DestroyImmediate(m_CardZoomCover);
        }
        m_IsCardDelete = true;
    }

    public override void OnExit()
    {
        base.OnExit();

        // Skipped when CardInfoDelete has already run during this visit.
        if( !m_IsCardDelete){
            CardInfoDelete();
        }

        CommonUI.ShowFooter();
    }

    private void CommonUIInitialize()
    {
        // The footer hidden here is shown again in OnExit.
        CommonUI.ShowTitle(CommonUI.TitleKind.Other, TextLocalizer.GetText(TextKeys.CHEHGHLNCAH, string.Empty));
        CommonUI.HideFooter();
        CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
    }
}
