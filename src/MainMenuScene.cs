/*
 * Reads the target menu (default MainMenu) and a music flag from the scene parameters, requests
 * the user's game data, and loads that menu only when the request calls back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainMenuScene : BaseScene 
{
    public MainMenuScene(){
    }

    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);
        var next = ParamReader.GetValue<SceneId>(hash, "open_menu", SceneId.MainMenu);
        var bgm_play = ParamReader.GetValue<bool>(hash, "bgm_play", true);
        var postHash = new Hashtable();
        postHash["userID"] = UserSession.CurrentSession;
        Api.Request("common/getUserGameData", postHash, delegate(System.Object e) {
            UnitySceneManager.LoadMenu(next, hash, true);
            // Music starts only when the flag is set and the target is neither MainMenu nor
            // MainStorySelect.
            if (bgm_play && next != SceneId.MainMenu && next != SceneId.MainStorySelect) 
            {
                SoundManager.PlayBGM(GameConfig.SceneId.MainMenu);
            }
        }, null, true);
    }
}
