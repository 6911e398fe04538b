/// <summary>
/// Shows the battle menu UI and opens the coop main menu with fading enabled; going back fades out
/// and then loads the battle select menu.
/// </summary>
public class MenuEventBattleSelect : BaseMenu 
{
    public override void Init(System.Collections.Generic.Dictionary<string, object> hash)
    {
        base.Init(hash);
        CommonUI.Show(CommonUI.MenuKind.Battle);
        ScreenManager.FadeEnabled = true;
        UnitySceneManager.LoadMenu(SceneId.MenuCoopMain, null, false);
    }

    protected override void OnBack()
    {
        base.OnBack();
        ScreenManager.FadeEnabled = true;
        // The load is passed as the fade-out callback.
        ScreenManager.FadeOut(() =>
        {
            UnitySceneManager.LoadMenu(SceneId.MenuBattleSelect, null, true);
        });
    }
}
