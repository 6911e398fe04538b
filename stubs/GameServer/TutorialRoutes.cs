// Stand-in for the game server: the tutorial's routes (tutorial/*), answered from the user's
// tutorial progress kept on the user record in memory here and from the game's master tables
// (the draw: the cards of the union chosen; the story: the first main story; the battle: the
// first area of the first quest).
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        /// <summary>The union each user chose in the tutorial (tutorial/gachaExec), by user id.</summary>
        public readonly Dictionary<uint, uint> TutorialUnions = new Dictionary<uint, uint>();

        // tutorial/progress (TutorialManager.SetFirstProgress): the step the user has reached.
        [Route("tutorial/progress")]
        object TutorialProgress(Dictionary<string, string> args)
        {
            User user = Find(args);
            int progress;
            if (user == null || !int.TryParse(Arg(args, "progress"), out progress)) return new Dictionary<string, object>();
            user.TutorialProgress = progress;
            return new Dictionary<string, object> { ["tutorialProgress"] = user.TutorialProgress };
        }

        // tutorial/gachaExec (TutorialManager.RequestGachaExecution): the tutorial's free draw, the
        // first card of the leader of the union chosen (mstUnionID, mst_union's union_leader_chara),
        // added to the user's cards; an unknown union draws nothing (null result).
        [Route("tutorial/gachaExec")]
        object TutorialGachaExec(Dictionary<string, string> args)
        {
            User user = Find(args);
            uint union = QuestArg(args, "mstUnionID");
            var leader = MasterRows("mst_union").FirstOrDefault(u => MstU(u, "mst_union_id") == union);
            var card = leader == null ? null : MasterRows("mst_card").FirstOrDefault(c => MstU(c, "mst_chara_id") == MstU(leader, "union_leader_chara"));
            if (user == null || card == null) return null;
            TutorialUnions[user.Id] = union;
            string userId = user.Id.ToString();
            GachaUser holder = GachaUserOf(userId);
            uint userCardId = nextUserCardId++;
            holder.Cards[userCardId] = MstU(card, "mst_card_id");
            holder.CardTimes[userCardId] = System.DateTime.Now;
            Dictionary<string, object> result = GachaHoldings(userId, holder);
            result["getCard"] = new List<object> { UserCardRecord(userId, userCardId, holder) };
            result["present_text"] = "";
            result["limitFlg"] = 0;
            return result;
        }

        // tutorial/selectMainStory (TutorialManager.RequestMainStorySelect): story 0-1, the first
        // main story, recorded as read; the scenario to play.
        [Route("tutorial/selectMainStory")]
        object TutorialSelectMainStory(Dictionary<string, string> args)
        {
            User user = Find(args);
            if (user == null) return null;
            var story = mainStories[0];
            List<uint> read = ReadBy(user.Id.ToString());
            if (!read.Contains(story.id)) read.Add(story.id);
            return new Dictionary<string, object>
            {
                ["scriptName"] = story.script,
                ["rewardDataList"] = new List<object>(),
                ["chapter_id"] = story.chapter,
                ["mst_union_id"] = story.union,
                ["voiceDownloadData"] = new Dictionary<string, object>(),
            };
        }

        // tutorial/main (MainMenu.ReqTutorialAPI): the main menu's data while the tutorial runs,
        // the same as main/alwaysProcess.
        [Route("tutorial/main")]
        object TutorialMain(Dictionary<string, string> args) => MainAlwaysProcess(args);

        /// <summary>The perfumes the skinship tutorial gives (mst_item_id 10, the first perfume), once a user.</summary>
        public const int TutorialPerfumes = 5;
        readonly HashSet<uint> tutorialPerfumesGiven = new HashSet<uint>();

        // tutorial/cardList (CardSelectBase.UnitEditStep1): the user's cards and items for the
        // card select; the skinship tutorial's perfumes come with the first one.
        [Route("tutorial/cardList")]
        object TutorialCardList(Dictionary<string, string> args)
        {
            User user = Find(args);
            if (user == null) return null;
            GachaUser holder = GachaUserOf(user.Id.ToString());
            if (tutorialPerfumesGiven.Add(user.Id)) holder.Items[10] = holder.Items.TryGetValue(10, out int held) ? held + TutorialPerfumes : TutorialPerfumes;
            return GachaHoldings(user.Id.ToString(), holder);
        }

        // tutorial/userHeader (TutorialManager.UpdateHeaderAPI): the header's items, stones and bp.
        [Route("tutorial/userHeader")]
        object TutorialUserHeader(Dictionary<string, string> args)
        {
            User user = Find(args);
            if (user == null) return null;
            Dictionary<string, object> result = GachaHoldings(user.Id.ToString(), GachaUserOf(user.Id.ToString()));
            result["stone"] = user.FreeStones + user.PaidStones;
            result["user_max_bp"] = user.MaxBp;
            result["user_bp"] = user.Bp;
            return result;
        }
    }
}
