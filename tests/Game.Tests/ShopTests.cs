using System;
using System.Collections.Generic;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The shop job: the shop opens through the age check, lists the server's goods, and a purchase
// attempt ends as the billing stand-in answers it: cancelled, nothing bought.
public class ShopTests : IDisposable
{
	public void Dispose() => EngineHost.Reset();

	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

	static List<ShopItem> Items(PopupShopList list) =>
		(List<ShopItem>)typeof(PopupShopList).GetField("shopItems", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);

	[Fact]
	public void PurchaseFromTheShopListIsCancelledAndTheListComesBack()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0 })
		{
			server.Start();
			StoryTests.BootToTitle(server.Port);
			int stones = UserSession.StoneCount;
			ShopManager.OpenShop();
			Assert.True(EngineHost.RunUntil(() => Find<PopupShopAgeCheck>() != null, 10));
			Find<PopupShopAgeCheck>().AgeSelectBtn(3);
			List<ShopItem> items = null;
			Assert.True(EngineHost.RunUntil(() => Find<PopupShopList>() != null && (items = Items(Find<PopupShopList>())).Count == 2, 20));
			items[0].OnBuyItem();
			// The purchase opens a settlement on the server, then the store answers cancelled: the game's message.
			PopupMultiSelect message = null;
			Assert.True(EngineHost.RunUntil(() => (message = Find<PopupMultiSelect>()) != null, 20));
			Assert.Equal(1u, server.OpenSettlements[1].shopId);
			Assert.Equal(new List<int> { 3 }, server.ShopAgeTypes);
			Text text = (Text)typeof(PopupMultiSelect).GetField("m_Text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(message);
			Assert.Equal(TextLocalizer.GetText("billing_error_message", "購入がキャンセルされました。"), text.text);
			// Its OK button: the shop reloads the list for the same age band; nothing was bought.
			typeof(PopupBase).GetMethod("OnButtonPressed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(message, new object[] { 0 });
			Assert.True(EngineHost.RunUntil(() => message == null && Find<PopupShopList>() != null && Items(Find<PopupShopList>()).Count == 2, 20));
			Assert.Equal(new List<int> { 3, 3 }, server.ShopAgeTypes);
			Assert.Equal(stones, UserSession.StoneCount);
			Assert.Equal(string.Empty, PlayerPrefs.GetString("TempBillingData_ProductCode", "unset"));
		}
	}
}
