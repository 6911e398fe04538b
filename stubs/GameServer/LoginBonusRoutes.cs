// Part of the game server's stand-in (the real server is not here): the daily login bonus.
// common/loginBonus gives the user, once a day, the next day of the seven-day normal bonus (its reward
// goes to the user's present box) and answers the bonus sheets the login bonus screen shows ("normal",
// "beginner", "special": lists of {login_count, message, rewards}); asked again on the same day it
// answers empty lists. common/userLogin's isLoginBonusFlg says whether today's bonus is still due. The state lives in memory, one login record per userID.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        /// <summary>The normal bonus: (reward_type, reward_type_value, reward_count) for days 1 to 7.</summary>
        static readonly (uint type, uint value, uint count)[] NormalBonus =
        {
            (2, 1, 1), (1, 0, 5), (2, 1, 2), (1, 0, 5), (2, 1, 3), (1, 0, 10), (1, 0, 50),
        };

        /// <summary>userID -> (days logged in within the current cycle, the day of the last bonus).</summary>
        public readonly Dictionary<string, (int count, DateTime day)> LoginBonuses = new Dictionary<string, (int, DateTime)>();

        /// <summary>True while the user has not had today's bonus (common/userLogin's isLoginBonusFlg).</summary>
        bool LoginBonusDue(string userId)
        {
            (int count, DateTime day) last;
            return !LoginBonuses.TryGetValue(userId, out last) || last.day != DateTime.Today;
        }

        [Route("common/loginBonus")]
        object LoginBonus(Dictionary<string, string> args)
        {
            string userId;
            args.TryGetValue("userID", out userId);
            userId = userId ?? "";
            var normal = new List<object>();
            (int count, DateTime day) last;
            LoginBonuses.TryGetValue(userId, out last);
            if (last.day != DateTime.Today)
            {
                int count = last.count % NormalBonus.Length + 1;
                LoginBonuses[userId] = (count, DateTime.Today);
                var reward = NormalBonus[count - 1];
                GivePresent(userId, reward.type, reward.value, reward.count, "Login bonus day " + count);
                normal.Add(new Dictionary<string, object>
                {
                    ["login_count"] = count,
                    ["message"] = "Login bonus day " + count,
                    ["rewards"] = NormalBonus.Select(r => (object)new Dictionary<string, object>
                    {
                        ["reward_type"] = r.type, ["reward_type_value"] = r.value, ["reward_count"] = r.count,
                        ["effectType"] = 0, ["letterID"] = 0,
                    }).ToList(),
                });
            }
            return new Dictionary<string, object> { ["normal"] = normal, ["beginner"] = new List<object>(), ["special"] = new List<object>() };
        }
    }
}
