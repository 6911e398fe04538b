using UnityEngine;
using System.Collections.Generic;

public abstract class BaseMenu : MonoBehaviour
{
    public bool IsInitialized { get; private set; }

    public SceneId MenuType { get; private set; }

    /// <summary>Seconds a menu waits before it starts its sequence; counted down by the menu.</summary>
    protected float StartDelay;

    /// <summary>Whether the menu holds off closing until it allows it again.</summary>
    protected bool NDJMBDJFHAG;

    /// <summary>Resets the start wait and the close hold for a menu that starts without Init.</summary>
    protected void NPBEMPKEPMB()
    {
        StartDelay = 0f;
        NDJMBDJFHAG = false;
    }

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
