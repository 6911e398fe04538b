// Part of the game server's stand-in (the real server is not here): skinship. A card's personal map
// has five corners; skinship/process (and tutorial/skinshipProcess) takes the perfumes (items 10 to
// 13) that the user gives a card and raises the first four corners by them (each up to 100; no
// perfume raises the fifth); the answer tells the bottle (the perfume given most), the personal
// bonuses (mst_personal_bonus) whose value their category has just reached, the skinship story to play
// and the card's new state, and a card whose four perfume values are full and that has a card to
// evolve into becomes ready to awaken (evolution_state 1). skinship/evolution awakens a ready card: it
// becomes the card it evolves into (mst_card.evolution_card_id), evolved (evolution_state 2), and the
// answer names the awakening story.
// Break-away: a card that broke away from the user (breakaway_state 1: away, not to be used; 2: away,
// its release may be asked; a new user's card starts at either, --new-user-breakaway-state) is
// listed by skinship/breakawayCardList; skinship/breakawayRelease (mstCardID: the card's master id)
// and skinship/releaseBreakaway (mstCardID: the user card id, as that caller sends it) bring it back
// and name the break-away story. A card not held, not away or not ready is refused (ErrorBadRequest).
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
        const int PersonalMax = 100, PersonalCorners = 5, Perfumes = 4;
        const uint FirstPerfumeItem = 10;

        /// <summary>How many of each perfume a new user holds (--new-user-perfumes).</summary>
        public int NewUserPerfumes { get; set; }
        /// <summary>The master id of a card that a new user holds broken away (--new-user-breakaway); 0: none.</summary>
        public uint NewUserBreakaway { get; set; }
        /// <summary>The break-away state that card starts at (--new-user-breakaway-state): 1 away, 2 (default) its release may be asked.</summary>
        public int NewUserBreakawayState { get; set; } = 2;

        /// <summary>user_card_id -> the card's five personal values.</summary>
        public readonly Dictionary<uint, int[]> PersonalValues = new Dictionary<uint, int[]>();
        /// <summary>user_card_id -> the personal bonuses the card has got.</summary>
        public readonly Dictionary<uint, List<uint>> CardBonuses = new Dictionary<uint, List<uint>>();
        /// <summary>The user cards that are ready to awaken, and those that have awoken.</summary>
        public readonly HashSet<uint> AwakeReady = new HashSet<uint>(), Awoken = new HashSet<uint>();
        /// <summary>user_card_id -> break-away state (1: away, 2: away, its release may be asked).</summary>
        public readonly Dictionary<uint, int> Breakaways = new Dictionary<uint, int>();

        /// <summary>What a new user starts with here: the perfumes and the broken-away card of the start options.</summary>
        void NewSkinshipUser(string userId)
        {
            GachaUser user = GachaUserOf(userId);
            for (uint i = 0; i < Perfumes && NewUserPerfumes > 0; i++) user.Items[FirstPerfumeItem + i] = NewUserPerfumes;
            if (NewUserBreakaway == 0) return;
            uint userCardId = nextUserCardId++;
            user.Cards[userCardId] = NewUserBreakaway;
            user.CardTimes[userCardId] = DateTime.Now;
            Breakaways[userCardId] = NewUserBreakawayState;
        }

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
            // first) as its skinship left it, nothing given. Asked so again after the skinship (a login
            // that resumes at its story or result), it answers the result it gave.
            string userId = Arg(args, "userID");
            if (UIntArg(args, "userCardID", 0) == 0) args["userCardID"] = GachaUserOf(userId).Cards.Keys.FirstOrDefault().ToString(CultureInfo.InvariantCulture);
            bool given = Enumerable.Range(1, Perfumes).Any(i => UIntArg(args, "skinshipPoint" + i, 0) > 0);
            if (!given && tutorialSkinships.TryGetValue(userId, out object kept)) return kept;
            return tutorialSkinships[userId] = Skinship(args);
        }

        /// <summary>The tutorial's skinship result each user was given (tutorial/skinshipProcess), by user id.</summary>
        readonly Dictionary<string, object> tutorialSkinships = new Dictionary<string, object>();

        object Skinship(Dictionary<string, string> args)
        {
            string userId = Arg(args, "userID");
            uint userCardId = UIntArg(args, "userCardID", 0);
            GachaUser user = GachaUserOf(userId);
            uint mstCardId;
            if (!user.Cards.TryGetValue(userCardId, out mstCardId) || Breakaways.ContainsKey(userCardId)) throw new ApiError(ErrorBadRequest, "", "no such card " + userCardId);
            int[] values = ValuesOf(userCardId);
            int[] before = (int[])values.Clone();
            int[] given = new int[Perfumes];
            for (int i = 0; i < Perfumes; i++)
            {
                int held;
                user.Items.TryGetValue(FirstPerfumeItem + (uint)i, out held);
                // No more than the user holds, nor than the value can still take.
                given[i] = Math.Max(0, Math.Min(Math.Min((int)UIntArg(args, "skinshipPoint" + (i + 1), 0), held), PersonalMax - values[i]));
            }
            if (given.Sum() == 0) throw new ApiError(ErrorBadRequest, "", "no perfume given");
            for (int i = 0; i < Perfumes; i++)
            {
                if (given[i] > 0) user.Items[FirstPerfumeItem + (uint)i] -= given[i];
                values[i] += given[i];
            }
            // The bonuses of the card's categories (its personal rows in master order) whose value
            // the category has just reached.
            List<uint> personals = SkinshipMaster("mst_personal.json")
                .Where(p => p.GetProperty("mst_card_id").GetUInt32() == mstCardId).Select(p => p.GetProperty("mst_personal_id").GetUInt32()).ToList();
            var bonuses = SkinshipMaster("mst_personal_bonus.json")
                .Where(b =>
                {
                    int category = personals.IndexOf(b.GetProperty("mst_personal_id").GetUInt32()), v = b.GetProperty("personal_bonus_value").GetInt32();
                    return category >= 0 && category < PersonalCorners && before[category] < v && v <= values[category];
                })
                .Select(b => b.GetProperty("mst_personal_bonus_id").GetUInt32()).ToList();
            BonusesOf(userCardId).AddRange(bonuses);
            bool awakens = !AwakeReady.Contains(userCardId) && !Awoken.Contains(userCardId) && values.Take(Perfumes).All(v => v >= PersonalMax)
                && AlbumCards().Any(c => c.MstCardId == mstCardId && c.EvolutionCardId != 0);
            if (awakens) AwakeReady.Add(userCardId);
            int bottle = Array.IndexOf(given, given.Max()) + 1;
            Dictionary<string, object> answer = GachaHoldings(userId, user);
            answer["skinshipResult"] = new Dictionary<string, object>
            {
                ["evolutionFlg"] = awakens ? 1 : 0,
                ["getPersonalBonusIDs"] = bonuses.Cast<object>().ToList(),
                ["newStoryIDs"] = new List<object>(),
                ["script"] = "skinship_" + mstCardId.ToString("D3", CultureInfo.InvariantCulture),
                ["userCardData"] = UserCardRecord(userId, userCardId, user),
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
            AlbumCard card = null;
            if (user.Cards.TryGetValue(userCardId, out mstCardId) && AwakeReady.Contains(userCardId)) card = AlbumCards().FirstOrDefault(c => c.MstCardId == mstCardId);
            if (card == null || card.EvolutionCardId == 0) throw new ApiError(ErrorBadRequest, "", "card " + userCardId + " is not ready to awaken");
            user.Cards[userCardId] = card.EvolutionCardId;
            AwakeReady.Remove(userCardId);
            Awoken.Add(userCardId);
            Dictionary<string, object> answer = GachaHoldings(userId, user);
            answer["evolutionDetail"] = new Dictionary<string, object>
            {
                ["evolution_script"] = "awakening_" + mstCardId.ToString("D3", CultureInfo.InvariantCulture),
                ["userCardData"] = UserCardRecord(userId, userCardId, user),
            };
            return answer;
        }

        // skinship/breakawayCardList (CardSelectBase, skinship list): the master ids of the user's
        // cards that are broken away.
        [Route("skinship/breakawayCardList")]
        object BreakawayCardList(Dictionary<string, string> args)
        {
            GachaUser user = GachaUserOf(Arg(args, "userID"));
            return new Dictionary<string, object> { ["breakawayCardIDs"] = user.Cards.Where(c => Breakaways.ContainsKey(c.Key)).Select(c => (object)c.Value).ToList() };
        }

        // skinship/breakawayRelease (CardSelectBase.BreakAwayReleaseRequest): mstCardID, the master id of the user's away card.
        [Route("skinship/breakawayRelease")]
        object BreakawayRelease(Dictionary<string, string> args)
        {
            GachaUser user = GachaUserOf(Arg(args, "userID"));
            uint mstCardId = UIntArg(args, "mstCardID", 0);
            return ReleaseBreakaway(Arg(args, "userID"), user.Cards.FirstOrDefault(c => c.Value == mstCardId && Breakaways.ContainsKey(c.Key)).Key);
        }

        // skinship/releaseBreakaway (CardSelectBase.BreakAwayReleaseClosure): mstCardID carries the user card id.
        [Route("skinship/releaseBreakaway")]
        object ReleaseBreakawayRoute(Dictionary<string, string> args) => ReleaseBreakaway(Arg(args, "userID"), UIntArg(args, "mstCardID", 0));

        // The away card comes back to the user (its release asked, state 2); the answer names the break-away story.
        object ReleaseBreakaway(string userId, uint userCardId)
        {
            GachaUser user = GachaUserOf(userId);
            int state;
            if (!user.Cards.ContainsKey(userCardId) || !Breakaways.TryGetValue(userCardId, out state) || state != 2) throw new ApiError(ErrorBadRequest, "", "no away card " + userCardId);
            Breakaways.Remove(userCardId);
            Dictionary<string, object> answer = GachaHoldings(userId, user);
            answer["scriptName"] = "breakaway_" + user.Cards[userCardId].ToString("D3", CultureInfo.InvariantCulture);
            return answer;
        }

        List<uint> BonusesOf(uint userCardId)
        {
            List<uint> list;
            if (!CardBonuses.TryGetValue(userCardId, out list)) CardBonuses[userCardId] = list = new List<uint>();
            return list;
        }

        int[] ValuesOf(uint userCardId)
        {
            int[] values;
            if (!PersonalValues.TryGetValue(userCardId, out values)) PersonalValues[userCardId] = values = new int[PersonalCorners];
            return values;
        }

        // A user card record's skinship state: its personal values, bonuses, awakening and break-away states.
        Dictionary<string, object> WithSkinship(uint userCardId, Dictionary<string, object> card)
        {
            int[] values = PersonalValues.TryGetValue(userCardId, out int[] held) ? held : new int[PersonalCorners];
            card["personal_value_list"] = values.Cast<object>().ToList();
            card["personal_value_total"] = values.Sum();
            card["personal_bonus_ids"] = (CardBonuses.TryGetValue(userCardId, out List<uint> bonuses) ? bonuses : new List<uint>()).Cast<object>().ToList();
            card["evolution_state"] = AwakeReady.Contains(userCardId) ? 1 : Awoken.Contains(userCardId) ? 2 : 0;
            card["breakaway_state"] = Breakaways.TryGetValue(userCardId, out int away) ? away : 0;
            return card;
        }
    }
}
