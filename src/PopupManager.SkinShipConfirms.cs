/*
 * Three nested holders each keep a title, a message and a close callback for one kind of skinship
 * or evolution popup. Each Show method creates that popup from its named prefab, opens it with the
 * stored values and adds it to the shared static openPopups list. Callers should set Title,
 * Message and OnClose before calling Show, because Open reads them at that moment.
 */
using System;
using UnityEngine;

/// <summary>
/// ポップアップの管理クラス.
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager>
{
    /// <summary>
    /// スキンシップのパラメータアップ結果ポップアップの表示情報.
    /// </summary>
    private sealed partial class SkinShipParamUpState
    {
        /// <summary>
        /// パラメータアップ結果ポップアップを生成して開く.
        /// </summary>
        /// <param name="manager">ポップアップマネージャ</param>
        internal void ShowSkinShipParamUpPopup(PopupManager manager)
        {
            // The created instance is kept in Popup so the caller can reach it after this call
            // returns.
            Popup = PopupManager.InstantiatePopup<PopupSkinShipParamUpResult>("PopupSkinShipParamUpResult", manager, false);
            Popup.Open(Title, Message, OnClose);
            // Registering after Open means the list gains the popup only once it is open; calling
            // Show twice adds a second instance and overwrites Popup.
            PopupManager.openPopups.Add(Popup);
        }
    }

    /// <summary>
    /// スキンシップの解除確認ポップアップの表示情報.
    /// </summary>
    private sealed class SkinShipBreakAwayConfirmRequest
    {
        /// <summary>
        /// Stays null until ShowBreakAwayConfirmPopup runs.
        /// </summary>
        internal PopupSkinShipBreakAwayConfirm Popup;
        internal string Title;
        internal string Message;
        internal Action OnClose;

        /// <summary>
        /// 解除確認ポップアップを生成して開く.
        /// </summary>
        /// <param name="manager">ポップアップマネージャ</param>
        internal void ShowBreakAwayConfirmPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("PopupSkinShipBreakAwayConfirm", manager, false);
            Popup.Open(Title, Message, OnClose);
            PopupManager.openPopups.Add(Popup);
        }
    }

    /// <summary>
    /// 進化の確認ポップアップの表示情報.
    /// </summary>
    private sealed partial class EvolutionConfirmState
    {
        internal PopupEvolutionConfirmation Popup;
        internal string Title;
        internal string Message;
        internal Action OnClose;

        /// <summary>
        /// 進化の確認ポップアップを生成して開く.
        /// </summary>
        /// <param name="manager">ポップアップマネージャ</param>
        internal void ShowEvolutionConfirmPopup(PopupManager manager)
        {
            // Same flow as the other holders, so a change to the shared create, open and register
            // steps must be repeated here.
            Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("PopupEvolutionConfirmation", manager, false);
            Popup.Open(Title, Message, OnClose);
            PopupManager.openPopups.Add(Popup);
        }
    }
}
