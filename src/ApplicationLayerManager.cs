/*
 * Routes slash-separated command strings from web views or banners to actions. Those actions are
 * closing the web view, playing a sound, setting its title, opening an external link, or moving to
 * another scene and menu layer. The first path segment selects the command, and later segments
 * carry ids that are parsed as integers. Commands that change screens only set local variables
 * during the switch. Afterwards a fade-out runs, then either a menu opens within the current scene
 * or another scene loads, and the web view is deleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ApplicationLayerManager
{
    public static void WebMediatorTransMessage(WebMediatorMessage message)
    {
        CatchTransMessageSB(message.path, message.args);
    }

    public void BannerTransMessage(string rawMessage)
    {
        WebMediatorMessage message = new WebMediatorMessage(rawMessage);
        CatchTransMessageSB(message.path, message.args);
    }

    public static void CatchTransMessageSB(string message, Hashtable data = null)
    {
        bool isChange = false;
        SceneId openLayerID = SceneId.None;
        // 遷移先シーン.
        SceneName nextScene = SceneName.None;
        Dictionary<string, object> sendData = new Dictionary<string, object>();

        if (string.IsNullOrEmpty(message))
        {
            return;
        }

        // Leading slashes are stripped so "/story" and "story" both put the command in
        // messageArray[0]; e.g. "/se_play/x/12" splits into ["se_play","x","12"].
        message = message.TrimStart(new char[] { '/' });
        string[] messageArray = message.Split(new char[] { '/' });

        // バトル準備のイベント復帰フラグ.
        bool isBattlePrepareLoadingEvent = false;

        if (messageArray.Length >= 1 && !string.IsNullOrEmpty(messageArray[0]))
        {
            switch (messageArray[0])
            {
                case "wevbiew_close":
                {
                    WebviewManager.Instance.Delete();
                    break;
                }
                case "se_play":
                {
                    if (messageArray.Length >= 3)
                    {
                        // Segment 1 is not read here; the sound id comes from segment 2.
                        uint id = uint.Parse(messageArray[2]);
                        SoundManager.PlaySE(id, false);
                    }
                    break;
                }
                case "set_title":
                {
                    if (messageArray.Length >= 3)
                    {
                        string texts = messageArray[2];
                        WebviewManager.Instance.UpdateTitle(texts);
                    }
                    break;
                }
                case "story":
                    isChange = true;
                    nextScene = SceneName.MainMenu;
                    openLayerID = SceneId.StoryMenuSelect;
                    break;
                case "load_scene":
                    if (messageArray.Length >= 2)
                    {
                        isChange = true;
                        // Segment 1 is the numeric scene value; a menu layer is also chosen only
                        // for the form "load_scene/<scene>/load_menu/<layer>".
                        nextScene = (SceneName)int.Parse(messageArray[1]);
                        if (messageArray.Length >= 4 && !string.IsNullOrEmpty(messageArray[2]) && messageArray[2] == "load_menu")
                        {
                            openLayerID = (SceneId)int.Parse(messageArray[3]);
                        }
                    }
                    break;
                case "menu_pvpbattleselect":
                    isChange = true;
                    nextScene = SceneName.MainMenu;
                    openLayerID = SceneId.MenuPvPBattleSelect;
                    isBattlePrepareLoadingEvent = true;
                    break;
                case "menu_gacha":
                    isChange = true;
                    nextScene = SceneName.MainMenu;
                    openLayerID = SceneId.GachaMenu;
                    // ガチャリスト表示に対して IDをパラメータに入れる
                    if (messageArray.Length >= 2)
                    {
                        // The display id is optional; without segment 1 the gacha menu opens with
                        // no entry in sendData.
                        sendData["gachaDisplayId"] = uint.Parse(messageArray[1]);
                    }
                    isBattlePrepareLoadingEvent = true;
                    break;
                case "skinshipcardstatus":
                    isChange = true;
                    nextScene = SceneName.MainMenu;
                    openLayerID = SceneId.CardSelectBase;
                    sendData["type"] = CardSelectBase.CardSelectMode.SkinShip;
                    break;
                case "open_URL":
                    // The target is everything after the first slash of the trimmed message, so
                    // slashes inside it survive the split; e.g. "open_URL/x/y" opens "x/y".
                    int numberString = message.IndexOf("/") + 1;
                    string url = message.Substring(numberString);
                    Application.OpenURL(url);
                    break;
                case "return_title":
                    isChange = true;
                    nextScene = SceneName.Title;
                    break;
                case "menu_coopmain":
                    if (messageArray.Length >= 2)
                    {
                        isChange = true;
                        // quest_store_idをセットする
                        sendData["id"] = uint.Parse(messageArray[1]);
                        nextScene = SceneName.MainMenu;
                        openLayerID = SceneId.MenuCoopMain;
                        isBattlePrepareLoadingEvent = true;
                    }
                    break;
                default:
                    break;
            }
        }

        // Transitions happen only when a UnitySceneManager instance exists; otherwise a
        // screen-change command has no effect.
        if (isChange && CommonBehaviour<UnitySceneManager>.IsHaveInstance())
        {
            ScreenManager.LoadingInstance.Reset();
            LoadNext(() =>
            {
                // If the target scene is already loaded, only the menu layer is switched;
                // otherwise the layer id is passed to the new scene under "open_menu".
                if (UnitySceneManager.CheckSceneNo(nextScene))
                {
                    UnitySceneManager.LoadMenu(openLayerID, sendData, isBattlePrepareLoadingEvent);
                }
                else
                {
                    // シーンが異なれば、遷移先Layerを送る
                    if (openLayerID != SceneId.None)
                    {
                        sendData.Add("open_menu", openLayerID);
                    }
                    UnitySceneManager.LoadScene(nextScene, sendData, true);
                }
                // The web view is removed only after the scene or menu load has been requested,
                // inside the post-fade callback.
                WebviewManager.Instance.Delete();
            });
        }
    }

    /// <summary>
    /// Runs the callback after fading out, or immediately when the screen is already faded, so a
    /// transition never fades twice.
    /// </summary>
    static void LoadNext(System.Action callback)
    {
        if (!ScreenManager.IsFadeout())
        {
            ScreenManager.FadeOut(delegate() {
                callback();
            });
        }
        else
        {
            callback();
        }
    }
}
