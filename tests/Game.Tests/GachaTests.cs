using System;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The draw shop as the main menu's button opens it: the lineups from gacha/gachaList, a draw through the
// confirm popup and gacha/gachaExec, the result animation and the result menu.
public class GachaTests : IDisposable
{
	public void Dispose() => EngineHost.Reset();

	static object GetField(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

	/// <summary>Starts the game to its title (with the main menu scene's managers) and a logged-in user.</summary>
	static StandInServer StartLoggedIn(uint userId)
	{
		var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0 };
		server.Start();
		Assert.NotNull(GameHost.BootToTitle(server.Port));
		UserSession.CurrentSession = userId;
		return server;
	}

	[Fact]
	public void DrawWithStonesAddsTheCardAndShowsIt()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { NewUserTutorialProgress = 999999 })
		{
			server.Start();
			MainMenu mainMenu = GameHost.BootToMainMenu(server.Port);
			Assert.NotNull(mainMenu);
			StandInServer.User account = Assert.Single(server.Users.Values);
			Assert.Equal(50, UserSession.HCNICIEDCKE);
			GameHost.ClosePopups();
			// The main menu's gacha button.
			typeof(MainMenu).GetMethod("OnClickGacha", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mainMenu, null);
			Assert.True(EngineHost.RunUntil(() => Find<GachaMenu>() != null && GetField(Find<GachaMenu>(), "m_PageDataGrid") != null, 20));
			var pages = (ComponentPool<GachaPageItem>)GetField(Find<GachaMenu>(), "m_PageDataGrid");
			Assert.Equal(2, pages.Count);
			Assert.Equal("Normal", ((Text)GetField(pages[0], "m_DescriptionTitleLbl")).text);

			// One draw of the first lineup (25 stones), confirmed in the popup.
			((GachaBtnItem)GetField(pages[0], "m_SingleGachaBtnItem")).OnGachaClick();
			Assert.True(EngineHost.RunUntil(() => Find<PopupGachaConsumeConfirm>() != null, 10));
			Assert.True(EngineHost.RunUntil(() => !Find<PopupGachaConsumeConfirm>().IsInteractive && !ScreenManager.FadeEnabled, 10));
			Find<PopupGachaConsumeConfirm>().OnClickYes();
			Assert.True(EngineHost.RunUntil(() => Find<GachaResultAnimation>() != null, 20));
			StandInServer.GachaUser user = server.GachaUserOf(account.Id.ToString());
			Assert.Equal(25, account.FreeStones);
			Assert.Single(user.Cards);
			Assert.Equal(25, UserSession.HCNICIEDCKE);
			Assert.Single(UserSession.UserCardList);

			// The reveal: a tap starts it, the next one skips to the result menu.
			EngineHost.RunFrames(60);
			Find<GachaResultAnimation>().OnAdvanceTap();
			EngineHost.RunFrames(5);
			Find<GachaResultAnimation>().OnAdvanceTap();
			Assert.True(EngineHost.RunUntil(() => Find<GachaResult>() != null, 20));
			EngineHost.RunFrames(30);
			uint drawn = System.Linq.Enumerable.First(user.Cards.Values);
			var status = GetField(Find<GachaResult>(), "m_GachaResultStatus");
			string shown = ((Text)GetField(status, "m_CardNameLbl")).text;
			Assert.False(string.IsNullOrEmpty(shown));
			Assert.Equal(MasterTable<CardMaster>.PHLHGAIEBBI(drawn.ToString()).GetDisplayName(), shown);
		}
	}

	static ComponentPool<GachaPageItem> OpenGachaMenu()
	{
		UnitySceneManager.LoadMenu(SceneId.GachaMenu, null, false);
		Assert.True(EngineHost.RunUntil(() => Find<GachaMenu>() != null && GetField(Find<GachaMenu>(), "m_PageDataGrid") != null, 20));
		return (ComponentPool<GachaPageItem>)GetField(Find<GachaMenu>(), "m_PageDataGrid");
	}

	static PopupGachaConsumeConfirm ClickDraw(GachaPageItem page)
	{
		((GachaBtnItem)GetField(page, "m_SingleGachaBtnItem")).OnGachaClick();
		Assert.True(EngineHost.RunUntil(() => Find<PopupGachaConsumeConfirm>() != null && !Find<PopupGachaConsumeConfirm>().IsInteractive && !ScreenManager.FadeEnabled, 10));
		return Find<PopupGachaConsumeConfirm>();
	}

	[Fact]
	public void ADrawTakesOnlyWhatTheUserHolds()
	{
		using (var server = StartLoggedIn(8))
		{
			StandInServer.GachaUser user = server.GachaUserOf("8");
			user.FreeStones = 10;

			// The point lineup (10 of the user's 100 gacha points) draws without the purchase report.
			PopupGachaConsumeConfirm confirm = ClickDraw(OpenGachaMenu()[1]);
			Assert.True(((GameObject)GetField(confirm, "m_ConsumeObj")).activeSelf);
			confirm.OnClickYes();
			Assert.True(EngineHost.RunUntil(() => Find<GachaResultAnimation>() != null, 20));
			Assert.Single(user.Cards);
			Assert.Equal(90, user.Items[4]);
			Assert.Equal(90, UserSession.GetStatusValue(4));

			// 10 stones for a 25-stone draw: the popup offers the shop, and its yes opens the shop, not a draw.
			UnityEngine.Object.Destroy(Find<GachaResultAnimation>().gameObject);
			confirm = ClickDraw(OpenGachaMenu()[0]);
			Assert.True(((GameObject)GetField(confirm, "m_NotBillingItemEnoughObj")).activeSelf);
			confirm.OnClickYes();
			Assert.True(EngineHost.RunUntil(() => Find<PopupShopAgeCheck>() != null, 10));
			Assert.Single(user.Cards);
			Assert.Equal(10, user.FreeStones);
			Assert.Equal(10, UserSession.HCNICIEDCKE);
		}
	}
}
