/*
 * Builds the whole status view of one card in one coroutine step. It creates the card info prefab,
 * the lock icon and the hidden zoom objects under this menu, then fills the level, experience,
 * stat and skill labels from cardParam. The skill and boss map sections are laid out from what the
 * card holds, and the personal map icon follows the rewards whose map the card's level reaches.
 * The routine never yields a frame, so endCallback runs before the first MoveNext returns false;
 * it stops without calling endCallback when the zoom cover has no UtilObjectMove.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

// Left out of the build (see Game.csproj): InitSetCardStatusCoroutine, moved out of CardStatus.cs. It repeats
// the card status set-up that InitSetCardStatus (CardStatus.InitSetCardStatus.cs) and InitMenu (CardStatus.InitMenu.cs) do, written
// against a card model that exists nowhere (CardData3.MMKHBILDJIO, FGDIBFPDNHF, FAAKBDEFJBC ..., CGFONALGLOI,
// ALBDPODJFMK, ABHCGCGFCBI); nothing calls it.
public partial class CardStatus : BaseMenu
{
    private IEnumerator InitSetCardStatusCoroutine( CardData3 cardParam, System.Action endCallback = null){
        
        //Lock状態はAlbam画面以外はIsActiveでいじらず引数でもらった情報で即変更

        //カード情報Prefabの生成(等倍)
        GameObject cardInfoObj = (GameObject)Util.CreatePrefab( m_PrefabCardInfo, this.gameObject);
        cardInfoObj.transform.localPosition = CARDINFO_OBJ_POS;
        // The card info is shown at twice CARDINFO_OBJ_SCALE on every axis.
        cardInfoObj.transform.localScale = new Vector3( CARDINFO_OBJ_SCALE.x * 2, CARDINFO_OBJ_SCALE.y * 2, CARDINFO_OBJ_SCALE.z * 2);
        m_CardInfo = cardInfoObj.GetComponent<CardInfo>();
        m_CardInfo.Init( cardParam.CardId);

        //カード所持可能数が6体以下の場合カードのLock設定ボタンを削除
        if ( CGFONALGLOI.EEBBJIBONCE < CGFONALGLOI.IJCGAOCNFHI.HGFAGLJMLOM() ) {
            m_CardInfo.AddCardLockBtnEvent();
        }

        //Lock状態
        m_CardLockIcon = (GameObject)Util.CreatePrefab( m_PrefabCardLockIcon, m_CardInfo.gameObject);
        m_CardLockIcon.transform.localPosition = CARDINFO_OBJ_POS + CARDINFO_LOCK_ICON_OBJ_POS;

        //カードLockボタン変更
        m_IsCardLock = (cardParam.EHFJKAAMEDH == 1) ? true : false;
        // The lock flag is true only when EHFJKAAMEDH equals 1; 0, 2 or any other value shows the
        // card unlocked.
        CardLockSet( m_IsCardLock);


        //進化前カードであるかのチェック
        m_BeforeEvolvedCardId = cardParam.FAAKBDEFJBC.EMEEAGCDGCH;
        m_AfterEvolvedCardId = cardParam.FAAKBDEFJBC.NCNPNFMOJPF;
        m_IsCardEvolution = false;
        // All four checks must hold: m_HaveEvolutionFlg set, FBNJNLHABFI equal to 1, and
        // EMEEAGCDGCH nonzero and different from APIBBMNFNDC. Then the card info is initialized a
        // second time with EMEEAGCDGCH, replacing the card set at the top.
        if ( m_HaveEvolutionFlg
            && cardParam.FAAKBDEFJBC.FBNJNLHABFI == 1
            && cardParam.FAAKBDEFJBC.EMEEAGCDGCH != 0
            && cardParam.FAAKBDEFJBC.EMEEAGCDGCH != cardParam.IHAOKPJLAGE.APIBBMNFNDC)
        {
            //進化前カードである
            m_CardInfo.ButtonComponentSet(true);
            m_CardInfo.Init( cardParam.FAAKBDEFJBC.EMEEAGCDGCH);
            EvolvedChangeBtnSet( false);
        }
        else
        {
            //進化前カードではない
            m_CardInfo.ButtonComponentSet( false);
            EvolvedChangeBtnSet( true);
        }

        //ボタンイベント追加
        if ( m_IsAlbam && !m_CardInfo.IsButtonEvent){
            // This only ever turns the button event on: in the album it ends true, elsewhere it
            // keeps whatever value it had.
            m_CardInfo.IsButtonEvent = m_IsAlbam;   //ロックボタンが無いときは設定
                                                    //カードを解放した場合にも設定
        }

        //Zoom表示用カード追加(小さいカード)
        m_CardZoomTapGuard = (GameObject)Util.CreatePrefab(m_PrefabCardZoomTapGuard, transform);
        // The three zoom objects are children of this menu, not of the card info, and start
        // hidden.
        m_CardZoomTapGuard.SetActive(false);

        m_CardZoomSideBar = (GameObject)Util.CreatePrefab(m_PrefabZoomSideBar, transform);
        m_CardZoomSideBar.SetActive(false);

        m_CardZoomCover = (GameObject)Util.CreatePrefab(m_PrefabZoomCover, transform);
        m_CardZoomCover.SetActive(false);

        m_CardObjectMove = m_CardZoomCover.GetComponentInChildren< UtilObjectMove>();
        m_CardObjectMove.m_Obj = cardInfoObj;

        if (m_CardObjectMove == null){
            Debug.LogError(" CardSelectCardChange : m_CardObjectMove is null");
            yield break;
        }
        
        //Status
        m_LevelLbl.text = string.Format(LEVEL_FORMAT, cardParam.MMKHBILDJIO.BDAEFJDCFHO, cardParam.MMKHBILDJIO.MDIMKLCCNAF);
        m_LimitBreakLbl.text = string.Format(LIMIT_BREAK_FORMAT, cardParam.MMKHBILDJIO.DHDMEJCGMPG);
        m_LimitBreakMaxLbl.text = string.Format(LIMIT_BREAK_FORMAT, cardParam.MMKHBILDJIO.PMLLJLAGPMK);
        m_ExpGauge.SetValue((int)( cardParam.MMKHBILDJIO.EJBKPIIGPIP / cardParam.MMKHBILDJIO.PCNKLLINABL * 100));

        m_ExpGaugeValueLbl.text = string.Format(EXP_FORMAT, cardParam.MMKHBILDJIO.EJBKPIIGPIP, cardParam.MMKHBILDJIO.PCNKLLINABL);
        m_HpLbl.text = cardParam.DOGGBCBHBNJ.AHOLNMBDPHN.ToString();
        m_AtkLbl.text = cardParam.DOGGBCBHBNJ.LDAPIEGOBAE.ToString();
        m_DeffenceLbl.text = cardParam.DOGGBCBHBNJ.GJCLMJFJPIJ.ToString();
        m_SpeedLbl.text = cardParam.DOGGBCBHBNJ.CBJGDEBGLFC.ToString();
        m_SkillNameLbl.text = cardParam.PGBIKKHCEOC.PJELDNLIPID;
        m_SkillContentLbl.text = cardParam.PGBIKKHCEOC.OGDOEMPGCLC;
        m_SpecialSkillContentLbl.text = cardParam.LIBKMLJDOKK.BMGAMDDPEOF;

        //スキル
        if (string.IsNullOrEmpty(m_SpecialSkillContentLbl.text)){
            // With no special skill text, the skill block moves up to SKILL_OBJ_CHANGED_POS and
            // the special skill block is hidden.
            Vector3 pos = m_SkillObj.transform.localPosition;
            pos.y = SKILL_OBJ_CHANGED_POS;
            m_SkillObj.transform.localPosition = pos;
            m_SpecialSkillObj.SetActive( false);
        }else if(32 < m_SpecialSkillContentLbl.text.Length){
            // Text longer than 32 characters only moves the skill block to
            // SKILL_OBJ_SECOND_LINE_CHANGED_POS and leaves the special block's visibility as it
            // was.
            Vector3 pos = m_SkillObj.transform.localPosition;
            pos.y = SKILL_OBJ_SECOND_LINE_CHANGED_POS;
            m_SkillObj.transform.localPosition = pos;
        }else{
            m_SkillObj.transform.localPosition = SKILL_OBJ_POS;
            m_SpecialSkillObj.SetActive(true);
        }

        // count advances once per boss map entry read and i once per label filled. An empty entry
        // undoes the step of i so that its label is reused. For example, with entries [] and ["5",
        // A, B] and card level 7, label 0 gets "A B" and count ends at 2.
        int count = 0;
        for (int i = 0; i < m_PersonalmapNameLbls.Length; i++, count++)
        {
            if (cardParam.FGDIBFPDNHF.bossMap.Length <= count){
                break;
            }
            string[] bossMapArr = cardParam.FGDIBFPDNHF.bossMap[count];
            if ( bossMapArr.Length <= 0){
                --i;
                continue;
            }
            int val;
            if ( !int.TryParse(bossMapArr[0], out val)){
                Debug.LogError(" CardSelectCardChange : bossMapLevel is string");
                m_PersonalmapNameLbls[i].text = HYPHN_FORMAT;
                continue;
            }
            int bossMapLevel = val;
            // Entry 0 is the level the card needs; entries 1 and 2 are joined with a space for the
            // label.
            if (cardParam.MMKHBILDJIO.BDAEFJDCFHO >= bossMapLevel)
            {
                m_PersonalmapNameLbls[i].text = bossMapArr[1].ToString() + " " + bossMapArr[2].ToString();
            }
            else
            {
                m_PersonalmapNameLbls[i].text = HYPHN_FORMAT;
            }
        }

        // The icon is first made from reward 0, so it exists even when no reward's map is reached.
        if ( cardParam.FGDIBFPDNHF.mapReward != null && cardParam.FGDIBFPDNHF.mapReward.Length > 0){
            //Zoom履歴なしでの誤処理防止用にあらかじめ設定
            m_PersonalMap.Create(ImageExtensions.ACIJNOLLODF(cardParam.FGDIBFPDNHF.mapReward[0].itemId, ABHCGCGFCBI.Card), false);
        }

        // Rewards are walked in order. Each one whose mapID parses and is at most the card's level
        // replaces the icon and the value label, so the last such reward is the one shown.
        for( int i = 0; i < cardParam.FGDIBFPDNHF.mapReward.Length; ++i){

            int bossMapID;
            if( !int.TryParse(cardParam.FGDIBFPDNHF.mapReward[i].mapID, out bossMapID)){
                continue;
            }
            if( cardParam.MMKHBILDJIO.BDAEFJDCFHO < bossMapID){
                continue;
            }

            if( m_PersonalMap.getClone() != null){
                m_PersonalMap.imageSetReq( ImageExtensions.ACIJNOLLODF( cardParam.FGDIBFPDNHF.mapReward[i].itemId, ABHCGCGFCBI.Card));
            }else{
                m_PersonalMap.Create( ImageExtensions.ACIJNOLLODF( cardParam.FGDIBFPDNHF.mapReward[i].itemId, ABHCGCGFCBI.Card));
            }

            m_PersonalMapValLbl.text = cardParam.FGDIBFPDNHF.mapReward[i].mapValue;
        }

        // When WFHLJBKHAIJ divided by GameScreenLogicalWidth is over 1, the index is count - 2 for
        // a count above 2 and 0 otherwise. For example, a count of 4 gives index 2, and only that
        // object gets true.
        if (1f < ScreenManager.WFHLJBKHAIJ / ALBDPODJFMK.GameScreenLogicalWidth){
            // タブレットなら情報を3つ同時表示 間隔を詰める
            int layoutIndex = 0;
            if (1 < count - 1) {
                layoutIndex = count - 2;
            }
            // The layout is rebuilt first so DisplayMapStatus works on current sizes.
            LayoutRebuilder.ForceRebuildLayoutImmediate(m_StatusDispSwitch.GetComponent<RectTransform>());
            for (int i = 0; i < m_StatusDispSwitch.OnObjects.Length; ++i) {
                DisplayMapStatus(m_StatusDispSwitch.OnObjects[i], i == layoutIndex);
            }
        }

        if (endCallback != null){
            endCallback();
        }
        yield break;
    }
}
