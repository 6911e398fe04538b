/*
 * Plays a battle cut-in that lines up one character card per participant, slides the cards in,
 * then steps through each unit skill entry, lighting the cards it names, darkening the rest and
 * showing the skill name with a sound and a voice. FirstInitialize must run before Initialize,
 * because it creates the effect objects and the card list that Initialize fills from the
 * hashtable. TimeLine runs the sequence as a coroutine, waiting on counters that card callbacks
 * count down. At the end it destroys the cards, fires the end callback, and then hides.
 */
using UnityEngine ;
using UnityEngine.UI ;
using System.Collections ;
using System.Collections.Generic ;

public class BattleCutInUnitSkill : BattleCutInBase{
    //-- define --

    private const float CONST_DELAY_TIME = 0.2f;

    //-- attribute --
    
    // エフェクトのプレハブ
    [SerializeField][Header("エフェクトのプレハブ")]
    private GameObject m_EndEffPref = null;

    
    // キャラカードのプレハブ
    [SerializeField]
    protected CutInUnitSkillCharaCard m_CutInCardPref = null;
    
    [SerializeField]
    protected GameObject m_CutInSkillNamePref = null;

    //--------------

    private CutInChild m_CutInChild_Card;

    private GameObject m_ImpactEff ;
    private GameObject m_EndEff;

    [SerializeField]
    private GridLayoutGroup m_GridLayout = null ;


    [SerializeField]
    private CanvasGroup m_WhileOitGroup = null ;
    
    /// <summary>
    /// Each entry's IdList holds card indices to light, and its ParamId selects the UnitSkill
    /// master row.
    /// </summary>
    private List<ApiRequestModel> m_UnitskillDataList;

    private GameObject m_CutInSkillNameEff;
    /// <summary>
    /// Parallel to the card list: index j gives the character id of card j, used to pick the voice.
    /// </summary>
    private uint[] mstCharaIdList;

    /// <summary>
    /// Created in FirstInitialize and filled by Initialize, so calling Initialize first throws on
    /// the null list.
    /// </summary>
    private List<CutInUnitSkillCharaCard> m_UnitSkillCharaCardList = null; 

    public BattleCutInUnitSkill() { }


    public override void FirstInitialize() {
        //-- エフェクトオブジェクトの生成 --
        m_EndEff = UnityEngine.Object.Instantiate(m_EndEffPref) as GameObject;
        UtilBattle.AttachObject( m_EndEff , this.transform ) ;
        m_EndEff.SetActive( false ) ;


        m_UnitSkillCharaCardList = new List<CutInUnitSkillCharaCard>() ;

        m_CutInSkillNameEff = UnityEngine.Object.Instantiate(m_CutInSkillNamePref) as GameObject;
        UtilBattle.AttachObject( m_CutInSkillNameEff , this.transform ) ;
        m_CutInSkillNameEff.SetActive( false );


        //-- 変数初期化 --
        mstCharaIdList = new uint[0];
    }

    /// <summary>
    /// 初回起動設定.
    /// </summary>
    public override void Initialize( Hashtable hash, System.Action endCallback = null ) {
        // The hash must hold all five keys, with the sprite, eye-position and id arrays at least
        // num long.
        int num = (int)hash["num"] ;
        Sprite[] charaCard = (Sprite[])hash["charaCardList"] ;
        m_UnitskillDataList = (List<ApiRequestModel>)hash["unitskillDaraList"] ;

        float[] eyePosList = (float[])hash["eyePosList"];

        mstCharaIdList = (uint[])hash["mstCharaIdList"] ;

        // レイアウトサイズ
        Vector2 cardSize = new Vector2(0, 750);

        // Shares a 1334-unit row across the cards, e.g. spacing 10 and num 3 gives (1334 - 30) / 3
        // ≈ 434.7 per card.
        cardSize.x = ( 1334 - ( m_GridLayout.spacing.x * num ) ) / num ;

        m_GridLayout.cellSize = cardSize ;


        // Builds from the last index down, and the Reverse below restores ascending order so list
        // index i matches charaCard[i].
        for ( int i = num-1; i >= 0; i-- ){

            // キャラカード生成
            var cutInCharaCard = Instantiate( m_CutInCardPref ) as CutInUnitSkillCharaCard;
            Transform monKomaTransform = cutInCharaCard.transform;
            monKomaTransform.SetParent( m_GridLayout.transform );
            monKomaTransform.localPosition = Vector3.zero;
            monKomaTransform.localScale = Vector3.one;
            // Centres the row: with num 3 and width w, cards 0, 1 and 2 sit at -w, 0 and w.
            cutInCharaCard.SetPosition( new Vector3( -(cardSize.x*num/2) + ( cardSize.x / 2) + cardSize.x*i, 0 , 0 ) );

            cutInCharaCard.SetMaskSize( cardSize ) ;


            cutInCharaCard.SetChara( charaCard[i],eyePosList[i] ) ;


            m_UnitSkillCharaCardList.Add(cutInCharaCard) ;
        }
        m_UnitSkillCharaCardList.Reverse() ;

        base.Initialize( hash , endCallback ) ;
    }


    /// <summary>
    /// 表示.
    /// </summary>
    public override void disp() {
        base.disp();

        // The grid stays hidden until TimeLine switches it on.
        m_GridLayout.gameObject.SetActive( false ) ;
        m_EndEff.SetActive( false ) ;
    }


    /// <summary>
    /// 非表示.
    /// </summary>
    public override void hide() {
        // 非アクティブ化
        base.hide();

    }

