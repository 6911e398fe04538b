// Part of the game server's stand-in (the real server is not here): the raid event. One event (Raid,
// null when none is on) with its bosses and its rewards for a user's points and for all users' points.
// A user's first eventRaid/top makes the event's first boss appear for the user; eventRaid/bossGenerator
// plays the deck against it as the quest fight is played (PlayFight: one SP a fight), eventRaid/bossResult
// takes the damage off the boss's hp and adds it to the user's points (RaidPoints, which eventRaid/ranking
// reads); a boss beaten or given up (eventRaid/giveup) is gone, and the event's next boss appears
// RaidBossRespawn later. eventRaid/receiveReward puts a reached reward into the present box once.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        public sealed class RaidBoss { public uint Id; public string Name, Guide; public int Level, Element = 1; public long MaxHp, Atk, Def; }

        /// <summary>A reward for points: the user's own (Point) or all users' together (All). RewardType is a ResourceCategory.</summary>
        public sealed class RaidReward { public uint AchieveId, Border, RewardType, RewardValue, RewardCount; }

        public sealed class RaidEvent
        {
            public uint Id;
            public string Name;
            public DateTime Start, End, ViewEnd;
            public List<RaidBoss> Bosses = new List<RaidBoss>();
            public List<RaidReward> PointRewards = new List<RaidReward>(), AllRewards = new List<RaidReward>();
        }

        /// <summary>A user's standing in the event: the boss on (BossIndex, -1 none), its hp and state, the rewards taken, the fight open.</summary>
        public sealed class RaidUser
        {
            public int BossIndex = -1, NextBoss;
            public long BossHp;
            public int Status = 1;
            public DateTime BossLimit, NextAppear;
            public readonly HashSet<(int, uint)> Received = new HashSet<(int, uint)>();
            public BattleRecord Fight;
            public bool FightOpen;
        }

        /// <summary>The raid event on (null: none), and each user's standing in it.</summary>
        public RaidEvent Raid { get; set; }
        public readonly Dictionary<string, RaidUser> RaidUsers = new Dictionary<string, RaidUser>();

        public static readonly TimeSpan RaidBossRespawn = TimeSpan.FromMinutes(30), RaidBossEscape = TimeSpan.FromHours(2);
        public const int ErrorNoRaid = 301, RaidAchieveAll = 1, RaidAchievePoint = 2;

        /// <summary>An event running from yesterday for a week, two bosses, three point rewards and two for all users' points.</summary>
        public static RaidEvent RaidEventOn(uint id) => new RaidEvent
        {
            Id = id, Name = "Raid Event " + id, Start = DateTime.Today.AddDays(-1), End = DateTime.Today.AddDays(7), ViewEnd = DateTime.Today.AddDays(8),
            Bosses =
            {
                new RaidBoss { Id = 1, Name = "Raid Boss 1", Guide = "Strikes hard; bring many cards.", Level = 10, Element = 1, MaxHp = 5000, Atk = 2500, Def = 100 },
                new RaidBoss { Id = 2, Name = "Raid Boss 2", Guide = "Wears cards down slowly.", Level = 20, Element = 2, MaxHp = 8000, Atk = 800, Def = 200 },
            },
            PointRewards =
            {
                new RaidReward { AchieveId = 1, Border = 100, RewardType = 1, RewardCount = 50 },
                new RaidReward { AchieveId = 2, Border = 1000, RewardType = 2, RewardValue = 7, RewardCount = 1 },
                new RaidReward { AchieveId = 3, Border = 5000, RewardType = 1, RewardCount = 300 },
            },
            AllRewards =
            {
                new RaidReward { AchieveId = 11, Border = 100, RewardType = 1, RewardCount = 30 },
                new RaidReward { AchieveId = 12, Border = 100000, RewardType = 1, RewardCount = 500 },
            },
        };

        static string RaidTime(DateTime time) => time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

        /// <summary>The event asked for (0: the one on); refused when none is on.</summary>
        RaidEvent RaidOf(Dictionary<string, string> args)
        {
            uint id = UIntArg(args, "mstEventRaidID", 0);
            if (Raid == null || (id != 0 && id != Raid.Id) || DateTime.Now >= Raid.ViewEnd) throw new ApiError(ErrorNoRaid, "", "no raid event");
            return Raid;
        }

        /// <summary>The user's standing; the boss that is due appears (the first on the first visit), one past its limit escapes.</summary>
        RaidUser RaidUserOf(string user)
        {
            if (!RaidUsers.TryGetValue(user, out var state)) RaidUsers[user] = state = new RaidUser();
            if (state.BossIndex >= 0 && !state.FightOpen && DateTime.Now >= state.BossLimit) RaidBossGone(state);
            if (state.BossIndex < 0 && Raid.Bosses.Count > 0 && DateTime.Now >= state.NextAppear)
            {
                state.BossIndex = state.NextBoss % Raid.Bosses.Count;
                state.BossHp = Raid.Bosses[state.BossIndex].MaxHp;
                state.Status = 1;
                state.BossLimit = DateTime.Now + RaidBossEscape;
            }
            return state;
        }

        static void RaidBossGone(RaidUser state)
        {
            state.NextBoss = state.BossIndex + 1;
            state.BossIndex = -1;
            state.NextAppear = DateTime.Now + RaidBossRespawn;
        }

        uint RaidPointsOf(string user) => RaidPoints.TryGetValue(Raid.Id, out var scores) && scores.TryGetValue(uint.Parse(user, CultureInfo.InvariantCulture), out var p) ? p : 0u;

        uint RaidSumPoints() => RaidPoints.TryGetValue(Raid.Id, out var scores) ? (uint)scores.Values.Sum(p => (long)p) : 0u;

        /// <summary>Each reward with its receive_type (1 not reached, 2 to receive, 3 received) as the game's reward rows read it.</summary>
        static List<object> RaidRewardRows(IEnumerable<RaidReward> rewards, uint points, RaidUser state, int type) => rewards.Select(r => (object)new Dictionary<string, object>
        {
            ["achieve_id"] = r.AchieveId, ["border_count"] = r.Border,
            ["receive_type"] = state.Received.Contains((type, r.AchieveId)) ? 3 : points >= r.Border ? 2 : 1,
            ["present_type"] = r.RewardType, ["present_value"] = r.RewardValue, ["present_count"] = r.RewardCount,
        }).ToList();

        // eventRaid/top (MenuCoopMain): the event, all users' points, the user's points, rank and next reward, the boss flag.
        [Route("eventRaid/top")]
        object RaidTop(Dictionary<string, string> args)
        {
            RaidEvent raid = RaidOf(args);
            string user = Arg(args, "userID");
            RaidUser state = RaidUserOf(user);
            uint points = RaidPointsOf(user), sum = RaidSumPoints();
            var next = raid.PointRewards.Where(r => r.Border > points).OrderBy(r => r.Border).FirstOrDefault();
            var nextAll = raid.AllRewards.Where(r => r.Border > sum).OrderBy(r => r.Border).FirstOrDefault();
            var scores = RaidPoints.TryGetValue(raid.Id, out var s) ? s : new Dictionary<uint, uint>();
            uint rank = points == 0 ? 0u : (uint)scores.Values.Count(p => p > points) + 1;
            Func<IEnumerable<RaidReward>, uint, int, bool> waiting = (list, pt, type) => list.Any(r => pt >= r.Border && !state.Received.Contains((type, r.AchieveId)));
            return new Dictionary<string, object>
            {
                ["eventRaidData"] = new Dictionary<string, object>
                {
                    ["mst_event_raid_id"] = raid.Id, ["event_raid_name"] = raid.Name, ["event_raid_desc"] = raid.Name + ": beat the bosses for points.",
                    ["raid_item_type"] = 0, ["raid_item_value"] = 0, ["banner_image"] = "raid_banner_" + raid.Id, ["mst_gacha_display_id"] = 1,
                    ["rule_image"] = "raid_rule_" + raid.Id + "_1,raid_rule_" + raid.Id + "_2",
                    ["start_time"] = RaidTime(raid.Start), ["end_time"] = RaidTime(raid.End), ["ranking_delivery_time"] = RaidTime(raid.End), ["view_end_time"] = RaidTime(raid.ViewEnd),
                    ["background_image"] = "raid_bg_" + raid.Id,
                },
                ["allPoint"] = new Dictionary<string, object> { ["sumPoint"] = sum, ["nextRewardNecessaryPoint"] = nextAll == null ? 0 : nextAll.Border - sum, ["receiveRewardFlg"] = waiting(raid.AllRewards, sum, RaidAchieveAll) ? 1 : 0 },
                ["userPoint"] = new Dictionary<string, object>
                {
                    ["rank"] = rank, ["point"] = points, ["nextRewardNecessaryPoint"] = next == null ? 0 : next.Border - points,
                    ["presentType"] = next?.RewardType ?? 0, ["presentValue"] = next == null ? 0 : Math.Max(1, next.RewardValue), ["presentCount"] = next?.RewardCount ?? 0,
                    ["receiveRewardFlg"] = waiting(raid.PointRewards, points, RaidAchievePoint) ? 1 : 0, ["storyID"] = 0,
                },
                ["appearBossFlg"] = state.BossIndex >= 0 ? 1 : 0,
                ["scriptName"] = "",
            };
        }

        /// <summary>The user's boss as RaidBossEntry reads it; refused when none is on.</summary>
        Dictionary<string, object> RaidBossData(RaidUser state)
        {
            if (state.BossIndex < 0) throw new ApiError(ErrorNoRaid, "", "no raid boss");
            RaidBoss boss = Raid.Bosses[state.BossIndex];
            return new Dictionary<string, object>
            {
                ["mst_event_raid_id"] = Raid.Id, ["mst_raid_boss_id"] = boss.Id, ["status"] = state.Status, ["raid_boss_name"] = boss.Name,
                ["level"] = boss.Level, ["guide"] = boss.Guide, ["hp"] = state.BossHp, ["hp_max"] = boss.MaxHp, ["raid_boss_image"] = "raid_boss_" + boss.Id,
                ["limit_time"] = RaidTime(state.BossLimit), ["element_id"] = boss.Element,
            };
        }

        // eventRaid/bossAppear (MenuCoopRaid): the user's boss, the user's decks and the followed players' decks to borrow.
        [Route("eventRaid/bossAppear")]
        object RaidBossAppear(Dictionary<string, string> args)
        {
            RaidOf(args);
            string user = Arg(args, "userID");
            uint id = uint.Parse(user, CultureInfo.InvariantCulture);
            var friends = Follows.Where(f => f.from == id && Players.ContainsKey(f.to)).Select(f => Players[f.to])
                .Where(p => GachaUserOf(p.UserId.ToString(CultureInfo.InvariantCulture)).Cards.Count > 0)
                .Select(p => (object)new Dictionary<string, object>
                {
                    ["userID"] = p.UserId, ["userName"] = p.Name ?? "", ["userLevel"] = p.Level, ["friendFlg"] = 1, ["mstCardID"] = p.CardId,
                    ["deckData"] = PvpDeck(p.UserId.ToString(CultureInfo.InvariantCulture)),
                }).ToList();
            return new Dictionary<string, object>
            {
                ["raidBossData"] = RaidBossData(RaidUserOf(user)),
                ["userDeckDataList"] = UnitResult(user)["userDeckDataList"],
                ["friendDeckDataList"] = friends,
            };
        }

        // eventRaid/bossGenerator (MenuCoopRaid.OnClickGoBattle): one SP; the sent deck (the user's, or a followed
        // player's with helpUserID) fights the boss as the quest fight is played; the answer is one wave with the boss.
        [Route("eventRaid/bossGenerator")]
        object RaidBossGenerator(Dictionary<string, string> args)
        {
            RaidOf(args);
            string user = Arg(args, "userID");
            RaidUser state = RaidUserOf(user);
            var boss = Raid.Bosses[state.BossIndex >= 0 ? state.BossIndex : 0];
            RaidBossData(state);
            var players = PvpFighters(DeckCardIds(args));
            if (players.Count == 0) throw new ApiError(ErrorBadRequest, "", "empty deck");
            User account = Find(args);
            if (account != null && account.Sp < 1) throw new ApiError(ErrorNoBattlePoint, "", "too little SP");
            if (account != null) account.Sp--;
            var foe = new BattleFighter { Slot = 0, CardId = boss.Id, Hp = state.BossHp, MaxHp = boss.MaxHp, Atk = boss.Atk, Def = boss.Def };
            var fight = new BattleRecord { Players = players, QuestListType = 3 };
            fight.Waves.Add(new List<BattleFighter> { foe });
            PlayWaves(fight, 0, 1);
            state.Fight = fight;
            state.FightOpen = true;
            var answer = BattleData(fight, 0, 0);
            var wave = (Dictionary<string, object>)((List<object>)answer["wave"])[0];
            var enemy = (Dictionary<string, object>)((List<object>)wave["enemyList"])[0];
            enemy["mst_raid_boss_id"] = boss.Id; enemy["raid_boss_name"] = boss.Name; enemy["raid_boss_image"] = "raid_boss_" + boss.Id;
            enemy["element_id"] = boss.Element; enemy["hp"] = state.BossHp;
            return answer;
        }

        RaidUser OpenRaidFight(Dictionary<string, string> args)
        {
            RaidOf(args);
            RaidUser state = RaidUserOf(Arg(args, "userID"));
            if (!state.FightOpen) throw new ApiError(ErrorBadRequest, "", "no open raid fight");
            return state;
        }

        // eventRaid/bossRecovery (BattleManager.APIHeal in a raid fight): the heal the fight's log offered at that turn.
        [Route("eventRaid/bossRecovery")]
        object RaidBossRecovery(Dictionary<string, string> args)
        {
            PayHeal(OpenRaidFight(args).Fight, 0, QuestArg(args, "turnID"));
            return new Dictionary<string, object> { ["userInfo"] = StoneInfo(Arg(args, "userID")) };
        }

        // eventRaid/bossResult (BattleManager.APIResult): the boss keeps the hp the fight left it, the damage becomes the
        // user's points; a boss brought to 0 is beaten and gone.
        [Route("eventRaid/bossResult")]
        object RaidBossResult(Dictionary<string, string> args)
        {
            string user = Arg(args, "userID");
            RaidUser state = OpenRaidFight(args);
            state.FightOpen = false;
            long left = state.Fight.Waves[0][0].Hp;
            uint damage = (uint)(state.BossHp - left);
            state.BossHp = left;
            state.Status = 2;
            AddRaidPoints(Raid.Id, uint.Parse(user, CultureInfo.InvariantCulture), damage);
            if (left <= 0) RaidBossGone(state);
            return NoRewardResult(user);
        }

        // eventRaid/giveup (MenuCoopRaid.OnClickRetreat): the user's boss is gone.
        [Route("eventRaid/giveup")]
        object RaidGiveUp(Dictionary<string, string> args)
        {
            RaidOf(args);
            RaidUser state = RaidUserOf(Arg(args, "userID"));
            RaidBossData(state);
            state.FightOpen = false;
            RaidBossGone(state);
            return new Dictionary<string, object>();
        }

        // eventRaid/userReward (MenuCoopReward): the rewards for the user's points (the ranking's come with its delivery).
        [Route("eventRaid/userReward")]
        object RaidUserReward(Dictionary<string, string> args)
        {
            RaidEvent raid = RaidOf(args);
            string user = Arg(args, "userID");
            string period = RaidTime(raid.Start) + " - " + RaidTime(raid.ViewEnd);
            return new Dictionary<string, object>
            {
                ["ranking"] = new Dictionary<string, object> { ["rankingList"] = new List<object>() },
                ["userRewardList"] = RaidRewardRows(raid.PointRewards, RaidPointsOf(user), RaidUserOf(user), RaidAchievePoint),
                ["point_receive_time"] = period, ["ranking_receive_time"] = RaidTime(raid.End) + " - " + RaidTime(raid.ViewEnd),
            };
        }

        // eventRaid/allReward (MenuCoopOverallReward): the rewards for all users' points together.
        [Route("eventRaid/allReward")]
        object RaidAllReward(Dictionary<string, string> args)
        {
            RaidEvent raid = RaidOf(args);
            return new Dictionary<string, object>
            {
                ["rewardList"] = RaidRewardRows(raid.AllRewards, RaidSumPoints(), RaidUserOf(Arg(args, "userID")), RaidAchieveAll),
                ["point_receive_time"] = RaidTime(raid.Start) + " - " + RaidTime(raid.ViewEnd),
            };
        }

        // eventRaid/receiveReward (MenuRewardListItem): achieveType 1 (all users' points) or 2 (the user's), achieveID;
        // a reached reward goes to the present box once; one not reached, or taken, is refused.
        [Route("eventRaid/receiveReward")]
        object RaidReceiveReward(Dictionary<string, string> args)
        {
            RaidEvent raid = RaidOf(args);
            string user = Arg(args, "userID");
            int type = (int)UIntArg(args, "achieveType", 0);
            uint id = UIntArg(args, "achieveID", 0);
            var reward = (type == RaidAchieveAll ? raid.AllRewards : type == RaidAchievePoint ? raid.PointRewards : new List<RaidReward>()).FirstOrDefault(r => r.AchieveId == id);
            RaidUser state = RaidUserOf(user);
            if (reward == null) throw new ApiError(ErrorNoRaid, "", "no such reward");
            if ((type == RaidAchieveAll ? RaidSumPoints() : RaidPointsOf(user)) < reward.Border) throw new ApiError(ErrorNoRaid, "", "The points for this reward are not reached yet.");
            if (!state.Received.Add((type, id))) throw new ApiError(ErrorNoRaid, "", "This reward has been received.");
            GivePresent(user, reward.RewardType, reward.RewardValue, reward.RewardCount, raid.Name + " reward");
            return new Dictionary<string, object>();
        }
    }
}
