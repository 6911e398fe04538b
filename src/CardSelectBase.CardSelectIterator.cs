/*
 * Nested helpers for CardSelectBase. An iterator starts the owner's UnitEditStep1 coroutine on
 * demand and passes its steps through. A response handler copies the deck, card and optional item
 * lists into UserSession and then raises a loaded flag. The remaining closures hold scene
 * arguments for menu loads, or run an optional callback and then hide the owner's card list.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class CardSelectBase : CharaSelectBase
{
    private sealed partial class CardSelectIterator : IEnumerator, IDisposable, IEnumerator<object>
        {    internal CardSelectBase Owner;
            /// <summary>
            /// Holds the value from the latest step, and null once the routine has finished.
            /// </summary>
            internal object Current;
            private IEnumerator routine;
            // Steps through the owner's card-list preparation (UnitEditStep1).
            public bool MoveNext()
            {   if (routine == null) routine = Owner.UnitEditStep1();
                // The coroutine is created on the first MoveNext, so Owner must be set before
                // then. Each later call advances it by one step.
                bool next = routine.MoveNext();
                Current = next ? routine.Current : null;
                return next;
            }
            object IEnumerator.Current { get { return Current; } }
            object IEnumerator<object>.Current { get { return Current; } }
            public void Reset() { throw new NotSupportedException(); }
            /// <summary>
            /// Dispose only drops the routine, so calling MoveNext afterwards would start a new
            /// UnitEditStep1 run.
            /// </summary>
            public void Dispose() { routine = null; }
            private sealed partial class ApiResponseHandler
            {   internal bool IsLoaded;
                /// <summary>
                /// Deck and card lists are always overwritten, with null passed as the read
                /// default. Items change only when "userItemDataList" is present. IsLoaded is set
                /// last, so if any read throws, IsLoadComplete stays false.
                /// </summary>
                internal void HandleUserDeckResponse ( object response ) 
                    {  SettingsReader reader = new SettingsReader ( response ) ;
                        UserSession.DeckList = reader.ReadObjectList < DeckInfo >  ( "userDeckDataList" , null ) ;
                        UserSession.UserCardList = reader.ReadObjectList < CardData3 >  ( "userCardDataList" , null ) ;
                        if ( reader.IsKeyPresent ( "userItemDataList" ) ) 
                            {   List <InventoryRecord> itemList = reader.ReadObjectList < InventoryRecord >  ( "userItemDataList" , null ) ;
                                UserSession.SetUserItemList ( itemList ) ;
                                UserSession.RefreshUserItems () ;
                            }
                        IsLoaded = true ;
                    }
                internal bool IsLoadComplete ( ) 
                    {  return IsLoaded ;
                    }
            }
        }    private sealed class BackToMenuClosure
        {    internal Dictionary < string, object > SceneArgs ;
            internal CardSelectBase Owner;
            public BackToMenuClosure ( )
            {
            }
            /// <summary>
            /// Uses the static m_BackMenu as the target, so Owner is not needed for this load.
            /// </summary>
            internal void LoadBackMenu ( ) 
                {  UnitySceneManager.LoadMenu ( CardSelectBase.m_BackMenu, SceneArgs, false );
                }
        }    private sealed class CardListActions
        {    internal Action Callback ;
            internal CardSelectBase Owner;
            public CardListActions ( )
            {
            }
            /// <summary>
            /// The callback runs first, then the list is hidden, and last isChangeSortOrder is
            /// flagged on the owner.
            /// </summary>
            internal void HideListResetSortQueued ( ) 
                {  if ( Callback != null ) 
                        {   Callback () ;
                        }
                    Owner.m_CardList.OnDispChange ( false );
                    Owner.isChangeSortOrder = true;
                }
        }    private sealed class LongClickSelectClosure
        {    internal Dictionary < string, object > SceneArgs ;
            public LongClickSelectClosure ( )
            {
            }
            /// <summary>
            /// Opens the CardStatus scene with whatever arguments were stored in SceneArgs.
            /// </summary>
            internal void OpenCardStatusScene ( ) 
                {  UnitySceneManager.LoadMenu ( SceneId.CardStatus, SceneArgs, false );
                }
        }    private sealed partial class MenuSceneLaunchers
        {    internal Dictionary < string, object > SceneArgs ;
            public MenuSceneLaunchers ( )
            {
            }
        }
}
