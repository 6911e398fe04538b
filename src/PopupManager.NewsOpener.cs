/*
 * Two nested helpers each create a popup through the manager, open it and add it to openPopups;
 * the news helper also passes the news popup's Closing event on to an optional CloseCallback.
 */
using System;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class RaidHelpSelectState
	{
		internal void ShowRaidHelpSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupRaidHelpSelect>("PopupRaidHelpSelect", manager, false);
			Popup.Open(Helpers, Icons, Callback);
			openPopups.Add(Popup);
		}
	}

	private sealed partial class NewsPopupOpener
	{
		internal PopupNews News;

		internal Action CloseCallback;

		internal void ShowPopupNewsDefault(PopupManager manager)
		{
			News = InstantiatePopup<PopupNews>("PopupNews", manager, false);
			News.Open();
			// CloseCallback is read only when Closing fires, so it can still be set after this
			// method returns.
			News.Closing += OnNewsClosed12;
			openPopups.Add(News);
		}

		internal void OnNewsClosed12(PopupBase popup)
		{
			// Closing the news popup without a CloseCallback does nothing.
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}
	}
}
