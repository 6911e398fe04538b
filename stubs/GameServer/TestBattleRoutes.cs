// Part of the game server's stand-in (the real server is not here): what a debug server holds for the
// debug build's test battles (TestBattle, which names its users): the test users 1, 2, 9 and 53, each
// with cards and a first deck (user 9's the stronger), and the deck a generator fights with when the
// request names only its deckID (the user's deck of that number, as unit/unitSave keeps it).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        public static readonly uint[] TestUserIds = { 1, 2, 9, 53 };

        /// <summary>Registers the test users (the server's --test-users): cards and deck 1 of master cards 1 and 3, user 9's of card 2 twice.</summary>
        public void AddTestUsers()
        {
            lock (gate)
                foreach (uint id in TestUserIds)
                {
                    string key = id.ToString(CultureInfo.InvariantCulture);
                    Users[id] = new User { Id = id, UserName = "Test " + id, Nickname = "Test " + id, PlayerId = key.PadLeft(9, '0'), TutorialProgress = 999999 };
                    uint[] deck = id == 9 ? new uint[] { 2, 2 } : new uint[] { 1, 3 };
                    GachaUser holder = GachaUserOf(key);
                    for (int i = 0; i < deck.Length; i++) { holder.Cards[(uint)i + 1] = deck[i]; DecksOf(key)[0][i] = deck[i]; }
                    Players[id] = new Player { UserId = id, PlayerId = id, Name = "Test " + id, CardId = deck[0], Level = 1, LastLogin = System.DateTime.Now };
                }
        }

        /// <summary>The master cards a generator's deck holds: mstCardID1..5 as sent, else (none sent, or none in the
        /// master, as the raid test's card 10001) the user's deck deckID.</summary>
        uint[] DeckCardIds(Dictionary<string, string> args)
        {
            uint deck = QuestArg(args, "deckID");
            var master = MasterRows("mst_card");
            bool sent = Enumerable.Range(1, BattleCharaMax).Any(i => master.Any(c => MstU(c, "mst_card_id") == QuestArg(args, "mstCardID" + i)));
            if (sent || deck == 0 || deck > DeckCount) return Enumerable.Range(1, BattleCharaMax).Select(i => QuestArg(args, "mstCardID" + i)).ToArray();
            return DecksOf(Arg(args, "userID"))[deck - 1];
        }
    }
}
