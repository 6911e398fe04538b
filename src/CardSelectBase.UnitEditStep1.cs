/*
 * Coroutine that prepares card selection: in tutorial mode it first waits for a tutorial card-list
 * request, then gathers deck card ids, sorts and filters the user's cards, and builds the card
 * list, whose completion callback starts a tutorial step or a popup in SkinShip mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class CardSelectBase : CharaSelectBase
{
    public IEnumerator UnitEditStep1()
    {
        if (TutorialManager.IsTutorialPending)
        {
            // The request callback sets this flag, and WaitUntil checks it each frame, so the
            // coroutine resumes only after a response arrives.
            bool IsLoaded = false;
            string requestKey = @"tutorial/cardList";
            Api.Request(requestKey, null, delegate(object response)
            {
                IsLoaded = true;
            }, null);
            yield return new WaitUntil(() => IsLoaded);
        }

        // Rebuilt on every call by concatenating each deck's card ids in deck order; an id in
        // several decks appears once per deck.
        m_EditingCardsAll = new List<uint>();
        for (int i = 0; i < UserSession.DeckList.Count; i++)
        {
            m_EditingCardsAll.AddRange(UserSession.DeckList[i].CardIds.ToArray());
        }
        userCardList = PopupCardSort.Sort(UserSession.UserCardList);
        Filtering(PopupCardFilter.Filtering(UserSession.UserCardList.Select(c => c.CardId).ToList()));
        m_FilterInit = false;
        isSelectMode = false;

        bool IsSecondTutorial = false;

        // The loop does not stop early, so the flag ends true if any card has BreakawayState 1.
        if (m_Type == CardSelectMode.SkinShip && !TutorialManager.IsSeccondProgress(TutorialManager.GuardStep.SkinshipSeparation))
        {
            for (int i = 0; i < userCardList.Count; i++)
            {
                if (userCardList[i].BreakawayState == 1)
                {
                    IsSecondTutorial = true;
                }
            }
        }

        // The rest runs as a callback once the list has been created.
        CreateCardList(()=> 
        {
            if (m_CardList != null)
            {
                m_CardList.GetScrollRectSe.SeAllowed = true;
            }

            if (m_Type== CardSelectMode.SkinShip)
            {
                if (TutorialManager.IsTutorialPending)
                {
                    // The first grid item loses its long-click handler before being passed to the
                    // tutorial.
                    var cardGridItem = m_CardList.GetItemList()[0];
                    cardGridItem.SetOnLongClickCallback(null);
                    TutorialManager.TutorialProcessRun(new object[] { cardGridItem.normalObj });
                }
                else if (IsSecondTutorial)
                {
                    TutorialManager.SeccondTutorialRun(TutorialManager.GuardStep.SkinshipSeparation, TutorialBreakAway);
                }
                else
                {
                    PopupBreakAwayList();
                    InputManager.BackKeyEventLock(true);
                }
            }
        });
    }
}
