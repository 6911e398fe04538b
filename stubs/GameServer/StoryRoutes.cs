// Part of the game server's stand-in (the real server is not here): the main story routes that
// MainStorySelect calls. The stories are those of the game's master table mst_main_story (a few
// rows, mirrored here); the first is open, each read opens the next, and reads are recorded.
using System.Collections.Generic;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        /// <summary>Main stories: mst_main_story_id, union, chapter, story, script name (as mst_main_story).</summary>
        readonly List<(uint id, uint union, uint chapter, uint story, string script)> mainStories = new List<(uint, uint, uint, uint, string)>
        {
            (1, 1, 0, 1, "story_0001"),
        };

        /// <summary>The main stories each user has read (story/selectMain), in order.</summary>
        public readonly Dictionary<string, List<uint>> StoriesRead = new Dictionary<string, List<uint>>();

        List<uint> ReadBy(string user) => StoriesRead.TryGetValue(user, out var read) ? read : StoriesRead[user] = new List<uint>();

        // story/storyList (StoryListRequester): each union's chapters and their stories, with lock and read state.
        [Route("story/storyList")]
        object StoryList(Dictionary<string, string> args)
        {
            List<uint> read = ReadBy(args.TryGetValue("userID", out var u) ? u : "");
            var unions = new List<object>();
            foreach (var union in new SortedSet<uint>(mainStories.ConvertAll(s => s.union)))
            {
                var chapters = new List<object>();
                foreach (var chapter in new SortedSet<uint>(mainStories.FindAll(s => s.union == union).ConvertAll(s => s.chapter)))
                {
                    var stories = new List<object>();
                    foreach (var s in mainStories.FindAll(s => s.union == union && s.chapter == chapter))
                    {
                        // Open (1) when it is the first story or the one before it has been read, next to
                        // open (2) when the one before that has been, else not open (3) (ChapterCatalog.LockState).
                        int index = mainStories.IndexOf(s);
                        int lockType = index == 0 || read.Contains(mainStories[index - 1].id) ? 1 : index == 1 || read.Contains(mainStories[index - 2].id) ? 2 : 3;
                        stories.Add(new Dictionary<string, object> { ["mstMainStoryID"] = s.id, ["storyID"] = s.story, ["lockType"] = lockType, ["readFlg"] = read.Contains(s.id) ? 1 : 0 });
                    }
                    chapters.Add(new Dictionary<string, object> { ["chapterID"] = chapter, ["story"] = stories });
                }
                unions.Add(new Dictionary<string, object> { ["mstUnionID"] = union, ["chapter"] = chapters });
            }
            return new Dictionary<string, object> { ["mainStory"] = unions };
        }

        // story/selectMain (MainStorySelect.ReqStartStory): records the read and answers the scenario to play.
        [Route("story/selectMain")]
        object SelectMainStory(Dictionary<string, string> args)
        {
            uint id = args.TryGetValue("mstMainStoryID", out var s) && uint.TryParse(s, out var n) ? n : 0;
            var story = mainStories.Find(m => m.id == id);
            if (story.script == null) return new Dictionary<string, object> { ["scriptName"] = "" };
            List<uint> read = ReadBy(args.TryGetValue("userID", out var u) ? u : "");
            bool first = !read.Contains(id);
            if (first) read.Add(id);
            return new Dictionary<string, object>
            {
                ["scriptName"] = story.script,
                ["rewardDataList"] = new List<object>(),
                ["voiceDownloadData"] = new Dictionary<string, object>(),
            };
        }
    }
}
