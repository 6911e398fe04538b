// Part of the game server's stand-in (the real server is not here): the daily missions. Each day's
// missions are worked out from what the user did that day on this server (logged in for the day's bonus,
// received presents, got cards): mission/dailyMissionList answers them with count, maxCount and state
// (1 not cleared, 2 cleared, 3 reward taken); mission/receiveDailyMissionReward takes one cleared
// mission's reward (it goes to the present box) and answers the list again; a mission not cleared or
// already taken gets error 301. main/alwaysProcess's missionDataList names the mission button's kind:
// daily (2) once the beginner missions' complete reward is taken or the server is started with
// --mission-type 2, else beginner (1), and the count of rewards waiting.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        sealed class DailyMission
        {
            public uint Id;
            public string Name;
            public int MaxCount;
            public Func<StandInServer, string, int> Count;
        }

        static readonly DailyMission[] DailyMissions =
        {
            new DailyMission { Id = 1, Name = "Log in today", MaxCount = 1, Count = (s, user) => s.LoginBonusDue(user) ? 0 : 1 },
            new DailyMission { Id = 2, Name = "Receive 3 presents", MaxCount = 3, Count = (s, user) => s.PresentsOf(user).Count(p => p.Received?.Date == DateTime.Today) },
            new DailyMission { Id = 3, Name = "Get a card", MaxCount = 1, Count = (s, user) => s.GachaUserOf(user).CardTimes.Values.Count(t => t.Date == DateTime.Today) },
        };

        /// <summary>The kind of mission that the main menu's mission button opens for every user: 1 beginner (until their complete reward is taken), 2 daily.</summary>
        public int MissionType { get; set; } = 1;

        /// <summary>userID -> the day and the daily missions whose reward was taken that day.</summary>
        public readonly Dictionary<string, (DateTime day, HashSet<uint> taken)> DailyRewardsTaken = new Dictionary<string, (DateTime, HashSet<uint>)>();

        HashSet<uint> DailyTakenOf(string user)
        {
            (DateTime day, HashSet<uint> taken) record;
            if (!DailyRewardsTaken.TryGetValue(user, out record) || record.day != DateTime.Today)
                DailyRewardsTaken[user] = record = (DateTime.Today, new HashSet<uint>());
            return record.taken;
        }

        int DailyState(string user, DailyMission mission)
        {
            return DailyTakenOf(user).Contains(mission.Id) ? 3 : mission.Count(this, user) >= mission.MaxCount ? 2 : 1;
        }

        /// <summary>main/alwaysProcess's missionDataList (DisplayConfig): the mission button's kind and the rewards waiting.</summary>
        Dictionary<string, object> MissionButtonData(string user)
        {
            bool daily = MissionType == 2 || TakenOf(user).Contains(0);
            int waiting = daily ? DailyMissions.Count(m => DailyState(user, m) == 2) : BeginnerMissions.Count(m => MissionState(user, m) == 2);
            return new Dictionary<string, object> { ["missionType"] = daily ? 2 : 1, ["receivableCount"] = waiting };
        }

        object DailyMissionAnswer(string user, string message)
        {
            return new Dictionary<string, object>
            {
                ["message"] = message,
                ["dailyMission"] = new Dictionary<string, object> { ["mst_daily_mission_id"] = 1 },
                ["dailyMissionDetailList"] = DailyMissions.Select(m => (object)new Dictionary<string, object>
                {
                    ["mst_daily_mission_detail_id"] = m.Id, ["mission_name"] = m.Name, ["receive_type"] = DailyState(user, m),
                    ["count"] = Math.Min(m.Count(this, user), m.MaxCount), ["maxCount"] = m.MaxCount,
                    ["rewardData"] = new Dictionary<string, object> { ["reward_type"] = 1, ["reward_type_value"] = 0, ["reward_count"] = 5 },
                }).ToList(),
            };
        }

        [Route("mission/dailyMissionList")]
        object DailyMissionList(Dictionary<string, string> args)
        {
            return DailyMissionAnswer(Arg(args, "userID"), "");
        }

        [Route("mission/receiveDailyMissionReward")]
        object ReceiveDailyMissionReward(Dictionary<string, string> args)
        {
            string user = Arg(args, "userID");
            DailyMission mission = DailyMissions.FirstOrDefault(m => m.Id == UIntArg(args, "mstDailyMissionDetailID", 0));
            if (mission == null || DailyState(user, mission) != 2)
                throw new ApiError(301, "", mission != null && DailyState(user, mission) == 3 ? "This reward has already been received." : "This mission is not cleared yet.");
            DailyTakenOf(user).Add(mission.Id);
            GivePresent(user, 1, 0, 5, "Daily mission: " + mission.Name);
            return DailyMissionAnswer(user, mission.Name + ": the reward was sent to your present box.");
        }
    }
}
