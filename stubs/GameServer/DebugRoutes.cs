// Part of the game server's stand-in (the real server is not here): what the debug menu calls.
// shop/deleteSettlement (DebugMenu's DeletePurchase) drops the user's open settlements, those that
// shop/purchaseStart opened and no receipt settled.
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        [Route("shop/deleteSettlement")]
        object ShopDeleteSettlement(Dictionary<string, string> args)
        {
            string user = args.TryGetValue("userID", out var u) ? u : "";
            var mine = OpenSettlements.Where(s => s.Value.user == user).Select(s => s.Key).ToList();
            foreach (ulong id in mine) OpenSettlements.Remove(id);
            return new Dictionary<string, object> { ["deleteCount"] = mine.Count };
        }
    }
}
