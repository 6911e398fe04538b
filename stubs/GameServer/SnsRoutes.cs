// Part of the game server's stand-in (the real server is not here): the SNS share reward of the option
// popup. sns/top answers the share texts and whether the user's share reward is still to be had
// (sns_reward_type 1) or already taken (2); sns/receiveReward, sent after a share, takes the reward once:
// it goes to the user's present box. A second claim gets error 301. The requests name the user "usrId".
using System.Collections.Generic;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        /// <summary>The users (usrId) who took their share reward.</summary>
        public readonly HashSet<string> SnsRewardsTaken = new HashSet<string>();

        [Route("sns/top")]
        object SnsTop(Dictionary<string, string> args)
        {
            return new Dictionary<string, object>
            {
                ["sns_reward_type"] = SnsRewardsTaken.Contains(Arg(args, "usrId")) ? 2 : 1,
                // {0}: the player's session, as PopupOptionSns formats it.
                ["twitter_text"] = "Playing now! (user {0})",
                ["line_text"] = "Playing now! (user {0})",
            };
        }

        [Route("sns/receiveReward")]
        object SnsReceiveReward(Dictionary<string, string> args)
        {
            string user = Arg(args, "usrId");
            if (!SnsRewardsTaken.Add(user)) throw new ApiError(301, "", "The share reward has already been received.");
            GivePresent(user, 1, 0, 10, "SNS share reward");
            return new Dictionary<string, object>();
        }
    }
}
