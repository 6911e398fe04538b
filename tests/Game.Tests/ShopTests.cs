using System;
using System.Collections.Generic;
using System.Reflection;
using GameServer;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The shop: opened through the age check, the server's goods listed, its notices, a purchase that the
// billing stand-in leaves cancelled, a user past the age band's monthly limit, and a purchase the store
// still holds checked with the server.
public class ShopTests : IDisposable
{
	public void Dispose()
	{
		GoogleIAB.SetOwnedPurchaseForTest(null);
		GameHost.ClosePopups();
		EngineHost.Reset();
	}

	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

	static List<ShopItem> Items(PopupShopList list) => GameHost.Field<List<ShopItem>>(list, "shopItems");

	static StandInServer Server() => new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0, NewUserTutorialProgress = 999999 };

	// An age band picked: the list of shop/top's goods once it takes input.
	static PopupShopList OpenShop(MainMenu main, int ageBand)
	{
		AgeCheck(main).AgeSelectBtn(ageBand);
		return ShownList();
	}

	static MainMenu Boot(StandInServer server)
	{
		server.Start();
		MainMenu main = GameHost.BootToMainMenu(server.Port);
		Assert.NotNull(main);
		return main;
	}

	// The main menu's stone plus: the age check once it takes input.
	static PopupShopAgeCheck AgeCheck(MainMenu main)
	{
		main.OnClickStonePlus();
		PopupShopAgeCheck age = null;
		Assert.True(EngineHost.RunUntil(() => (age = Find<PopupShopAgeCheck>()) != null && !age.IsInteractive, 10));
		return age;
	}

	static PopupShopList ShownList()
	{
		PopupShopList list = null;
		Assert.True(EngineHost.RunUntil(() => (list = Find<PopupShopList>()) != null && Items(list).Count == 2 && !list.IsInteractive && !ScreenManager.FadeEnabled, 20));
		return list;
	}

	// Under 16: the band's notice first, its OK loads the list for that band.
	[Fact]
	public void ShopOpensThroughTheAgeCheckWithTheServersGoods()
	{
		using (var server = Server())
		{
			MainMenu main = Boot(server);
			AgeCheck(main).AgeSelectBtn(1);
			PopupCommonConfirmMessage notice = null;
			Assert.True(EngineHost.RunUntil(() => (notice = Find<PopupCommonConfirmMessage>()) != null && !notice.IsInteractive, 10));
			Assert.Empty(server.ShopAgeTypes);
			notice.OnClickOk();
			PopupShopList list = ShownList();
			Assert.Equal(new List<int> { 1 }, server.ShopAgeTypes);
			Assert.Equal("stone 6", GameHost.Field<Text>(Items(list)[1], "m_ItemNameLbl").text);
		}
	}

	// The stone breakdown (paid and free apart) and the two legal pages, each back to the list.
	[Fact]
	public void NoticesOpenFromTheListAndGoBackToIt()
	{
		using (var server = Server())
		{
			MainMenu main = Boot(server);
			PopupShopList list = OpenShop(main, 3);
			list.OnStoneBreakDownPopup();
			PopupShopStoneBreakDown breakdown = null;
			Assert.True(EngineHost.RunUntil(() => (breakdown = Find<PopupShopStoneBreakDown>()) != null && !breakdown.IsInteractive, 10));
			Assert.Equal(UserSession.PaidStoneCount.ToString("#,0"), GameHost.Field<Text>(breakdown, "m_PayCountLbl").text);
			Assert.Equal(UserSession.FreeStoneCount.ToString("#,0"), GameHost.Field<Text>(breakdown, "m_NotPayCountLbl").text);
			breakdown.ClosePopup();
			foreach (var page in new[] { ("OnSpecifiedCommercialPopup", "/webview/tos/legal.html"), ("OnSettlementPopup", "/webview/tos/shikin.html") })
			{
				list = ShownList();
				typeof(PopupShopList).GetMethod(page.Item1).Invoke(list, null);
				UtilWebViewPopup web = null;
				Assert.True(EngineHost.RunUntil(() => (web = Find<UtilWebViewPopup>()) != null, 10));
				Assert.EndsWith(page.Item2, WebMediator.url);
				web.OnClose();
			}
			ShownList();
		}
	}

	// purchaseStart opens a settlement, the store answers cancelled: the game's message, the settlement
	// deleted (shop/deleteSettlement), no stones, and the message's OK reloads the list for the same band.
	[Fact]
	public void PurchaseIsCancelledItsSettlementDeletedAndTheListComesBack()
	{
		using (var server = Server())
		{
			MainMenu main = Boot(server);
			int stones = UserSession.StoneCount;
			Items(OpenShop(main, 3))[0].OnBuyItem();
			PopupMultiSelect message = null;
			Assert.True(EngineHost.RunUntil(() => (message = Find<PopupMultiSelect>()) != null && server.OpenSettlements.Count == 0, 20));
			Assert.Equal(TextLocalizer.GetText("billing_error_message", "購入がキャンセルされました。"), GameHost.Field<Text>(message, "m_Text").text);
			Assert.True(GameHost.PressPopupButton(message, 0));
			ShownList();
			Assert.Equal(new List<int> { 3, 3 }, server.ShopAgeTypes);
			Assert.Equal(stones, UserSession.StoneCount);
			Assert.Equal(string.Empty, PlayerPrefs.GetString("TempBillingData_ProductCode", "unset"));
		}
	}

	// The purchase flow's restore and retry close every popup (PopupManager.CloseAllPopups): with the list
	// open the call returns and the list closes.
	[Fact]
	public void ClosingAllPopupsReturnsAndClosesTheOpenList()
	{
		using (var server = Server())
		{
			PopupShopList list = OpenShop(Boot(server), 3);
			Assert.True(System.Threading.Tasks.Task.Run(PopupManager.CloseAllPopups).Wait(5000));
			Assert.True(EngineHost.RunUntil(() => list == null, 10));
		}
	}

	// Paid settlements this month at the 16-19 band's limit: shop/top's over flag, the limit popup, no list.
	[Fact]
	public void UserPastTheBandsMonthlyLimitGetsTheLimitPopupAndNoList()
	{
		using (var server = Server())
		{
			MainMenu main = Boot(server);
			server.PaidSettlements.Add((UserSession.CurrentSession.ToString(), 20000, DateTime.Now));
			AgeCheck(main).AgeSelectBtn(2);
			PopupCommonConfirmMessage limit = null;
			Assert.True(EngineHost.RunUntil(() => (limit = Find<PopupCommonConfirmMessage>()) != null, 20));
			Assert.Equal(TextLocalizer.GetText(TextKeys.PurchaseLimitMessage), GameHost.Field<Text>(limit, "m_MessageLbl1").text);
			Assert.Null(Find<PopupShopList>());
		}
	}

	// A purchase the store still holds (put there by this test) with the device's record of its settlement:
	// the restore sends its receipt to shop/receiptCheck, which the stand-in refuses; the purchase stays in
	// the store unconsumed, the settlement open, no stones added.
	[Fact]
	public void PurchaseTheStoreStillHoldsIsCheckedAndStaysUnpaid()
	{
		using (var server = Server())
		{
			MainMenu main = Boot(server);
			int stones = UserSession.StoneCount;
			server.OpenSettlements[7] = (UserSession.CurrentSession.ToString(), 1);
			typeof(PurchaseFlow).GetMethod("SaveTempBillingData", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { "stone_001", UserSession.CurrentSession, 7UL });
			GoogleIAB.SetOwnedPurchaseForTest(new GooglePurchase { productId = "stone_001", originalJson = "{\"productId\":\"stone_001\"}", signature = "sig" });
			bool done = false;
			PurchaseFlow.StartRetryLoop(() => done = true, null);
			PopupMultiSelect error = null;
			Assert.True(EngineHost.RunUntil(() => (error = Find<PopupMultiSelect>()) != null, 20));
			Assert.Contains("レシートを確認できませんでした。", GameHost.Field<Text>(error, "m_Text").text);
			Assert.True(GameHost.PressPopupButton(error, 0));
			Assert.True(EngineHost.RunUntil(() => done, 20));
			Assert.True(server.OpenSettlements.ContainsKey(7));
			Assert.Equal(stones, UserSession.StoneCount);
			List<GooglePurchase> held = null;
			SingletonMonoBehaviour<BillingManager>.Instance.QueryInventory(new[] { "stone_001" }, (purchases) => held = (List<GooglePurchase>)purchases);
			Assert.Single(held);
		}
	}
}
