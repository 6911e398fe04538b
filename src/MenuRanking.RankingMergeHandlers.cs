/*
 * Handles a ranking page that arrives as an untyped object. Each handler wraps it in a
 * RankingListPage, folds it into the owning menu's user list through CombineList, finds where this
 * item's Entry now sits, and rebuilds the scrolling list for the new count. All handlers run the
 * same steps in the same order and differ only in three values: the flag passed to CombineList,
 * the ItemRefreshState method handed to m_List.Init, and Init's final boolean. A new
 * ItemRefreshState is built on every call, so the callback given to Init reads the Owner, Actions
 * and ItemIndex of that call, not shared fields.
 */
using UnityEngine;

public partial class MenuRanking : BaseMenu
{
	private sealed partial class ListHandlerScope
	{
		private sealed partial class ItemActions
		{
			/// <summary>
			/// Merge variant (CombineList gets true) that hands ClearItemAlt2 to Init with a final
			/// true; its siblings below repeat this body, so a change to the shared steps must be
			/// made in every handler.
			/// </summary>
			internal void MergeSortedAscending(object data)
			{
				// Per-call holder whose method becomes Init's callback; because it is created
				// here, two overlapping responses each keep their own ItemIndex.
				ItemRefreshState state = new ItemRefreshState();
				// Owner and Actions are filled before any list work so the callback has its
				// context whenever Init chooses to call it.
				state.Owner = Callbacks;
				state.Actions = this;
				// The raw response object is passed through unchanged; reading its contents is
				// left to the RankingListPage constructor.
				RankingListPage page = new RankingListPage(data);
				// This must come before IndexOf and Init, because both read m_UserDataList as
				// CombineList leaves it; if CombineList grows the list from 20 to 30 entries, Init
				// is given 30.
				Callbacks.Owner.CombineList(true, page);
				// Looked up after combining because the merge can shift Entry's position; no check
				// is made here when Entry is absent, so IndexOf's not-found result is stored as
				// is.
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				// Rebuilds the list with the post-combine count, the shared item template and the
				// menu's OnUpdate, and binds the callback to this call's state object.
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.ClearItemAlt2, true);
			}

			/// <summary>
			/// Same merge as above with HideItemAlt as the callback and a final true;
			/// MergeScrolledDescending uses the same callback with a final false.
			/// </summary>
			internal void MergePagedDescending(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(true, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.HideItemAlt, true);
			}

			/// <summary>
			/// Replace variant: CombineList gets false, while every Merge handler passes true. It
			/// uses ShowItemAlt with a final false; ReplaceInitializedAscending pairs ShowItemAlt
			/// with true.
			/// </summary>
			internal void ReplaceFilteredDescending(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(false, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.ShowItemAlt, false);
			}

			/// <summary>
			/// Merges and rebuilds with RefreshItemAlt and a final false; no other handler here
			/// uses RefreshItemAlt.
			/// </summary>
			internal void MergeGroupedDescending(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(true, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.RefreshItemAlt, false);
			}

			/// <summary>
			/// Replace variant with RemoveItemAlt3 and a final true; MergeTiledDescending uses the
			/// same callback but merges and passes false.
			/// </summary>
			internal void ReplaceScrolledAscending(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(false, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.RemoveItemAlt3, true);
			}

			/// <summary>
			/// Replace variant with HideItem and a final true; of the hide callbacks, only this
			/// handler uses HideItem.
			/// </summary>
			internal void ReplaceGroupedAscending(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(false, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.HideItem, true);
			}

			/// <summary>
			/// Merges with ReleaseItemAlt and a final false; ReplaceFilteredAscendingSecondary
			/// reuses ReleaseItemAlt but replaces and passes true.
			/// </summary>
			internal void MergeRankedDescending(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(true, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.ReleaseItemAlt, false);
			}

			/// <summary>
			/// Merges with HideItemAlt and a final false, so it differs from MergePagedDescending
			/// only in Init's last argument.
			/// </summary>
			internal void MergeScrolledDescending(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(true, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.HideItemAlt, false);
			}

			/// <summary>
			/// Merges with MoveItemTop and a final false; MergeInitializedAscending is identical
			/// except that it passes true.
			/// </summary>
			internal void MergeScrolledDescendingSecondary(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(true, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.MoveItemTop, false);
			}

			/// <summary>
			/// Merges with MoveItemAlt2 and a final false; ReplaceTiledAscending uses MoveItemAlt2
			/// with the opposite value for both booleans.
			/// </summary>
			internal void MergeRankedDescendingSecondary(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(true, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.MoveItemAlt2, false);
			}

