// Part of the game server's stand-in (the real server is not here): the user's cards, kept in the
// draw shop's state (GachaRoutes.cs). card/cardDetail answers one card of a user, and
// skinship/breakawayCardList the cards that broke away from the user; getUserGameData hands the
// user's cards to the game (UserCardRecords).
using System.Collections.Generic;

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

        // skinship/breakawayCardList (CardSelectBase, skinship list): the master ids of the user's
        // cards that broke away. Nothing here makes a card break away, so the list is empty.
        [Route("skinship/breakawayCardList")]
        object BreakawayCardList(Dictionary<string, string> args)
        {
            return new Dictionary<string, object> { ["breakawayCardIDs"] = new List<object>() };
        }
    }
}
