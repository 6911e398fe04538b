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

        // tutorial/gachaExec (TutorialManager.RequestGachaExecution): the tutorial's free draw, one
        // card of each character of the union chosen (mstUnionID), added to the user's cards; a
        // union with no characters draws nothing (null result).
        [Route("tutorial/gachaExec")]
        object TutorialGachaExec(Dictionary<string, string> args)
        {
            User user = Find(args);
            uint union = QuestArg(args, "mstUnionID");
            var charas = MasterRows("mst_chara").Where(c => MstU(c, "mst_union_id") == union).Select(c => MstU(c, "mst_chara_id")).ToList();
            if (user == null || charas.Count == 0) return null;
            TutorialUnions[user.Id] = union;
            string userId = user.Id.ToString();
            GachaUser holder = GachaUserOf(userId);
            var drawn = new List<object>();
            foreach (uint chara in charas)
            {
                var card = MasterRows("mst_card").First(c => MstU(c, "mst_chara_id") == chara);
                uint userCardId = nextUserCardId++;
                holder.Cards[userCardId] = MstU(card, "mst_card_id");
                holder.CardTimes[userCardId] = System.DateTime.Now;
                drawn.Add(UserCardRecord(userId, userCardId, holder));
            }
            Dictionary<string, object> result = GachaHoldings(userId, holder);
            result["getCard"] = drawn;
            result["present_text"] = "";
            result["limitFlg"] = 0;
            return result;
        }
    }
}
