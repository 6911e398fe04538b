// Part of the game server's stand-in (the real server is not here): the profile page.
// friend/userMypage answers a player's public profile (simpleUserData, the friend type seen from the
// asking user, the deck from the user's cards); friend/changeUserName renames the asking
// user (user_name or user_nickname) and answers the changed record. Built from the registered users.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        // friend/userMypage (ProfilePageMenu): userID asks for the profile of friendUserID (a player, or a
        // registered user: then with the nickname and birthday too).
        [Route("friend/userMypage")]
        object UserMypage(Dictionary<string, string> args)
        {
            uint me = UIntArg(args, "userID", 0), id = UIntArg(args, "friendUserID", 0);
            JoinRegisteredUsers(me);
            Player player;
            if (!Players.TryGetValue(id, out player)) return new Dictionary<string, object>();
            // The deck: the first five of the user's cards (mst_card_id), in the order they were got.
            List<uint> deck = GachaUserOf(id.ToString(CultureInfo.InvariantCulture)).Cards.Values.Take(5).ToList();
            Dictionary<string, object> simple = PlayerEntry(me, player);
            User user;
            if (Users.TryGetValue(id, out user)) { simple["user_nickname"] = user.Nickname; simple["birthday"] = user.Birthday; }
            return new Dictionary<string, object>
            {
                // As the asking user sees the player (0 on the user's own page).
                ["friendType"] = FriendType(me, id),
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