    /// <summary>
    /// Initialize only adds to the list, so destroying and clearing here keeps a later run from
    /// stacking old cards.
    /// </summary>
    void DestroyCardObj(){
        for( int i = 0; i < m_UnitSkillCharaCardList.Count; i++ ){
            UnityEngine.Object.Destroy( m_UnitSkillCharaCardList[i].gameObject ) ;
        }
        m_UnitSkillCharaCardList.Clear() ;
    }


    protected override IEnumerator TimeLine() {

        // 表示開始までの時間
        yield return UtilBattle.CreateWaitForSeconds( 0.3f ) ;

        var delay = 0.3f;


        m_GridLayout.gameObject.SetActive( true );

        {
            // Set to the number of cards, and each card's completion callback lowers it; the while
            // loop yields frames until it reaches zero, so a card that never calls back stalls the
            // cut-in.
            int completeNum = 0 ;
            System.Action act = () => {
                completeNum-- ;
            } ;

            completeNum = this.m_UnitSkillCharaCardList.Count ;

            for ( int i = 0 ; i < this.m_UnitSkillCharaCardList.Count ; i++ ) {
                // カード初期化
                this.m_UnitSkillCharaCardList[i].Init() ;

                // カード下向きに待機
                this.m_UnitSkillCharaCardList[i].MoveIn( i , 0.05f * i , act ) ;
            }

            while ( completeNum > 0 ) {
                yield return null ;
            }

            SoundManager.PlaySE( 25u , false ) ;

            yield return UtilBattle.CreateWaitForSeconds( 0.03f ) ;
        }

        {
            CutInChild cutInChild = this.m_CutInSkillNameEff.GetComponent<CutInChild>();

            // スキル目が1つずつ出てくる
            for ( int i = 0 ; i < this.m_UnitskillDataList.Count ; i++ ) {

                // Card indices lit for this skill; any card not listed is faded dark.
                List<int> cardDispNumList = this.m_UnitskillDataList[i].IdList ;

                UnitSkill unitSkill = MasterTable<UnitSkill>.Get( this.m_UnitskillDataList[i].ParamId.ToString() ) ;

                uint msgCharaId ;

                List<uint> disp_chara_id_lsit = new List<uint>() ;

                // 技補正はアタックとガード（ここはキャラ前提）
                BattleConfig.VoiceId voiceId ;
                // Type 1 uses the attack voice; every other value uses the defence voice.
                if ( unitSkill.UnitVoiceType == 1 ) {
                    voiceId = BattleConfig.VoiceId.UnitSkill_Atk ;
                }
                else {
                    voiceId = BattleConfig.VoiceId.UnitSkill_Def ;
                }

                // 指定のキャラは明るく、他は暗くする
                {
                    int completeNum = 0 ;
                    System.Action act2 = () => {
                        completeNum-- ;
                    } ;

                    completeNum = this.m_UnitSkillCharaCardList.Count ;
                    for ( int j = 0 ; j < this.m_UnitSkillCharaCardList.Count ; j++ ) {
                        if ( cardDispNumList.Contains( j ) == false ) {
                            // 非表示キャラは暗く
                            m_UnitSkillCharaCardList[j].FadeBlackColor(act2) ;
                        }
                        else {
                            // 表示キャラは明るく
                            m_UnitSkillCharaCardList[j].FadeWhiteColor(act2) ;
                            // Collects the ids of the lit cards, the only candidates for the
                            // voice.
                            disp_chara_id_lsit.Add( mstCharaIdList[j] ) ;
                        }
                    }

                    // Picks one lit character at random to speak; IdList must name at least one
                    // card, or this indexes an empty list.
                    msgCharaId = disp_chara_id_lsit[UnityEngine.Random.Range( 0 , disp_chara_id_lsit.Count )] ;

                    while ( completeNum > 0 ) {
                        yield return null ;
                    }
                }


                {
                    int completeNum = 0 ;
                    System.Action act = () => {
                        completeNum-- ;
                    } ;


                    // Waits only for the lit cards, since only they get Move2.
                    completeNum = cardDispNumList.Count ;
                    for ( int j = 0 ; j < cardDispNumList.Count ; j++ ) {
                        // 表示されるカードをアニメで寄せる
                        m_UnitSkillCharaCardList[cardDispNumList[j]].Move2( act ) ;
                    }

                    cutInChild.Message = unitSkill.UnitSkillName ;
                    cutInChild.Message2 = unitSkill.UnitSkillInfo ;
                    // Switching the object off and on again restarts its activation for each
                    // skill.
                    m_CutInSkillNameEff.SetActive( false ) ;
                    m_CutInSkillNameEff.SetActive( true ) ;

                    SoundManager.PlaySE( 26u , false ) ;

                    // ユニットスキルは効果音の後にボイスを流す（発声チェックのため）
                    UtilBattle.PlayVoice( voiceId , msgCharaId , null ) ;

                    while ( completeNum > 0 ) {
                        yield return null ;
                    }
                }



                // The end effect appears only after the last skill's animations finish.
                if ( i == this.m_UnitskillDataList.Count - 1 ) {
                    this.m_EndEff.SetActive( true ) ;
                }
            }
        }

        yield return UtilBattle.CreateWaitForSeconds( delay ) ;

        // Hides the grid and the skill name before the cards are destroyed.
        m_GridLayout.gameObject.SetActive( false );
        m_CutInSkillNameEff.SetActive( false ) ;

        yield return UtilBattle.CreateWaitForSeconds( 0.1f ) ;

        DestroyCardObj() ;

        // The callback runs after cleanup but before the final wait and hide.
        if ( m_endCallback != null ) {
            m_endCallback() ;
        }

        yield return UtilBattle.CreateWaitForSeconds( CONST_DELAY_TIME ) ;

        // 非表示(サイズ変更のため非アクティブ化ではない。)
        hide();
    }



}
