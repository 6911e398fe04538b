// Part of the game server's stand-in (the real server is not here): skinship. skinship/process
// (and tutorial/skinshipProcess) takes the perfumes (items 10 to 13) that the user gives a card
// and raises the card's four personal values by them (each up to 100); the answer tells the
// bottle (the perfume given most), the personal bonuses (mst_personal_bonus) whose value the card's
// total has passed, the skinship story to play and the card's new state, and a card whose four
// values are full becomes ready to awaken (evolution_state 1). skinship/evolution awakens a ready
// card: it becomes the card it evolves into (mst_card.evolution_card_id), evolved (evolution_state 2),
// and the answer names the awakening story.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        const int PersonalMax = 100;
        const uint FirstPerfumeItem = 10;

        /// <summary>user_card_id -> the card's four personal values.</summary>
        public readonly Dictionary<uint, int[]> PersonalValues = new Dictionary<uint, int[]>();
        /// <summary>user_card_id -> the personal bonuses the card has got.</summary>
        public readonly Dictionary<uint, List<uint>> CardBonuses = new Dictionary<uint, List<uint>>();
        /// <summary>The user cards that are ready to awaken, and those that have awoken.</summary>
        public readonly HashSet<uint> AwakeReady = new HashSet<uint>(), Awoken = new HashSet<uint>();

        // The skinship masters beside the card master: personal id -> card, bonus rows.
        List<JsonElement> SkinshipMaster(string file)
        {
            string path = DownloadFolder == null ? null : Path.Combine(DownloadFolder, "..", "master", "skinship", file);
            if (path == null || !File.Exists(path)) return new List<JsonElement>();
            return JsonDocument.Parse(File.ReadAllText(path)).RootElement.EnumerateArray().ToList();
        }

        [Route("skinship/process")]
        object SkinshipProcess(Dictionary<string, string> args) => Skinship(args);

        [Route("tutorial/skinshipProcess")]
        object TutorialSkinshipProcess(Dictionary<string, string> args)
        {
            // TutorialManager.RequestSkinshipProcess sends zeros: the tutorial's card (the user's
            // first) as its skinship left it, nothing given.
            if (UIntArg(args, "userCardID", 0) == 0) args["userCardID"] = GachaUserOf(Arg(args, "userID")).Cards.Keys.FirstOrDefault().ToString(CultureInfo.InvariantCulture);
            return Skinship(args);
        }

        object Skinship(Dictionary<string, string> args)
        {
            string userId = Arg(args, "userID");
            uint userCardId = UIntArg(args, "userCardID", 0);
            GachaUser user = GachaUserOf(userId);
            uint mstCardId;
            if (!user.Cards.TryGetValue(userCardId, out mstCardId)) return new Dictionary<string, object>();
            int[] values;
            if (!PersonalValues.TryGetValue(userCardId, out values)) PersonalValues[userCardId] = values = new int[4];
            int before = values.Sum();
            int[] given = new int[4];
            for (int i = 0; i < 4; i++)
            {
                int held;
                user.Items.TryGetValue(FirstPerfumeItem + (uint)i, out held);
                // No more than the user holds, nor than the value can still take.
                given[i] = Math.Min(Math.Min((int)UIntArg(args, "skinshipPoint" + (i + 1), 0), held), PersonalMax - values[i]);
                if (given[i] > 0) user.Items[FirstPerfumeItem + (uint)i] = held - given[i];
                values[i] += given[i];
            }
            int after = values.Sum();
            // The bonuses of the card's personal rows whose value the total has just passed.
            var personals = new HashSet<uint>(SkinshipMaster("mst_personal.json")
                .Where(p => p.GetProperty("mst_card_id").GetUInt32() == mstCardId).Select(p => p.GetProperty("mst_personal_id").GetUInt32()));
            var bonuses = SkinshipMaster("mst_personal_bonus.json")
                .Where(b => personals.Contains(b.GetProperty("mst_personal_id").GetUInt32()))
                .Where(b => { int v = b.GetProperty("personal_bonus_value").GetInt32(); return before < v && v <= after; })
                .Select(b => b.GetProperty("mst_personal_bonus_id").GetUInt32()).ToList();
            BonusesOf(userCardId).AddRange(bonuses);
            bool awakens = !AwakeReady.Contains(userCardId) && !Awoken.Contains(userCardId) && values.All(v => v >= PersonalMax);
            if (awakens) AwakeReady.Add(userCardId);
            int bottle = Array.IndexOf(given, given.Max()) + 1;
            Dictionary<string, object> answer = GachaHoldings(userId, user);
            answer["skinshipResult"] = new Dictionary<string, object>
            {
                ["evolutionFlg"] = awakens ? 1 : 0,
                ["getPersonalBonusIDs"] = bonuses.Cast<object>().ToList(),
                ["newStoryIDs"] = new List<object>(),
                ["script"] = "skinship_" + mstCardId.ToString("D3", CultureInfo.InvariantCulture),
                ["userCardData"] = SkinshipCard(userId, userCardId, user),
                ["bottleType"] = bottle,
            };
            return answer;
        }

        // skinship/evolution (SkinShipCardStatusMenu.OnEvolution): userCardID, mstCardID.
        [Route("skinship/evolution")]
        object SkinshipEvolution(Dictionary<string, string> args)
        {
            string userId = Arg(args, "userID");
            uint userCardId = UIntArg(args, "userCardID", 0);
            GachaUser user = GachaUserOf(userId);
            uint mstCardId;
            if (!user.Cards.TryGetValue(userCardId, out mstCardId) || !AwakeReady.Contains(userCardId)) return new Dictionary<string, object>();
            AlbumCard card = AlbumCards().FirstOrDefault(c => c.MstCardId == mstCardId);
            if (card == null || card.EvolutionCardId == 0) return new Dictionary<string, object>();
            user.Cards[userCardId] = card.EvolutionCardId;
            AwakeReady.Remove(userCardId);
            Awoken.Add(userCardId);
            Dictionary<string, object> answer = GachaHoldings(userId, user);
            answer["evolutionDetail"] = new Dictionary<string, object>
            {
                ["evolution_script"] = "awakening_" + mstCardId.ToString("D3", CultureInfo.InvariantCulture),
                ["userCardData"] = SkinshipCard(userId, userCardId, user),
            };
            return answer;
        }

        List<uint> BonusesOf(uint userCardId)
        {
            List<uint> list;
            if (!CardBonuses.TryGetValue(userCardId, out list)) CardBonuses[userCardId] = list = new List<uint>();
            return list;
        }

        // The user's card with its personal values and awakening state.
        Dictionary<string, object> SkinshipCard(string userId, uint userCardId, GachaUser user)
        {
            Dictionary<string, object> card = UserCardRecord(userId, userCardId, user);
            int[] values;
            if (!PersonalValues.TryGetValue(userCardId, out values)) values = new int[4];
            // Five values as the card record has them (the personal map's five points); the fifth is raised by no perfume.
            card["personal_value_list"] = values.Concat(new int[1]).Cast<object>().ToList();
            card["personal_value_total"] = values.Sum();
            card["personal_bonus_ids"] = BonusesOf(userCardId).Cast<object>().ToList();
            card["evolution_state"] = AwakeReady.Contains(userCardId) ? 1 : Awoken.Contains(userCardId) ? 2 : 0;
            return card;
        }
    }
}
