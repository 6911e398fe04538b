// Part of the game server's stand-in (the real server is not here): the raid event ranking.
// eventRaid/ranking answers one page of an event's ranking (the users by points, highest first),
// from the asked record on, with the asking user's record and the bands the ranking is cut into.
// The points live in memory, per event and user; AddRaidPoints adds a user's points.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        /// <summary>mstEventRaidID -> user id -> points.</summary>
        public readonly Dictionary<uint, Dictionary<uint, uint>> RaidPoints = new Dictionary<uint, Dictionary<uint, uint>>();
        readonly Dictionary<uint, DateTime> raidUpdated = new Dictionary<uint, DateTime>();

        // The bands of the ranking (the menu's sort choices), by record number.
        static readonly uint[][] RankingBands = { new uint[] { 1, 100 }, new uint[] { 101, 1000 }, new uint[] { 1001, 10000 } };
        const int RankingPage = 150;

        /// <summary>Adds points to a user's score in a raid event.</summary>
        public void AddRaidPoints(uint eventId, uint userId, uint points)
        {
            lock (gate)
            {
                Dictionary<uint, uint> scores;
                if (!RaidPoints.TryGetValue(eventId, out scores)) RaidPoints[eventId] = scores = new Dictionary<uint, uint>();
                uint old;
                scores.TryGetValue(userId, out old);
                scores[userId] = old + points;
                raidUpdated[eventId] = DateTime.Now;
            }
        }

        // eventRaid/ranking (MenuRanking): mstEventRaidID, recordID (the first record of the page).
        [Route("eventRaid/ranking")]
        object EventRaidRanking(Dictionary<string, string> args)
        {
            uint eventId = UIntArg(args, "mstEventRaidID", 0);
            uint from = Math.Max(1u, UIntArg(args, "recordID", 1));
            uint asker = UIntArg(args, "userID", 0);
            Dictionary<uint, uint> scores;
            if (!RaidPoints.TryGetValue(eventId, out scores)) scores = new Dictionary<uint, uint>();
            var ordered = scores.OrderByDescending(s => s.Value).ThenBy(s => s.Key).ToList();
            var page = new List<object>();
            uint userRecord = 0;
            int rank = 0;
            for (int i = 0; i < ordered.Count; i++)
            {
                // Equal points share a rank; the record number is the place in the list.
                if (i == 0 || ordered[i].Value != ordered[i - 1].Value) rank = i + 1;
                uint record = (uint)i + 1;
                if (ordered[i].Key == asker) userRecord = record;
                if (record < from || page.Count >= RankingPage) continue;
                User user;
                Users.TryGetValue(ordered[i].Key, out user);
                uint leader = GachaUserOf(ordered[i].Key.ToString(CultureInfo.InvariantCulture)).Cards.Values.FirstOrDefault();
                page.Add(new Dictionary<string, object>
                {
                    ["trn_event_raid_ranking_id"] = eventId * 100000 + record,
                    ["mst_event_raid_id"] = eventId,
                    ["user_id"] = ordered[i].Key,
                    ["point"] = ordered[i].Value,
                    ["rank"] = rank,
                    ["user_name"] = user != null ? user.UserName : "",
                    ["user_level"] = user != null ? user.Level : 1,
                    ["mst_card_id"] = leader,
                    ["recordID"] = record,
                });
            }
            DateTime updated;
            if (!raidUpdated.TryGetValue(eventId, out updated)) updated = DateTime.Today;
            return new Dictionary<string, object>
            {
                ["rankingList"] = page,
                ["lastUpdateTime"] = updated.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                ["userRecordID"] = userRecord,
                ["sortList"] = RankingBands.Select(b => new Dictionary<string, object> { ["start"] = b[0], ["end"] = b[1] }).ToList(),
            };
        }
    }
}
