// Part of the game server's stand-in (the real server is not here): the shop routes that ShopManager
// and PurchaseFlow call. The goods list comes from the catalogue below, filtered by the age band the
// player picked; a purchase start opens a settlement that stays unpaid (billing answers unpaid, so no
// receipt ever settles it).
using System.Collections.Generic;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        /// <summary>The stone packs on sale: id, name, price, store product id.</summary>
        readonly List<(uint id, string name, int price, string product)> shopCatalogue = new List<(uint, string, int, string)>
        {
            (1, "stone 1", 120, "stone_001"),
            (2, "stone 6", 600, "stone_006"),
        };

        /// <summary>Settlements opened by shop/purchaseStart: settlement id → (user, shop id). None is ever paid.</summary>
        public readonly Dictionary<ulong, (string user, uint shopId)> OpenSettlements = new Dictionary<ulong, (string, uint)>();

        /// <summary>The age band of each shop/top asked for, in order (1: under 16, 2: 16-19, 3: 20 and over).</summary>
        public readonly List<int> ShopAgeTypes = new List<int>();

        // shop/top (ShopManager.GetGoodsList): the goods list that ShopListData reads.
        [Route("shop/top")]
        object ShopTop(Dictionary<string, string> args)
        {
            int age = args.TryGetValue("ageType", out var a) && int.TryParse(a, out var n) ? n : 0;
            ShopAgeTypes.Add(age);
            var items = new List<object>();
            foreach (var item in shopCatalogue)
                items.Add(new Dictionary<string, object>
                {
                    ["mst_shop_id"] = item.id, ["shop_name"] = item.name, ["shop_sub_name"] = "", ["shop_price"] = item.price,
                    ["store_product_id"] = item.product, ["ribbonText"] = "", ["isSale"] = false, ["purchaseStatus"] = 0,
                });
            // PopupShopList shows the first banner.
            var banners = new List<object> { new Dictionary<string, object> { ["mst_shop_banner_id"] = 1, ["image_file_name"] = "shop_banner_001" } };
            return new Dictionary<string, object> { ["overFlg"] = false, ["shopDataList"] = items, ["shopBannerDataList"] = banners };
        }

        // shop/nonReceipt (PurchaseFlow's check before a purchase or a stone draw): the user's settlements
        // still waiting for a receipt.
        [Route("shop/nonReceipt")]
        object ShopNonReceipt(Dictionary<string, string> args)
        {
            string user = args.TryGetValue("userID", out var u) ? u : "";
            var open = new List<object>();
            foreach (var s in OpenSettlements)
                if (s.Value.user == user) open.Add(new Dictionary<string, object> { ["settlementID"] = s.Key, ["mstShopID"] = s.Value.shopId });
            return new Dictionary<string, object> { ["nonReceiptList"] = open };
        }

        // shop/purchaseStart (PurchaseFlow.RequestPurchaseStart): opens a settlement for the shop item.
        [Route("shop/purchaseStart")]
        object ShopPurchaseStart(Dictionary<string, string> args)
        {
            string user = args.TryGetValue("userID", out var u) ? u : "";
            uint shopId = args.TryGetValue("mstShopID", out var s) && uint.TryParse(s, out var n) ? n : 0;
            ulong settlement = (ulong)OpenSettlements.Count + 1;
            OpenSettlements[settlement] = (user, shopId);
            return new Dictionary<string, object> { ["settlementID"] = settlement };
        }
    }
}
