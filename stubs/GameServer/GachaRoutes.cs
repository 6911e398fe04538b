// Part of the game server's stand-in (the real server is not here): the draw shop and the user's
// cards. gacha/gachaList answers the lineups with the user's stones and items, gacha/gachaExec
// takes the price from what the user holds, draws cards from the lineup's pool and adds them to
// the user's cards; the answers carry the user's new cards and stones (the keys Api.ApplyUserData
// reads). The state lives in memory, one record per userID; a registered user's stones are the
// ones its registration record (RegisterRoutes.cs) holds.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        /// <summary>One user's holdings on the server's side.</summary>
        public sealed class GachaUser
        {
            /// <summary>The registered user (common/userRegist) whose stones these are; null for an id the server did not register.</summary>
            public User Account;
            int freeStones = 250, paidStones;
            public int FreeStones { get { return Account != null ? Account.FreeStones : freeStones; } set { if (Account != null) Account.FreeStones = value; else freeStones = value; } }
            public int PaidStones { get { return Account != null ? Account.PaidStones : paidStones; } set { if (Account != null) Account.PaidStones = value; else paidStones = value; } }
            /// <summary>mst_item_id -> count (4: gacha points).</summary>
            public readonly Dictionary<uint, int> Items = new Dictionary<uint, int> { [4] = 100 };
            /// <summary>user_card_id -> mst_card_id.</summary>
            public readonly SortedDictionary<uint, uint> Cards = new SortedDictionary<uint, uint>();
            public readonly Dictionary<uint, DateTime> CardTimes = new Dictionary<uint, DateTime>();
        }

        /// <summary>A price of a lineup: price_type 0 bought stones, 1 any stones, else the item price_value.</summary>
        sealed class GachaSet
        {
            public uint SetId, MstGachaId, PriceValue;
            public int PriceType, PriceCount, PrizeCount;
            public string Name;
        }

        sealed class GachaLineup
        {
            public uint DisplayId;
            public int Type;
            public string Name, Description;
            public GachaSet Single, Multi;
            public uint[] Pool;
        }

        static readonly GachaLineup[] Lineups =
        {
            new GachaLineup
            {
                DisplayId = 1, Type = 1, Name = "Normal", Description = "Cards of every union.", Pool = new uint[] { 1, 2, 3, 4 },
                Single = new GachaSet { SetId = 11, MstGachaId = 1, PriceType = 1, PriceValue = 1, PriceCount = 25, PrizeCount = 1, Name = "Single" },
                Multi = new GachaSet { SetId = 12, MstGachaId = 1, PriceType = 1, PriceValue = 1, PriceCount = 250, PrizeCount = 10, Name = "Ten" },
            },
            new GachaLineup
            {
                DisplayId = 2, Type = 2, Name = "Point", Description = "Drawn with gacha points.", Pool = new uint[] { 1, 3, 4 },
                Single = new GachaSet { SetId = 21, MstGachaId = 2, PriceType = 2, PriceValue = 4, PriceCount = 10, PrizeCount = 1, Name = "Point" },
            },
        };

        readonly Dictionary<string, GachaUser> gachaUsers = new Dictionary<string, GachaUser>();
        readonly Random gachaRandom = new Random();
        uint nextUserCardId = 1000;

        /// <summary>The holdings of a user (made on first use).</summary>
        public GachaUser GachaUserOf(string userId)
        {
            GachaUser user;
            if (!gachaUsers.TryGetValue(userId ?? "", out user))
            {
                user = new GachaUser();
                uint id;
                User account;
                if (uint.TryParse(userId, out id) && Users.TryGetValue(id, out account)) user.Account = account;
                gachaUsers[userId ?? ""] = user;
            }
            return user;
        }

        // gacha/gachaList (GachaMenu): the lineups (GachaData3/GachaData2/GachaData) and what the user holds.
        [Route("gacha/gachaList")]
        object GachaList(Dictionary<string, string> args)
        {
            string userId;
            args.TryGetValue("userID", out userId);
            GachaUser user = GachaUserOf(userId);
            var list = new List<object>();
            foreach (GachaLineup lineup in Lineups)
            {
                list.Add(new Dictionary<string, object>
                {
                    ["gachaType"] = lineup.Type,
                    ["mstGachaDisplayID"] = lineup.DisplayId,
                    ["gachaDisplayName"] = lineup.Name,
                    ["gachaDisplaySubName"] = "",
                    ["description"] = lineup.Description,
                    ["mainImageList"] = "gch_bg_" + lineup.DisplayId,
                    ["detailUrl"] = "",
                    ["new_flg"] = 0,
                    ["single"] = GachaSetRecord(lineup.Single),
                    ["multi"] = lineup.Multi != null ? GachaSetRecord(lineup.Multi) : null,
                });
            }
            Dictionary<string, object> result = GachaHoldings(userId, user);
            result["gachaList"] = list;
            result["itemList"] = result["userItemDataList"];
            return result;
        }

        // gacha/gachaExec (GachaManager.RequestGachaExec): pays the set's price from the user's
        // holdings and draws prize_count cards; "getCard" (ConfigLoader) holds the drawn cards.
        [Route("gacha/gachaExec")]
        object GachaExec(Dictionary<string, string> args)
        {
            string userId, displayText, setText;
            args.TryGetValue("userID", out userId);
            args.TryGetValue("mstGachaDisplayID", out displayText);
            args.TryGetValue("gachaSetID", out setText);
            GachaUser user = GachaUserOf(userId);
            GachaLineup lineup = Array.Find(Lineups, l => l.DisplayId.ToString(CultureInfo.InvariantCulture) == displayText);
            GachaSet set = lineup == null ? null
                : Array.Find(new[] { lineup.Single, lineup.Multi }, g => g != null && g.SetId.ToString(CultureInfo.InvariantCulture) == setText);
            if (set == null || !PayGacha(user, set)) return null;
            var drawn = new List<object>();
            for (int i = 0; i < set.PrizeCount; i++)
            {
                uint userCardId = nextUserCardId++;
                user.Cards[userCardId] = lineup.Pool[gachaRandom.Next(lineup.Pool.Length)];
                user.CardTimes[userCardId] = DateTime.Now;
                drawn.Add(UserCardRecord(userId, userCardId, user));
            }
            Dictionary<string, object> result = GachaHoldings(userId, user);
            result["getCard"] = drawn;
            result["present_text"] = "";
            result["limitFlg"] = 0;
            return result;
        }

        static bool PayGacha(GachaUser user, GachaSet set)
        {
            switch (set.PriceType)
            {
                case 0:
                    if (user.PaidStones < set.PriceCount) return false;
                    user.PaidStones -= set.PriceCount;
                    return true;
                case 1:
                    if (user.FreeStones + user.PaidStones < set.PriceCount) return false;
                    // Free stones go first, the rest from the bought ones.
                    int fromFree = Math.Min(user.FreeStones, set.PriceCount);
                    user.FreeStones -= fromFree;
                    user.PaidStones -= set.PriceCount - fromFree;
                    return true;
                default:
                    int held;
                    user.Items.TryGetValue(set.PriceValue, out held);
                    if (held < set.PriceCount) return false;
                    user.Items[set.PriceValue] = held - set.PriceCount;
                    return true;
            }
        }

        static Dictionary<string, object> GachaSetRecord(GachaSet set)
        {
            return new Dictionary<string, object>
            {
                ["mst_gacha_id"] = set.MstGachaId,
                ["gacha_set_id"] = set.SetId,
                ["gacha_name"] = set.Name,
                ["description"] = "",
                ["prize_count"] = set.PrizeCount,
                ["price_type"] = set.PriceType,
                ["price_value"] = set.PriceValue,
                ["price_count"] = set.PriceCount,
                ["present_text"] = "",
                ["limit_flg"] = 0,
            };
        }

        /// <summary>The keys of the user's holdings that Api.ApplyUserData takes into the session.</summary>
        Dictionary<string, object> GachaHoldings(string userId, GachaUser user)
        {
            var items = new List<object>();
            foreach (KeyValuePair<uint, int> item in user.Items)
                items.Add(new Dictionary<string, object> { ["id"] = item.Key, ["user_id"] = userId ?? "0", ["mst_item_id"] = item.Key, ["count"] = item.Value });
            return new Dictionary<string, object>
            {
                ["paymentStoneCount"] = user.PaidStones,
                ["freeStoneCount"] = user.FreeStones,
                ["userItemDataList"] = items,
                ["userCardDataList"] = UserCardRecords(userId),
            };
        }

        /// <summary>A user's card as CardData3 reads it: level 1 with the card's base stats.</summary>
        static Dictionary<string, object> UserCardRecord(string userId, uint userCardId, GachaUser user)
        {
            uint cardId = user.Cards[userCardId];
            return new Dictionary<string, object>
            {
                ["user_card_id"] = userCardId,
                ["user_id"] = userId ?? "0",
                ["mst_card_id"] = cardId,
                ["card_no"] = cardId,
                ["level"] = 1,
                ["max_level"] = 50,
                ["exp"] = 0,
                ["hp"] = 1000,
                ["atk"] = 200,
                ["def"] = 150,
                ["spd"] = 100,
                ["evolution_state"] = 0,
                ["limit_break_num"] = 0,
                ["max_limit_break_num"] = 4,
                ["skill_info"] = "",
                ["breakaway_state"] = 0,
                // The five skinship values (personal map) and the bonuses they opened: none yet.
                ["personal_value_total"] = 0,
                ["personal_value_list"] = new List<object> { 0, 0, 0, 0, 0 },
                ["personal_bonus_ids"] = new List<object>(),
                ["lock_flg"] = 0,
                ["open_story_count"] = 0,
                ["max_story_count"] = CardStories(cardId).Count,
                ["getTime"] = user.CardTimes[userCardId].ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
            };
        }
    }

}
