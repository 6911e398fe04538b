/*
 * Each method creates a PopupTermsOfService through InstantiatePopup with its own key and flag,
 * stores it in TermsPopup, starts one display mode with the shared Callback, then adds it to
 * openPopups. Every call overwrites TermsPopup, so that field holds only the latest popup while
 * openPopups keeps all of them.
 */
using UnityEngine;

public partial class PopupManager : CommonBehaviour<PopupManager> {
    private sealed partial class PopupCreator {
        internal void ShowTermsPopup(PopupManager manager) {
            TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService>("DorveVik.acf", manager, false);
            TermsPopup.ShowTermsHiddenCheckOff(Callback);

            // The popup joins openPopups only after its Show call has been made.
            PopupManager.openPopups.Add(TermsPopup);
        }

        internal void ShowBgmOptionPopup(PopupManager manager) {
            TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService>("option_gameoption_section_bgm", manager, true);
            TermsPopup.ShowTermsYesOnHiddenFallback(Callback);

            PopupManager.openPopups.Add(TermsPopup);
        }

        internal void ShowProcessTypePopup(PopupManager manager) {
            TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService>("processType", manager, false);
            TermsPopup.ShowTermsBothOn(Callback);

            PopupManager.openPopups.Add(TermsPopup);
        }

        internal void ShowRootPopup(PopupManager manager) {
            TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService>("/", manager, true);
            TermsPopup.ShowTermsCheckedYesEmptyUrl(Callback);

            PopupManager.openPopups.Add(TermsPopup);
        }

        internal void ShowNewFlagPopup(PopupManager manager) {
            TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService>("new_flg", manager, false);
            // This uses the same display mode as ShowRootPopup; the two differ only in key and
            // flag.
            TermsPopup.ShowTermsCheckedYesEmptyUrl(Callback);

            PopupManager.openPopups.Add(TermsPopup);
        }
    }
}
