/*
 * Defines one row type of a story chapter master table, read from a JSON array whose table path
 * sits under "story/". ParseRows turns each array element into a StoryChapter and registers it in
 * the shared RowsById collection, keyed by the decimal string of MainStoryId. Each property has a
 * private setter, so values come only from the record constructor. FindMainStoryChapters reads the
 * loaded rows and returns one union's chapters in ascending chapter-id order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

public class StoryChapter : MasterTable<StoryChapter>
{
    protected override bool ParseRows(string json)
    {
        // If the JSON is not a top-level array, the cast yields null and the Count access below
        // throws.
        var dictList = Json.Deserialize(json) as List<object>;
        for (int i = 0; i < dictList.Count; i++)
        {
            var tmp = dictList[i] as Dictionary<string, object>;
            var data = new StoryChapter(tmp);
            // The key is MainStoryId as a decimal string, so id 12 is stored under "12"; rows are
            // added one by one in array order.
            RowsById.Add(data.MainStoryId.ToString(), data);
        }

        // Reports success whenever the loop completes; there is no path that returns false.
        return true;
    }

    /// <summary>
    /// Yields a path under the "story" folder, e.g. "chapters" becomes "story/chapters".
    /// </summary>
    protected override string GetTablePath(string fileName)
    {
        return "story"
               + "/" + fileName;
    }
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint mainStoryId = default(uint);
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint unionId = default(uint);
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint chapterId = default(uint);
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string chapterTitle = default(string);
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint storyId = default(uint);
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string storyTitle = default(string);
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int openKeyCount = default(int);
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int openStoneCount = default(int);
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string storyScriptName = default(string);
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string chapterDesc = default(string);
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string chapterBackgroundImage = default(string);
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string chapterListImage = default(string);

    /// <summary>
    /// Leaves every field at its default: zero for the numbers, null for the strings.
    /// </summary>
    public StoryChapter()
    {
    }

    /// <summary>
    /// Bind(record) runs before the ReadField calls, which take only a column name, so those reads
    /// depend on it. Each column is converted to the type of the property it sets.
    /// </summary>
    public StoryChapter(Dictionary<string, object> record)
    {
        Bind(record);
        this.MainStoryId = ReadField<uint>("mst_main_story_id");
        this.UnionId = ReadField<uint>("mst_union_id");
        this.ChapterId = ReadField<uint>("chapter_id");
        this.ChapterTitle = ReadField<string>("chapter_title");
        this.StoryId = ReadField<uint>("story_id");
        this.StoryTitle = ReadField<string>("story_title");
        this.OpenKeyCount = ReadField<int>("open_key_count");
        this.OpenStoneCount = ReadField<int>("open_stone_count");
        this.StoryScriptName = ReadField<string>("story_script_name");
        this.ChapterDesc = ReadField<string>("chapter_desc");
        this.ChapterBackgroundImage = ReadField<string>("chapter_background_image");
        this.ChapterListImage = ReadField<string>("chapter_list_image");
    }

    public uint MainStoryId
    {
        get
        {
            return mainStoryId;
        }

        private set
        {
            mainStoryId = value;
        }
    }

    public uint UnionId
    {
        get
        {
            return unionId;
        }

        private set
        {
            unionId = value;
        }
    }

    public uint ChapterId
    {
        get
        {
            return chapterId;
        }

        private set
        {
            chapterId = value;
        }
    }

    public string ChapterTitle
    {
        get
        {
            return chapterTitle;
        }

        private set
        {
            chapterTitle = value;
        }
    }

    public uint StoryId
    {
        get
        {
            return storyId;
        }

        private set
        {
            storyId = value;
        }
    }

    public string StoryTitle
    {
        get
        {
            return storyTitle;
        }

        private set
        {
            storyTitle = value;
        }
    }

    public int OpenKeyCount
    {
        get
        {
            return openKeyCount;
        }

        private set
        {
            openKeyCount = value;
        }
    }

    public int OpenStoneCount
    {
        get
        {
            return openStoneCount;
        }

        private set
        {
            openStoneCount = value;
        }
    }

    public string StoryScriptName
    {
        get
        {
            return storyScriptName;
        }

        private set
        {
            storyScriptName = value;
        }
    }

    public string ChapterDesc
    {
        get
        {
            return chapterDesc;
        }

        private set
        {
            chapterDesc = value;
        }
    }

    public string ChapterBackgroundImage
    {
        get
        {
            return chapterBackgroundImage;
        }

        private set
        {
            chapterBackgroundImage = value;
        }
    }

    public string ChapterListImage
    {
        get
        {
            return chapterListImage;
        }

        private set
        {
            chapterListImage = value;
        }
    }

    /// <summary>
    /// Returns null if no rows are loaded, otherwise a possibly empty list.
    /// </summary>
    public static List<StoryChapter> FindMainStoryChapters(uint unionId)
    {
        if (MasterTable<StoryChapter>.Table.RowsById == null ||
            MasterTable<StoryChapter>.Table.RowsById.Count <= 0)
        {
            // Logs an error before returning null.
            Debug.LogError("メインストーリーマスタは読み込まれていない");
            return null;
        }

        // Copies the rows into a list so the inner loop can index them.
        var datas = new List<StoryChapter>(MasterTable<StoryChapter>.Table.RowsById.Values);
        var tmp = new List<StoryChapter>();

        // Probes chapter ids 0, 1, 2, … for this union and stops at the first id with no row. If a
        // union has chapters 0, 1 and 3, only 0 and 1 are returned; if it has no chapter 0, the
        // list is empty.
        for (int _i = 0; true; _i++)
        {
            bool found = false;

            for (int n = 0; n < datas.Count; n++) {
                // _i is an int and ChapterId a uint, so both are compared as long values.
                if ((datas[n].ChapterId == _i) && (datas[n].UnionId == unionId))
                {
                    tmp.Add(datas[n]);
                    found = true;
                    // Only the first matching row per chapter id is taken, so a second row with
                    // the same union and chapter is never returned.
                    break;
                }
            }

            if (!found)
                break;
        }

        return tmp;
    }
}
