// Stands in for the game server's unit (deck) routes: unit/unitList gives the user's decks with
// their cards, unit/unitSave puts the sent master cards into a deck. Decks are kept in memory.
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        /// <summary>Number of decks a user has and slots a deck holds.</summary>
        public const int DeckCount = 3, DeckSlots = 5;

        readonly Dictionary<string, uint[][]> decks = new Dictionary<string, uint[][]>();

        /// <summary>A user's decks: master card ids per slot, 0 for an empty slot (made on first use).</summary>
        public uint[][] DecksOf(string userId)
        {
            uint[][] userDecks;
            if (!decks.TryGetValue(userId ?? "", out userDecks))
            {
                userDecks = Enumerable.Range(0, DeckCount).Select(i => new uint[DeckSlots]).ToArray();
                decks[userId ?? ""] = userDecks;
            }
            return userDecks;
        }

        // unit/unitList (UnitEditGroup.ReqUnitList): the decks and the user's cards.
        [Route("unit/unitList")]
        object UnitList(Dictionary<string, string> args)
        {
            string userId;
            args.TryGetValue("userID", out userId);
            return UnitResult(userId);
        }

        // unit/unitSave (UnitEditGroup.Save): deckID (from 1) takes mstCardID1.. in order; a card the user lacks is refused.
        [Route("unit/unitSave")]
        object UnitSave(Dictionary<string, string> args)
        {
            string userId, deckText;
            args.TryGetValue("userID", out userId);
            args.TryGetValue("deckID", out deckText);
            uint[][] userDecks = DecksOf(userId);
            int deck;
            if (!int.TryParse(deckText, out deck) || deck < 1 || deck > userDecks.Length) return null;
            GachaUser user = GachaUserOf(userId);
            var slots = new uint[DeckSlots];
            for (int i = 0; i < DeckSlots; i++)
            {
                string text;
                uint cardId;
                if (!args.TryGetValue("mstCardID" + (i + 1), out text) || !uint.TryParse(text, out cardId)) continue;
                if (cardId != 0 && !user.Cards.ContainsValue(cardId)) return null;
                slots[i] = cardId;
            }
            userDecks[deck - 1] = slots;
            return UnitResult(userId);
        }

        /// <summary>"userDeckDataList" (DeckInfo) and "userCardDataList" (CardData3).</summary>
        Dictionary<string, object> UnitResult(string userId)
        {
            GachaUser user = GachaUserOf(userId);
            var list = new List<object>();
            uint[][] userDecks = DecksOf(userId);
            for (int d = 0; d < userDecks.Length; d++)
            {
                var cards = new List<object>();
                foreach (uint cardId in userDecks[d])
                {
                    uint userCardId = user.Cards.FirstOrDefault(c => c.Value == cardId && cardId != 0).Key;
                    cards.Add(userCardId != 0 ? UserCardRecord(userId, userCardId, user) : new Dictionary<string, object>());
                }
                list.Add(new Dictionary<string, object>
                {
                    ["deckName"] = "Deck " + (d + 1),
                    ["totalPower"] = 0,
                    ["mstCardIDs"] = userDecks[d].Cast<object>().ToList(),
                    ["userCardList"] = cards,
                });
            }
            return new Dictionary<string, object> { ["userDeckDataList"] = list, ["userCardDataList"] = UserCardRecords(userId) };
        }
    }
}
