/*
 * Shows a confirmation screen before a player-versus-player battle and then starts it. Init reads
 * the player, the opponent and the match id from the hash, builds one content panel per side from
 * a shared prefab, and fades in. The start button runs GoBattle, which sends those values to the
 * "pvp/generator" API. OnPvpDataResponse then fades out and loads the battle scene with the
 * response. Back returns to the selection menu and the other button goes to the main menu, each
 * after a fade-out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof (CanvasGroup))]
public class MenuPvPBattleConfirm : BaseMenu
{
    [HeaderAttribute("確認画面ルート")]
    [SerializeField]
    private Transform m_ConfirmRoot;
    private const string TXT_KEY_TITLE = "pvpmenu_title";
    [SerializeField]
    [HeaderAttribute("メニューボタン")]
    private MenuButtonGroup m_MenuButtonGroup;
    [SerializeField]
    [HeaderAttribute("--開始ボタン(テキスト)")]
    private Text m_BtnStartTxt;
    private const string TXT_KEY_BTN_START = "pvpmenu_btn_start";
    /// <summary>
    /// Set only in Init and read by GoBattle and OnPvpDataResponse to fill the request and the
    /// scene arguments.
    /// </summary>
    private BattleParticipant m_UserData;
    private BattleParticipant m_EnemyData;
    [HeaderAttribute("プレイヤー確認情報")]
    [SerializeField]
    private Transform m_TrnsConfirmPlayer;
    [SerializeField]
    [HeaderAttribute("対戦相手確認情報")]
    private Transform m_TrnsConfirmEnemy;
    [SerializeField]
    [HeaderAttribute("パーツ配置プレハブ")]
    private PvPConfirmContent m_ContentParts;
    /// <summary>
    /// Effect objects handed to the player's content panel; m_EfectE plays the same role for the
    /// opponent's panel.
    /// </summary>
    [HeaderAttribute("エフェクト(プレイヤー)")]
    [SerializeField]
    private GameObject[] m_EfectP;
    [SerializeField]
    [HeaderAttribute("ドラムエフェクト(対戦相手)")]
    private GameObject[] m_EfectE;
    private PvPConfirmContent m_ContentP;
    private PvPConfirmContent m_ContentE;
    /// <summary>
    /// Match id taken from the hash and sent as "mstPvpID".
    /// </summary>
    private uint m_MstPvPID;
    /// <summary>
    /// Parameter keys of the generator request built in GoBattle.
    /// </summary>
    private const string HASH_USERID = "userID";
    private const string HASH_DECKID = "deckID";
    private const string HASH_ENEMYUSERID = "enemyUserID";
    private const string HASH_MSTPVPID = "mstPvpID";
    private const string HASH_MSTCARDID = "mstCardID";
    private const string API_REQ_GENERATOR = "pvp/generator";
    /// <summary>
    /// Keys of the dictionary passed to the battle scene.
    /// </summary>
    private const string DIC_KEY_PVPBATTLEDATA = "pvpBattleData";
    private const string DIC_KEY_ENEMYUSERID = "enemyUserID";

    private void Start()
    {
        // Button-group clicks go to OnClick, where index 0 starts the battle and index 1 returns
        // to the main menu.
        this.m_MenuButtonGroup.onClickEvent += new Action<int>(this.OnClick);
        this.m_BtnStartTxt.text = TextLocalizer.GetText("pvpmenu_btn_start", string.Empty);
    }

    /// <summary>
    /// Moves trns under parent and copies the local position and scale of the anchor transform, but
    /// not its rotation. The third parameter hides the component's own transform property inside
    /// this method.
    /// </summary>
    public void InitTransform(Transform trns, Transform parent, Transform transform)
    {
        trns.SetParent(parent);
        // Assigned after SetParent, so the anchor's local values win wherever trns sat in world
        // space.
        trns.localPosition = transform.localPosition;
        trns.localScale = transform.localScale;
    }

    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);
        this.CommonInit();
        // When "cardStatus" is present, no panels are built and the user, enemy and id fields are
        // not read from the hash. Only the common UI setup and the fade-in run.
        if (!hash.ContainsKey("cardStatus"))
        {
            this.m_UserData = (BattleParticipant) hash[MenuPvPBattleSelect.DataKey.eUserData.ToString()];
            this.m_EnemyData = (BattleParticipant) hash[MenuPvPBattleSelect.DataKey.eEnemyData.ToString()];
            // Unboxing cast: the stored value must be a boxed uint, or this throws.
            this.m_MstPvPID = (uint) hash[MenuPvPBattleSelect.DataKey.eMstIdData.ToString()];
            // Created under this object, then reparented to m_ConfirmRoot by InitTransform.
            this.m_ContentP = UnityEngine.Object.Instantiate<PvPConfirmContent>(this.m_ContentParts, this.transform, false);
            this.InitTransform(this.m_ContentP.transform, this.m_ConfirmRoot, this.m_TrnsConfirmPlayer);
            this.m_ContentP.Init(this.m_UserData, MenuPvPBattleConfirm.PlayerSide.Player, this.m_EfectP);
            this.m_ContentE = UnityEngine.Object.Instantiate<PvPConfirmContent>(this.m_ContentParts, this.transform, false);
            this.InitTransform(this.m_ContentE.transform, this.m_ConfirmRoot, this.m_TrnsConfirmEnemy);
            this.m_ContentE.Init(this.m_EnemyData, MenuPvPBattleConfirm.PlayerSide.Enemy, this.m_EfectE);
        }
        // Fading is switched off once the fade-in finishes, and each exit path switches it back on
        // before its fade-out.
        ScreenManager.FadeIn((Action) (() => ScreenManager.FadeEnabled = false));
    }

    private void CommonInit()
    {
        CommonUI.Show(CommonUI.MenuKind.PvPConfirm);
        CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
        CommonUI.ShowTitle(CommonUI.TitleKind.Battle, TextLocalizer.GetText("pvpmenu_title", string.Empty));
        CommonUI.HideFooter();
        CommonUI.ShowHome();
    }

    protected override void OnBack()
    {
        base.OnBack();
        ScreenManager.FadeEnabled = true;
        ScreenManager.FadeOut((Action) (() => UnitySceneManager.LoadMenu(SceneId.MenuPvPBattleSelect, (Dictionary<string, object>) null, true)));
    }

    private void OnClick(int index)
    {
        // Indexes other than 0 and 1 do nothing.
        switch (index)
        {
            case 0:
                ScreenManager.FadeEnabled = true;
                this.StartCoroutine(this.GoBattle());
                SoundManager.PlaySE(2u, false);
                break;
            case 1:
                SoundManager.PlaySE(1u, false);
                ScreenManager.FadeEnabled = true;
                ScreenManager.FadeOut((Action) (() => UnitySceneManager.LoadMenu(SceneId.MainMenu, (Dictionary<string, object>) null, true)));
                break;
        }
    }

    private IEnumerator GoBattle()
    {
        SoundManager.PlaySE(2u, false);
        // Waits one frame before building the request.
        yield return null;
        Hashtable param = new Hashtable();
        param[HASH_USERID] = UserSession.CurrentSession;
        // The deck id is sent one-based, so Flag 0 becomes deckID 1.
        param[HASH_DECKID] = this.m_UserData.Flag + 1U;
        param[HASH_ENEMYUSERID] = this.m_EnemyData.Id;
        param[HASH_MSTPVPID] = this.m_MstPvPID;
        // Adds one key per slot, from "mstCardID1" to "mstCardID" followed by N, where N is
        // GameConfig.MaxAttemptCount. CardIds needs at least N entries; with N = 3, CardIds[0..2]
        // fill mstCardID1..3.
        for (int index = 0; index < GameConfig.MaxAttemptCount; ++index)
            param[HASH_MSTCARDID + (index + 1).ToString()] = this.m_UserData.Deck.CardIds[index];
        // No retry coroutine is passed, and the response is handled by OnPvpDataResponse.
        Api.Request(API_REQ_GENERATOR, param, new Action<object>(this.OnPvpDataResponse), (Func<IEnumerator>) null, true);
    }

    private void OnPvpDataResponse(object response)
    {
        Dictionary<string, object> arguments = new Dictionary<string, object>();
        arguments.Add(DIC_KEY_PVPBATTLEDATA, response);
        arguments.Add(DIC_KEY_ENEMYUSERID, this.m_EnemyData.Id);
        ScreenManager.FadeOut((Action) (() =>
        {
            // The common UI is hidden only after the fade-out completes, just before the battle
            // scene loads.
            CommonUI.Hide();
            UnitySceneManager.LoadScene(SceneName.Battle, arguments, true);
        }));
    }

    private enum ConfirmPart
    {
        eEffCircle,
        eCardGroup,
        eWindow,
        eConfirm,
    }

    /// <summary>
    /// Tells each content panel which side it shows.
    /// </summary>
    public enum PlayerSide
    {
        Player,
        Enemy,
    }
}
