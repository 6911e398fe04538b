/*
 * Plays one story scene as a sequence of commands. Start waits for m_master to deliver the command
 * list for the scene name, then LoadResource registers scene and character records and downloads
 * the character images the remaining commands need. Run then works through the list using the
 * shared index m_nowCommand_cnt. A command either runs its own effect delegate or has its recipe
 * entries applied to the view, and it advances either at once or after imgLoop finishes a wipe
 * animation and calls Run again. m_callback receives true when no list arrived and false when the
 * list is used up.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;

/// <summary>
/// 物語進行クラス
/// </summary>
public partial class StoryScenario : MonoBehaviour
{
    /// <summary>
    /// 進行するシーン名
    /// </summary>
    string m_scenario_Name;
    /// <summary>
    /// シーンが進行しているか
    /// </summary>
    public static bool m_scenario_flg = false;
    /// <summary>
    /// 命令リスト
    /// </summary>
    List<RequestParams> m_scenario_list;
    /// <summary>
    /// 現在進捗中の命令行数
    /// </summary>
    private int m_nowCommand_cnt;
    /// <summary>
    /// 通信クラス
    /// </summary>
    M_Master m_master;

    /// <summary>
    /// 物語を進行させるためのURLを設定
    /// </summary>
    /// <param name="URL">シーンのURL</param>
    public StoryScenario(string url)
    {
        // The scene name is the key for fetching the command list and scene info, and it is
        // written into every saved record as SceneName.
        m_scenario_Name = url;
    }

    // Use this for initialization
    /// <summary>
    /// 初期化メソッド
    /// </summary>
    /// <returns></returns>
    public IEnumerator Start()
    {
        m_scenario_list = new List<RequestParams>();
        bool isLoaded = false;
        // The callback only raises a flag; the loaded list is read afterwards from
        // m_master.scenarioLists, not from the callback argument.
        m_master.GetScenarioList(m_scenario_Name, scenario => {
            isLoaded = true;
        });
        // Polls once per frame until the fetch callback has fired.
        while (isLoaded == false)
        {
            yield return null;
        }
        //もしListの取得がない場合終了する
        if (m_master.scenarioLists == null)
        {
            // true tells the caller that the scene ended without any command being played.
            m_callback(true);
            yield break;
        }
        // Reset to 0 before loading, because LoadResource adopts the fetched list and scans image
        // names only from this index onward.
        m_nowCommand_cnt = 0;
        yield return StartCoroutine(LoadResource());
        yield return null;
        // Run plays the first command synchronously, so the loading screen is hidden only after
        // that first step has been applied.
        Run();
        ScreenManager.LoadingInstance.SubCount();
        ScreenManager.LoadingInstance.HideCanvas();
        ScreenManager.FadeEnabled = false;
    }

    /// <summary>
    /// 命令を再帰的に再生する
    /// </summary>
    void Run()
    {
        // Normal end of the scene; false tells the caller that every command was consumed.
        if (m_nowCommand_cnt >= m_scenario_list.Count) {
            Debug.Log("終了判定"+m_nowCommand_cnt+","+ m_scenario_list.Count);
            m_callback(false);
            return;
        }

        // A fresh counter starts at 0 on each call. With imgNumber 0 the check further down passes
        // at once and the command finishes without a wipe; with imgNumber 1, num becomes 1 and
        // imgLoop is started.
        CommandCounter number = new CommandCounter(this);

        RequestParams ins = m_scenario_list[m_nowCommand_cnt];

        // The index is advanced before the effect runs, so the effect continues the scene by
        // calling Run itself; this method does nothing further for such commands.
        if (ins.m_effect != null) {
            m_nowCommand_cnt++;
            Debug.Log("m_nowCommand_cnt="+m_nowCommand_cnt + ",list cnt" + m_scenario_list.Count);
            ins.m_effect(this);
        }
        else
        {
            // These defaults mean the position is left alone unless a "position" entry exists, and
            // layer 1 is targeted unless an entry gives a number.
            string nameType = "";
            string type = "";
            string posType = "personType";
            int targetType = 1;
            for (int j_type = 0; j_type < m_scenario_list[m_nowCommand_cnt].recipe.Count; j_type++)
            {
                // When several entries set the same variable, the last one wins.
                switch (m_scenario_list[m_nowCommand_cnt].recipe[j_type].k_recipe_type)
                {
                    case "image":
                        type = "image";
                        break;
                    case "Text":
                        type = "font";
                        break;
                    case "background":
                        type = "background";
                        break;
                    case "position":
                        posType = "position";
                        break;
                    case "effect":
                        type = "effect";
                        break;
                    case "name":
                        nameType = "name";
                        break;
                    case "textType":
                        nameType = "text";
                        break;
                    case "waitTap":
                        type = "waitTap";
                        // Clears any earlier tap so that only a new tap counts for this command.
                        m_view.IsTapped = false;
                        break;
                    default:
                        // Any type not listed above must be an integer string such as "3" or "12";
                        // otherwise int.Parse throws a FormatException.
                        targetType = int.Parse(m_scenario_list[m_nowCommand_cnt].recipe[j_type].k_recipe_type);
                        break;
                }


            }
            // The text always comes from the first recipe entry, whichever entry carried the name
            // or text type, and it is applied only if some display type was also set.
            if (nameType == "name" && type != "")
            {
                m_view.NameText.Text = m_scenario_list[m_nowCommand_cnt].recipe[0].k_recipe;
            }
            else if (nameType == "text" && type != "")
            {
                m_view.MessageText.Text = m_scenario_list[m_nowCommand_cnt].recipe[0].k_recipe;
            }

            if (type == "image"){
                m_view.ImageLayers[0].IsVisible = true;
                m_view.ImageLayers[0].TargetType = targetType;
                m_view.ImageLayers[0].Images[0].Alpha = m_scenario_list[m_nowCommand_cnt].imgAlpha;
                // Counter 0 against imgNumber 0 hides the layer again in the same step.
                if (number.num>=m_scenario_list[m_nowCommand_cnt].imgNumber) {
                    m_view.ImageLayers[0].IsVisible = false;
                    number.num = 0;
                }
            }
            if (type == "background")
            {
                m_view.BackgroundLayers[0].IsVisible = true;
                m_view.BackgroundLayers[0].TargetType = targetType;
                m_view.BackgroundLayers[0].Images[0].Alpha = m_scenario_list[m_nowCommand_cnt].imgAlpha;
                if (number.num >= m_scenario_list[m_nowCommand_cnt].imgNumber)
                {
                    m_view.BackgroundLayers[0].IsVisible = true;
                    m_view.BackgroundLayers[0].Images[0].Alpha = m_scenario_list[m_nowCommand_cnt].imgAlpha;
                    number.num = 0;
                }
            }
            // Stays empty unless a sprite name matches exactly, so the check after the search
            // detects a missing file; the error message shows only the first candidate.
            string addSprite = "";
            if (type == "image" && m_scenario_list[m_nowCommand_cnt].image != "")
            {
                for (int i = 0; i < m_view.ImageLayers[0].Sprites.Length; i++)
                {
                    if (m_view.ImageLayers[0].Sprites[i].name == m_scenario_list[m_nowCommand_cnt].image)
                    {
                        addSprite = m_scenario_list[m_nowCommand_cnt].image;
                        m_view.ImageLayers[0].Images[0].Sprite = m_view.ImageLayers[0].Sprites[i];
                        // Pushing i past the length ends the search after the first match.
                        i += m_view.ImageLayers[0].Sprites.Length;
                    }
                }
                if (addSprite != m_scenario_list[m_nowCommand_cnt].image)
                {
                    Debug.LogError("ファイル名エラーimage=" + m_scenario_list[m_nowCommand_cnt].image + ":候補=" + m_view.ImageLayers[0].Sprites[0].name);
                }
            }
            else if (type == "background" && m_scenario_list[m_nowCommand_cnt].image != "")
            {
                for (int i = 0; i < m_view.BackgroundLayers[0].Sprites.Length; i++)
                {
                    if (m_view.BackgroundLayers[0].Sprites[i].name == m_scenario_list[m_nowCommand_cnt].image)
                    {
                        addSprite = m_scenario_list[m_nowCommand_cnt].image;
                        m_view.BackgroundLayers[0].Images[0].Sprite = m_view.BackgroundLayers[0].Sprites[i];
                        // Setting i to the length likewise ends the loop after the first match.
                        i = +m_view.BackgroundLayers[0].Sprites.Length;
                    }
                }
                if (addSprite != m_scenario_list[m_nowCommand_cnt].image)
                {
                    Debug.LogError("ファイル名エラーimage=" + m_scenario_list[m_nowCommand_cnt].image + ":候補=" + m_view.BackgroundLayers[0].Sprites[0].name);
                }
            }
            // Values 0 to 4 index image layers directly; any other value is shifted by 10 into
            // background layers, so 12 selects BackgroundLayers[2].
            if (targetType>=0&& targetType<5) {
                m_view.ImageLayers[targetType].TargetType = targetType;
            }else{
                m_view.BackgroundLayers[targetType-10].TargetType = targetType;
            }

            if (posType == "position")
            {
                // The command's transforms replace the targets; imgLoop later moves element 0 of
                // this array.
                m_view.PositionTargets = m_scenario_list[m_nowCommand_cnt].position;
            }
            // The command is already complete, so Run continues with the next one in the same
            // frame instead of waiting.
            if (number.num >= m_scenario_list[m_nowCommand_cnt].imgNumber)
            {
                m_nowCommand_cnt++;
                number.num = 0;
                if (m_nowCommand_cnt >= m_scenario_list.Count)
                {
                    m_callback(false);
                    return;
                }
                Run();
                return;
            }
            number.num++;
            // A "moveTime" first entry supplies the wipe duration as a float; otherwise 0 is
            // passed and imgLoop turns it into 1.5.
            if (m_scenario_list[m_nowCommand_cnt].recipe[0].k_recipe_type != "moveTime")
                StartCoroutine(imgLoop(m_scenario_list[m_nowCommand_cnt].imgTime, number, 0));
            else
                StartCoroutine(imgLoop(m_scenario_list[m_nowCommand_cnt].imgTime, number, float.Parse(m_scenario_list[m_nowCommand_cnt].recipe[0].k_recipe)));
        }
    }
    /// <summary>
    /// Mutable holder for the step counter, passed by reference so that Run and imgLoop see and
    /// reset the same num.
    /// </summary>
    public class CommandCounter
    {
        public  CommandCounter(StoryScenario vgScenarioObj)
        {
            _StoryScenario = vgScenarioObj;
        }
        StoryScenario _StoryScenario;
        public int num = 0;
    }

    /// <summary>
    /// ワイプで切り替えながら命令を再帰的に再生
    /// </summary>
    /// <param name="Time">待機時間</param>
    /// <param name="number">何番目の命令か</param>
    /// <param name="wipeTime">移動時間</param>
    /// <returns></returns>
    IEnumerator imgLoop(float Time, CommandCounter number,float wipeTime)
    {
        // Zero stands for "use the default duration".
        if (wipeTime == 0)
            wipeTime = 1.5f;
        float temp = 0;
        // Both layer-0 sprites are hidden and retargeted to 0 before the wipe moves the position
        // target.
        m_view.ImageLayers[0].TargetType = 0;
        m_view.ImageLayers[0].IsVisible = false;
        m_view.BackgroundLayers[0].TargetType = 0;
        m_view.BackgroundLayers[0].IsVisible = false;

        while (true)
        {
            // Progress grows by 0.03 per frame, not per second, so a duration of 1.5 takes 1.5 /
            // 0.03 = 50 frames and depends on the frame rate.
            temp += 0.03f;
            m_view.PositionTargets[0].localPosition = Vector3.Lerp(m_view.WipePositions[0], m_view.WipePositions[2], temp / wipeTime);
            if (temp / wipeTime >= 1.0)
            {
                // Snaps to the exact end point, since the last lerp step can stop short of or
                // overshoot ratio 1.
                m_view.PositionTargets[0].localPosition = m_view.WipePositions[2];
                break;
            }
            yield return null;
        }
        // After the wipe the counter is reset, the index advanced and playback continues
        // recursively.
        number.num = 0;
        m_nowCommand_cnt++;
        Run();
    }

    /// <summary>
    /// シーンが進んだ時に情報が更新できるか
    /// </summary>
    int SceneOpenCheck = 0;

    /// <summary>
    /// 物語リソース読み込み
    /// </summary>
    /// <returns></returns>
    public IEnumerator LoadResource()
    {
        StorySQLModel ins = new StorySQLModel();
        // PlayerPrefs.GetInt returns 0 for a missing key, so the first run skips this block and
        // only does the character registration below.
        if (PlayerPrefs.GetInt("scenarioDataUpdate") == 1)
        {
            SceneOpenCheck = ins.SceneOpenChecker(m_scenario_Name);
            if (SceneOpenCheck == 0)
            {
                bool sceneInfoLoaded = false;
                StartCoroutine(m_master.GetSceneInfo(m_scenario_Name, cb =>
                {
                    StorySQLModel.SceneRecord ins1 = new StorySQLModel.SceneRecord();
                    // Rows arrive as column-indexed cells that fill one record step by step; the
                    // record is inserted only when a column 9 cell arrives, and any fields not
                    // overwritten keep values from earlier rows.
                    foreach (var rowName in cb.rows)
                    {
                        switch (rowName.Column)
                        {
                            case 0:
                                ins1.Version = rowName.Value;
                                ins1.CharacterName = rowName.SubValue;
                                break;
                            case 1:
                                ins1.Picture = rowName.Value;
                                ins1.Color= rowName.SubValue;
                                break;
                            case 2:
                                ins1.Progress = Convert.ToInt32(rowName.Value);
                                break;
                            case 3:
                                ins1.ReadFlag = Convert.ToInt32(rowName.Value);
                                break;
                            case 4:
                                // Column 4 ignores the row value and uses the current scene name.
                                ins1.SceneName= m_scenario_Name;
                                break;
                            case 5:
                                ins1.Enabled = Convert.ToInt32(rowName.Value);
                                break;
                            case 6:
                                ins1.Visible = Convert.ToInt32(rowName.Value);
                                break;
                            case 7:
                                ins1.Unlocked = Convert.ToInt32(rowName.Value);
                                break;
                            case 8:
                                ins1.Active = Convert.ToInt32(rowName.Value);
                                break;
                            case 9:
                                ins1.Level = Convert.ToInt32(rowName.Value);
                                ins.Insert(ins1);
                                break;
                        }
                    }
                    sceneInfoLoaded = true;
                })
                );
                while (sceneInfoLoaded == false)
                {
                    yield return null;
                }
            }
        }

        // The fetched list is adopted only when playback starts from the first command.
        if (m_nowCommand_cnt == 0) m_scenario_list = m_master.scenarioLists;
        // Stays empty when no image names are found, which makes every character count as done
        // without a download.
        string[] arrText= { };

        string imageNames = "";
        
        // Collects the image names from the current command onward, taking both each command's
        // image field and its "image" recipe entries, joined with commas.
        for (int i = m_nowCommand_cnt; i < m_scenario_list.Count; i++)
        {

            if (m_scenario_list[i].image != null)
            {
                imageNames += m_scenario_list[i].image + ",";
            }
            if (m_scenario_list[i].recipe != null)
            {
                for (int j = 0; j < m_scenario_list[i].recipe.Count; j++)
                {
                    if (m_scenario_list[i].recipe[j].k_recipe_type == "image")
                    {
                        imageNames += m_scenario_list[i].recipe[j].k_recipe + ",";
                    }
                }
            }
        }

        if (imageNames != "")
        {
            // Drops the trailing comma, so "a,b," becomes "a,b" and splits into ["a","b"];
            // duplicates are kept.
            imageNames = imageNames.Substring(0, imageNames.Length - 1);
            arrText=imageNames.Split(',');
        }

        Debug.Log("読み込みファイル数=" + arrText.Length+" imageNames:"+ imageNames);
        bool characterListLoaded = false;
        StorySQLModel.SceneRecord instance = new StorySQLModel.SceneRecord();
        // Runs on the first run, while the flag is 0, and again for any scene not yet registered.
        if (PlayerPrefs.GetInt("scenarioDataUpdate") == 0 || SceneOpenCheck == 0)
        {
           Debug.Log("新規データ登録");
            StartCoroutine(m_master.GetCharacterList(cb =>
            {
                // Counts characters that are finished; the wait ends when it equals the number of
                // rows. A matched row is counted inside its download callback, and an unmatched
                // row is counted directly.
                int count = 0;
                Debug.Log("cb=" + cb);
                foreach (var rowName in cb)
                {
                    if (arrText.Length > 0)
                    {
                        int k = 0;
                        for (var j = 0; j < arrText.Length; j++)
                        {
                            // Each image name equal to this character's name starts its own
                            // texture download.
                            if (arrText[j] == rowName.CharacterName)
                            {
                                Debug.Log("text=" + rowName.CharacterName);
                                k = 1;
                                HttpManager.LoadTexture(rowName.ImageUrl, write =>
                                {
                                    count++;
                                    var texture = write.texture;
                                    // The image is saved as <name>.png under persistentDataPath. A
                                    // name that resolves outside that folder, for example one
                                    // containing "..", is logged and not written.
                                    string filePath = Application.persistentDataPath + "/" + rowName.CharacterName + ".png";
                                    if (IsInsideFolder(Application.persistentDataPath, filePath))
                                    {
                                        byte[] data = texture.EncodeToPNG();
                                        // FileMode.Create overwrites any earlier file with the
                                        // same name.
                                        FileStream fileStream = new FileStream(filePath, FileMode.Create);
                                        BinaryWriter bw = new BinaryWriter(fileStream);
                                        bw.Write(data);
                                        bw.Close();
                                    }
                                    else
                                    {
                                        Debug.LogError("ファイル名エラーname=" + rowName.CharacterName);
                                    }
                                    if (count == cb.Length)
                                    {
                                        characterListLoaded = true;
                                    }
                                });
                            }
                        }
                        if (k == 0)
                        {
                            count++;
                            if (count == cb.Length)
                            {
                                characterListLoaded = true;
                            }
                        }

                    }
                    else
                    {
                        count++;

                        if (count == cb.Length)
                        {
                            characterListLoaded = true;
                        }
                    }
                    // Every character is recorded as active, visible, unlocked, enabled, unread
                    // and at progress 0 for this scene.
                    instance.Level = rowName.Level;
                    instance.Active = 1;
                    instance.Visible = 1;
                    instance.Unlocked = 1;
                    instance.Enabled = 1;
                    instance.Version = rowName.Version;
                    instance.Picture = rowName.Picture;
                    instance.ReadFlag = 0;
                    instance.Progress = 0;
                    instance.SceneName = m_scenario_Name;
                    instance.CharacterName = rowName.CharacterName;
                    instance.Color = rowName.Color;
                    
                    // Only characters whose level is at or below PerfectUnlockLevel are stored;
                    // that key reads as 0 when it is unset.
                    if (instance.Level <= PlayerPrefs.GetInt("PerfectUnlockLevel"))
                    {
                        ins.Insert(instance);
                    }
                }
                // From now on LoadResource goes through the SceneOpenChecker path instead of
                // registering everything again.
                PlayerPrefs.SetInt("scenarioDataUpdate", 1);
            })
            );
            // Waits until the counter shows that every row has been handled, including its
            // downloads.
            while (characterListLoaded == false)
            {
                yield return null;
            }
        }
        yield return null;
    }

    /// <summary>
    /// ファイルパスが指定フォルダ内にあるか
    /// </summary>
    private static bool IsInsideFolder(string folder, string filePath)
    {
        // The "/" is appended before GetFullPath normalises the path. A separator is then forced
        // onto the end, so a root "/data/app" cannot match "/data/app2/x.png".
        string root = Path.GetFullPath(folder + "/");
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
        {
            root += Path.DirectorySeparatorChar;
        }
        // Ordinal comparison avoids culture-dependent prefix matching.
        return Path.GetFullPath(filePath).StartsWith(root, StringComparison.Ordinal);
    }

    /// <summary>
    /// シーン終了時の処理
    /// </summary>
    public Action<bool> m_callback;
}
