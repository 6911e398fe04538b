// Part of the game server's stand-in (the real server is not here): the shop routes that ShopManager
// and PurchaseFlow call. The goods list comes from the catalogue below, and its over flag from the
// user's paid settlements this month against the age band's monthly limit; a purchase start opens a
// settlement that stays unpaid (billing answers unpaid, so no receipt ever settles it).
using System;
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

        /// <summary>Paid settlements (user, price in yen, when). No route adds one: a purchase here stays unpaid.</summary>
        public readonly List<(string user, int price, DateTime time)> PaidSettlements = new List<(string, int, DateTime)>();

        /// <summary>The age band of each shop/top asked for, in order (1: under 16, 2: 16-19, 3: 20 and over).</summary>
        public readonly List<int> ShopAgeTypes = new List<int>();

        ulong lastSettlementId;

        static string ShopUser(Dictionary<string, string> args) => args.TryGetValue("userID", out var u) ? u : "";

        /// <summary>The monthly limit in yen of an age band (under 16: 5,000; 16-19: 20,000); none for the others.</summary>
        static int MonthlyLimit(int ageType) => ageType == 1 ? 5000 : ageType == 2 ? 20000 : int.MaxValue;

        // shop/top (ShopManager.GetGoodsList): the goods list that ShopListData reads; overFlg when the
        // user's paid settlements this month reach the band's limit (the game then shows its limit popup).
        [Route("shop/top")]
        object ShopTop(Dictionary<string, string> args)
        {
            int age = args.TryGetValue("ageType", out var a) && int.TryParse(a, out var n) ? n : 0;
            ShopAgeTypes.Add(age);
            string user = ShopUser(args);
            DateTime now = DateTime.Now;
            long spent = 0;
            foreach (var paid in PaidSettlements)
                if (paid.user == user && paid.time.Year == now.Year && paid.time.Month == now.Month) spent += paid.price;
            var items = new List<object>();
            foreach (var item in shopCatalogue)
                items.Add(new Dictionary<string, object>
                {
                    ["mst_shop_id"] = item.id, ["shop_name"] = item.name, ["shop_sub_name"] = "", ["shop_price"] = item.price,
                    ["store_product_id"] = item.product, ["ribbonText"] = "", ["isSale"] = false, ["purchaseStatus"] = 0,
                });
            // PopupShopList shows the first banner.
            var banners = new List<object> { new Dictionary<string, object> { ["mst_shop_banner_id"] = 1, ["image_file_name"] = "shop_banner_001" } };
            return new Dictionary<string, object> { ["overFlg"] = spent >= MonthlyLimit(age), ["shopDataList"] = items, ["shopBannerDataList"] = banners };
        }

        // shop/nonReceipt (PurchaseFlow's check before a purchase or a stone draw): the user's settlements
        // still waiting for a receipt.
        [Route("shop/nonReceipt")]
        object ShopNonReceipt(Dictionary<string, string> args)
        {
            string user = ShopUser(args);
            var open = new List<object>();
            foreach (var s in OpenSettlements)
                if (s.Value.user == user) open.Add(new Dictionary<string, object> { ["settlementID"] = s.Key, ["mstShopID"] = s.Value.shopId });
            return new Dictionary<string, object> { ["nonReceiptList"] = open };
        }

        // shop/purchaseStart (PurchaseFlow.RequestPurchaseStart): opens a settlement for the shop item.
        [Route("shop/purchaseStart")]
        object ShopPurchaseStart(Dictionary<string, string> args)
        {
            uint shopId = args.TryGetValue("mstShopID", out var s) && uint.TryParse(s, out var n) ? n : 0;
            if (!shopCatalogue.Exists(item => item.id == shopId))
                throw new ApiError(301, "エラー", "販売していない商品です。");
            ulong settlement = ++lastSettlementId;
            OpenSettlements[settlement] = (ShopUser(args), shopId);
            return new Dictionary<string, object> { ["settlementID"] = settlement };
        }

        // shop/deleteSettlement (PurchaseFlow's cancelled purchase; the debug menu's purchase delete): the
        // user's open settlements are dropped; the answer counts them.
        [Route("shop/deleteSettlement")]
        object ShopDeleteSettlement(Dictionary<string, string> args)
        {
            string user = ShopUser(args);
            var mine = new List<ulong>();
            foreach (var s in OpenSettlements) if (s.Value.user == user) mine.Add(s.Key);
            foreach (ulong id in mine) OpenSettlements.Remove(id);
            return new Dictionary<string, object> { ["deleteCount"] = mine.Count };
        }

        // shop/receiptCheck (PurchaseFlow's restore of a purchase the store still holds): the receipt must
        // name an open settlement of the user for that product; even then this stand-in holds no store key
        // to verify a receipt with, so it refuses every one: the settlement stays open, no stones are given.
        [Route("shop/receiptCheck")]
        object ShopReceiptCheck(Dictionary<string, string> args)
        {
            ulong id = args.TryGetValue("settlementID", out var s) && ulong.TryParse(s, out var n) ? n : 0;
            string product = args.TryGetValue("productID", out var p) ? p : "";
            if (!OpenSettlements.TryGetValue(id, out var open) || open.user != ShopUser(args)
                || !shopCatalogue.Exists(item => item.id == open.shopId && item.product == product))
                throw new ApiError(301, "レシートエラー", "決済情報が見つかりません。");
            throw new ApiError(301, "レシートエラー", "レシートを確認できませんでした。");
        }
    }
}
