using UnityEngine;
using UnityEngine.UI;


public class PopupCommonConfirmMessage : PopupBase
{
    public enum ButtonColor
    {
        /// <summary> 빨간색 버튼 </summary>
        RED = 1,
        /// <summary> 초록색 버튼 </summary>
        GREEN = 2,
        NONE = 3,
    }

    [SerializeField]
    private Text m_MessageLbl1;
    [SerializeField]
    private Text m_MessageLbl2;
    /// <summary> 메시지 텍스트에 들어갈 안내창 모드 </summary>
    public enum ButtonLayout
    {
        /// <summary> 못 누를 때 메시지 텍스트만을 위한 모드 </summary>
        NONE = 1,
        /// <summary> 둘다 누를 수 있음 버튼 </summary>
        BOTH,
        /// <summary> "예" 하나만 누를 수 있음 </summary>
        CENTER,
    }
    [SerializeField]
    /// <summary> "예" "아니오" 버튼의 수 만큼 </summary>
    private GameObject[] m_ButtonObjs;
    [SerializeField]
    /// <summary> 화면 터치로 닫을 때 활성화 될 오브젝트 </summary>
    private GameObject m_TouchObj;
    [SerializeField]
    /// <summary> 스위치 버튼을 통한 답 변경 </summary>
    private SwitchObject m_SwitchYesBtnObj;

    private System.Action m_NoAction;
    private System.Action m_YesAction;
    private enum PopupResult
    {
        Close = 0,
        Enter = 1,
    }

    /// <summary> 예를 눌렀다 </summary>
    private PopupResult m_Result = PopupResult.Close;

    public void Open(string titleKey, string message, string subMessage = null, int buttonLayout = (int)ButtonLayout.NONE, System.Action onNo = null, System.Action onYes = null, int switchState = 1)
    {
        this.m_MessageLbl1.text = message;
        if (this.m_MessageLbl2 != null)
        {
            this.m_MessageLbl2.text = subMessage;
        }
        if (m_ButtonObjs != null)
        {
            for (int i = 0; i < m_ButtonObjs.Length; ++i)
            {
                // A layout value outside the enum hits the default case and leaves the buttons and
                // the touch object as they already were.
                switch ((ButtonLayout)buttonLayout)
                {
                    case ButtonLayout.NONE:
                        m_ButtonObjs[i].gameObject.SetActive(false);
                        m_TouchObj.SetActive(true);
                        break;
                    case ButtonLayout.BOTH:
                        // With BOTH, slots 0 and 2 are shown and slot 1 is hidden. The array
                        // therefore needs at least three entries in the order it expects.
                        if (i == 0 || i == 2)
                        { m_ButtonObjs[i].gameObject.SetActive(true); }
                        else
                        { m_ButtonObjs[i].gameObject.SetActive(false); }
                        m_TouchObj.SetActive(false);
                        break;
                    case ButtonLayout.CENTER:
                        // With CENTER, only slot 1 is shown, as the single button.
                        if (i == 1)
                        { m_ButtonObjs[i].gameObject.SetActive(true); }
                        else
                        {
                            m_ButtonObjs[i].gameObject.SetActive(false);
                        }
                        m_TouchObj.SetActive(false);
                        break;
                    default:
                        break;
                }
            }
        }

        if (m_SwitchYesBtnObj != null)
        {
            // A switchState of 0 hides the switch, 1 sets IsOn true, and any other value
            // shows the switch with IsOn false.
            m_SwitchYesBtnObj.gameObject.SetActive(switchState != 0);
            m_SwitchYesBtnObj.IsOn = (switchState == 1);
        }
        // A null callback keeps any action stored by an earlier Open call instead of clearing it.
        if (onNo != null)
        {
            m_NoAction = onNo;
        }
        if (onYes != null)
        {
            m_YesAction = onYes;
        }
        base.gameObject.SetActive(true);
        // ClosePopup is passed as the close handler, so that path also plays its sound and
        // resolves as Close.
        Open(titleKey, ClosePopup);
    }

    /// <summary> 닫기 버튼을 누르면 </summary>
    /// <summary>
    /// Opens with a button list: no button shows the tap-to-close layout, one button the centre
    /// button, two or more both buttons. A button's own action replaces onConfirm.
    /// </summary>
    public void Open(string titleKey, string message, System.Collections.Generic.List<ConfirmButtonData> buttons, System.Action onConfirm)
    {
        int count = 0;
        System.Action yes = onConfirm;
        for (int i = 0; buttons != null && i < buttons.Count; ++i)
        {
            if (buttons[i] == null || !buttons[i].IsShown)
            {
                continue;
            }
            ++count;
            if (buttons[i].IsPositive && buttons[i].ButtonAction != null)
            {
                yes = buttons[i].ButtonAction;
            }
        }
        ButtonLayout layout = count == 0 ? ButtonLayout.NONE : (count == 1 ? ButtonLayout.CENTER : ButtonLayout.BOTH);
        Open(titleKey, message, null, (int)layout, null, yes);
    }

    /// <summary>
    /// Sets the action of the "no" button (null: none).
    /// </summary>
    public void SetNoAction(System.Action onNo)
    {
        m_NoAction = onNo;
    }

    public void ClosePopup() { SoundManager.PlaySE(6, false);
        this.m_Result = PopupResult.Close;
        Close(); }

    /// <summary> 확인 버튼을 누르면 </summary>
    public void OnClickOk() { SoundManager.PlaySE(3, false);
        this.m_Result = PopupResult.Close;
        Close(); }

    /// <summary> 아니오 버튼을 누르면 </summary>
    public void OnClickNo() { SoundManager.PlaySE(3, false);
        this.m_Result = PopupResult.Close;
        Close(); }

    /// <summary> 예 버튼을 누르면 </summary>
    public void OnClickYes() { SoundManager.PlaySE(2, false);
        // Only the yes button sets Enter. Every other way out leaves Close, so it ends in the no
        // action.
        this.m_Result = PopupResult.Enter;
        Close(); }

    /// <summary>
    /// Callbacks run only after the popup is destroyed, so the yes or no action never sees this
    /// popup still on screen. Any result other than Enter runs the no action, including a close by
    /// touch.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (m_Result == PopupResult.Enter)
        {
            if (m_YesAction != null)
            {
                ScreenManager.FadeEnabled = true;
                m_YesAction();
            }
        }
        else if (m_Result == PopupResult.Close)
        {
            if (m_NoAction != null)
            {
                m_NoAction();
            }
        }
    }
}
