/*
 * Shows a one-message result popup and sends its closing through tutorial-aware handlers. Each
 * Open variant stores the caller's callback, writes the message label, sets the GameObject active
 * or inactive, passes one of the CloseAfter* methods or ClosePopup to the two-argument Open, and
 * plays a sound effect. Each close handler plays a close sound. It then shows the tutorial touch
 * guard, or on a matching guard step subscribes a static handler to Closed that sets the back-key
 * lock, or does neither, and finally calls Close. The stored callback is run later by the On*Close
 * methods or by OnDestroy.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class PopupSkinShipParamUpResult : PopupBase {
    /// <summary>
    /// Every Open method assigns its text without a null check, so this reference needs to be set
    /// in the Inspector before any of them runs.
    /// </summary>
    [SerializeField] private Text m_MessageLbl;
    /// <summary>
    /// Every Open variant and every close path use this field. Only a non-null argument replaces
    /// it, so opening with null keeps whatever callback an earlier open stored. The On*Close
    /// methods clear it after calling it; OnDestroy does not.
    /// </summary>
    private Action onClose;

    /// <summary>
    /// The object is made inactive before the two-argument Open is called, and CloseAfterAwakingSe7
    /// becomes the close action. The sound is requested after Open, not before.
    /// </summary>
    public void OpenHiddenPopupSkinshipCallback(string _charaIconDirPath, string _desc, Action OnClose = null)
    {
        //要素セット
        if (OnClose != null) onClose = OnClose;
        m_MessageLbl.text = _desc;
        this.gameObject.SetActive(false);
        //開く
        Open(_charaIconDirPath, new Action(CloseAfterAwakingSe7));

        SoundManager.PlaySE(4294967209u, true);
    }
    
    /// <summary>
    /// This variant and OpenHiddenPopupLkhkSe53 both close through CloseAfterSeparationSe2 and
    /// differ only in the sound id passed.
    /// </summary>
    public void OpenHiddenPopupLkhkSe70(string _charaIconDirPath, string _desc, Action OnClose = null)
    {
        //要素セット
        if (OnClose != null) onClose = OnClose;
        m_MessageLbl.text = _desc;
        this.gameObject.SetActive(false);
        //開く
        Open(_charaIconDirPath, new Action(CloseAfterSeparationSe2));

        SoundManager.PlaySE(70u, true);
    }
    
    public void OpenHiddenPopupLkhkSe53(string _charaIconDirPath, string _desc, Action OnClose = null)
    {
        //要素セット
        if (OnClose != null) onClose = OnClose;
        m_MessageLbl.text = _desc;
        this.gameObject.SetActive(false);
        //開く
        Open(_charaIconDirPath, new Action(CloseAfterSeparationSe2));

        SoundManager.PlaySE(53u, true);
    }
        /// <summary>
        /// All CloseAfter* methods and ClosePopup follow this pattern. Example: if
        /// IsFirstProgress(LIMIT_BREAK_CHARA_SELECT) is true, only the touch guard is shown and no
        /// Closed handler is added, even when IsSeccondProgress(SkinshipAwaking) would also be
        /// true, because the second test is an else-if. If neither test holds, the popup simply
        /// closes.
        /// </summary>
        public void CloseAfterAwakingSe2()
    {
        SoundManager.PlaySE(SEID.SE_SKIN_SKTC05_CLOSE);
        //チュートリアル処理中はActionを登録しない
        if (TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.LIMIT_BREAK_CHARA_SELECT))
        {
            //タッチガード有効化忘れ対策
            TutorialManager.Instance.ShowTouchGuard();
        }
        else if (TutorialManager.IsSeccondProgress(TutorialManager.GuardStep.SkinshipAwaking))
        {
            // Subscribing before Close puts the handler in place for when Closed is raised. Each
            // call adds one more subscription; the handler always passes the same lock value, so a
            // repeat only repeats that call.
            Closed += LockBackKeyOnAwaking;
        }

        //閉じる
        Close();  
    }

    /// <summary>
    /// Close action for OpenShowingPopup, OpenShownPopupPlaySeNoLoop and
    /// OpenShownPopupNlihmccCallback. It tests CHARA_LEVEL_UP and, on the separation guard step,
    /// adds EnableBackKey, which passes true to BackKeyEventLock just as the lock handlers do.
    /// </summary>
    public void CloseAfterSeparationSe5()
    {
        SoundManager.PlaySE(SEID.SE_SKIN_SKSC04);

        //チュートリアル処理中はActionを登録しない
        if (TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.CHARA_LEVEL_UP))
        {
            //タッチガード有効化忘れ対策
            TutorialManager.Instance.ShowTouchGuard();
        }
        else if (TutorialManager.IsSeccondProgress(TutorialManager.GuardStep.SkinshipSeparation))
        {
            Closed += EnableBackKey;
        }

        //閉じる
        Close();
    }
    
    /// <summary>
    /// Close action for OpenShownPopupNlihoepkihkCallback. It tests SKINSHIP_END_SEPARATION, the
    /// same step as CloseAfterSeparationSe4, but plays a different sound and subscribes
    /// EnableBackKey instead of LockBackKeyEventOnClose.
    /// </summary>
    public void CloseAfterSeparationSe3Prog82()
    {
        SoundManager.PlaySE(SEID.SE_SKIN_SKTC03);

        //チュートリアル処理中はActionを登録しない
        if (TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.SKINSHIP_END_SEPARATION))
        {
            //タッチガード有効化忘れ対策
            TutorialManager.Instance.ShowTouchGuard();
        }
        else if (TutorialManager.IsSeccondProgress(TutorialManager.GuardStep.SkinshipSeparation))
        {
            Closed += EnableBackKey;
        }

        //閉じる
        Close();
    }
    
    /// <summary>
    /// The object is set active before Open. It shares CloseAfterAwakingSe4 with
    /// OpenHiddenPopupNjogCallback, and that method's Closed handler, UnlockBackKey, is the only
    /// one here that passes false to BackKeyEventLock.
    /// </summary>
    public void OpenShownPopupNjogCallback(string _charaIconDirPath, string _desc, Action OnClose = null)
    {
        //要素セット
        if (OnClose != null) onClose = OnClose;
        m_MessageLbl.text = _desc;
        this.gameObject.SetActive(true);
        //開く
        Open(_charaIconDirPath, new Action(CloseAfterAwakingSe4));
        SoundManager.PlaySE(34u, true);
    }

    /// <summary>
    /// Closes through ClosePopup, as do OpenHiddenPopupClosePopupVoice and the public Open. This
    /// variant passes false as the second PlaySE argument, while the Voice variant passes true with
    /// another id.
    /// </summary>
    public void OpenHiddenPopupClosePopupCallback(string _charaIconDirPath, string _desc, Action OnClose = null)
    {
        //要素セット
        if (OnClose != null) onClose = OnClose;
        m_MessageLbl.text = _desc;
        this.gameObject.SetActive(false);
        //開く
        Open(_charaIconDirPath, new Action(ClosePopup));
        SoundManager.PlaySE(4294967210u, false);
    }

    public void OpenHiddenPopupClosePopupVoice(string _charaIconDirPath, string _desc, Action OnClose = null)
    {
        //要素セット
        if (OnClose != null) onClose = OnClose;
        m_MessageLbl.text = _desc;
        this.gameObject.SetActive(false);
        //開く
        Open(_charaIconDirPath, new Action(ClosePopup));
        SoundManager.PlaySE(34u, true);
    }

    /// <summary>
    /// Every close path below does the same two things: it runs base.OnDestroy, then invokes the
    /// stored callback if one is set and clears it, so the destroy that follows does not notify the
    /// caller again. The kind of close, such as cancel, timeout or touch, does not change the result.
    /// </summary>
    protected virtual void OnCancelClose() {
        base.OnDestroy();
        // The callback runs before onClose is cleared. If it triggers another of these methods,
        // that call finds onClose still set and invokes it again; the field becomes null only
        // after the callback returns.
        if(null != onClose) onClose();
        onClose = null;
        
    }
    protected virtual void OnOutsideClose() {
        base.OnDestroy();
        if(null != onClose) onClose();
        onClose = null;
        
    }
    protected virtual void OnHideClose() {
        base.OnDestroy();
        if(null != onClose) onClose();
        onClose = null;
        
    }
    protected virtual void OnTimeoutClose() {
        base.OnDestroy();
        if(null != onClose) onClose();
        onClose = null;
        
    }
    protected virtual void OnRetryClose() {
        base.OnDestroy();
        if(null != onClose) onClose();
        onClose = null;
        
    }
    protected virtual void OnFadeOutClose() {
        base.OnDestroy();
        if(null != onClose) onClose();
        onClose = null;
        
    }
    protected virtual void OnBackClose() {
        base.OnDestroy();
        if(null != onClose) onClose();
        onClose = null;
        
    }
    protected virtual void OnCloseRequested() {
        base.OnDestroy();
        if(null != onClose) onClose();
        onClose = null;
        
    }
    protected virtual void OnSubmitClose() {
        base.OnDestroy();
        if(null != onClose) onClose();
        onClose = null;
        
    }
    protected virtual void OnResetClose() {
        base.OnDestroy();
        if(null != onClose) onClose();
        onClose = null;
        
    }
    protected virtual void OnDeactivateClose() {
        base.OnDestroy();
        if(null != onClose) onClose();
        onClose = null;
        
    }
    protected virtual void OnEscapeClose() {
        base.OnDestroy();
        if(null != onClose) onClose();
        onClose = null;
        
    }
    protected virtual void OnConfirmClose() {
        base.OnDestroy();
        if(null != onClose) onClose();
        onClose = null;
        
    }
    protected virtual void OnDismissClose() {
        base.OnDestroy();
        if(null != onClose) onClose();
        onClose = null;
        
    }
    protected virtual void OnTouchClose() {
        base.OnDestroy();
        if(null != onClose) onClose();
        onClose = null;
        
    }
    protected virtual void OnAnimEndClose() {
        base.OnDestroy();
        if(null != onClose) onClose();
        onClose = null;
        
    }
    protected virtual void OnExitClose() {
        base.OnDestroy();
        if(null != onClose) onClose();
        onClose = null;
        
    }
    /// <summary>
    /// Runs on destroy whether or not a close method ran first, and does not clear the callback. If
    /// no On*Close method has cleared the field, the caller is still notified from here.
    /// </summary>
    protected override void OnDestroy() {
        base.OnDestroy();
        //保険
        if(null != onClose) onClose();
    }

    /// <summary>
    /// 表示開始.
    /// </summary>
    /// <param name="_charaIconDirPath">キャラアイコンDirPath(ResourceLoadManager.GetAtlasKeyChara(_charaId):すでにImage配置されている場合はnullでよし).</param>
    /// <param name="_desc">説明.</param>
    public void Open(string _charaIconDirPath, string _desc, Action OnClose = null)
    {
        //要素セット
        if (OnClose != null) onClose = OnClose;
        // Unlike the named variants, this entry activates the object and closes through
        // ClosePopup. The inner Open call has an Action as its second argument, so it binds to the
        // two-parameter overload rather than back to this string-taking method.
        m_MessageLbl.text = _desc;
        this.gameObject.SetActive(true);
        //開く
        Open(_charaIconDirPath, new Action(ClosePopup));
        SoundManager.PlaySE(66u, false);
    }

    /// <summary>
    /// Tests SKINSHIP_LEVEL and, on the separation guard step, adds LockBackKeyEvent.
    /// </summary>
    public void CloseAfterSeparationProgress() {
        SoundManager.PlaySE(SEID.SE_GURIDAR);
        //チュートリアル処理中はActionを登録しない
        if (TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.SKINSHIP_LEVEL))
        {
            //タッチガード有効化忘れ対策
            TutorialManager.Instance.ShowTouchGuard();
        }
        else if (TutorialManager.IsSeccondProgress(TutorialManager.GuardStep.SkinshipSeparation))
        {
            Closed += LockBackKeyEvent;
        }

        //閉じる
        Close();  
    }

    /// <summary>
    /// Static, so it holds no reference to this popup; it ignores the popup argument and only sets
    /// the global back-key lock to true.
    /// </summary>
    private static void LockBackKeyEvent(PopupBase popup) {
        InputManager.BackKeyEventLock(true);
    }

    /// <summary>
    /// Shown variant whose close action is CloseAfterSeparationSe3Prog82.
    /// </summary>
    public void OpenShownPopupNlihoepkihkCallback(string _charaIconDirPath, string _desc, Action OnClose = null)
    {
        //要素セット
        if (OnClose != null) onClose = OnClose;
        m_MessageLbl.text = _desc;
        this.gameObject.SetActive(true);
        //開く
        Open(_charaIconDirPath, new Action(CloseAfterSeparationSe3Prog82));
        SoundManager.PlaySE(114u, true);
    }
    /// <summary>
    /// Close action for OpenHiddenPopupClosePopupCallback, OpenHiddenPopupClosePopupVoice and the
    /// public Open. It checks SkinshipResultMapDesc first and the awaking guard step second, and
    /// adds LockBackKeyEventOnClose only in the second case.
    /// </summary>
    public void ClosePopup()
    {
        SoundManager.PlaySE(SEID.SE_SMALL_CLOSE);

        //チュートリアル処理中はActionを登録しない
        if (TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.SkinshipResultMapDesc))
        {
            //タッチガード有効化忘れ対策
            TutorialManager.Instance.ShowTouchGuard();
        }
        else if (TutorialManager.IsSeccondProgress(TutorialManager.GuardStep.SkinshipAwaking))
        {
            Closed += LockBackKeyEventOnClose;
        }

        //閉じる
        Close();  
    }
    /// <summary>
    /// CloseAfterSeparationSe4 subscribes this too; its effect matches the other handlers that pass
    /// true.
    /// </summary>
    private static void LockBackKeyEventOnClose(PopupBase popup) {
        InputManager.BackKeyEventLock(true);
    }

    /// <summary>
    /// Same close action as OpenShownPopupNjogCallback, CloseAfterAwakingSe4, but the object starts
    /// inactive and another sound id is passed.
    /// </summary>
    public void OpenHiddenPopupNjogCallback(string _charaIconDirPath, string _desc, Action OnClose = null)
    {
        //要素セット
        if (OnClose != null) onClose = OnClose;
        m_MessageLbl.text = _desc;
        this.gameObject.SetActive(false);
        //開く
        Open(_charaIconDirPath, new Action(CloseAfterAwakingSe4));

        SoundManager.PlaySE(12u, true);
    }

    /// <summary>
    /// Hidden variant whose close action is CloseAfterSeparationSe3.
    /// </summary>
    public void OpenHiddenPopupPlaySe(string _charaIconDirPath, string _desc, Action OnClose = null)
    {
        //要素セット
        if (OnClose != null) onClose = OnClose;
        m_MessageLbl.text = _desc;
        this.gameObject.SetActive(false);
        //開く
        Open(_charaIconDirPath, new Action(CloseAfterSeparationSe3));

        SoundManager.PlaySE(4294967187u, true);
    }

    /// <summary>
    /// Passes a raw numeric id to PlaySE instead of an SEID constant. It tests SKINSHIP_PARAM_UP
    /// and, on the separation guard step, adds EnableBackKeyOnSeparation.
    /// </summary>
    public void CloseAfterSeparationSe3()
    {
        SoundManager.PlaySE(3u, true);
        //チュートリアル処理中はActionを登録しない
        if (TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.SKINSHIP_PARAM_UP))
        {
            //タッチガード有効化忘れ対策
            TutorialManager.Instance.ShowTouchGuard();
        }
        else if (TutorialManager.IsSeccondProgress(TutorialManager.GuardStep.SkinshipSeparation))
        {
            Closed += EnableBackKeyOnSeparation;
        }

        //閉じる
        Close();
    }

    /// <summary>
    /// Same shape with SKINSHIP_SEPARATION_RESULT and EnableBackKey; its sound is also a raw
    /// numeric id.
    /// </summary>
    public void CloseAfterSeparationSe6()
    {
        SoundManager.PlaySE(6u, false);
        //チュートリアル処理中はActionを登録しない
        if (TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.SKINSHIP_SEPARATION_RESULT))
        {
            //タッチガード有効化忘れ対策
            TutorialManager.Instance.ShowTouchGuard();
        }
        else if (TutorialManager.IsSeccondProgress(TutorialManager.GuardStep.SkinshipSeparation))
        {
            Closed += EnableBackKey;
        }

        //閉じる
        Close();
    }

    /// <summary>
    /// Close action for both Njog variants. On the awaking guard step it subscribes UnlockBackKey,
    /// so closing releases the back-key lock rather than setting it.
    /// </summary>
    public void CloseAfterAwakingSe4()
    {
        SoundManager.PlaySE(4u, false);
        //チュートリアル処理中はActionを登録しない
        if (TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.SKINSHIP_AWAKING_RESULT))
        {
            //タッチガード有効化忘れ対策
            TutorialManager.Instance.ShowTouchGuard();
        }
        else if (TutorialManager.IsSeccondProgress(TutorialManager.GuardStep.SkinshipAwaking))
        {
            Closed += UnlockBackKey;
        }

        //閉じる
        Close();
    }

    /// <summary>
    /// Tests SKINSHIP_END_SEPARATION, plays SE_SMALL_CLOSE with true as the second argument and
    /// adds LockBackKeyEventOnClose.
    /// </summary>
    public void CloseAfterSeparationSe4()
    {
        SoundManager.PlaySE(SEID.SE_SMALL_CLOSE, true);
        //チュートリアル処理中はActionを登録しない
        if (TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.SKINSHIP_END_SEPARATION))
        {
            //タッチガード有効化忘れ対策
            TutorialManager.Instance.ShowTouchGuard();
        }
        else if (TutorialManager.IsSeccondProgress(TutorialManager.GuardStep.SkinshipSeparation))
        {
            Closed += LockBackKeyEventOnClose;
        }

        //閉じる
        Close();
    }
    
    /// <summary>
    /// Close action for OpenHiddenPopupSkinshipCallback. It tests CHARA_SLOT_UP and adds
    /// LockBackKey on the awaking guard step.
    /// </summary>
    public void CloseAfterAwakingSe7()
    {
        SoundManager.PlaySE(SEID.SE_SKIN_SKTC06_CLOSE);

        //チュートリアル処理中はActionを登録しない
        if (TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.CHARA_SLOT_UP))
        {
            //タッチガード有効化忘れ対策
            TutorialManager.Instance.ShowTouchGuard();
        }
        else if (TutorialManager.IsSeccondProgress(TutorialManager.GuardStep.SkinshipAwaking))
        {
            Closed += LockBackKey;
        }
        //閉じる
        Close();
    }

    /// <summary>
    /// Hidden variant whose close action is CloseAfterAwakingSe6.
    /// </summary>
    public void OpenHiddenPopupIehgCallback(string _charaIconDirPath, string _desc, Action OnClose = null)
    {
        //要素セット
        if (OnClose != null) onClose = OnClose;
        m_MessageLbl.text = _desc;
        this.gameObject.SetActive(false);
        //開く
        Open(_charaIconDirPath, new Action(CloseAfterAwakingSe6));

        SoundManager.PlaySE(125u, true);
    }

    /// <summary>
    /// Tests SKINSHIP_STAMP_BONUS and, on the awaking guard step, adds EnableBackKey, which sets
    /// the lock to true.
    /// </summary>
    public void CloseAfterAwakingSe6()
    {
        SoundManager.PlaySE(SEID.SE_SMALL_CLOSE);

        //チュートリアル処理中はActionを登録しない
        if (TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.SKINSHIP_STAMP_BONUS))
        {
            //タッチガード有効化忘れ対策
            TutorialManager.Instance.ShowTouchGuard();
        }
        else if (TutorialManager.IsSeccondProgress(TutorialManager.GuardStep.SkinshipAwaking))
        {
            Closed += EnableBackKey;
        }

        //閉じる
        Close();  
    }

    /// <summary>
    /// Of the seven static Closed handlers, six pass true to BackKeyEventLock and differ only in
    /// name; UnlockBackKey below is the one that passes false.
    /// </summary>
    private static void EnableBackKey(PopupBase popup) {
        InputManager.BackKeyEventLock(true);
    }

    private static void LockBackKey(PopupBase popup) {
        InputManager.BackKeyEventLock(true);
    }

    private static void UnlockBackKey(PopupBase popup) {
        InputManager.BackKeyEventLock(false);
    }

    /// <summary>
    /// Close action for OpenHiddenPopupLkhkSe70 and OpenHiddenPopupLkhkSe53. It tests
    /// SKINSHIP_TOUCH_BUTTON and, on the separation guard step, adds UnlockBackKey, so closing
    /// releases the lock.
    /// </summary>
    public void CloseAfterSeparationSe2()
    {
        SoundManager.PlaySE(SEID.SE_SMALL_CLOSE);
        //チュートリアル処理中はActionを登録しない
        if (TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.SKINSHIP_TOUCH_BUTTON))
        {
            //タッチガード有効化忘れ対策
            TutorialManager.Instance.ShowTouchGuard();
        }
        else if (TutorialManager.IsSeccondProgress(TutorialManager.GuardStep.SkinshipSeparation))
        {
            Closed += UnlockBackKey;
        }

        //閉じる
        Close();  
    }

    private static void LockBackKeyOnAwaking(PopupBase popup) {
        InputManager.BackKeyEventLock(true);
    }

    /// <summary>
    /// Shown variant closing through CloseAfterSeparationSe5.
    /// </summary>
    public void OpenShowingPopup(string _charaIconDirPath, string _desc, Action OnClose = null)
    {
        //要素セット
        if (OnClose != null) onClose = OnClose;
        m_MessageLbl.text = _desc;
        this.gameObject.SetActive(true);
        //開く
        Open(_charaIconDirPath, new Action(CloseAfterSeparationSe5));

        SoundManager.PlaySE(4294967272u, false);
    }

    private static void EnableBackKeyOnSeparation(PopupBase popup) {
        InputManager.BackKeyEventLock(true);
    }

    /// <summary>
    /// Tests SKINSHIP_SET and, on the separation guard step, adds LockBackKey.
    /// </summary>
    public void CloseAfterSeparationSe7()
    {
        SoundManager.PlaySE(SEID.SE_SMALL_CLOSE);

        //チュートリアル処理中はActionを登録しない
        if (TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.SKINSHIP_SET))
        {
            //タッチガード有効化忘れ対策
            TutorialManager.Instance.ShowTouchGuard();
        }
        else if (TutorialManager.IsSeccondProgress(TutorialManager.GuardStep.SkinshipSeparation))
        {
            Closed += LockBackKey;
        }

        //閉じる
        Close();  
    }
    /// <summary>
    /// Shown variant closing through CloseAfterSeparationSe5, with false as the second PlaySE
    /// argument.
    /// </summary>
    public void OpenShownPopupPlaySeNoLoop(string _charaIconDirPath, string _desc, Action OnClose = null)
    {
        //要素セット
        if (OnClose != null) onClose = OnClose;
        m_MessageLbl.text = _desc;
        this.gameObject.SetActive(true);
        //開く
        Open(_charaIconDirPath, new Action(CloseAfterSeparationSe5));

        SoundManager.PlaySE(12u, false);
    }

    /// <summary>
    /// Tests SKINSHIP_SKIP_PRESS, passes false explicitly to PlaySE and, on the awaking guard step,
    /// adds UnlockBackKey.
    /// </summary>
    public void CloseAfterAwakingSe1()
    {
        SoundManager.PlaySE(SEID.SE_SMALL_CLOSE, false);

        //チュートリアル処理中はActionを登録しない
        if (TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.SKINSHIP_SKIP_PRESS))
        {
            //タッチガード有効化忘れ対策
            TutorialManager.Instance.ShowTouchGuard();
        }
        else if (TutorialManager.IsSeccondProgress(TutorialManager.GuardStep.SkinshipAwaking))
        {
            Closed += UnlockBackKey;
        }

        //閉じる
        Close();  
    }

    /// <summary>
    /// Third shown variant closing through CloseAfterSeparationSe5; it matches OpenShowingPopup
    /// apart from the sound id and flag.
    /// </summary>
    public void OpenShownPopupNlihmccCallback(string _charaIconDirPath, string _desc, Action OnClose = null)
    {
        //要素セット
        if (OnClose != null) onClose = OnClose;
        m_MessageLbl.text = _desc;
        this.gameObject.SetActive(true);
        //開く
        Open(_charaIconDirPath, new Action(CloseAfterSeparationSe5));

        SoundManager.PlaySE(4294967247u, true);
    }
}
