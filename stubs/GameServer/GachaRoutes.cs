// Part of the game server's stand-in (the real server is not here): the draw shop and the user's
// cards. gacha/gachaList answers the lineups (a union lineup with a set pair per union) with the
// user's stones and items; gacha/gachaEmissions the rates of a lineup, a rarity's weight shared
// among its cards of the card master; gacha/emissionsCardDetail a card's skill text; gacha/gachaExec
// takes the price from what the user holds, draws cards by those rates and adds them to the user's
// cards (a card held already as its limit break); the answers carry the user's new cards and stones (the keys Api.ApplyUserData reads). The
// state lives in memory, one record per userID; a registered user's stones are the ones its
// registration record (RegisterRoutes.cs) holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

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
            /// <summary>mst_item_id -> count (4: gacha points, 7: BP recoveries).</summary>
            public readonly Dictionary<uint, int> Items = new Dictionary<uint, int> { [4] = 100, [7] = 1 };
            /// <summary>user_card_id -> mst_card_id.</summary>
            public readonly SortedDictionary<uint, uint> Cards = new SortedDictionary<uint, uint>();
            public readonly Dictionary<uint, DateTime> CardTimes = new Dictionary<uint, DateTime>();
            /// <summary>user_card_id -> its limit break (a card given again while held).</summary>
            public readonly Dictionary<uint, int> LimitBreaks = new Dictionary<uint, int>();
            /// <summary>The user_card_ids the user locked (card/cardLock), the mst_card_ids put into the album (album/addAlbum), the coins the leaves paid (card/leave).</summary>
            public readonly HashSet<uint> Locked = new HashSet<uint>(), Album = new HashSet<uint>();
            public int Coins;
        }

        /// <summary>A price of a lineup: price_type 0 bought stones, 1 any stones, else the item price_value.</summary>
        sealed class GachaSet
        {
            public uint SetId, MstGachaId, PriceValue;
            public int PriceType, PriceCount, PrizeCount;
            public string Name;
        }

        /// <summary>A rarity of a lineup and its weight; the cards are those of the card master with that rarity.</summary>
        sealed class GachaTier
        {
            public int Rare, Weight;
        }

        /// <summary>A union's sets of a union lineup (type 3): its cards are those of the union's characters.</summary>
        sealed class GachaUnion
        {
            public uint UnionId;
            public GachaSet Single, Multi;
        }

        sealed class GachaLineup
        {
            public uint DisplayId;
            public int Type;
            public string Name, Description;
            public GachaSet Single, Multi;
            public GachaUnion[] Unions;
            public GachaTier[] Tiers;
            /// <summary>The tiers the last card of a multi draw is drawn from (gacha/gachaEmissions "decisionEmissions"); null: none.</summary>
            public GachaTier[] DecisionTiers;
        }

        static readonly GachaLineup[] Lineups =
        {
            new GachaLineup
            {
                DisplayId = 1, Type = 1, Name = "Normal", Description = "Cards of every union.",
                Tiers = new[] { new GachaTier { Rare = 1, Weight = 80 }, new GachaTier { Rare = 2, Weight = 20 } },
                DecisionTiers = new[] { new GachaTier { Rare = 2, Weight = 100 } },
                Single = new GachaSet { SetId = 11, MstGachaId = 1, PriceType = 1, PriceValue = 1, PriceCount = 25, PrizeCount = 1, Name = "Single" },
                Multi = new GachaSet { SetId = 12, MstGachaId = 1, PriceType = 1, PriceValue = 1, PriceCount = 250, PrizeCount = 10, Name = "Ten" },
            },
            new GachaLineup
            {
                DisplayId = 2, Type = 2, Name = "Point", Description = "Drawn with gacha points.",
                Tiers = new[] { new GachaTier { Rare = 1, Weight = 90 }, new GachaTier { Rare = 2, Weight = 10 } },
                Single = new GachaSet { SetId = 21, MstGachaId = 2, PriceType = 2, PriceValue = 4, PriceCount = 10, PrizeCount = 1, Name = "Point" },
                Multi = new GachaSet { SetId = 22, MstGachaId = 2, PriceType = 2, PriceValue = 4, PriceCount = 100, PrizeCount = 10, Name = "Point ten" },
            },
            new GachaLineup
            {
                DisplayId = 3, Type = 3, Name = "Union", Description = "Cards of the union chosen.",
                Tiers = new[] { new GachaTier { Rare = 1, Weight = 85 }, new GachaTier { Rare = 2, Weight = 15 } },
                Unions = new[]
                {
                    new GachaUnion
                    {
                        UnionId = 1,
                        Single = new GachaSet { SetId = 31, MstGachaId = 3, PriceType = 2, PriceValue = 4, PriceCount = 10, PrizeCount = 1, Name = "Union 1" },
                        Multi = new GachaSet { SetId = 32, MstGachaId = 3, PriceType = 2, PriceValue = 4, PriceCount = 100, PrizeCount = 10, Name = "Union 1 ten" },
                    },
                    new GachaUnion
                    {
                        UnionId = 2,
                        Single = new GachaSet { SetId = 33, MstGachaId = 4, PriceType = 2, PriceValue = 4, PriceCount = 10, PrizeCount = 1, Name = "Union 2" },
                        Multi = new GachaSet { SetId = 34, MstGachaId = 4, PriceType = 2, PriceValue = 4, PriceCount = 100, PrizeCount = 10, Name = "Union 2 ten" },
                    },
                },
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
                    ["single"] = lineup.Single != null ? GachaSetRecord(lineup.Single) : null,
                    ["multi"] = lineup.Multi != null ? GachaSetRecord(lineup.Multi) : null,
                });
                if (lineup.Unions != null)
                    ((Dictionary<string, object>)list[list.Count - 1])["unionGachaList"] = Array.ConvertAll(lineup.Unions, u => (object)new Dictionary<string, object>
                    {
                        ["mst_union_id"] = u.UnionId,
                        ["single"] = GachaSetRecord(u.Single),
                        ["multi"] = GachaSetRecord(u.Multi),
                    });
            }
            Dictionary<string, object> result = GachaHoldings(userId, user);
            result["gachaList"] = list;
            result["itemList"] = result["userItemDataList"];
            return result;
        }

        // gacha/gachaExec (GachaManager.RequestGachaExec): pays the set's price from the user's
        // holdings and draws prize_count cards by the lineup's rates (the last card of a multi draw
        // from its decision tiers, where it has them); "getCard" (ConfigLoader) holds the drawn cards.
        [Route("gacha/gachaExec")]
        object GachaExec(Dictionary<string, string> args)
        {
            string userId, displayText, setText;
            args.TryGetValue("userID", out userId);
            args.TryGetValue("mstGachaDisplayID", out displayText);
            args.TryGetValue("gachaSetID", out setText);
            GachaUser user = GachaUserOf(userId);
            GachaLineup lineup;
            GachaSet set;
            uint unionId;
            if (!FindGachaSet(setText, out lineup, out set, out unionId) || lineup.DisplayId.ToString(CultureInfo.InvariantCulture) != displayText
                || !PayGacha(user, set)) return null;
            var drawn = new List<object>();
            for (int i = 0; i < set.PrizeCount; i++)
            {
                bool decision = i == set.PrizeCount - 1 && set.PrizeCount > 1 && lineup.DecisionTiers != null;
                drawn.Add(GiveCard(userId, user, DrawCard(Emissions(decision ? lineup.DecisionTiers : lineup.Tiers, unionId))));
            }
            Dictionary<string, object> result = GachaHoldings(userId, user);
            result["getCard"] = drawn;
            result["present_text"] = "";
            result["limitFlg"] = 0;
            return result;
        }

        // gacha/gachaEmissions (GachaPageItem.DischargeRateOnClick): the rates of the set's lineup, a
        // table a rarity with its cards (PopupGachaDisChargeList, ResponseParser).
        [Route("gacha/gachaEmissions")]
        object GachaEmissions(Dictionary<string, string> args)
        {
            string setText;
            args.TryGetValue("gachaSetID", out setText);
            GachaLineup lineup;
            GachaSet set;
            uint unionId;
            if (!FindGachaSet(setText, out lineup, out set, out unionId)) return null;
            return new Dictionary<string, object>
            {
                ["emissions"] = EmissionRecords(Emissions(lineup.Tiers, unionId)),
                ["decisionEmissions"] = EmissionRecords(lineup.DecisionTiers == null ? new List<Emission>() : Emissions(lineup.DecisionTiers, unionId)),
            };
        }

        // gacha/emissionsCardDetail (GachaDisChargeItem.OnItemClick): the skill text of a card of the
        // rates list; "specialSkillInfo" is the card's skill (mst_skill), "skillInfo" a second one (none here).
        [Route("gacha/emissionsCardDetail")]
        object EmissionsCardDetail(Dictionary<string, string> args)
        {
            uint cardId = QuestArg(args, "mstCardID");
            Dictionary<string, JsonElement> card = MasterRows("mst_card").Find(c => MstU(c, "mst_card_id") == cardId);
            if (card == null) return null;
            Dictionary<string, JsonElement> skill = MasterRows("mst_skill").Find(k => MstU(k, "mst_skill_id") == MstU(card, "mst_card_skill_id"));
            return new Dictionary<string, object>
            {
                ["mstCardID"] = cardId,
                ["specialSkillInfo"] = skill != null ? skill["skill_info"].GetString() : "",
                ["skillInfo"] = "",
            };
        }

        /// <summary>The set of that id, of a lineup or of one of its unions (0: none).</summary>
        static bool FindGachaSet(string setText, out GachaLineup lineup, out GachaSet set, out uint unionId)
        {
            foreach (GachaLineup l in Lineups)
            {
                lineup = l;
                unionId = 0;
                foreach (GachaSet s in new[] { l.Single, l.Multi })
                    if (s != null && s.SetId.ToString(CultureInfo.InvariantCulture) == setText) { set = s; return true; }
                foreach (GachaUnion u in l.Unions ?? new GachaUnion[0])
                {
                    unionId = u.UnionId;
                    foreach (GachaSet s in new[] { u.Single, u.Multi })
                        if (s.SetId.ToString(CultureInfo.InvariantCulture) == setText) { set = s; return true; }
                }
            }
            lineup = null;
            set = null;
            unionId = 0;
            return false;
        }

        /// <summary>A rarity's cards and its rate, in percent of the tiers that hold cards.</summary>
        sealed class Emission
        {
            public int Rare;
            public double Rate;
            public List<uint> Cards = new List<uint>();
        }

        /// <summary>The tiers with their cards from the card master (of the union's characters, unless 0); tiers with no card drop out of the rates.</summary>
        static List<Emission> Emissions(GachaTier[] tiers, uint unionId)
        {
            var unionCharas = new HashSet<uint>(MasterRows("mst_chara").Where(c => MstU(c, "mst_union_id") == unionId).Select(c => MstU(c, "mst_chara_id")));
            var list = new List<Emission>();
            foreach (GachaTier tier in tiers)
            {
                var emission = new Emission { Rare = tier.Rare, Rate = tier.Weight };
                foreach (Dictionary<string, JsonElement> card in MasterRows("mst_card"))
                    if (MstU(card, "card_rare") == tier.Rare && (unionId == 0 || unionCharas.Contains(MstU(card, "mst_chara_id"))))
                        emission.Cards.Add(MstU(card, "mst_card_id"));
                if (emission.Cards.Count > 0) list.Add(emission);
            }
            double total = list.Sum(e => e.Rate);
            foreach (Emission e in list) e.Rate = e.Rate * 100 / total;
            return list;
        }

        /// <summary>A card picked by the rates: a tier by its rate, then one of its cards alike.</summary>
        uint DrawCard(List<Emission> emissions)
        {
            double roll = gachaRandom.NextDouble() * 100;
            Emission picked = emissions[emissions.Count - 1];
            foreach (Emission e in emissions)
            {
                if (roll < e.Rate) { picked = e; break; }
                roll -= e.Rate;
            }
            return picked.Cards[gachaRandom.Next(picked.Cards.Count)];
        }

        static List<object> EmissionRecords(List<Emission> emissions)
        {
            return emissions.Select(e => (object)new Dictionary<string, object>
            {
                ["rare"] = e.Rare,
                ["rare_rate"] = Percent(e.Rate),
                ["emissions_list"] = e.Cards.Select(id => (object)new Dictionary<string, object>
                {
                    ["reward_type"] = 3,
                    ["reward_type_value"] = id,
                    ["reward_count"] = 1,
                    ["card_rate"] = Percent(e.Rate / e.Cards.Count),
                }).ToList(),
            }).ToList();
        }

        static string Percent(double rate) => rate.ToString("0.###", CultureInfo.InvariantCulture) + "%";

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

        /// <summary>Gives the user a card of the master card: a new user card (get_type 1), or, where the user holds one
        /// (the game keys its cards by master card), that card's limit break, up to its max (get_type 2, as
        /// GachaResultStatus shows it). Answers the card's record.</summary>
        Dictionary<string, object> GiveCard(string userId, GachaUser user, uint cardId)
        {
            bool held = user.Cards.ContainsValue(cardId);
            uint userCardId = held ? user.Cards.First(c => c.Value == cardId).Key : nextUserCardId++;
            int limitBreak;
            user.LimitBreaks.TryGetValue(userCardId, out limitBreak);
            if (held) user.LimitBreaks[userCardId] = Math.Min(limitBreak + 1, MaxLimitBreak);
            else
            {
                user.Cards[userCardId] = cardId;
                user.CardTimes[userCardId] = DateTime.Now;
            }
            Dictionary<string, object> record = UserCardRecord(userId, userCardId, user);
            record["get_type"] = held ? 2 : 1;
            return record;
        }

        const int MaxLimitBreak = 4;

        /// <summary>A user's card as CardData3 reads it: level 1 with the card's base stats, and its skinship state.</summary>
        Dictionary<string, object> UserCardRecord(string userId, uint userCardId, GachaUser user)
        {
            uint cardId = user.Cards[userCardId];
            return WithSkinship(userCardId, new Dictionary<string, object>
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
                ["limit_break_num"] = user.LimitBreaks.TryGetValue(userCardId, out int limitBreak) ? limitBreak : 0,
                ["max_limit_break_num"] = MaxLimitBreak,
                ["skill_info"] = "",
                ["lock_flg"] = user.Locked.Contains(userCardId) ? 1 : 0,
                ["open_story_count"] = 0,
                ["max_story_count"] = CardStories(cardId).Count,
                ["getTime"] = user.CardTimes[userCardId].ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
            });
        }
    }

}
