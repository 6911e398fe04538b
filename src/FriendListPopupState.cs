using System;

public partial class PopupManager
{
	/// <summary>
	/// Carries the title, the current sort index and the selection callback into the opener that
	/// Access runs, and the opened PopupFriendListSort back out.
	/// </summary>
	private sealed class FriendListPopupState
	{
		internal string Title;
		internal int Index;
		internal Action<int> OnSelected;
		internal PopupFriendListSort Popup;

		internal void ShowFriendListSort(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupFriendListSort>("PopupFriendListSort", manager, false);
			Popup.Open(Title, Index, OnSelected);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowFriendListShop(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupFriendListSort>("PopupFriendListSort", manager, true);
			Popup.Open(Title, Index, OnSelected);
			PopupManager.openPopups.Add(Popup);
		}
	}
}
