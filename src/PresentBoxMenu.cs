/*
 * Sets up the shared common UI on entry and hands the list a callback that fades the screen in;
 * backing out fades the screen out and loads the main menu.
 */
using System.Collections.Generic;
using UnityEngine;

public class PresentBoxMenu : BaseMenu
{
    private const string TXT_KEY_TITLE = "menu_prebox_title";

    [Header("--アトラス")]
    [SerializeField]
    private UnityUIAtlas m_Atlas;

    [SerializeField]
    [Header("--プレゼントボックスリスト")]
    private PresentBoxList m_PresentBoxList;

    private ResponseDataLoader m_PresentBoxData;

    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);

        CommonUI.Show(CommonUI.MenuKind.PvPSelect);
        CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutB);
        CommonUI.ShowTitle(CommonUI.TitleKind.Other, TextLocalizer.GetText(TXT_KEY_TITLE, string.Empty));
        CommonUI.ShowHome();

        // The list gets the atlas and a callback that fades the screen in, then turns fading off
        // once that fade completes.
        m_PresentBoxList.Init(m_Atlas, delegate ()
        {
            ScreenManager.FadeIn(delegate ()
            {
                ScreenManager.FadeEnabled = false;
            });
        });
    }

    protected override void OnBack()
    {
        base.OnBack();

        // Restores the fade flag that the fade-in callback from Init cleared, before fading out.
        ScreenManager.FadeEnabled = true;
        ScreenManager.FadeOut(delegate ()
        {
            UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
        });
    }
}
