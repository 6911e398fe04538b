/*
 * Builds one side's deck confirmation panel for the PvP confirm screen and switches it between a
 * card list and a card drum. Init creates five card views from the participant's deck, passes them
 * to the card group, gives the participant to the info window, and hands Effect[1] to the drum; it
 * must run before any handler, because every handler reads m_Cards, m_EfeCircle or m_pvpUserData.
 * Tapping a card in the group opens the drum at that index and hides the effect circle. Tapping
 * the drum's top card rebuilds the group and shows the circle again. A long press opens card
 * detail, and m_isLongClick blocks further long presses and drum returns until the detail screen's
 * close callback clears it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PvPConfirmContent : MonoBehaviour
{
    //--------------------
    private const string STATIC_LAYER = "CommonUI"; //非戦闘時レイヤー名

    [SerializeField]
    [Header("カードプレハブ")]
    private CardInfo m_CardOrigin = null;

    [Header("カードグループ")]
    [SerializeField]
    private PvPCardGroup m_CardGroup = null;

    [SerializeField]
    [Header("情報窓")]
    private PvPInfoWindow m_ConfirmInfoWindow = null;

    [SerializeField]
    [Header("カード確認ドラム")]
    private PvPCardDrum m_CardsDrum = null;

    /// <summary>
    /// Fixed slot count: a shorter deck fills its remaining slots with card id 0, and a longer deck
    /// shows only its first five cards.
    /// </summary>
    private const int CardNum = 5;

    /// <summary>
    /// Created once in Init and passed to both the card group and the drum, so both views show the
    /// same instances.
    /// </summary>
    private CardInfo[] m_Cards;

    /// <summary>
    /// Taken from Effect[0] in Init; it is hidden while the drum is showing and shown again on
    /// return.
    /// </summary>
    private GameObject m_EfeCircle;

    //-------------------------

    enum ConfirmPart
    {
        eEffCircle = 0,
        eCardGroup,
        eWindow,
        eConfirm,
    }

    enum ViewKind
    {
        List = 0,
        Drum,
    }

    BattleParticipant m_pvpUserData;

    /// <summary>
    /// Set by a long press in the group and cleared only by the card detail close callback; while
    /// set, it stops further long presses and drum-top clicks.
    /// </summary>
    bool m_isLongClick;

    //-------------------------

    public void InitTransform(Transform trns, Transform parent, Transform trnsData)
    {
        // Local position and scale are copied after reparenting, so they are taken relative to the
        // new parent.
        trns.SetParent(parent);
        trns.localPosition = trnsData.localPosition;
        trns.localScale = trnsData.localScale;
    }

    public void Init(BattleParticipant userData, MenuPvPBattleConfirm.PlayerSide userType, GameObject[] Effect)
    {
        // Effect needs at least two entries: [0] is the circle and [1] goes to the drum.
        m_EfeCircle = Effect[0];

        m_isLongClick = false;

        m_CardsDrum.Init(Effect[1], OnClickDrumTopCard);

        // The panel starts in list view with the drum hidden.
        m_CardsDrum.gameObject.SetActive(false);

        m_pvpUserData = userData;

        m_Cards = new CardInfo[CardNum];

        for (int i = 0; i < CardNum; i++)
        {
            m_Cards[i] = Instantiate(m_CardOrigin) as CardInfo;
            // A deck holding 3 cards gives real ids to slots 0 to 2 and id 0 to slots 3 and 4.
            var cardId = userData.Deck.CardIds.Count > i ? userData.Deck.CardIds[i] : 0;

            m_Cards[i].Init(cardId, 0);
            // Id 0 opens nothing, so empty slots do not react; a user id of 0 is replaced by the
            // current session.
            m_Cards[i].CardDetailSetCallback(cardId, userData.Id, (mstCardId, cardUserId) => {
                if (mstCardId != 0)
                {
                    var clearUserId = cardUserId;

                    if (clearUserId == 0)
                    {
                        clearUserId = UserSession.CurrentSession;
                    }

                    UserSession.OpenCardDetail(mstCardId, clearUserId, SceneId.MenuPvPBattleConfirm);

                    //SE
                    SoundManager.PlaySE(2);
                }
            });
            m_Cards[i].LongCallbackComponentSet(false);
        }

        m_CardGroup.Init(OnClickCardGroup, OnLongClickCardGroup);
        m_CardGroup.CardInit(m_Cards);

        m_ConfirmInfoWindow.Init(userData, userType);
    }

    public void OnClickCardGroup(int cardIdx)
    {
        // The drum is activated before CardInit so it receives the same cards and starts at the
        // tapped index.
        m_CardsDrum.gameObject.SetActive(true);

        m_CardsDrum.CardInit(m_Cards, cardIdx);

        //デッキの確認から戻った際に凹凸を見えないようする
        m_EfeCircle.gameObject.SetActive(false);
    }

    //ドラムのクリック時
    private void OnClickDrumTopCard()
    {
        if (m_isLongClick)
        {
            //長押しされた場合戻らないように
            return;
        }

        m_CardGroup.gameObject.SetActive(true);
        m_CardGroup.CardInit(m_Cards);

        m_EfeCircle.gameObject.SetActive(true);

        //SE
        SoundManager.PlaySE(1);
    }

    private void OnLongClickCardGroup(int cardIdx)
    {
        // Uses the same bounds rule as Init, so an index past the deck yields 0 and returns before
        // the flag is touched.
        var clearMstCardId = m_pvpUserData.Deck.CardIds.Count > cardIdx ? m_pvpUserData.Deck.CardIds[cardIdx] : 0;

        if (clearMstCardId == 0)
        {
            return;
        }

        if (m_isLongClick)
        {
            return;
        }

        // Set before opening the detail, so a second long press or a drum click made before it
        // closes is ignored.
        m_isLongClick = true;

        var clearUserId = m_pvpUserData.Id;

        if (clearUserId == 0)
        {
            clearUserId = UserSession.CurrentSession;
        }

        // The close callback is the only place that resets the flag.
        UserSession.OpenCardDetail(clearMstCardId, clearUserId, SceneId.MenuPvPBattleConfirm, null, () =>
        {
            m_isLongClick = false;
        });

        //SE
        SoundManager.PlaySE(2);
    }

    //ドラムのエフェクトを止める
    public void StopDrumEffect()
    {
        m_CardsDrum.AllStopEffect();
    }
}
