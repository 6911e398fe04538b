// Part of the game server's stand-in (the real server is not here): players and who follows whom.
// friend/followList answers the users that userID follows and the users that follow userID;
// friend/search finds a player by the player ID shown in the game; friend/follow follows (type 1),
// unfollows (2) or removes a follower (3). Each user entry carries friend_type as the asking user sees
// it (0 none, 1 follow, 2 follower, 3 mutual). The state lives in memory; AddPlayer registers a player,
// and every registered user is a player too (their current name, level and first card).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        /// <summary>A player that others can find and follow.</summary>
        public sealed class Player
        {
            public uint UserId, PlayerId, CardId;
            public int Level;
            public string Name;
            public DateTime LastLogin;
        }

        /// <summary>How many players a user may follow, and be followed by (the login's user record carries them).</summary>
        public const int MaxFollows = 30, MaxFollowers = 30;

        /// <summary>userID -> player.</summary>
        public readonly Dictionary<uint, Player> Players = new Dictionary<uint, Player>();

        /// <summary>(follower, followed) pairs of user IDs.</summary>
        public readonly HashSet<(uint from, uint to)> Follows = new HashSet<(uint, uint)>();

        public Player AddPlayer(uint userId, uint playerId, string name, uint cardId, int level)
        {
            lock (gate)
            {
                var player = new Player { UserId = userId, PlayerId = playerId, Name = name, CardId = cardId, Level = level, LastLogin = DateTime.Now };
                Players[userId] = player;
                return player;
            }
        }

        // The registered users as players, with their current name and level; the asking user logs in now.
        void JoinRegisteredUsers(uint asker)
        {
            foreach (User user in Users.Values)
            {
                Player p;
                if (!Players.TryGetValue(user.Id, out p)) Players[user.Id] = p = new Player { UserId = user.Id, LastLogin = DateTime.Now };
                uint.TryParse(user.PlayerId, NumberStyles.None, CultureInfo.InvariantCulture, out p.PlayerId);
                p.Name = user.UserName;
                p.Level = user.Level;
                p.CardId = GachaUserOf(user.Id.ToString(CultureInfo.InvariantCulture)).Cards.Values.FirstOrDefault();
            }
            if (Players.ContainsKey(asker)) Players[asker].LastLogin = DateTime.Now;
        }

        int FriendType(uint viewer, uint other)
        {
            bool follows = Follows.Contains((viewer, other)), followed = Follows.Contains((other, viewer));
            return follows && followed ? 3 : follows ? 1 : followed ? 2 : 0;
        }

        static string LoginText(DateTime last)
        {
            TimeSpan ago = DateTime.Now - last;
            if (ago.TotalHours < 1) return (int)ago.TotalMinutes + " min ago";
            if (ago.TotalDays < 1) return (int)ago.TotalHours + " h ago";
            return (int)ago.TotalDays + " days ago";
        }

        Dictionary<string, object> PlayerEntry(uint viewer, Player p)
        {
            return new Dictionary<string, object>
            {
                ["user_id"] = p.UserId, ["mst_card_id"] = p.CardId, ["user_name"] = p.Name ?? "", ["user_level"] = p.Level,
                ["last_login_time"] = new DateTimeOffset(p.LastLogin).ToUnixTimeSeconds(), ["last_login_str"] = LoginText(p.LastLogin),
                ["friend_type"] = FriendType(viewer, p.UserId),
            };
        }

        [Route("friend/followList")]
        object FriendFollowList(Dictionary<string, string> args)
        {
            uint me = UIntArg(args, "userID", 0);
            JoinRegisteredUsers(me);
            var follow = Follows.Where(f => f.from == me && Players.ContainsKey(f.to)).Select(f => (object)PlayerEntry(me, Players[f.to])).ToList();
            var follower = Follows.Where(f => f.to == me && Players.ContainsKey(f.from)).Select(f => (object)PlayerEntry(me, Players[f.from])).ToList();
            return new Dictionary<string, object> { ["followList"] = follow, ["followerList"] = follower };
        }

        // followResultType 1: found; 201: no player has that ID.
        [Route("friend/search")]
        object FriendSearch(Dictionary<string, string> args)
        {
            uint me = UIntArg(args, "userID", 0), playerId = UIntArg(args, "playerID", 0);
            JoinRegisteredUsers(me);
            Player found = Players.Values.FirstOrDefault(p => p.PlayerId == playerId && p.UserId != me);
            if (found == null) return new Dictionary<string, object> { ["followResultType"] = 201 };
            return new Dictionary<string, object>
            {
                ["followResultType"] = 1, ["friendType"] = FriendType(me, found.UserId), ["simpleUserData"] = PlayerEntry(me, found),
            };
        }

        // followResultType 1: done (the answer's friendType is the new state); 201: no such user; a follow past either
        // limit is refused (error 202).
        [Route("friend/follow")]
        object FriendFollow(Dictionary<string, string> args)
        {
            uint me = UIntArg(args, "userID", 0), target = UIntArg(args, "targetUserId", 0);
            JoinRegisteredUsers(me);
            if (!Players.ContainsKey(target) || target == me) return new Dictionary<string, object> { ["followResultType"] = 201, ["friendType"] = 0 };
            switch (UIntArg(args, "type", 1))
            {
                case 1:
                    if (Follows.Count(f => f.from == me) >= MaxFollows || Follows.Count(f => f.to == target) >= MaxFollowers)
                        throw new ApiError(202, "フォロー", "フォロー数が上限に達しています。");
                    Follows.Add((me, target));
                    break;
                case 2: Follows.Remove((me, target)); break;
                case 3: Follows.Remove((target, me)); break;
            }
            return new Dictionary<string, object> { ["followResultType"] = 1, ["friendType"] = FriendType(me, target) };
        }
    }
}
