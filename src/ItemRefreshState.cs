public partial class MenuRanking : BaseMenu
{
	private sealed partial class ListHandlerScope
	{
		private sealed partial class ItemActions
		{
			/// <summary>
			/// What a rebuild of the ranking list hands on to the list's completion callback: the
			/// scope and actions that asked for it and the row of the entry to show. The callback is
			/// handed on under many names (one per rebuild variant); each marks the list built, as
			/// the first load's completion does.
			/// </summary>
			private sealed class ItemRefreshState
			{
				internal ListHandlerScope Owner;

				internal ItemActions Actions;

				/// <summary>
				/// Row of Actions.Entry in the merged list, -1 when it is not there.
				/// </summary>
				internal int ItemIndex;

				private void OnListBuilt()
				{
					Owner.Owner.isInitEnd = true;
				}

				internal void ClearItemAlt2() { OnListBuilt(); }
				internal void ClearItemAlt4() { OnListBuilt(); }
				internal void ClearItemSlot() { OnListBuilt(); }
				internal void FocusItem() { OnListBuilt(); }
				internal void HideItem() { OnListBuilt(); }
				internal void HideItemAlt() { OnListBuilt(); }
				internal void HideItemAlt2() { OnListBuilt(); }
				internal void MoveItemAlt2() { OnListBuilt(); }
				internal void MoveItemDown() { OnListBuilt(); }
				internal void MoveItemTop() { OnListBuilt(); }
				internal void MoveItemUp() { OnListBuilt(); }
				internal void RefreshItem() { OnListBuilt(); }
				internal void RefreshItemAlt() { OnListBuilt(); }
				internal void RefreshItemAlt2() { OnListBuilt(); }
				internal void RefreshItemAlt3() { OnListBuilt(); }
				internal void ReleaseItem() { OnListBuilt(); }
				internal void ReleaseItemAlt() { OnListBuilt(); }
				internal void RemoveItemAlt3() { OnListBuilt(); }
				internal void SelectItem() { OnListBuilt(); }
				internal void ShowItemAlt() { OnListBuilt(); }
				internal void ShowItemAlt2() { OnListBuilt(); }
			}
		}
	}
}
