// Part of the game server's stand-in (the real server is not here): the profile page.
// friend/userMypage answers a registered user's public profile (simpleUserData, the friend type seen
// from the asking user, the deck from the user's cards); friend/changeUserName renames the asking
// user (user_name or user_nickname) and answers the changed record. Built from the registered users.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        // The last login that a profile shows, per user id (set when the profile is asked for).
        readonly Dictionary<uint, DateTime> lastSeen = new Dictionary<uint, DateTime>();

        // friend/userMypage (ProfilePageMenu): userID asks for the profile of friendUserID.
        [Route("friend/userMypage")]
        object UserMypage(Dictionary<string, string> args)
        {
            uint id;
            User user;
            if (!uint.TryParse(Arg(args, "friendUserID"), out id) || !Users.TryGetValue(id, out user)) return new Dictionary<string, object>();
            User asker = Find(args);
            if (asker != null) lastSeen[asker.Id] = DateTime.Now;
            DateTime seen;
            if (!lastSeen.TryGetValue(user.Id, out seen)) seen = DateTime.Now;
            // The deck: the first five of the user's cards (mst_card_id), in the order they were got.
            List<uint> deck = GachaUserOf(user.Id.ToString(CultureInfo.InvariantCulture)).Cards.Values.Take(5).ToList();
            Dictionary<string, object> simple = SimpleUserData(user);
            simple["mst_card_id"] = deck.Count > 0 ? deck[0] : 0u;
            simple["last_login_str"] = seen.ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture);
            return new Dictionary<string, object>
            {
                // 0: no relation (the user's own page, or a stranger).
                ["friendType"] = 0,
                ["simpleUserData"] = simple,
                // The stand-in keeps no card strengths, so the deck's power stays 0.
                ["userDeckData"] = new Dictionary<string, object> { ["deckName"] = "Deck 1", ["totalPower"] = 0, ["mstCardIDs"] = deck },
            };
        }

        // friend/changeUserName (ProfilePageMenu.RequestNameChange): a new user_name or user_nickname.
        [Route("friend/changeUserName")]
        object ChangeUserName(Dictionary<string, string> args)
        {
            User user = Find(args);
            if (user == null) return new Dictionary<string, object>();
            string name;
            if (args.TryGetValue("user_name", out name)) user.UserName = name;
            if (args.TryGetValue("user_nickname", out name)) user.Nickname = name;
            return new Dictionary<string, object> { ["simpleUserData"] = SimpleUserData(user) };
        }

        static Dictionary<string, object> SimpleUserData(User user)
        {
            return new Dictionary<string, object>
            {
                ["user_id"] = user.Id,
                ["user_name"] = user.UserName,
                ["user_nickname"] = user.Nickname,
                ["birthday"] = user.Birthday,
                ["user_level"] = user.Level,
            };
        }
    }
}
