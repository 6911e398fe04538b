using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The short-movie menu (SceneId.MenuMovie): plays the movie named by "file_name" and, at its end,
/// opens the menu named by "next_menu" (the opening movie of the options and of the tutorial).
/// </summary>
public class MenuMovie : BaseMenu
{
    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);
        SceneId nextMenu = ParamReader.GetValue<SceneId>(hash, "next_menu", SceneId.MainMenu);
        MoviePlayer player = gameObject.AddComponent<MoviePlayer>();
        player.Initialize(ParamReader.GetValue<string>(hash, "file_name", string.Empty), () => UnitySceneManager.LoadMenu(nextMenu, null, true));
        player.MovieStart(false);
    }
}
