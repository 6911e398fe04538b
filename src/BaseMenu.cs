using UnityEngine;
using System.Collections.Generic;

public abstract class BaseMenu : MonoBehaviour
{
    public bool IsInitialized { get; private set; }

    public SceneId MenuType { get; private set; }

    protected virtual void OnBack()
    {
        InputManager.BackKeyEventLock(true);
    }

    protected virtual void OnMoveTop()
    {
        // Locked before the fade starts so back presses are held off while the main menu loads.
        InputManager.BackKeyEventLock(true);

        ScreenManager.FadeOut(() =>
        {
            UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
        });
    }

    public virtual void Init(Dictionary<string, object> data)
    {
        if (data != null)
        {
            MenuType = ParamReader.Value(data, "menu_type", SceneId.None);
        }

        CommonUI.SetDefaultButtonLayout();
        CommonUI.SetButtonCallback(CommonUI.ButtonId.Back, OnBack);
        CommonUI.SetButtonCallback(CommonUI.ButtonId.Top, OnMoveTop);
        CommonUI.HideFooter();

        if (!TutorialManager.IsTutorialPending)
        {
            InputManager.BackKeyEventLock(false);
            // Cleared before the push so OnBack is the only back handler. During the tutorial, the
            // back key state is left untouched.
            InputManager.BackKeyEventClear();
            InputManager.BackKeyEventPush(OnBack);
        }

        IsInitialized = true;
    }

    public virtual void OnExit()
    {

    }
}
