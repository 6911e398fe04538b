// Stand-in for the game server: the first-visit guides after the tutorial (tutorial/dialogProgress),
// kept per user in memory here: one flag a TutorialManager.GuardStep, which common/userLogin sends as
// dialogTurtorialProgress ("0,1,..."), and the beginner missions' guide, sent as beginnerMissionFlg.
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        /// <summary>The guides a user has seen: a flag a GuardStep, and the beginner missions' guide.</summary>
        public sealed class Guides
        {
            public bool[] Seen = new bool[GuideCount];
            public bool BeginnerMission;
        }

        /// <summary>TutorialManager.GuardStep.Max; the beginner missions' guide is tutorialNo 99 (TutorialManager.SkinshipTutorialId).</summary>
        public const int GuideCount = 10, BeginnerMissionGuide = 99;

        /// <summary>
        /// Whether a new user has seen the guides: 1 yes, 0 no; -1 (default) yes for a user who starts
        /// with the tutorial ended (NewUserTutorialProgress 999999), no for one who plays it.
        /// </summary>
        public int NewUserGuides { get; set; } = -1;

        /// <summary>The guides each user has seen, by user id.</summary>
        public readonly Dictionary<uint, Guides> UserGuides = new Dictionary<uint, Guides>();

        public Guides GuidesOf(User user)
        {
            Guides guides;
            if (!UserGuides.TryGetValue(user.Id, out guides))
            {
                bool seen = NewUserGuides == 1 || (NewUserGuides < 0 && NewUserTutorialProgress == EndOfTutorial);
                guides = UserGuides[user.Id] = new Guides { Seen = Enumerable.Repeat(seen, GuideCount).ToArray(), BeginnerMission = seen };
            }
            return guides;
        }

        // What common/userLogin sends: dialogTurtorialProgress (DownloadManager's ParseFlagsLine) and beginnerMissionFlg.
        string GuideFlagsLine(User user) => string.Join(",", GuidesOf(user).Seen.Select(s => s ? "1" : "0"));
        int BeginnerMissionFlag(User user) => GuidesOf(user).BeginnerMission ? 1 : 0;

        // tutorial/dialogProgress (TutorialManager.SetSeccondProgress): the guide tutorialNo (GuardStep + 1,
        // or 99: the beginner missions') has been shown; another number is refused (301).
        [Route("tutorial/dialogProgress")]
        object DialogProgress(Dictionary<string, string> args)
        {
            User user = Find(args);
            int number;
            if (user == null) return new Dictionary<string, object>();
            if (!int.TryParse(Arg(args, "tutorialNo"), out number) || (number != BeginnerMissionGuide && (number < 1 || number > GuideCount)))
                throw new ApiError(301, "エラー", "不正なチュートリアル番号です。");
            if (number == BeginnerMissionGuide) GuidesOf(user).BeginnerMission = true;
            else GuidesOf(user).Seen[number - 1] = true;
            return new Dictionary<string, object>();
        }
    }
}
