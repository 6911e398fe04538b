/*
 * Handles ranking API responses for the ranking menu, with one handler per ranking kind that all
 * follow the same shape. Each handler wraps the response in a RankingListPage, appends the owner's
 * range-filtered entries to the shared m_UserDataList, and then either initialises the scroll list
 * directly or, on the first selector index, sends a second request. The second request remembers
 * one entry in an ItemActions instance. When that request answers, ItemActions merges the new page
 * into the same list, finds the remembered entry's new position, and rebuilds the list with an
 * ItemRefreshState callback tied to that index. The owner's m_Data, m_UserDataList and m_List are
 * shared by all handlers, so each response changes the menu's state in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class MenuRanking : BaseMenu
{
    private sealed partial class ListHandlerScope
    {
        /// <summary>
        /// Menu whose fields every handler reads and writes; it must be set before any handler
        /// runs, because every handler reaches through it.
        /// </summary>
        internal MenuRanking Owner;

        /// <summary>
        /// Parameter table reused for follow-up requests; the code here only adds or overwrites
        /// keys and never clears it, so keys set by earlier calls stay in the table sent later.
        /// </summary>
        internal System.Collections.Hashtable RequestParams;

        /// <summary>
        /// Raid variant; the Owner.m_Data, m_UserDataList and m_List steps described here are
        /// repeated with small differences by every handler below.
        /// </summary>
        internal void OnRaidRankingLoaded(object _data)
        {
            // Replaces the owner's current page with the new response, so later reads of m_Data in
            // this call see this response and not the previous one.
            Owner.m_Data = new RankingListPage(_data);
            // Appends rather than replaces, so entries from earlier pages stay in m_UserDataList
            // and the filtered entries of this page are added after them.
            Owner.m_UserDataList.AddRange(Owner.RemoveOutOgRange(Owner.m_Data.RankingEntries).ToArray());
            // Only selector index 0 triggers the extra request; any other index shows the list as
            // it stands after the append.
            if (Owner.m_NowSelectIndex == 0)
            {
                // The ItemActions instance carries the state the follow-up callback needs: the
                // entry to re-find later and this scope for reaching the owner.
                var actions = new ItemActions();
                actions.Callbacks = this;
                // The first entry of the page is remembered so that its row can be located again
                // after the merge; the page must hold at least one entry for this index to exist.
                actions.Entry = Owner.m_Data.RankingEntries[0];
                // The owner's event id is sent with the follow-up request.
                RequestParams["mstEventRaidID"] = Owner.m_EventId;
                // Picks the smaller of two values: the first listed record id minus APIRANKINGNUM,
                // or the start of the current sort. For example, with a record id of 150 and
                // APIRANKINGNUM of 100 the first value is 50, so a start of 1 is sent; with a
                // record id of 80 the first value is -20, which is below 1 and is sent instead.
                RequestParams["recordID"] = Owner.m_UserDataList[0].RecordId - APIRANKINGNUM < Owner.GetNowSort().Start ? Owner.m_UserDataList[0].RecordId - APIRANKINGNUM : Owner.GetNowSort().Start;
                // The request name is chosen by the menu's m_Type cast to an int index into
                // API_NAME, so m_Type has to map to a valid slot. The response goes to the bound
                // ItemActions method, not to this handler.
                Api.Request(API_NAME[(int)Owner.m_Type], RequestParams, new Action<object>(actions.MergeInitializedAscending), null);
            }
            else
            {
                // Builds the list from the full accumulated count with no item callback, since
                // there is no remembered entry to bring into view on this branch.
                Owner.m_List.Init(Owner.m_UserDataList.Count, Owner.m_ListItem, Owner.OnUpdate, null, true);
            }
            // DispUpdate is called on both branches of the index check.
            Owner.DispUpdate();
        }

        /// <summary>
        /// User-card variant; it reads entries through GetRankingEntries and QueryRankingEntries
        /// and answers into OnSelectedRankingAppended.
        /// </summary>
        internal void OnUserCardRankingLoaded(object _data)
        {
            Owner.m_Data = new RankingListPage(_data);
            Owner.m_UserDataList.AddRange(Owner.RemoveOutOgRange(Owner.m_Data.GetRankingEntries()).ToArray());
            if (Owner.m_NowSelectIndex == 0)
            {
                var actions = new ItemActions();
                actions.Callbacks = this;
                // Index 1 requires the returned entry list to hold at least two items.
                actions.Entry = Owner.m_Data.QueryRankingEntries()[1];
                RequestParams["<主人公>"] = Owner.m_EventId;
                RequestParams["userCardDataList"] = Owner.m_UserDataList[1].ReadRecordIdAlt5() - APIRANKINGNUM < Owner.GetNowSort().Start ? Owner.m_UserDataList[0].ReadRecordIdAlt3() - APIRANKINGNUM : Owner.GetNowSort().Start;
                // OnSelectedRankingAppended merges the follow-up page and rebuilds the list using
                // the ShowItemAlt2 callback.
                Api.Request(API_NAME[(int)Owner.m_Type], RequestParams, new Action<object>(actions.OnSelectedRankingAppended), null);
            }
            else
            {
                Owner.m_List.Init(Owner.m_UserDataList.Count, Owner.m_ListItem, Owner.OnUpdate, null, false);
            }
            Owner.DispUpdate();
        }

        /// <summary>
        /// Army variant; its follow-up request goes through RequestArmySelectWithRetry instead of
        /// Request.
        /// </summary>
        internal void OnArmyRankingLoaded(object _data)
        {
            Owner.m_Data = new RankingListPage(_data);
            Owner.m_UserDataList.AddRange(Owner.RemoveOutOgRange(Owner.m_Data.RankingEntries).ToArray());
            if (Owner.m_NowSelectIndex == 0)
            {
                var actions = new ItemActions();
                actions.Callbacks = this;
                actions.Entry = Owner.m_Data.GetRankingEntries()[0];
                RequestParams["{0}<size=30>軍</size>"] = Owner.m_EventId;
                RequestParams["result_reward_title_reward"] = Owner.m_UserDataList[1].ReadRecordIdAlt2() - APIRANKINGNUM < Owner.GetNowSort().Start ? Owner.m_UserDataList[1].ReadRecordId() - APIRANKINGNUM : Owner.GetNowSort().Start;
                // The response is handed to MergeRankedAscending on the same ItemActions instance
                // that holds the remembered entry.
                Api.RequestArmySelectWithRetry(API_NAME[(int)Owner.m_Type], RequestParams, new Action<object>(actions.MergeRankedAscending), null);
            }
            else
            {
                Owner.m_List.Init(Owner.m_UserDataList.Count, Owner.m_ListItem, Owner.OnUpdate, null, false);
            }
            Owner.DispUpdate();
        }

        /// <summary>
        /// Friend variant; it uses RequestApiWithRetry for the follow-up.
        /// </summary>
        internal void OnFriendRankingLoaded(object _data)
        {
            Owner.m_Data = new RankingListPage(_data);
            Owner.m_UserDataList.AddRange(Owner.RemoveOutOgRange(Owner.m_Data.QueryRankingEntries()).ToArray());
            if (Owner.m_NowSelectIndex == 0)
            {
                var actions = new ItemActions();
                actions.Callbacks = this;
                actions.Entry = Owner.m_Data.RankingEntries[1];
                RequestParams["アプリを終了しますか？"] = Owner.m_EventId;
                RequestParams["friend_follower_count"] = Owner.m_UserDataList[0].ReadRecordIdAlt2() - APIRANKINGNUM < Owner.GetNowSort().Start ? Owner.m_UserDataList[1].ReadRecordIdAlt3() - APIRANKINGNUM : Owner.GetNowSort().Start;
                Api.RequestApiWithRetry(API_NAME[(int)Owner.m_Type], RequestParams, new Action<object>(actions.MergeSortedAscendingSecondary), null);
            }
            else
            {
                Owner.m_List.Init(Owner.m_UserDataList.Count, Owner.m_ListItem, Owner.OnUpdate, null, true);
            }
            Owner.DispUpdate();
        }

        /// <summary>
        /// Birthday variant; like the album handler below, it answers into MergeRankedDescending.
        /// </summary>
        internal void OnBirthdayRankingLoaded(object _data)
        {
            Owner.m_Data = new RankingListPage(_data);
            Owner.m_UserDataList.AddRange(Owner.RemoveOutOgRange(Owner.m_Data.GetRankingEntries()).ToArray());
            if (Owner.m_NowSelectIndex == 0)
            {
                var actions = new ItemActions();
                actions.Callbacks = this;
                actions.Entry = Owner.m_Data.GetRankingEntries()[1];
                RequestParams["mission1_complete_flg"] = Owner.m_EventId;
                RequestParams["birthday"] = Owner.m_UserDataList[0].ReadRecordId() - APIRANKINGNUM < Owner.GetNowSort().Start ? Owner.m_UserDataList[0].ReadRecordIdAlt4() - APIRANKINGNUM : Owner.GetNowSort().Start;
                Api.RequestApiWithRetry(API_NAME[(int)Owner.m_Type], RequestParams, new Action<object>(actions.MergeRankedDescending), null);
            }
            else
            {
                Owner.m_List.Init(Owner.m_UserDataList.Count, Owner.m_ListItem, Owner.OnUpdate, null, true);
            }
            Owner.DispUpdate();
        }

        /// <summary>
        /// Album variant; it shares the MergeRankedDescending callback and the RequestApiWithRetry
        /// call with the birthday handler.
        /// </summary>
        internal void OnAlbumRankingLoaded(object _data)
        {
            Owner.m_Data = new RankingListPage(_data);
            Owner.m_UserDataList.AddRange(Owner.RemoveOutOgRange(Owner.m_Data.GetRankingEntries()).ToArray());
            if (Owner.m_NowSelectIndex == 0)
            {
                var actions = new ItemActions();
                actions.Callbacks = this;
                actions.Entry = Owner.m_Data.GetRankingEntries()[0];
                RequestParams["userID"] = Owner.m_EventId;
                RequestParams["albumListIndex"] = Owner.m_UserDataList[1].ReadRecordId() - APIRANKINGNUM < Owner.GetNowSort().Start ? Owner.m_UserDataList[0].ReadRecordIdAlt5() - APIRANKINGNUM : Owner.GetNowSort().Start;
                Api.RequestApiWithRetry(API_NAME[(int)Owner.m_Type], RequestParams, new Action<object>(actions.MergeRankedDescending), null);
            }
            else
            {
                Owner.m_List.Init(Owner.m_UserDataList.Count, Owner.m_ListItem, Owner.OnUpdate, null, false);
            }
            Owner.DispUpdate();
        }

        /// <summary>
        /// Critical variant; its follow-up goes through RequestArmySelectDefault.
        /// </summary>
        internal void OnCriticalRankingLoaded(object _data)
        {
            Owner.m_Data = new RankingListPage(_data);
            Owner.m_UserDataList.AddRange(Owner.RemoveOutOgRange(Owner.m_Data.GetRankingEntries()).ToArray());
            if (Owner.m_NowSelectIndex == 0)
            {
                var actions = new ItemActions();
                actions.Callbacks = this;
                actions.Entry = Owner.m_Data.RankingEntries[0];
                RequestParams["criticalType"] = Owner.m_EventId;
                RequestParams["/"] = Owner.m_UserDataList[0].ReadRecordIdAlt2() - APIRANKINGNUM < Owner.GetNowSort().Start ? Owner.m_UserDataList[0].RecordId - APIRANKINGNUM : Owner.GetNowSort().Start;
                Api.RequestArmySelectDefault(API_NAME[(int)Owner.m_Type], RequestParams, new Action<object>(actions.MergeSortedAscending), null);
            }
            else
            {
                Owner.m_List.Init(Owner.m_UserDataList.Count, Owner.m_ListItem, Owner.OnUpdate, null, true);
            }
            Owner.DispUpdate();
        }

        /// <summary>
        /// Tutorial variant; it shares the MergeInitializedAscending callback with the raid and
        /// status handlers.
        /// </summary>
        internal void OnTutorialRankingLoaded(object _data)
        {
            Owner.m_Data = new RankingListPage(_data);
            Owner.m_UserDataList.AddRange(Owner.RemoveOutOgRange(Owner.m_Data.QueryRankingEntries()).ToArray());
            if (Owner.m_NowSelectIndex == 0)
            {
                var actions = new ItemActions();
                actions.Callbacks = this;
                actions.Entry = Owner.m_Data.GetRankingEntries()[0];
                RequestParams["0000"] = Owner.m_EventId;
                RequestParams["tutorial/battleResult"] = Owner.m_UserDataList[1].ReadRecordIdAlt3() - APIRANKINGNUM < Owner.GetNowSort().Start ? Owner.m_UserDataList[0].RecordId - APIRANKINGNUM : Owner.GetNowSort().Start;
                Api.Request(API_NAME[(int)Owner.m_Type], RequestParams, new Action<object>(actions.MergeInitializedAscending), null);
            }
            else
            {
                Owner.m_List.Init(Owner.m_UserDataList.Count, Owner.m_ListItem, Owner.OnUpdate, null, false);
            }
            Owner.DispUpdate();
        }

        /// <summary>
        /// Status variant; the follow-up is a plain Request answered by MergeInitializedAscending.
        /// </summary>
        internal void OnStatusRankingLoaded(object _data)
        {
            Owner.m_Data = new RankingListPage(_data);
            Owner.m_UserDataList.AddRange(Owner.RemoveOutOgRange(Owner.m_Data.GetRankingEntries()).ToArray());
            if (Owner.m_NowSelectIndex == 0)
            {
                var actions = new ItemActions();
                actions.Callbacks = this;
                actions.Entry = Owner.m_Data.RankingEntries[0];
                RequestParams["status_total_power"] = Owner.m_EventId;
                RequestParams["{0}/<size=26>{1}</size>"] = Owner.m_UserDataList[1].ReadRecordIdAlt2() - APIRANKINGNUM < Owner.GetNowSort().Start ? Owner.m_UserDataList[1].RecordId - APIRANKINGNUM : Owner.GetNowSort().Start;
                Api.Request(API_NAME[(int)Owner.m_Type], RequestParams, new Action<object>(actions.MergeInitializedAscending), null);
            }
            else
            {
                Owner.m_List.Init(Owner.m_UserDataList.Count, Owner.m_ListItem, Owner.OnUpdate, null, true);
            }
            Owner.DispUpdate();
        }

        /// <summary>
        /// Simple-user variant; it answers into MergeCachedAscending.
        /// </summary>
        internal void OnSimpleUserRankingLoaded(object _data)
        {
            Owner.m_Data = new RankingListPage(_data);
            Owner.m_UserDataList.AddRange(Owner.RemoveOutOgRange(Owner.m_Data.QueryRankingEntries()).ToArray());
            if (Owner.m_NowSelectIndex == 0)
            {
                var actions = new ItemActions();
                actions.Callbacks = this;
                actions.Entry = Owner.m_Data.RankingEntries[1];
                RequestParams["FPS:"] = Owner.m_EventId;
                RequestParams["simpleUserData"] = Owner.m_UserDataList[1].ReadRecordIdAlt4() - APIRANKINGNUM < Owner.GetNowSort().Start ? Owner.m_UserDataList[1].RecordId - APIRANKINGNUM : Owner.GetNowSort().Start;
                Api.Request(API_NAME[(int)Owner.m_Type], RequestParams, new Action<object>(actions.MergeCachedAscending), null);
            }
            else
            {
                Owner.m_List.Init(Owner.m_UserDataList.Count, Owner.m_ListItem, Owner.OnUpdate, null, false);
            }
            Owner.DispUpdate();
        }

        /// <summary>
        /// Voice variant; like the user-card handler, it answers into OnSelectedRankingAppended.
        /// </summary>
        internal void OnVoiceRankingLoaded(object _data)
        {
            Owner.m_Data = new RankingListPage(_data);
            Owner.m_UserDataList.AddRange(Owner.RemoveOutOgRange(Owner.m_Data.RankingEntries).ToArray());
            if (Owner.m_NowSelectIndex == 0)
            {
                var actions = new ItemActions();
                actions.Callbacks = this;
                actions.Entry = Owner.m_Data.GetRankingEntries()[1];
                RequestParams["voiceDownloadData"] = Owner.m_EventId;
                RequestParams["white"] = Owner.m_UserDataList[0].ReadRecordId() - APIRANKINGNUM < Owner.GetNowSort().Start ? Owner.m_UserDataList[0].RecordId - APIRANKINGNUM : Owner.GetNowSort().Start;
                Api.Request(API_NAME[(int)Owner.m_Type], RequestParams, new Action<object>(actions.OnSelectedRankingAppended), null);
            }
            else
            {
                Owner.m_List.Init(Owner.m_UserDataList.Count, Owner.m_ListItem, Owner.OnUpdate, null, true);
            }
            Owner.DispUpdate();
        }

        /// <summary>
        /// Point variant; it is the handler whose follow-up answers into OnSelectedRankingLoaded,
        /// which uses the FocusItem callback.
        /// </summary>
        internal void OnPointRankingLoaded(object _data)
        {
            Owner.m_Data = new RankingListPage(_data);
            Owner.m_UserDataList.AddRange(Owner.RemoveOutOgRange(Owner.m_Data.GetRankingEntries()).ToArray());
            if (Owner.m_NowSelectIndex == 0)
            {
                var actions = new ItemActions();
                actions.Callbacks = this;
                actions.Entry = Owner.m_Data.RankingEntries[1];
                RequestParams["correlation/correlationList"] = Owner.m_EventId;
                RequestParams["point_receive_time"] = Owner.m_UserDataList[0].ReadRecordIdAlt3() - APIRANKINGNUM < Owner.GetNowSort().Start ? Owner.m_UserDataList[0].ReadRecordIdAlt() - APIRANKINGNUM : Owner.GetNowSort().Start;
                Api.RequestApiWithRetry(API_NAME[(int)Owner.m_Type], RequestParams, new Action<object>(actions.OnSelectedRankingLoaded), null);
            }
            else
            {
                Owner.m_List.Init(Owner.m_UserDataList.Count, Owner.m_ListItem, Owner.OnUpdate, null, false);
            }
            Owner.DispUpdate();
        }

        /// <summary>
        /// Link variant; it answers into MergeRankedAscending through a plain Request.
        /// </summary>
        internal void OnLinkRankingLoaded(object _data)
        {
            Owner.m_Data = new RankingListPage(_data);
            Owner.m_UserDataList.AddRange(Owner.RemoveOutOgRange(Owner.m_Data.QueryRankingEntries()).ToArray());
            if (Owner.m_NowSelectIndex == 0)
            {
                var actions = new ItemActions();
                actions.Callbacks = this;
                actions.Entry = Owner.m_Data.QueryRankingEntries()[1];
                RequestParams["link_url"] = Owner.m_EventId;
                RequestParams["Play"] = Owner.m_UserDataList[0].ReadRecordIdAlt3() - APIRANKINGNUM < Owner.GetNowSort().Start ? Owner.m_UserDataList[1].ReadRecordIdAlt3() - APIRANKINGNUM : Owner.GetNowSort().Start;
                Api.Request(API_NAME[(int)Owner.m_Type], RequestParams, new Action<object>(actions.MergeRankedAscending), null);
            }
            else
            {
                Owner.m_List.Init(Owner.m_UserDataList.Count, Owner.m_ListItem, Owner.OnUpdate, null, true);
            }
            Owner.DispUpdate();
        }

        /// <summary>
        /// Event variant; its follow-up answers into ReplaceTiledAscending.
        /// </summary>
        internal void OnEventRankingLoaded(object _data)
        {
            Owner.m_Data = new RankingListPage(_data);
            Owner.m_UserDataList.AddRange(Owner.RemoveOutOgRange(Owner.m_Data.RankingEntries).ToArray());
            if (Owner.m_NowSelectIndex == 0)
            {
                var actions = new ItemActions();
                actions.Callbacks = this;
                actions.Entry = Owner.m_Data.QueryRankingEntries()[1];
                RequestParams["n"] = Owner.m_EventId;
                RequestParams["event_id"] = Owner.m_UserDataList[1].RecordId - APIRANKINGNUM < Owner.GetNowSort().Start ? Owner.m_UserDataList[1].ReadRecordIdAlt3() - APIRANKINGNUM : Owner.GetNowSort().Start;
                Api.Request(API_NAME[(int)Owner.m_Type], RequestParams, new Action<object>(actions.ReplaceTiledAscending), null);
            }
            else
            {
                Owner.m_List.Init(Owner.m_UserDataList.Count, Owner.m_ListItem, Owner.OnUpdate, null, false);
            }
            Owner.DispUpdate();
        }

        private sealed partial class ItemActions
        {
            /// <summary>
            /// Entry taken from the first-loaded page; after the follow-up merge it is looked up by
            /// IndexOf, which matches it inside m_UserDataList.
            /// </summary>
            internal EventRaidRankingEntry Entry;
            /// <summary>
            /// Back-reference used to reach the menu, through Callbacks.Owner, once the
            /// asynchronous response comes back.
            /// </summary>
            internal ListHandlerScope Callbacks;

            /// <summary>
            /// Merges the follow-up page and rebuilds the list so that the FocusItem callback knows
            /// where the remembered entry now sits.
            /// </summary>
            internal void OnSelectedRankingLoaded(object _data)
            {
                // A new ItemRefreshState is made for each response and linked to both this
                // instance and the scope, so its callback can reach the menu and the remembered
                // entry.
                var state = new ItemRefreshState();
                state.Owner = Callbacks;
                state.Actions = this;
                var page = new RankingListPage(_data);
                // CombineList changes m_UserDataList, which is why the entry's index is looked up
                // only after this call.
                Callbacks.Owner.CombineList(false, page);
                // The position is taken from the merged list, so rows inserted ahead of the entry
                // shift its index; for example, an entry at 0 becomes 100 if 100 rows are merged
                // in front of it.
                state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
                // The list is rebuilt with the merged count, and FocusItem is passed as the item
                // callback together with the index stored just above.
                Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.FocusItem, false);
            }

            /// <summary>
            /// Same merge-then-locate sequence as OnSelectedRankingLoaded; only the item callback
            /// differs.
            /// </summary>
            internal void OnSelectedRankingAppended(object _data)
            {
                var state = new ItemRefreshState();
                state.Owner = Callbacks;
                state.Actions = this;
                var page = new RankingListPage(_data);
                Callbacks.Owner.CombineList(false, page);
                state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
                // ShowItemAlt2 reads the ItemIndex stored on the same state object.
                Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.ShowItemAlt2, false);
            }

            /// <summary>
            /// Same merge-then-locate sequence again, using RefreshItemAlt2 as the item callback.
            /// </summary>
            internal void OnSelectedRankingInitialized(object _data)
            {
                var state = new ItemRefreshState();
                state.Owner = Callbacks;
                state.Actions = this;
                var page = new RankingListPage(_data);
                Callbacks.Owner.CombineList(false, page);
                state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
                // This is the only one of the three ItemActions methods here that passes true as
                // the last argument to m_List.Init.
                Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.RefreshItemAlt2, true);
            }
        }
    }
}
