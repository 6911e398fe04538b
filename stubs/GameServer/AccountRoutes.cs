// Stand-in for the game's server (the real one is not here): the account routes of the title and the
// login. battle/battleComeback answers again the battle a user started and never reported (the login's
// battleComeBackID names its mode), common/registPushToken keeps the device's push token per user, and
// migration/userLink and migration/dataLink link a user to the sign-in (the IDToken that the account
// link page hands back) and hand that user over to another device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        /// <summary>Error codes of these routes (non-zero: Api shows the answer's message).</summary>
        public const int NoBattleToResume = 201, UnknownTakeOver = 301, BadPassword = 302;

        /// <summary>The push token each user's device sent last, by user id.</summary>
        public readonly Dictionary<string, string> PushTokens = new Dictionary<string, string>();

        /// <summary>The user each sign-in (IDToken) is linked to.</summary>
        public readonly Dictionary<string, uint> AccountLinks = new Dictionary<string, uint>();

        /// <summary>The mode (GameConfig.BattleMode) of the user's started, unreported battle; 0 when none.</summary>
        uint ComeBackMode(string user)
        {
            if (Battles.TryGetValue(user, out var battle) && !battle.Reported && battle.Answer != null) return 1u;
            if (PvpBattles.TryGetValue(user, out var pvp) && pvp.Count > 0 && !pvp[pvp.Count - 1].Reported && pvp[pvp.Count - 1].Answer != null) return 2u;
            return 0u;
        }

        // battle/battleComeback (DownloadManager after the login, MenuStageBattleSelect): the open battle
        // of the mode asked for (battleMode, or battleComeBackID), as its generator answered it.
        [Route("battle/battleComeback")]
        object BattleComeback(Dictionary<string, string> args)
        {
            string user = Arg(args, "userID");
            uint mode = QuestArg(args, "battleMode");
            if (mode == 0) mode = QuestArg(args, "battleComeBackID");
            if (mode != 0 && mode == ComeBackMode(user))
            {
                // The game replays the battle from its start and asks again for the heals its log holds.
                BattleRecord fight = mode == 1u ? Battles[user] : PvpBattles[user].Last().Fight;
                fight.HealsTaken.Clear();
                return mode == 1u ? Battles[user].Answer : PvpBattles[user].Last().Answer;
            }
            throw new ApiError(NoBattleToResume, "バトル", "再開するバトルがありません。");
        }

        // common/registPushToken (NativeAttachManager.SendPushRegistPushToken, after the login and the registration).
        [Route("common/registPushToken")]
        object RegistPushToken(Dictionary<string, string> args)
        {
            User user = Find(args);
            if (user == null) throw new ArgumentException("no user " + Arg(args, "userID"));
            PushTokens[user.Id.ToString()] = Arg(args, "devicePushToken");
            return new Dictionary<string, object> { ["devicePushToken"] = PushTokens[user.Id.ToString()] };
        }

        // migration/userLink (MarvelousConnect, data set): links the sign-in to the user, whose password proves it.
        [Route("migration/userLink")]
        object UserLink(Dictionary<string, string> args)
        {
            User user = Find(args);
            if (user == null || user.Password != Arg(args, "password")) throw new ApiError(BadPassword, "データ登録", "データ登録に失敗しました。");
            AccountLinks[Arg(args, "IDToken")] = user.Id;
            return new Dictionary<string, object> { ["password"] = user.Password, ["accessToken"] = Arg(args, "accessToken"), ["IDToken"] = Arg(args, "IDToken") };
        }

        // migration/dataLink (MarvelousConnect, data connect): the user linked to the sign-in comes to this
        // device with a new login hash; a sign-in that no user is linked to is refused.
        [Route("migration/dataLink")]
        object DataLink(Dictionary<string, string> args)
        {
            uint id;
            if (!AccountLinks.TryGetValue(Arg(args, "IDToken"), out id)) throw new ApiError(UnknownTakeOver, "データ連携", "連携されたデータが見つかりません。");
            User user = Users[id];
            user.LoginHash = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
            user.AppVersion = Arg(args, "appVersion");
            user.DeviceName = Arg(args, "deviceName");
            return new Dictionary<string, object>
            {
                ["userID"] = user.Id, ["playerID"] = user.PlayerId, ["userName"] = user.UserName, ["userNickname"] = user.Nickname,
                ["loginHash"] = user.LoginHash, ["password"] = user.Password, ["downloadVersion"] = 1,
                ["accessToken"] = Arg(args, "accessToken"), ["IDToken"] = Arg(args, "IDToken"),
            };
        }
    }
}
