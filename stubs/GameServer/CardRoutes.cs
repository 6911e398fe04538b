// Part of the game server's stand-in (the real server is not here): the user's cards, kept in the
// draw shop's state (GachaRoutes.cs). card/cardDetail answers one card of a user; getUserGameData hands the
// user's cards to the game (UserCardRecords). card/cardLock turns a card's lock over, card/leave
// takes cards from the user for their sale price in coins (a locked or deck card is refused).
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        /// <summary>The user's cards as "userCardDataList" carries them (CardData3).</summary>
        List<object> UserCardRecords(string userId)
        {
            GachaUser user = GachaUserOf(userId);
            var cards = new List<object>();
            foreach (uint userCardId in user.Cards.Keys) cards.Add(UserCardRecord(userId, userCardId, user));
            return cards;
        }

        // card/cardDetail (CardStatus.Init): the target user's card of the master card mstCardID.
        [Route("card/cardDetail")]
        object CardDetail(Dictionary<string, string> args)
        {
            string targetText, cardText;
            args.TryGetValue("targetUserID", out targetText);
            args.TryGetValue("mstCardID", out cardText);
            GachaUser user = GachaUserOf(targetText);
            foreach (KeyValuePair<uint, uint> card in user.Cards)
                if (card.Value.ToString() == cardText)
                    return new Dictionary<string, object> { ["cardData"] = UserCardRecord(targetText, card.Key, user) };
            return null;
        }

        // card/cardLock (CardStatus.ApiCardLock): the user's card of mstCardID locked or unlocked; lock_flg is its new state.
        [Route("card/cardLock")]
        object CardLock(Dictionary<string, string> args)
        {
            string userId = Arg(args, "userID");
            GachaUser user = GachaUserOf(userId);
            uint cardId = UIntArg(args, "mstCardID", 0);
            uint userCardId = user.Cards.FirstOrDefault(c => c.Value == cardId && cardId != 0).Key;
            if (userCardId == 0) return null;
            if (!user.Locked.Remove(userCardId)) user.Locked.Add(userCardId);
            return new Dictionary<string, object> { ["lock_flg"] = user.Locked.Contains(userCardId) ? 1 : 0, ["userCardDataList"] = UserCardRecords(userId) };
        }

        // card/leave (CharaLeave): the cards of mstCardIDs leave the user; their sale price goes to the user's coins.
        [Route("card/leave")]
        object CardLeave(Dictionary<string, string> args)
        {
            string userId = Arg(args, "userID");
            GachaUser user = GachaUserOf(userId);
            List<uint> taken = TakeCards(userId, Arg(args, "mstCardIDs"));
            if (taken == null) return null;
            user.Coins += taken.Sum(id => AlbumCards().Where(c => c.MstCardId == id).Sum(c => c.SaleCount));
            return new Dictionary<string, object> { ["coin"] = user.Coins, ["userCardDataList"] = UserCardRecords(userId) };
        }

        /// <summary>
        /// Takes one of the user's cards for each master id of the comma list and answers their
        /// master ids; null, taking none, when a card is not held, is locked or stands in a deck.
        /// </summary>
        List<uint> TakeCards(string userId, string idList)
        {
            GachaUser user = GachaUserOf(userId);
            var inDecks = new HashSet<uint>(DecksOf(userId).SelectMany(d => d));
            var userCardIds = new List<uint>();
            foreach (string text in idList.Split(',', System.StringSplitOptions.RemoveEmptyEntries))
            {
                uint id;
                if (!uint.TryParse(text, out id) || inDecks.Contains(id)) return null;
                uint userCardId = user.Cards.FirstOrDefault(c => c.Value == id && !userCardIds.Contains(c.Key) && !user.Locked.Contains(c.Key)).Key;
                if (userCardId == 0) return null;
                userCardIds.Add(userCardId);
            }
            if (userCardIds.Count == 0) return null;
            var taken = userCardIds.Select(c => user.Cards[c]).ToList();
            foreach (uint userCardId in userCardIds) { user.Cards.Remove(userCardId); user.CardTimes.Remove(userCardId); }
            return taken;
        }
    }
}
