/*
 * Each nested state holder creates a popup through PopupManager.InstantiatePopup, opens it with
 * its stored fields, then adds it to the shared openPopups list. Set the fields before calling the
 * show method, because Open reads them at that moment.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
    private sealed class AutoUnitEditState
    {
        internal PopupAutoUnitEdit popup;
        internal Action<List<CardData3>> onItemsChosen;

        /// <summary>
        /// 自動編成ポップアップを開く
        /// </summary>
        internal void ShowDefaultUnitEdit(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("PopupAutoUnitEdit", manager, false);
            popup.Open(onItemsChosen);
            // The popup is recorded only after Open returns, so if Open throws, the popup is never
            // tracked.
            PopupManager.openPopups.Add(popup);
        }
    }

    private sealed partial class CardFilterState
    {
        internal PopupCardFilter Filter;
        internal List<uint> Ids;
        internal Action<List<uint>> OnSelected;

        /// <summary>
        /// カードフィルターポップアップを開く
        /// </summary>
        internal void ShowDefaultCardFilter(PopupManager manager)
        {
            Filter = PopupManager.InstantiatePopup<PopupCardFilter>("PopupCardFilter", manager, false);
            // Ids and OnSelected are passed as they are now, so assign them first.
            Filter.Open(Ids, OnSelected);
            PopupManager.openPopups.Add(Filter);
        }
    }
}
