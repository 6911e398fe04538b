// Part of the game server's stand-in (the real server is not here): the present box.
// presentBox/presentList answers a user's presents, waiting (mode 1) or received (mode 2), filtered by
// kind and sorted by date (an expired present is no longer listed); presentBox/receivePresent marks one
// present (receiveType 1) or every waiting present of the filter (receiveType 2) received, adds its reward
// to the user's holdings (stones, items, cards), tells what was received and answers the holdings the
// header shows; an expired or already received present, or none to receive, gets error 301 and its
// message. The state lives in memory, one present list per userID; GivePresent puts a present into a box.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        /// <summary>One present in a user's box. RewardType is the game's ResourceCategory (1 stones, 2 item, 3 card ...).</summary>
        public sealed class Present
        {
            public uint Id, RewardType, RewardTypeValue, RewardCount;
            public string Message;
            public DateTime Given, Limit;
            public DateTime? Received;
        }

        /// <summary>userID -> the user's presents.</summary>
        public readonly Dictionary<string, List<Present>> Presents = new Dictionary<string, List<Present>>();
        uint lastPresentId;

        /// <summary>Puts a present into the box of userId; it waits there for 30 days.</summary>
        public Present GivePresent(string userId, uint rewardType, uint rewardTypeValue, uint rewardCount, string message)
        {
            lock (gate)
            {
                var present = new Present
                {
                    Id = ++lastPresentId, RewardType = rewardType, RewardTypeValue = rewardTypeValue, RewardCount = rewardCount,
                    Message = message, Given = DateTime.Now.AddSeconds(lastPresentId), Limit = DateTime.Now.AddDays(30),
                };
                PresentsOf(userId).Add(present);
                return present;
            }
        }

        List<Present> PresentsOf(string userId)
        {
            List<Present> list;
            if (!Presents.TryGetValue(userId ?? "", out list)) Presents[userId ?? ""] = list = new List<Present>();
            return list;
        }

        // The filter buttons of the box (PresentBoxList.PresentType): 0 all, 1 cards, 2 items, 3 stones,
        // 4 incense (card experience), 5 the other kinds.
        static bool OfFilter(Present present, uint filter)
        {
            switch (filter)
            {
                case 0: return true;
                case 1: return present.RewardType == 3;
                case 2: return present.RewardType == 2;
                case 3: return present.RewardType == 1;
                case 4: return present.RewardType == 5;
                default: return present.RewardType != 1 && present.RewardType != 2 && present.RewardType != 3 && present.RewardType != 5;
            }
        }

        static uint UIntArg(Dictionary<string, string> args, string key, uint fallback)
        {
            string text;
            uint value;
            return args.TryGetValue(key, out text) && uint.TryParse(text, out value) ? value : fallback;
        }

        IEnumerable<Present> SelectPresents(string userId, bool received, uint filter, uint sort)
        {
            DateTime now = DateTime.Now;
            var chosen = PresentsOf(userId).Where(p => (p.Received != null) == received && (received || p.Limit > now) && OfFilter(p, filter));
            Func<Present, DateTime> date = p => received ? p.Received.Value : p.Given;
            return sort == 2 ? chosen.OrderBy(date) : chosen.OrderByDescending(date);
        }

        [Route("presentBox/presentList")]
        object PresentList(Dictionary<string, string> args)
        {
            string userId;
            args.TryGetValue("userID", out userId);
            bool history = UIntArg(args, "mode", 1) == 2;
            var list = new List<object>();
            foreach (Present p in SelectPresents(userId, history, UIntArg(args, "presentType", 0), UIntArg(args, "sort", 1)))
            {
                DateTime date = history ? p.Received.Value : p.Limit;
                list.Add(new Dictionary<string, object>
                {
                    ["ID"] = p.Id.ToString(CultureInfo.InvariantCulture),
                    ["rewardType"] = p.RewardType.ToString(CultureInfo.InvariantCulture),
                    ["rewardTypeValue"] = p.RewardTypeValue.ToString(CultureInfo.InvariantCulture),
                    ["rewardCount"] = p.RewardCount.ToString(CultureInfo.InvariantCulture),
                    ["message"] = p.Message ?? "",
                    ["date"] = date.ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture),
                    // A limit less than a day away shows red.
                    ["date_color"] = !history && p.Limit - DateTime.Now < TimeSpan.FromDays(1) ? "FF0000" : "AA630A",
                });
            }
            return new Dictionary<string, object> { ["presentList"] = list };
        }

        [Route("presentBox/receivePresent")]
        object ReceivePresent(Dictionary<string, string> args)
        {
            string userId;
            args.TryGetValue("userID", out userId);
            uint id = UIntArg(args, "ID", 0);
            DateTime now = DateTime.Now;
            Present one = PresentsOf(userId).FirstOrDefault(p => p.Id == id);
            bool all = UIntArg(args, "receiveType", 1) == 2;
            if (!all && one != null && one.Received != null) throw new ApiError(301, "", "This present has already been received.");
            if (!all && one != null && one.Limit <= now) throw new ApiError(301, "", "This present has expired.");
            List<Present> taken = all
                ? SelectPresents(userId, false, UIntArg(args, "presentType", 0), UIntArg(args, "sort", 1)).ToList()
                : one != null ? new List<Present> { one } : new List<Present>();
            if (taken.Count == 0) throw new ApiError(301, "", "There is no present to receive.");
            GachaUser holder = GachaUserOf(userId);
            foreach (Present p in taken)
            {
                p.Received = now;
                AddReward(holder, p.RewardType, p.RewardTypeValue, p.RewardCount);
            }
            Dictionary<string, object> result = GachaHoldings(userId, holder);
            result["message"] = string.Join("\n", taken.Select(p => (p.Message ?? "Present") + " x" + p.RewardCount));
            return result;
        }

        /// <summary>Adds a reward to the user's holdings: stones (1), an item (2) or cards (3); other kinds are not held here.</summary>
        void AddReward(GachaUser holder, uint rewardType, uint rewardTypeValue, uint rewardCount)
        {
            int held;
            switch (rewardType)
            {
                case 1:
                    holder.FreeStones += (int)rewardCount;
                    break;
                case 2:
                    holder.Items.TryGetValue(rewardTypeValue, out held);
                    holder.Items[rewardTypeValue] = held + (int)rewardCount;
                    break;
                case 3:
                    for (uint i = 0; i < rewardCount; i++) GiveCard(null, holder, rewardTypeValue);
                    break;
            }
        }
    }
}
