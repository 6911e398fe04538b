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
        /// <summary>The tutorial's last progress (TutorialManager.TutorialStep.End): the tutorial has ended.</summary>
        public const int EndOfTutorial = 999999;

        /// <summary>The union each user chose in the tutorial (tutorial/gachaExec), by user id.</summary>
        public readonly Dictionary<uint, uint> TutorialUnions = new Dictionary<uint, uint>();

        // tutorial/progress (TutorialManager.SetFirstProgress): the step the user has reached.
        [Route("tutorial/progress")]
        object TutorialProgress(Dictionary<string, string> args)
        {
            User user = Find(args);
            int progress;
            if (user == null || !int.TryParse(Arg(args, "progress"), out progress)) return new Dictionary<string, object>();
            // The chapter unlock's step passed (601001; the game sends no story/openMain while its tutorial runs)
            // spends the key that tutorial/mainStoryList gave for it.
            Dictionary<uint, int> items = GachaUserOf(user.Id.ToString()).Items;
            if (progress >= 601001 && user.TutorialProgress < 601001 && tutorialKeyGiven.Contains(user.Id) && items.GetValueOrDefault(StoryKeyItem) > 0) items[StoryKeyItem]--;
            TutorialChapterOpened(user, progress);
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
            Dictionary<string, object> drawn = GiveCard(userId, holder, MstU(card, "mst_card_id"));
            Dictionary<string, object> result = GachaHoldings(userId, holder);
            result["getCard"] = new List<object> { drawn };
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
            var story = MainStories()[0];
            List<uint> read = ReadBy(user.Id.ToString());
            if (!read.Contains(MstU(story, "mst_main_story_id"))) read.Add(MstU(story, "mst_main_story_id"));
            return new Dictionary<string, object>
            {
                ["scriptName"] = MstS(story, "story_script_name"),
                ["rewardDataList"] = new List<object>(),
                ["chapter_id"] = MstU(story, "chapter_id"),
                ["mst_union_id"] = MstU(story, "mst_union_id"),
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
        /// <summary>The users given the key that the tutorial's chapter unlock takes (tutorial/mainStoryList), once a user.</summary>
        readonly HashSet<uint> tutorialKeyGiven = new HashSet<uint>();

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

        // tutorial/mainStoryList (TutorialManager.RequestMainStoryList): the main stories as story/storyList
        // gives them, the union the user chose in the tutorial (mstUnionID: the army the guide points at)
        // and the header's items and stones; the first one gives the key that the tutorial's chapter unlock takes.
        [Route("tutorial/mainStoryList")]
        object TutorialMainStoryList(Dictionary<string, string> args)
        {
            User user = Find(args);
            if (user == null) return null;
            Dictionary<uint, int> items = GachaUserOf(user.Id.ToString()).Items;
            if (tutorialKeyGiven.Add(user.Id)) items[StoryKeyItem] = items.GetValueOrDefault(StoryKeyItem) + 1;
            var result = (Dictionary<string, object>)TutorialUserHeader(args);
            result["mainStory"] = ((Dictionary<string, object>)StoryList(args))["mainStory"];
            if (TutorialUnions.TryGetValue(user.Id, out uint union)) result["mstUnionID"] = union;
            return result;
        }

        // tutorial/questList (MenuStageBattleSelect.Init): the quests and areas, as battle/questList,
        // and the decks: an empty first deck takes the user's first card (the tutorial's draw), the
        // deck the tutorial battle goes out with.
        [Route("tutorial/questList")]
        object TutorialQuestList(Dictionary<string, string> args)
        {
            User user = Find(args);
            if (user == null) return null;
            string userId = user.Id.ToString();
            GachaUser holder = GachaUserOf(userId);
            uint[] deck = DecksOf(userId)[0];
            if (deck.All(c => c == 0) && holder.Cards.Count > 0) deck[0] = holder.Cards.Values.First();
            var result = (Dictionary<string, object>)QuestList(args);
            result["userDeckDataList"] = UnitResult(userId)["userDeckDataList"];
            return result;
        }

        // tutorial/helpList (PopupHelpSelect): the helpers, as battle/getHelpUserDataList.
        [Route("tutorial/helpList")]
        object TutorialHelpList(Dictionary<string, string> args) => HelpUserList(args);

        // tutorial/battleGenerator (MenuStageBattleSelect.GoBattle, TutorialManager.RequestBattleGenerator):
        // the tutorial battle, in the first area of the first quest with the user's first card alone (no
        // helper: hurt, it asks for the heal the tutorial shows), whatever the request names (the
        // tutorial's own request sends zeros); played as battle/generator.
        [Route("tutorial/battleGenerator")]
        object TutorialBattleGenerator(Dictionary<string, string> args)
        {
            User user = Find(args);
            GachaUser holder = user == null ? null : GachaUserOf(user.Id.ToString());
            if (holder == null || holder.Cards.Count == 0) return null;
            var quest = MasterRows("mst_quest").OrderBy(q => MstU(q, "sort_no")).First();
            var area = MasterRows("mst_area").Where(a => MstU(a, "mst_quest_id") == MstU(quest, "mst_quest_id")).OrderBy(a => MstU(a, "sort_no")).First();
            var battle = new Dictionary<string, string>(args) { ["areaID"] = MstU(area, "mst_area_id").ToString(), ["mstCardID1"] = holder.Cards.Values.First().ToString(), ["helpCardID"] = "0" };
            for (int i = 2; i <= BattleCharaMax; i++) battle["mstCardID" + i] = "0";
            var answer = (Dictionary<string, object>)BattleGenerator(battle);
            var first = (Dictionary<string, object>)((List<object>)answer["wave"])[0];
            first["rewardList"] = new List<object> { new Dictionary<string, object> { ["reward_type"] = 2, ["reward_type_value"] = TutorialWaveRewardItem, ["reward_count"] = 1 } };
            return answer;
        }

        /// <summary>
        /// The reward the tutorial battle's first wave gives as it is won (its rewardList: the wave-end
        /// panel, BattleManager.NextWaveMove, and its AreaReward guide): one item of mst_item 7 (BP
        /// Recovery), paid when the battle's result is a win.
        /// </summary>
        public const uint TutorialWaveRewardItem = 7;

        /// <summary>The heals each user took in the tutorial battle (tutorial/battleRecovery), by user id.</summary>
        public readonly Dictionary<uint, int> TutorialHeals = new Dictionary<uint, int>();

        // tutorial/battleRecovery (BattleManager.APIHeal): the tutorial battle's heal, free of stones.
        [Route("tutorial/battleRecovery")]
        object TutorialBattleRecovery(Dictionary<string, string> args)
        {
            User user = Find(args);
            if (user == null || !Battles.ContainsKey(user.Id.ToString())) return null;
            TutorialHeals[user.Id] = TutorialHeals.TryGetValue(user.Id, out int heals) ? heals + 1 : 1;
            return new Dictionary<string, object> { ["userInfo"] = new Dictionary<string, object> { ["stoneHeal"] = 0 } };
        }

        /// <summary>The tutorial battle's result each user was given (tutorial/battleResult), by user id.</summary>
        readonly Dictionary<uint, object> tutorialResults = new Dictionary<uint, object>();

        // tutorial/battleResult (BattleManager.APIResult, TutorialManager.RequestBattleResult): closes
        // the tutorial battle as battle/result does; a request that does not say (the tutorial's own
        // sends nothing) takes the battle's own outcome; a win pays the first wave's reward. Asked again for the battle already closed (a
        // login that resumes at BattleEnd), it answers the result it gave.
        [Route("tutorial/battleResult")]
        object TutorialBattleResult(Dictionary<string, string> args)
        {
            User user = Find(args);
            if (user == null || !Battles.TryGetValue(user.Id.ToString(), out var battle)) return null;
            var result = new Dictionary<string, string>(args);
            if (!result.ContainsKey("isWin")) result["isWin"] = battle.Won ? "1" : "0";
            if (battle.Reported) return tutorialResults.TryGetValue(user.Id, out object kept) ? kept : null;
            tutorialResults[user.Id] = BattleResult(result);
            Dictionary<uint, int> items = GachaUserOf(user.Id.ToString()).Items;
            if (battle.Won) items[TutorialWaveRewardItem] = items.GetValueOrDefault(TutorialWaveRewardItem) + 1;
            return tutorialResults[user.Id];
        }
    }
}
