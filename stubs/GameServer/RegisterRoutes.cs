// Stand-in for the game's server: user registration, login and the user's game data
// (common/userRegist, common/userLogin, common/getUserGameData), built from the request and the
// registered users kept in memory here.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        /// <summary>A registered user as the server keeps it.</summary>
        public sealed class User
        {
            public uint Id;
            public string PlayerId, UserName, Nickname, Birthday, LoginHash, Password, AppVersion, DeviceName;
            public int Level = 1, Exp, MaxBp = 5, Bp = 5, MaxSp = 100, Sp = 100, PaidStones, FreeStones = 50;
            public int TutorialProgress;
            public int Logins, MainMenuVisits;
        }

        /// <summary>Registered users by user id.</summary>
        public readonly Dictionary<uint, User> Users = new Dictionary<uint, User>();

        /// <summary>
        /// The tutorial progress that a new user starts with (the tutorial's first step; 999999,
        /// the tutorial's End, for a user who has played it).
        /// </summary>
        public int NewUserTutorialProgress { get; set; } = 101001;

        // common/userRegist (DownloadManager.SendUserRegist): a new user from the registration popup.
        [Route("common/userRegist")]
        object UserRegist(Dictionary<string, string> args)
        {
            var user = new User
            {
                Id = (uint)(Users.Count + 1000001),
                UserName = Arg(args, "userName"),
                Nickname = Arg(args, "userNickname"),
                Birthday = Arg(args, "birthday"),
                AppVersion = Arg(args, "appVersion"),
                DeviceName = Arg(args, "deviceName"),
                LoginHash = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant(),
                Password = Convert.ToHexString(RandomNumberGenerator.GetBytes(8)).ToLowerInvariant(),
                TutorialProgress = NewUserTutorialProgress,
            };
            user.PlayerId = (user.Id * 7919u % 1000000000u).ToString("D9");
            if (NewUserBp >= 0) user.Bp = NewUserBp;
            if (NewUserStones >= 0) user.FreeStones = NewUserStones;
            Users[user.Id] = user;
            NewSkinshipUser(user.Id.ToString());
            if (NewUserKeys > 0) GachaUserOf(user.Id.ToString()).Items[StoryKeyItem] = NewUserKeys;
            // UserDataResponse reads these keys at the top of the result; "userData" goes to the session.
            var result = new Dictionary<string, object>
            {
                ["userID"] = user.Id,
                ["userNickname"] = user.Nickname,
                ["userName"] = user.UserName,
                ["exp"] = user.Exp,
                ["level"] = user.Level,
                ["userMaxAp"] = user.MaxSp,
                ["userAp"] = user.Sp,
                ["userMaxBp"] = user.MaxBp,
                ["userBp"] = user.Bp,
                ["loginHash"] = user.LoginHash,
                ["masterVersion"] = MasterVersion,
                ["downloadVersion"] = 1,
                ["password"] = user.Password,
                ["playerID"] = user.PlayerId,
                ["userData"] = UserData(user),
            };
            return result;
        }

        // common/userLogin (DownloadManager.SendUserLogin): the saved user logs in.
        [Route("common/userLogin")]
        object UserLogin(Dictionary<string, string> args)
        {
            User user = Find(args);
            if (user == null) return new Dictionary<string, object>();
            user.Logins++;
            return new Dictionary<string, object>
            {
                ["isLoginBonusFlg"] = LoginBonusDue(user.Id.ToString()) ? 1 : 0,
                ["battleComeBackID"] = ComeBackMode(user.Id.ToString()),
                ["tutorialProgress"] = user.TutorialProgress,
                ["dialogTurtorialProgress"] = GuideFlagsLine(user),
                ["beginnerMissionFlg"] = BeginnerMissionFlag(user),
                ["userData"] = UserData(user),
                ["paymentStoneCount"] = user.PaidStones,
                ["freeStoneCount"] = user.FreeStones,
            };
        }

        // common/getUserGameData (MainMenuScene.Init): the user's data before the main menu opens.
        [Route("common/getUserGameData")]
        object GetUserGameData(Dictionary<string, string> args)
        {
            User user = Find(args);
            if (user == null) return new Dictionary<string, object>();
            return new Dictionary<string, object>
            {
                ["userData"] = UserData(user),
                ["paymentStoneCount"] = user.PaidStones,
                ["freeStoneCount"] = user.FreeStones,
                ["userCardDataList"] = UserCardRecords(user.Id.ToString()),
            };
        }

        // The banners that main/alwaysProcess lists (Banner2): type 1 pages in the bottom list, the others stand in the top list.
        public List<Dictionary<string, object>> Banners { get; } = new List<Dictionary<string, object>>
        {
            new Dictionary<string, object> { ["mst_banner_id"] = 1, ["banner_type"] = 1, ["sort_no"] = 1, ["image_path"] = "banner_1", ["link_url"] = "" },
            new Dictionary<string, object> { ["mst_banner_id"] = 2, ["banner_type"] = 1, ["sort_no"] = 2, ["image_path"] = "banner_2", ["link_url"] = "" },
            new Dictionary<string, object> { ["mst_banner_id"] = 3, ["banner_type"] = 2, ["sort_no"] = 3, ["image_path"] = "banner_3", ["link_url"] = "" },
        };

        // main/alwaysProcess (MainMenu.ReqMainMenuAPI): what the main menu shows on each visit.
        [Route("main/alwaysProcess")]
        object MainAlwaysProcess(Dictionary<string, string> args)
        {
            User user = Find(args);
            if (user == null) return new Dictionary<string, object>();
            user.MainMenuVisits++;
            var result = new Dictionary<string, object>
            {
                ["charaMessageList"] = new List<object>(),
                ["bannerDataList"] = Banners,
                ["isLoginBonusFlg"] = 0,
                ["isInfoFlg"] = 0,
                ["isPresentFlg"] = 0,
                ["isBathTime"] = 0,
                ["missionDataList"] = MissionButtonData(user.Id.ToString()),
                ["favorite_chara_id"] = 0,
                ["userData"] = UserData(user),
                ["paymentStoneCount"] = user.PaidStones,
                ["freeStoneCount"] = user.FreeStones,
            };
            AddHubState(user, result);
            return result;
        }

        User Find(Dictionary<string, string> args)
        {
            uint id;
            User user;
            return uint.TryParse(Arg(args, "userID"), out id) && Users.TryGetValue(id, out user) ? user : null;
        }

        static string Arg(Dictionary<string, string> args, string key)
        {
            string value;
            return args.TryGetValue(key, out value) ? value : "";
        }

        // The user record as ServerDataRecord reads it.
        Dictionary<string, object> UserData(User user)
        {
            return new Dictionary<string, object>
            {
                ["user_id"] = user.Id,
                ["player_id"] = uint.Parse(user.PlayerId),
                ["user_nickname"] = user.Nickname,
                ["user_name"] = user.UserName,
                ["birthday"] = user.Birthday,
                ["user_exp"] = user.Exp,
                ["user_level"] = user.Level,
                ["user_max_bp"] = user.MaxBp,
                ["user_bp"] = user.Bp,
                ["user_max_sp"] = user.MaxSp,
                ["user_sp"] = user.Sp,
                ["login_hash"] = user.LoginHash,
                ["app_version"] = user.AppVersion,
                ["device_name"] = user.DeviceName,
                ["user_max_follow"] = MaxFollows,
                ["user_max_follower"] = MaxFollowers,
                ["favorite_chara_id"] = LeaderOf(user.Id.ToString()),
            };
        }
    }
}
