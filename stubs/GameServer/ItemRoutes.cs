// Part of the game server's stand-in (the real server is not here): item/itemList answers the
// user's items (the holdings the draw shop keeps, GachaRoutes.cs) as the option menu's item list
// reads them (MasterDataRecord4: the ids and counts as text, no time limit).
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        // item/itemList (OptionItemList.Init): the user's items with a count, in item id order.
        [Route("item/itemList")]
        object ItemList(Dictionary<string, string> args)
        {
            var items = GachaUserOf(Arg(args, "userID")).Items.Where(i => i.Value > 0).OrderBy(i => i.Key).Select(i => (object)new Dictionary<string, object>
            {
                ["mst_item_id"] = i.Key.ToString(),
                ["count"] = i.Value.ToString(),
                ["limit_time"] = "",
                ["limit_time_color"] = "",
            }).ToList();
            return new Dictionary<string, object> { ["userItemList"] = items };
        }
    }
}
