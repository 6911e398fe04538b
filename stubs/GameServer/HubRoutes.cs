// Stand-in for the game's server (the real one is not here): the main menu hub's routes. What
// main/alwaysProcess shows beside the user (the leader's lines, the badges, an event's announcement,
// a bite mark's story), the news and their reads (common/infolist, common/readInfo), BP recovery
// (common/recovery) and the seen announcement (event/viewedMovie), from the state kept here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        /// <summary>An answer refused with an error code (the envelope's "code"), no result.</summary>
        public sealed class Refusal
        {
            public int Code;
        }

        /// <summary>Error codes: a recovery that the user cannot pay or does not need.</summary>
        public const int ErrorNotEnough = 101, ErrorBpFull = 102;

        /// <summary>The stones a BP recovery by stones costs, and the mst_item of the BP recovery item (item_type 7).</summary>
        public const int RecoveryStoneCost = 5;
        public const uint BpRecoveryItemId = 7;

        /// <summary>The news that common/infolist answers (info_type 1: normal, 2: event).</summary>
        public readonly List<Dictionary<string, object>> NewsItems = new List<Dictionary<string, object>>
        {
            News(1, 1, 2, "メンテナンスのお知らせ"),
            News(2, 2, 1, "イベント開催のお知らせ"),
        };

        static Dictionary<string, object> News(uint id, uint type, uint icon, string title) => new Dictionary<string, object>
        {
            ["mst_info_id"] = id, ["info_type"] = type, ["info_icon"] = icon, ["info_image_path"] = "", ["info_title"] = title,
            ["link_url"] = "http://info.example/news/" + id, ["start_time"] = "2026-01-0" + id + " 12:00:00",
        };

        /// <summary>userID -> the mst_info_id of the news the user has read.</summary>
        public readonly Dictionary<string, HashSet<uint>> NewsRead = new Dictionary<string, HashSet<uint>>();

        /// <summary>The event on (its announcement, as NoticeRecord reads it), or null when none is.</summary>
        public Dictionary<string, object> EventNotice { get; set; }

        /// <summary>An event's announcement: its id, kind (1: raid) and the images it shows.</summary>
        public static Dictionary<string, object> EventAnnouncement(uint id) => new Dictionary<string, object>
        {
            ["mstEventNoticeID"] = id, ["eventNoticeType"] = 1, ["keyImageName"] = "event_key_" + id, ["bgImageName"] = "event_bg_" + id,
            ["nameImageName"] = "event_name_" + id, ["eventText"] = "event_text_" + id, ["cardList"] = new List<object>(),
        };

        /// <summary>userID -> the announcements (mstEventNoticeID) the user has seen.</summary>
        public readonly Dictionary<string, HashSet<uint>> MoviesViewed = new Dictionary<string, HashSet<uint>>();

        /// <summary>The story script a new user's bite mark waits on (none when empty); userID -> the one pending.</summary>
        public string NewUserBiteMark { get; set; } = "";
        public readonly Dictionary<string, string> BiteMarks = new Dictionary<string, string>();

        /// <summary>The BP and free stones a new user starts with (full BP, 50 stones when negative).</summary>
        public int NewUserBp { get; set; } = -1;
        public int NewUserStones { get; set; } = -1;

        /// <summary>userID -> the leader that the main menu shows (correlation/favoriteChara sets it).</summary>
        public readonly Dictionary<string, uint> FavoriteCharas = new Dictionary<string, uint>();

        /// <summary>The user's leader: the favourite set, else the first character.</summary>
        uint LeaderOf(string userId) => FavoriteCharas.TryGetValue(userId, out uint chara) ? chara : 1u;

        /// <summary>The leader's lines on the main menu ("&lt;主人公&gt;" is the player's name).</summary>
        public readonly List<string> LeaderLines = new List<string> { "<主人公>様、おかえりなさいませ", "今日も良い一日になりますように" };

        static HashSet<uint> SetOf(Dictionary<string, HashSet<uint>> sets, string user)
        {
            HashSet<uint> set;
            if (!sets.TryGetValue(user, out set)) sets[user] = set = new HashSet<uint>();
            return set;
        }

        static uint UintArg(Dictionary<string, string> args, string key) => uint.TryParse(Arg(args, key), out var n) ? n : 0u;

        /// <summary>The news as the user sees them: new_flg until read.</summary>
        List<object> NewsOf(string user)
        {
            HashSet<uint> read = SetOf(NewsRead, user);
            return NewsItems.Select(n => (object)new Dictionary<string, object>(n) { ["new_flg"] = read.Contains(Convert.ToUInt32(n["mst_info_id"])) ? 0 : 1 }).ToList();
        }

        // main/alwaysProcess's hub part (MainMenu.MainMenuCoroutine): the leader and its lines, the badges,
        // the user's items, and the event announcement or bite mark story waiting for the user.
        void AddHubState(User user, Dictionary<string, object> result)
        {
            string id = user.Id.ToString();
            if (!BiteMarks.ContainsKey(id)) BiteMarks[id] = NewUserBiteMark;
            result["charaMessageList"] = LeaderLines.Select((line, i) => (object)new Dictionary<string, object>
            {
                ["charaMessage"] = line, ["charaVoiceFileName"] = "", ["face"] = i, ["form"] = 0,
            }).ToList();
            result["favorite_chara_id"] = LeaderOf(id);
            result["isInfoFlg"] = NewsOf(id).Any(n => (int)((Dictionary<string, object>)n)["new_flg"] == 1) ? 1 : 0;
            result["isPresentFlg"] = PresentsOf(id).Any(p => p.Received == null) ? 1 : 0;
            result["userItemDataList"] = GachaHoldings(id, GachaUserOf(id))["userItemDataList"];
            if (EventNotice != null && !SetOf(MoviesViewed, id).Contains(Convert.ToUInt32(EventNotice["mstEventNoticeID"])))
                result["eventMovieData"] = EventNotice;
            result["biteMarkScript"] = BiteMarks[id];
        }

        // common/infolist (PopupNews.Init): the news, each new until the user reads it.
        [Route("common/infolist")]
        object NewsInfoList(Dictionary<string, string> args)
        {
            return new Dictionary<string, object> { ["infoList"] = NewsOf(Arg(args, "userID")) };
        }

        // common/readInfo (PopupNews.OnNewsItemClick): an item read.
        [Route("common/readInfo")]
        object ReadInfo(Dictionary<string, string> args)
        {
            uint info = UintArg(args, "mstInfoID");
            if (!NewsItems.Any(n => Convert.ToUInt32(n["mst_info_id"]) == info)) return new Refusal { Code = ErrorNotEnough };
            SetOf(NewsRead, Arg(args, "userID")).Add(info);
            return new Dictionary<string, object>();
        }

        // common/recovery (PopupRecovery.RequestRecovery): BP (recoveryType 0) to its max, paid by stones
        // (recoveryItemType 1) or by one of the item mstItemID (2).
        [Route("common/recovery")]
        object Recovery(Dictionary<string, string> args)
        {
            User user = Find(args);
            if (user == null) return new Refusal { Code = ErrorNotEnough };
            if (user.Bp >= user.MaxBp) throw new ApiError(ErrorBpFull, "BP回復", "BPは満タンです。");
            GachaUser held = GachaUserOf(user.Id.ToString());
            if (Arg(args, "recoveryItemType") == "1")
            {
                if (user.FreeStones + user.PaidStones < RecoveryStoneCost) throw new ApiError(ErrorNotEnough, "BP回復", "石が足りません。");
                int free = Math.Min(user.FreeStones, RecoveryStoneCost);
                user.FreeStones -= free;
                user.PaidStones -= RecoveryStoneCost - free;
            }
            else
            {
                uint item = UintArg(args, "mstItemID");
                if (!held.Items.TryGetValue(item, out int count) || count <= 0) throw new ApiError(ErrorNotEnough, "BP回復", "アイテムが足りません。");
                held.Items[item] = count - 1;
            }
            user.Bp = user.MaxBp;
            Dictionary<string, object> result = GachaHoldings(user.Id.ToString(), held);
            result["userData"] = UserData(user);
            result["userInfo"] = new Dictionary<string, object> { ["stoneHeal"] = RecoveryStoneCost };
            return result;
        }

        // event/viewedMovie (EventAnnounce.EndAnnounce): the announcement seen, not shown again.
        [Route("event/viewedMovie")]
        object ViewedMovie(Dictionary<string, string> args)
        {
            uint notice = UintArg(args, "mstEventNoticeID");
            if (EventNotice == null || Convert.ToUInt32(EventNotice["mstEventNoticeID"]) != notice) return new Refusal { Code = ErrorNotEnough };
            SetOf(MoviesViewed, Arg(args, "userID")).Add(notice);
            return new Dictionary<string, object>();
        }

        // bitemark/userUpdate (MainMenu.ReqBiteMarkFinish): the bite mark's story was read.
        [Route("bitemark/userUpdate")]
        object BiteMarkFinished(Dictionary<string, string> args)
        {
            BiteMarks[Arg(args, "userID")] = "";
            return new Dictionary<string, object>();
        }
    }
}
