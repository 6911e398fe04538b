/*
 * Runs a hand-written coroutine that applies a server response to the local session after a user
 * name or nickname change. The first MoveNext unwraps the "simpleUserData" object, copies the
 * chosen field into both UserSession and its user store, starts a save and yields a WaitUntil on a
 * callback flag. The step after the flag is set calls the owner's matching check method and shows
 * a confirmation popup. ResponseData, InputField and Owner must be set before the first MoveNext,
 * and State starts at 0.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class ProfilePageMenu : BaseMenu {
    private sealed partial class NameChangeRoutine : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {

        internal object ResponseData;
        internal ProfilePageMenu.ChangeMode InputField;
        internal ProfilePageMenu Owner;
        internal SettingsReader Response;
        internal SettingsReader Detail;
        internal string ErrorMessage;
        internal PageStepCallbacks Callbacks;
        internal object Current;
        internal bool Disposed;
        /// <summary>
        /// 0 runs the first step, 1 and 2 resume after the user name or nickname save, and -1 means
        /// finished.
        /// </summary>
        internal int State;

        /// <summary>
        /// Flags raised by the save callbacks; the routine waits on them.
        /// </summary>
        internal sealed class PageStepCallbacks {
            internal NameChangeRoutine Owner;
            internal bool IsLoaded;
            internal bool IsDone;

            /// <summary>
            /// The save result is ignored, so the wait also ends when saving fails.
            /// </summary>
            internal void MarkLoadedTrueG(bool result) { IsLoaded = true; }
            internal bool IsLoadedTrueC() { return IsLoaded; }
            internal void MarkDoneTrueA(bool result) { IsDone = true; }
            internal bool IsDoneTrueD() { return IsDone; }
        }

        [System.Diagnostics.DebuggerHidden]
        public NameChangeRoutine() {
        }

        public void Dispose() {
            this.Disposed = true;
            // With State at -1, any later MoveNext falls to the default case and returns false.
            this.State = -1;
        }

        object System.Collections.IEnumerator.Current {
            [System.Diagnostics.DebuggerHidden]
            get {
                return this.Current;
            }
        }

        public bool MoveNext() {
            uint state = (uint)this.State;
            // Any path that returns without setting State again leaves it at -1, which ends the
            // routine.
            this.State = -1;
            switch (state) {
            case 0:
                // A null response, a missing "simpleUserData" key or a null detail ends the
                // routine with no popup and no session change.
                if (this.ResponseData == null) {
                    return false;
                }
                this.Response = new SettingsReader(this.ResponseData);
                if (this.Response == null || !this.Response.IsKeyPresent("simpleUserData")) {
                    return false;
                }
                this.Detail = new SettingsReader(this.Response.ReadValue<object>("simpleUserData"));
                if (this.Detail == null) {
                    return false;
                }
                // Fetched once here and passed as the popup's second argument both in the default
                // branch and after a save finishes.
                this.ErrorMessage = TextLocalizer.GetText(TextKeys.TitleKey, string.Empty);
                this.Callbacks = new ProfilePageMenu.NameChangeRoutine.PageStepCallbacks();
                this.Callbacks.Owner = this;
                switch (this.InputField) {
                case ProfilePageMenu.ChangeMode.USERNAME:
                    UserSession.UserName = this.Detail.ReadValue<string>("user_name");
                    UserSession.GetUserStore().UserName = this.Detail.ReadValue<string>("user_name");
                    this.Callbacks.IsLoaded = false;
                    UserSession.SaveUserStore(new Action<bool>(this.Callbacks.MarkLoadedTrueG));
                    this.Current = new WaitUntil(new Func<bool>(this.Callbacks.IsLoadedTrueC));
                    // After Dispose the state stays at -1, so the check and popup for this step
                    // never run.
                    if (!this.Disposed) {
                        this.State = 1;
                    }
                    return true;
                case ProfilePageMenu.ChangeMode.USERNICKNAME:
                    UserSession.UserNickName = this.Detail.ReadValue<string>("user_nickname");
                    UserSession.GetUserStore().NickName = this.Detail.ReadValue<string>("user_nickname");
                    this.Callbacks.IsDone = false;
                    UserSession.SaveUserStore(new Action<bool>(this.Callbacks.MarkDoneTrueA));
                    this.Current = new WaitUntil(new Func<bool>(this.Callbacks.IsDoneTrueD));
                    if (!this.Disposed) {
                        this.State = 2;
                    }
                    return true;
                default:
                    // Any other ChangeMode shows the popup at once and ends without saving.
                    PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.MessageKey, string.Empty), this.ErrorMessage, null);
                    return false;
                }
            case 1:
                this.Owner.OnUserNameValueCheck();
                break;
            case 2:
                this.Owner.OnUserNickNameValueCheck();
                break;
            default:
                return false;
            }
            // Only states 1 and 2 reach this line, through their break statements.
            PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.MessageKey, string.Empty), this.ErrorMessage, null);
            return false;
        }

        [System.Diagnostics.DebuggerHidden]
        public void Reset() {
            // A finished routine cannot be restarted; a new instance has to be created.
            throw new System.NotSupportedException();
        }

        object System.Collections.Generic.IEnumerator<object>.Current {
            [System.Diagnostics.DebuggerHidden]
            get {
                return this.Current;
            }
        }

    }
}
