/*
 * Runs the shop flow through static state. Opening the shop shows an age check, and the chosen age
 * is stored in headAge; for the youngest category a notice popup comes first, then "shop/top" is
 * requested with that age. The response is parsed into result and stone_list, and either a
 * purchase-limit warning or the item list popup is shown. Choosing an item starts a purchase with
 * a product-to-price dictionary built from stone_list, and several follow-up popups request the
 * list again using the stored headAge. The two legal web pages share one isWeb toggle, and
 * callback must be set before the popups that receive it are shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ショップマネージャー
/// </summary>
public class ShopManager : MonoBehaviour
{
    #region プロパティ 
    /// <summary>商品一覧</summary>
    private static List<ShopItem2> stone_list;
    /// <summary>ショップ商品リザルト</summary>
    private static ShopListData result;
    /// <summary>ショップポップアップを開いた後の処理</summary>
    private static Action callback = null;
    /// <summary>選択された年齢設定</summary>
    private static int headAge = 0;
    /// <summary>Web表示中かどうか</summary>
    private static bool isWeb = false;
    /// <summary>Web表示のサイズ</summary>
    private static readonly Vector3 WebpopupSize = new Vector3(-477.4f, +177.6f);
    /// <summary>Web表示の位置</summary>
    private static readonly Vector3 WebpopupPos = new Vector3(477.6f, -185.1f);
    #endregion

    #region 静的メソッド 
    /// <summary>
    /// 石の内訳ポップアップ表示
    /// </summary>
    public static void StoneBreakDownPopup()
    {
        string text = TextLocalizer.GetText(TextKeys.StoneBreakDownTitle, string.Empty);
        // The action given to the popup reopens the list from the last stored result and does
        // nothing if no list has been fetched yet.
        PopupManager.ShowPopupShopStoneBreakDown(text, UserSession.StoneCount, UserSession.PaidStoneCount, UserSession.FreeStoneCount, () =>
        {
            if (result != null)
            {
                ShowShopContentsList(result.ShopItems, result.Banners);
            }
        });
    }
    /// <summary>
    /// 購入処理から呼ばれる案内ポップアップ
    /// </summary>
    private static void BornRegistSchedulePopup()
    {
        string title = TextLocalizer.GetText(TextKeys.PurchaseGuideTitle, string.Empty);
        string message = TextLocalizer.GetText(TextKeys.PurchaseGuideMessage, string.Empty);
        PopupManager.ShowPopupCommonConfirmMessage(title, message, () =>
        {
            // Uses the stored headAge rather than a parameter, so the list is fetched again for
            // the age last chosen in ShowAgeSelectPopup.
            GetGoodsList(headAge);
        });
    }
    /// <summary>
    /// お店を開く
    /// </summary>
    public static void OpenShop()
    {
        // Clears any callback left by an earlier BattleOpenShop call, so the age-check, list and
        // limit popups receive no completion action.
        callback = null;
        ShowAgeCheckPopup();
    }
    /// <summary>
    /// お店を開く
    /// </summary>
    /// <param name="callback">完了時の処理</param>
    public static void BattleOpenShop(Action callback = null)
    {
        // A null argument keeps whatever callback was stored before rather than clearing it; only
        // OpenShop resets it.
        if (callback != null)
        {
            ShopManager.callback = callback;
        }
        ShowAgeCheckPopup();
    }
    /// <summary>
    /// 資金決済法表示のWebポップアップを開閉する
    /// </summary>
    public static void SettlementPopup()
    {
        ScreenManager.FadeActive = true;
        Hashtable ht = new Hashtable();
        ht["userID"] = UserSession.CurrentSession;

        // The first call sets isWeb to true, creates the popup and loads the page, and a second
        // call while it is set deletes the popup instead. The action passed to CreatePopup sets
        // the flag back to false and redisplays the stored list.
        if (isWeb == false)
        {
            isWeb = !isWeb;

            SingletonMonoBehaviour<WebviewManager>.Instance.CreatePopup(WebpopupSize, WebpopupPos, TextLocalizer.GetText(TextKeys.SettlementTitle, string.Empty), GameConfig.WebviewCommonPrefabPath, null, () =>
            {
                isWeb = !isWeb;
                if (result != null)
                {
                    ShowShopContentsList(result.ShopItems, result.Banners);
                }
            });
            // The page address is the CDN base joined with the configured path, and ht carries the
            // session as userID.
            SingletonMonoBehaviour<WebviewManager>.Instance.DirectLoadUrl(WebviewManager.CdnBaseUrl + GameConfig.ShikinHtmlPath, ht);
        }
        else
        {
            isWeb = !isWeb;
            SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
        }
    }
    /// <summary>
    /// 特定商取引法表示のWebポップアップを開閉する
    /// </summary>
    public static void SpecifiedCommercialPopup()
    {
        ScreenManager.FadeActive = true;
        Hashtable ht = new Hashtable();
        ht["userID"] = UserSession.CurrentSession;

        // isWeb is shared with SettlementPopup, so calling this while the settlement page is open
        // takes the else branch and deletes that page instead of opening this one.
        if (isWeb == false)
        {
            isWeb = !isWeb;

            SingletonMonoBehaviour<WebviewManager>.Instance.CreatePopup(WebpopupSize, WebpopupPos, TextLocalizer.GetText(TextKeys.SpecifiedCommercialTitle, string.Empty), GameConfig.WebviewCommonPrefabPath, null, () =>
            {
                isWeb = !isWeb;
                if (result != null)
                {
                    ShowShopContentsList(result.ShopItems, result.Banners);
                }
            });
            SingletonMonoBehaviour<WebviewManager>.Instance.DirectLoadUrl(WebviewManager.CdnBaseUrl + GameConfig.LegalHtmlPath, ht);
        }
        else
        {
            isWeb = !isWeb;
            SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
        }
    }
    /// <summary>
    /// 商品一覧を取得
    /// </summary>
    private static void GetGoodsList(int ageType)
    {
        Hashtable ht = new Hashtable();
        ht["userID"] = UserSession.CurrentSession;
        ht["deviceCd"] = GameConfig.SharedValue;
        // ageType is the AgeCategory value as an int, for example 2 for Age16And19.
        ht["ageType"] = ageType;

        // A successful response goes to OnHttpRequestForGoodsList, and
        // ShopGoalStoneRequestRetryData is handed over as the retry routine.
        Api.Request("shop/top", ht,
            (object jsonObject) => {
                OnHttpRequestForGoodsList(jsonObject);
            },
            ShopGoalStoneRequestRetryData,
            true);
    }
    /// <summary>
    /// 年齢確認表示処理
    /// </summary>
    private static void ShowAgeCheckPopup()
    {
        string title = TextLocalizer.GetText(TextKeys.AgeCheckTitle, string.Empty);
        PopupManager.ShowPopupShopAgeCheck(title, (int age) =>
        {
            // The age chosen in the age-check popup is passed on here, and the callback value at
            // the time the popup is shown is passed as its third argument.
            ShowAgeSelectPopup(age);
        }, callback);
    }
    /// <summary>
    /// 選ばれた年齢に合わせた処理
    /// </summary>
    /// <param name="age">選ばれた年齢</param>
    private static void ShowAgeSelectPopup(int age)
    {
        // headAge is stored before branching so that later fetches from the guide,
        // unavailable-item and purchase popups reuse this age.
        headAge = age;
        // Only the value 1 shows the notice first; 2 and 3 fetch the list at once, and any other
        // value also fetches directly.
        if (age == (int)AgeCategory.Age16Less) //16歳未満は案内を出してから商品一覧取得
        {
            NextSetCommonPopup(age);
        }
        else
        {
            GetGoodsList(age);
        }
    }
    #endregion

    #region イベント 
    /// <summary>
    /// Api request retry callback.
    /// </summary>
    private static IEnumerator ShopGoalStoneRequestRetryData()
    {
        // Yields a single frame and ends, so the retry routine does no work of its own.
        yield return null;
    }
    /// <summary>
    /// API通信成功時の処理 
    /// </summary>
    /// <param name="jsonObject"></param>
    private static void OnHttpRequestForGoodsList(object jsonObject)
    {
        if (jsonObject != null)
        {
            // A null jsonObject leaves result and stone_list unchanged and shows nothing.
            ShopManager.result = new ShopListData(jsonObject);
            stone_list = result.ShopItems;
            if (result != null)
            {
                // When OverFlag is set, the limit warning is shown instead of the list.
                if (result.OverFlag)
                {
                    ShowWarnPopupAgeChange();
                }
                else
                {
                    ShowShopContentsList(result.ShopItems, result.Banners);
                }
            }
        }
    }
    /// <summary>
    /// 購入上限を超えた旨のポップアップを表示する
    /// </summary>
    private static void ShowWarnPopupAgeChange()
    {
        string title = TextLocalizer.GetText(TextKeys.PurchaseLimitTitle, string.Empty);
        string message = TextLocalizer.GetText(TextKeys.PurchaseLimitMessage, string.Empty);
        PopupManager.ShowPopupCommonConfirmMessage(title, message, () =>
        {
            // Only the stored callback runs here; the list is not shown again.
            if (callback != null)
            {
                callback();
            }
        });
    }
    /// <summary>
    /// 商品一覧ポップアップ表示処理
    /// </summary>
    private static void ShowShopContentsList(List<ShopItem2> itemList, List<ShopBanner> bannerList)
    {
        string title = TextLocalizer.GetText(TextKeys.ShopListTitle, string.Empty);
        PopupManager.ShowPopupShopList(title, itemList, (uint itemIndex, int flag, string registration_cd) => {
            // flag 1 leads to the unavailable-item popup, and any other value starts a purchase.
            if (flag == 1)
            {
                ReleaseInquiryPopup();
            }
            else
            {
                //商品と価格を辞書型に変換
                Dictionary<string, int> dicShopGoalStone = new Dictionary<string, int>();
                // The dictionary is built from stone_list, the most recently fetched list;
                // Dictionary.Add throws ArgumentException if two items share a ProductId.
                foreach (ShopItem2 item in ShopManager.stone_list)
                {
                    dicShopGoalStone.Add(item.ProductId, item.Price);
                }

                uint index = itemIndex;
                Dictionary<string, int> dicSG = dicShopGoalStone;
                string goodsCode = registration_cd;
                // The first action does nothing, the second shows the guide popup, which fetches
                // the list again, and the third fetches the list again directly.
                PurchaseFlow.StartPurchase(index, dicSG, goodsCode, (uint id, SettingsReader response) =>
                {
                }, () =>
                {
                    BornRegistSchedulePopup();
                }, () =>
                {
                    GetGoodsList(headAge);
                });
            }
        }, bannerList, callback);
    }

    /// <summary>
    /// 購入できない商品の場合のポップアップを表示する
    /// </summary>
    private static void ReleaseInquiryPopup()
    {
        string text1 = TextLocalizer.GetText(TextKeys.ItemUnavailableTitle, string.Empty);
        string text2 = TextLocalizer.GetText(TextKeys.ItemUnavailableMessage, string.Empty);

        PopupManager.ShowPopupCommonConfirmMessage(text1, text2, () =>
        {
            // Fetches the list again with headAge after the message is confirmed.
            GetGoodsList(headAge);
        });
    }
    /// <summary>
    /// 年齢に応じた案内ポップアップを出す
    /// </summary>
    private static void NextSetCommonPopup(int age)
    {
        string header = TextLocalizer.GetText(TextKeys.AgeNoticeHeader, string.Empty);
        string text = TextLocalizer.GetText(TextKeys.AgeNoticeMessage, string.Empty);
        string StartBtn = TextLocalizer.GetText(TextKeys.AgeNoticeButton, string.Empty);
        // callback and an action that fetches the list for this age are both passed to the popup.
        PopupManager.ShowPopupCommonCustomeMessage(header, text, StartBtn, 2, callback, () =>
        {
            GetGoodsList(age);
        }, 1);
    }
    #endregion

    /// <summary>
    /// 年齢の種類
    /// </summary>
    private enum AgeCategory
    {
        /// <summary>
        /// These values are compared in ShowAgeSelectPopup and sent as ageType through headAge.
        /// </summary>
        None = 0,
        Age16Less = 1,  //16歳未満
        Age16And19 = 2, //16歳以上20歳未満
        Age20Over = 3   //20歳以上
    }
}
