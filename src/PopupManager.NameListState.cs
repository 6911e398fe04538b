/*
 * Opens a name-list popup with localized title and body text, passing the stored Message and
 * Callback, and records it as open.
 */
using UnityEngine;
using System;

// ゲームで使用するダイアログを管理するコンポーネント
public partial class PopupManager : CommonBehaviour<PopupManager>
{
    private sealed partial class NameListState
    {
        internal PopupNameList CurrentPopup;
        /// <summary>
        /// Message and Callback must be set before AddSimplePopup02, which hands both to Open.
        /// </summary>
        internal string Message;
        internal Action<bool> Callback;

        internal void AddSimplePopup02(PopupManager manager)
        {
            string text = TextLocalizer.GetText("unitedit_addalbum_popup_text", string.Empty);
            CurrentPopup = PopupManager.InstantiatePopup<PopupNameList>("PopupNameList", manager, false);
            CurrentPopup.Open(TextLocalizer.GetText("unitedit_addalbum_popup_title", string.Empty), text, Message, Callback, true);
            // The popup is added to the manager's shared openPopups list.
            PopupManager.openPopups.Add(CurrentPopup);
        }
    }
}
