// Part of the game server's stand-in (the real server is not here): the option routes that
// OptionGameOption calls. Each user's push-notice flag is kept here; a user never set has it on.
using System.Collections.Generic;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        /// <summary>The push-notice flag (receive_flg) of each user, set by option/updateOptionSetting.</summary>
        public readonly Dictionary<string, uint> OptionReceiveFlags = new Dictionary<string, uint>();

        uint ReceiveFlag(string user) => OptionReceiveFlags.TryGetValue(user, out var flag) ? flag : 1u;

        // option/getOptionSetting (OptionGameOption.Init): the settings that MenuPanelData reads.
        [Route("option/getOptionSetting")]
        object GetOptionSetting(Dictionary<string, string> args)
        {
            string user = args.TryGetValue("userID", out var u) ? u : "";
            return new Dictionary<string, object> { ["receive_flg"] = ReceiveFlag(user) };
        }

        // option/updateOptionSetting (OptionGameOption's decision button): stores the flag and answers the new settings.
        [Route("option/updateOptionSetting")]
        object UpdateOptionSetting(Dictionary<string, string> args)
        {
            string user = args.TryGetValue("userID", out var u) ? u : "";
            if (args.TryGetValue("receiveFlg", out var f) && uint.TryParse(f, out var flag)) OptionReceiveFlags[user] = flag;
            return new Dictionary<string, object> { ["receive_flg"] = ReceiveFlag(user) };
        }
    }
}