			/// <summary>
			/// Merges with HideItemAlt2 and a final true; only this handler uses HideItemAlt2.
			/// </summary>
			internal void MergeRankedAscending(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(true, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.HideItemAlt2, true);
			}

			/// <summary>
			/// Merges with MoveItemDown and a final true.
			/// </summary>
			internal void MergeTiledAscending(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(true, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.MoveItemDown, true);
			}

			/// <summary>
			/// Merges with MoveItemUp and a final false; MergeGroupedAscending at the end of the
			/// class differs only by passing true.
			/// </summary>
			internal void MergeScrolledDescendingTertiary(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(true, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.MoveItemUp, false);
			}

			/// <summary>
			/// Merges with SelectItem and a final true; only this handler uses SelectItem.
			/// </summary>
			internal void MergeCachedAscending(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(true, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.SelectItem, true);
			}

			/// <summary>
			/// Merges with RefreshItemAlt3 and a final true.
			/// </summary>
			internal void MergeCachedAscendingSecondary(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(true, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.RefreshItemAlt3, true);
			}

			/// <summary>
			/// Merges with MoveItemTop and a final true, the counterpart of
			/// MergeScrolledDescendingSecondary.
			/// </summary>
			internal void MergeInitializedAscending(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(true, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.MoveItemTop, true);
			}

			/// <summary>
			/// Replaces (CombineList false) with MoveItemAlt2 and a final true.
			/// </summary>
			internal void ReplaceTiledAscending(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(false, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.MoveItemAlt2, true);
			}

			/// <summary>
			/// Merges with ClearItemAlt4 and a final true; it matches MergeSortedAscending except
			/// for the callback.
			/// </summary>
			internal void MergeSortedAscendingSecondary(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(true, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.ClearItemAlt4, true);
			}

			/// <summary>
			/// Merges with RemoveItemAlt3 and a final false, the reverse of
			/// ReplaceScrolledAscending's two booleans.
			/// </summary>
			internal void MergeTiledDescending(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(true, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.RemoveItemAlt3, false);
			}

			/// <summary>
			/// Replaces with ShowItemAlt and a final true, the counterpart of
			/// ReplaceFilteredDescending.
			/// </summary>
			internal void ReplaceInitializedAscending(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(false, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.ShowItemAlt, true);
			}

			/// <summary>
			/// Replaces with RefreshItem and a final false.
			/// </summary>
			internal void ReplacePagedDescending(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(false, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.RefreshItem, false);
			}

			/// <summary>
			/// Replaces with FocusItem and a final true; only this handler uses FocusItem.
			/// </summary>
			internal void ReplaceFilteredAscending(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(false, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.FocusItem, true);
			}

			/// <summary>
			/// Replaces with RefreshItemAlt2 and a final false.
			/// </summary>
			internal void ReplaceInitializedDescending(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(false, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.RefreshItemAlt2, false);
			}

			/// <summary>
			/// Replaces with ReleaseItemAlt and a final true, the reverse of
			/// MergeRankedDescending's two booleans.
			/// </summary>
			internal void ReplaceFilteredAscendingSecondary(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(false, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.ReleaseItemAlt, true);
			}

			/// <summary>
			/// Merges with ReleaseItem and a final false.
			/// </summary>
			internal void MergeRankedDescendingTertiary(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(true, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.ReleaseItem, false);
			}

			/// <summary>
			/// Replaces with HideItemAlt and a final true, making it the only HideItemAlt handler
			/// that passes false to CombineList.
			/// </summary>
			internal void ReplaceSortedAscending(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(false, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.HideItemAlt, true);
			}

			/// <summary>
			/// Merges with ClearItemSlot and a final false.
			/// </summary>
			internal void MergeScrolledDescendingQuaternary(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(true, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.ClearItemSlot, false);
			}

			/// <summary>
			/// Merges with MoveItemUp and a final true, differing from
			/// MergeScrolledDescendingTertiary only in Init's last argument.
			/// </summary>
			internal void MergeGroupedAscending(object data)
			{
				ItemRefreshState state = new ItemRefreshState();
				state.Owner = Callbacks;
				state.Actions = this;
				RankingListPage page = new RankingListPage(data);
				Callbacks.Owner.CombineList(true, page);
				state.ItemIndex = Callbacks.Owner.m_UserDataList.IndexOf(Entry);
				Callbacks.Owner.m_List.Init(Callbacks.Owner.m_UserDataList.Count, Callbacks.Owner.m_ListItem, Callbacks.Owner.OnUpdate, state.MoveItemUp, true);
			}
		}
	}
}
