// Part of the game server's stand-in (the real server is not here): the story routes. Main stories
// are the rows of the master table mst_main_story: the first is open, a read opens the next in its chapter, and
// the one past the open ones may be opened early with a key item or stones (story/openMain). Reads and
// openings are kept per user.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        /// <summary>The error codes of the story routes: a story that may not be read or opened, a key or stones short.</summary>
        public const int StoryLocked = 301, StoryKeyLack = 302, StoryStoneLack = 303;

        /// <summary>The item that opens a main story early (openType 1): the key, InventoryRecord.MaterialKind.Key.</summary>
        public const uint StoryKeyItem = 3;

        /// <summary>How many keys a new user holds (--new-user-keys).</summary>
        public int NewUserKeys { get; set; }

        /// <summary>The main stories each user has read (story/selectMain), in order.</summary>
        public readonly Dictionary<string, List<uint>> StoriesRead = new Dictionary<string, List<uint>>();

        /// <summary>The main stories each user has opened early (story/openMain).</summary>
        public readonly Dictionary<string, HashSet<uint>> StoriesOpened = new Dictionary<string, HashSet<uint>>();

        static List<Dictionary<string, JsonElement>> MainStories() => MasterRows("mst_main_story").OrderBy(s => MstU(s, "mst_main_story_id")).ToList();

        List<uint> ReadBy(string user) => StoriesRead.TryGetValue(user, out var read) ? read : StoriesRead[user] = new List<uint>();

        HashSet<uint> OpenedBy(string user) => StoriesOpened.TryGetValue(user, out var opened) ? opened : StoriesOpened[user] = new HashSet<uint>();

        /// <summary>ChapterCatalog.LockState of a main story: open (1), next to open (2), not open (3).</summary>
        int MainLock(string user, List<Dictionary<string, JsonElement>> stories, int index)
        {
            List<uint> read = ReadBy(user);
            HashSet<uint> opened = OpenedBy(user);
            uint Id(int i) => MstU(stories[i], "mst_main_story_id");
            // A union's first story is open. A later chapter's first story is not opened by a read: it is next to
            // open once the story before it is read, or at once while the user's tutorial runs (the tutorial opens
            // it: StoryChapterOpen; the one it opened stays opened: TutorialChapterOpened).
            bool unionFirst = index == 0 || MstU(stories[index], "mst_union_id") != MstU(stories[index - 1], "mst_union_id");
            bool chapterFirst = !unionFirst && MstU(stories[index], "chapter_id") != MstU(stories[index - 1], "chapter_id");
            if (unionFirst || !chapterFirst && read.Contains(Id(index - 1)) || opened.Contains(Id(index))) return 1;
            if (chapterFirst) return read.Contains(Id(index - 1)) || Users.TryGetValue(uint.Parse(user), out User u) && u.TutorialProgress < EndOfTutorial ? 2 : 3;
            return index == 1 || read.Contains(Id(index - 2)) || opened.Contains(Id(index - 1)) ? 2 : 3;
        }

        /// <summary>The tutorial's step past its chapter unlock (TutorialManager.TutorialStep.CreditStart).</summary>
        const int TutorialCreditStart = 601001;

        /// <summary>
        /// The story that the tutorial opens with the key (its chapter unlock sends no request) stays opened once the
        /// user's progress passes the unlock (tutorial/progress): the first story of the last chapter of the union
        /// chosen in the tutorial (the first union if none was), the chapter that the tutorial's story page shows.
        /// </summary>
        void TutorialChapterOpened(User user, int progress)
        {
            if (progress < TutorialCreditStart || user.TutorialProgress >= TutorialCreditStart) return;
            var stories = MainStories();
            uint union = TutorialUnions.TryGetValue(user.Id, out uint chosen) ? chosen : MstU(stories[0], "mst_union_id");
            var ofUnion = stories.Where(s => MstU(s, "mst_union_id") == union).ToList();
            if (ofUnion.Count == 0) return;
            var chapter = ofUnion.First(s => MstU(s, "chapter_id") == MstU(ofUnion[ofUnion.Count - 1], "chapter_id"));
            OpenedBy(user.Id.ToString()).Add(MstU(chapter, "mst_main_story_id"));
        }

        /// <summary>The asking user, the main stories and the index of the one asked for (mstMainStoryID; -1 if none).</summary>
        (string, List<Dictionary<string, JsonElement>>, int) MainStoryAsked(Dictionary<string, string> args)
        {
            var stories = MainStories();
            return (Arg(args, "userID"), stories, stories.FindIndex(s => MstU(s, "mst_main_story_id") == QuestArg(args, "mstMainStoryID")));
        }

        // story/storyList (StoryListRequester): each union's chapters and their stories, with lock and read state.
        [Route("story/storyList")]
        object StoryList(Dictionary<string, string> args)
        {
            string user = Arg(args, "userID");
            var stories = MainStories();
            var unions = new List<object>();
            foreach (var union in stories.GroupBy(s => MstU(s, "mst_union_id")))
            {
                var chapters = new List<object>();
                foreach (var chapter in union.GroupBy(s => MstU(s, "chapter_id")))
                {
                    var list = chapter.Select(s => (object)new Dictionary<string, object>
                    {
                        ["mstMainStoryID"] = MstU(s, "mst_main_story_id"),
                        ["storyID"] = MstU(s, "story_id"),
                        ["lockType"] = MainLock(user, stories, stories.IndexOf(s)),
                        ["readFlg"] = ReadBy(user).Contains(MstU(s, "mst_main_story_id")) ? 1 : 0,
                    }).ToList();
                    chapters.Add(new Dictionary<string, object> { ["chapterID"] = chapter.Key, ["story"] = list });
                }
                unions.Add(new Dictionary<string, object> { ["mstUnionID"] = union.Key, ["chapter"] = chapters });
            }
            return new Dictionary<string, object> { ["mainStory"] = unions };
        }

        // story/selectMain (MainStorySelect.ReqStartStory): an open story is read; answers the scenario to play.
        [Route("story/selectMain")]
        object SelectMainStory(Dictionary<string, string> args)
        {
            var (user, stories, index) = MainStoryAsked(args);
            if (index < 0 || MainLock(user, stories, index) != 1) throw new ApiError(StoryLocked, "ストーリー", "このストーリーはまだ読めません。");
            uint id = MstU(stories[index], "mst_main_story_id");
            if (!ReadBy(user).Contains(id)) ReadBy(user).Add(id);
            return new Dictionary<string, object>
            {
                ["scriptName"] = MstS(stories[index], "story_script_name"),
                ["rewardDataList"] = new List<object>(),
                ["voiceDownloadData"] = VoiceDownload("main/" + MstU(stories[index], "mst_union_id"), MstS(stories[index], "story_script_name")),
            };
        }

        // story/openMain (StoryUnlockPopups): the story next to open is opened with the key item (openType 1)
        // or stones (2), at the master's price; answers the story list and the user's holdings.
        [Route("story/openMain")]
        object OpenMainStory(Dictionary<string, string> args)
        {
            var (user, stories, index) = MainStoryAsked(args);
            if (index < 0 || MainLock(user, stories, index) != 2) throw new ApiError(StoryLocked, "ストーリー解放", "このストーリーはまだ解放できません。");
            GachaUser holder = GachaUserOf(user);
            int keys = (int)MstU(stories[index], "open_key_count"), stones = (int)MstU(stories[index], "open_stone_count");
            if (Arg(args, "openType") == "1")
            {
                holder.Items.TryGetValue(StoryKeyItem, out int held);
                if (held < keys) throw new ApiError(StoryKeyLack, "ストーリー解放", "鍵が足りません。");
                holder.Items[StoryKeyItem] = held - keys;
            }
            else
            {
                if (holder.FreeStones + holder.PaidStones < stones) throw new ApiError(StoryStoneLack, "ストーリー解放", "石が足りません。");
                int fromFree = System.Math.Min(holder.FreeStones, stones);
                holder.FreeStones -= fromFree;
                holder.PaidStones -= stones - fromFree;
            }
            OpenedBy(user).Add(MstU(stories[index], "mst_main_story_id"));
            var result = GachaHoldings(user, holder);
            result["mainStory"] = ((Dictionary<string, object>)StoryList(args))["mainStory"];
            return result;
        }

        /// <summary>The card stories each user has read (story/selectCard), by mst_card_story_id.</summary>
        public readonly Dictionary<string, HashSet<uint>> CardStoriesRead = new Dictionary<string, HashSet<uint>>();

        HashSet<uint> CardReadBy(string user) => CardStoriesRead.TryGetValue(user, out var read) ? read : CardStoriesRead[user] = new HashSet<uint>();

        /// <summary>The card stories of a card (mst_card_story), in their order.</summary>
        static List<Dictionary<string, JsonElement>> CardStories(uint cardNo) =>
            MasterRows("mst_card_story").Where(s => MstU(s, "card_no") == cardNo).OrderBy(s => MstU(s, "card_story_number")).ToList();

        /// <summary>A card story is open when it is the card's first or the one before it has been read.</summary>
        bool CardStoryOpen(string user, List<Dictionary<string, JsonElement>> stories, int index) =>
            index == 0 || index > 0 && CardReadBy(user).Contains(MstU(stories[index - 1], "mst_card_story_id"));

        // story/cardStoryList (MenuCardStory): the card (mst_card) and its stories, open and new for this user.
        [Route("story/cardStoryList")]
        object CardStoryList(Dictionary<string, string> args)
        {
            string user = Arg(args, "userID");
            var card = MasterRows("mst_card").FirstOrDefault(c => MstU(c, "mst_card_id") == QuestArg(args, "mstCardID"));
            if (card == null) throw new ApiError(StoryLocked, "カードストーリー", "カードが見つかりません。");
            var stories = CardStories(MstU(card, "card_no"));
            return new Dictionary<string, object>
            {
                ["cardData"] = new[] { "mst_card_id", "card_no", "card_rare", "card_nickname", "card_name", "mst_chara_id" }.ToDictionary(k => k, k => (object)card[k]),
                ["personal"] = 0,
                ["subCharaList"] = "",
                ["cardStoryList"] = stories.Select((s, i) => (object)new Dictionary<string, object>
                {
                    ["mst_card_story_id"] = MstU(s, "mst_card_story_id"),
                    ["card_story_name"] = MstS(s, "card_story_name"),
                    ["card_story_number"] = MstU(s, "card_story_number"),
                    ["necessary_personal"] = MstS(s, "necessary_personal"),
                    ["list_image"] = MstS(s, "list_image"),
                    ["open_flg"] = CardStoryOpen(user, stories, i) ? 1 : 0,
                    ["new_flg"] = CardStoryOpen(user, stories, i) && !CardReadBy(user).Contains(MstU(s, "mst_card_story_id")) ? 1 : 0,
                }).ToList(),
            };
        }

        // story/selectCard (MenuCardStory.OnClickStory): an open card story is read; answers its scenario.
        [Route("story/selectCard")]
        object SelectCardStory(Dictionary<string, string> args)
        {
            string user = Arg(args, "userID");
            var stories = CardStories(QuestArg(args, "cardNo"));
            int index = stories.FindIndex(s => MstU(s, "mst_card_story_id") == QuestArg(args, "mstCardStoryID"));
            if (index < 0 || !CardStoryOpen(user, stories, index)) throw new ApiError(StoryLocked, "カードストーリー", "このストーリーはまだ読めません。");
            CardReadBy(user).Add(MstU(stories[index], "mst_card_story_id"));
            return new Dictionary<string, object>
            {
                ["scriptName"] = MstS(stories[index], "story_script_name"),
                ["rewardDataList"] = new List<object>(),
                ["voiceDownloadData"] = VoiceDownload("card", MstS(stories[index], "story_script_name")),
            };
        }

        /// <summary>The event stories each user has read (story/selectEvent), by mst_event_story_id.</summary>
        public readonly Dictionary<string, HashSet<uint>> EventStoriesRead = new Dictionary<string, HashSet<uint>>();

        HashSet<uint> EventReadBy(string user) => EventStoriesRead.TryGetValue(user, out var read) ? read : EventStoriesRead[user] = new HashSet<uint>();

        static string MstS(Dictionary<string, JsonElement> row, string key) => row.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : "";

        // story/eventList (MenuEventSelect, EventStoryVoiceMenu): the events of mst_event_story, new while one
        // of their stories is unread, and a filter period per year that they started in.
        [Route("story/eventList")]
        object EventList(Dictionary<string, string> args)
        {
            HashSet<uint> read = EventReadBy(Arg(args, "userID"));
            var events = MasterRows("mst_event_story").GroupBy(s => MstU(s, "mst_event_id")).ToList();
            var years = events.Select(e => MstS(e.First(), "event_start").Substring(0, 4)).Distinct().OrderBy(y => y);
            return new Dictionary<string, object>
            {
                ["eventList"] = events.Select(e => (object)new Dictionary<string, object>
                {
                    ["mstEventID"] = e.Key,
                    ["eventType"] = MstU(e.First(), "event_type"),
                    ["bannerImage"] = MstS(e.First(), "banner_image"),
                    ["newflag"] = e.Any(s => !read.Contains(MstU(s, "mst_event_story_id"))) ? 1 : 0,
                    ["startTime"] = MstS(e.First(), "event_start"),
                    ["sort"] = e.Key,
                    ["eventName"] = MstS(e.First(), "event_name"),
                }).ToList(),
                ["filterList"] = years.Select(y => (object)new Dictionary<string, object>
                {
                    ["title"] = y,
                    ["start_time"] = y + "-01-01 00:00:00",
                    ["end_time"] = (int.Parse(y) + 1) + "-01-01 00:00:00",
                }).ToList(),
            };
        }

        // story/eventStoryList (MenuEventStory): the stories of one event, new until read.
        [Route("story/eventStoryList")]
        object EventStoryList(Dictionary<string, string> args)
        {
            HashSet<uint> read = EventReadBy(Arg(args, "userID"));
            var stories = MasterRows("mst_event_story").Where(s => MstU(s, "mst_event_id") == QuestArg(args, "mstEventID")).OrderBy(s => MstU(s, "story_id"));
            return new Dictionary<string, object>
            {
                ["eventList"] = stories.Select(s => (object)new Dictionary<string, object>
                {
                    ["mst_event_story_id"] = MstU(s, "mst_event_story_id"),
                    ["event_desc"] = MstS(s, "event_desc"),
                    ["story_id"] = MstU(s, "story_id"),
                    ["background_image"] = MstS(s, "background_image"),
                    ["list_image"] = MstS(s, "list_image"),
                    ["story_title"] = MstS(s, "story_title"),
                    ["story_sub_title"] = MstS(s, "story_sub_title"),
                    ["start_time"] = MstS(s, "event_start"),
                    ["end_time"] = MstS(s, "event_end"),
                    ["new_flg"] = read.Contains(MstU(s, "mst_event_story_id")) ? 0 : 1,
                }).ToList(),
            };
        }

        // story/selectEvent (MenuEventStory.OnClickStory): an event story is read; answers its scenario.
        [Route("story/selectEvent")]
        object SelectEventStory(Dictionary<string, string> args)
        {
            var story = MasterRows("mst_event_story").FirstOrDefault(s => MstU(s, "mst_event_story_id") == QuestArg(args, "mstEventStoryID"));
            if (story == null) throw new ApiError(StoryLocked, "イベントストーリー", "このストーリーはありません。");
            EventReadBy(Arg(args, "userID")).Add(MstU(story, "mst_event_story_id"));
            return new Dictionary<string, object>
            {
                ["scriptName"] = MstS(story, "story_script_name"),
                ["rewardDataList"] = new List<object>(),
                ["voiceDownloadData"] = VoiceDownload("event/" + MstU(story, "mst_event_id"), MstS(story, "story_script_name")),
            };
        }

        // story/stillList (MenuStillStory): the stills of mst_still that the user has seen: those of the main
        // stories read, and the others (no main story) from the start.
        [Route("story/stillList")]
        object StillList(Dictionary<string, string> args)
        {
            List<uint> read = ReadBy(Arg(args, "userID"));
            return MasterRows("mst_still").Where(s => MstU(s, "mst_main_story_id") == 0 || read.Contains(MstU(s, "mst_main_story_id")))
                .Select(s => (object)s.ToDictionary(k => k.Key, k => (object)k.Value)).ToList();
        }

        /// <summary>Where the story voices lie in the download folder (VoiceFileUtility.VoiceRootPath).</summary>
        const string VoiceFolder = "sound/voice/";

        /// <summary>
        /// The download list of a story's voice files (sound/voice/FOLDER/SCRIPT.*), which the game fetches
        /// before the story when it does not hold them yet (VoiceFileUtility.CheckDownloadable).
        /// </summary>
        Dictionary<string, object> VoiceDownload(string folder, string script)
        {
            string dir = DownloadFolder == null ? null : Path.Combine(DownloadFolder, VoiceFolder + folder);
            var files = dir != null && Directory.Exists(dir) ? Directory.GetFiles(dir, script + ".*").Select(f => (object)DownloadEntry(f)).ToList() : new List<object>();
            if (files.Count == 0) return new Dictionary<string, object>();
            return new Dictionary<string, object> { ["url"] = "http://127.0.0.1:" + StartFileHost() + "/", ["downloadVersion"] = DownloadVersion, ["downloadList"] = files };
        }
    }
}
