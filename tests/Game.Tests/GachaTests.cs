using System;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The draw shop as the main menu's button opens it: the lineups from gacha/gachaList, paging and the
// union change, the rates (gacha/gachaEmissions) and a card's detail (gacha/emissionsCardDetail), a
// draw of one and of ten through the confirm popup and gacha/gachaExec, the result animation and the
// result menu.
public class GachaTests : IDisposable
{
	public void Dispose() => EngineHost.Reset();

	static object GetField(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
	/// <summary>The components of that type under the transform (or component) that the owner's field holds.</summary>
	static T[] Under<T>(object owner, string field) => ((Component)GetField(owner, field)).GetComponentsInChildren<T>();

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
			Assert.Equal(50, UserSession.StoneCount);
			GameHost.ClosePopups();
			// The main menu's gacha button.
			typeof(MainMenu).GetMethod("OnClickGacha", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mainMenu, null);
			Assert.True(EngineHost.RunUntil(() => Find<GachaMenu>() != null && GetField(Find<GachaMenu>(), "m_PageDataGrid") != null, 20));
			var pages = (ComponentPool<GachaPageItem>)GetField(Find<GachaMenu>(), "m_PageDataGrid");
			Assert.Equal(3, pages.Count);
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
			Assert.Equal(25, UserSession.StoneCount);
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
			Assert.Equal(MasterTable<CardMaster>.Get(drawn.ToString()).GetDisplayName(), shown);
		}
	}

	[Fact]
	public void BrowseLineupsPagesAndUnionChange()
	{
		using (var server = StartLoggedIn(7))
		{
			ComponentPool<GachaPageItem> pages = OpenGachaMenu();
			Assert.Equal(new[] { "Normal", "Point", "Union" }, System.Linq.Enumerable.Select(pages, p => ((Text)GetField(p, "m_DescriptionTitleLbl")).text));
			GachaMenu menu = Find<GachaMenu>();
			var grid = (PagingGrid)GetField(menu, "m_PageGridLayout");
			menu.ArrowChangePage(1);
			Assert.Equal(1, grid.CurrentPage);
			typeof(GachaMenu).GetMethod("ChangeLineUpIndex", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { 2 });
			Assert.Equal(2, grid.CurrentPage);

			// The union lineup's change popup lists both unions; the second one's button switches the page's sets.
			pages[2].OnUnionChangePopup();
			Assert.True(EngineHost.RunUntil(() => Find<PopupGachaUnionChange>() != null, 10));
			var buttons = Under<GachaUnionChangeBtnItem>(Find<PopupGachaUnionChange>(), "m_GachaUnionBtnRoot");
			Assert.Equal(2, buttons.Length);
			buttons[1].OnClick();
			Assert.Equal("Union 2", ((Text)GetField(pages[2], "m_UnionNameLbl")).text);
			Assert.Equal(33u, (uint)GetField(pages[2], "m_GachaSetId"));
			GameHost.ClosePopups();

			// The arrows turn back and forward, one page each tap once the last turn has slid in.
			foreach (int turn in new[] { -1, -1, 1, 1, -1 })
			{
				int page = grid.CurrentPage;
				menu.ArrowChangePage(turn);
				Assert.True(EngineHost.RunUntil(() => !grid.IsMoving, 5));
				Assert.Equal(page + turn, grid.CurrentPage);
			}
		}
	}

	[Fact]
	public void RatesListAndACardsDetail()
	{
		using (var server = StartLoggedIn(6))
		{
			OpenGachaMenu()[0].DischargeRateOnClick();
			Assert.True(EngineHost.RunUntil(() => Find<PopupGachaDisChargeList>() != null && Under<GachaDisChargeItem>(Find<PopupGachaDisChargeList>(), "m_RootContent").Length == 5, 10));
			// The decision tier (card 2 at 100%), then rarity 1 (80% over cards 1, 3, 4) and rarity 2 (card 2 at 20%).
			var rows = Under<GachaDisChargeItem>(Find<PopupGachaDisChargeList>(), "m_RootContent");
			Assert.Equal(new[] { "100%", "26.667%", "26.667%", "26.667%", "20%" }, System.Linq.Enumerable.Select(rows, r => ((Text)GetField(r, "m_ItemRateLbl")).text));

			rows[1].OnItemClick();
			Assert.True(EngineHost.RunUntil(() => Find<PopupGachaDisChargeDetail>() != null && ((Text)GetField(Find<PopupGachaDisChargeDetail>(), "m_SkillContentLbl")).text == "Raises attack.", 10));
		}
	}

	[Fact]
	public void TenDrawWithPointsListsTenCardsAHeldOneAsItsLimitBreak()
	{
		using (var server = StartLoggedIn(5))
		{
			StandInServer.GachaUser user = server.GachaUserOf("5");
			((GachaBtnItem)GetField(OpenGachaMenu()[1], "m_MultiGachaBtnItem")).OnGachaClick();
			Assert.True(EngineHost.RunUntil(() => Find<PopupGachaConsumeConfirm>() != null && !Find<PopupGachaConsumeConfirm>().IsInteractive && !ScreenManager.FadeEnabled, 10));
			Find<PopupGachaConsumeConfirm>().OnClickYes();
			Assert.True(EngineHost.RunUntil(() => Find<GachaResultAnimation>() != null, 20));
			// Ten cards of a five-card master: a card drawn again is the held card's limit break, one card a master card.
			Assert.Equal(System.Linq.Enumerable.Count(System.Linq.Enumerable.Distinct(user.Cards.Values)), user.Cards.Count);
			Assert.NotEmpty(user.LimitBreaks);
			Assert.Equal(user.Cards.Count, UserSession.UserCardList.Count);
			Assert.Equal(0, user.Items[4]);

			// A tap starts the reveal, one a card goes on, and the one after the last opens the result menu.
			GachaResultAnimation reveal = Find<GachaResultAnimation>();
			Assert.True(EngineHost.RunUntil(() => reveal.isReady, 20));
			for (int i = 0; i < 11; i++)
			{
				Assert.True(EngineHost.RunUntil(() => GetField(reveal, "playState").ToString() == "END", 10));
				reveal.OnAdvanceTap();
				EngineHost.RunFrames(2);
			}
			Assert.True(EngineHost.RunUntil(() => Find<GachaResult>() != null, 20));
			EngineHost.RunFrames(60);
			CardGridItem[] items = Under<CardGridItem>(Find<GachaResult>(), "m_CardList");
			Assert.Equal(10, items.Length);
			// The list loads the first eight thumbnails, then the ninth.
			Assert.NotNull(((Sprite[])GetField(GetField(Find<GachaResult>(), "m_CardList"), "m_CardThumnails"))[8]);
			// A limit break's status: its display on, the card's new limit break.
			CardGridItem again = Array.Find(items, i => ((CardData3)i.callbackData).ObtainType == 2);
			typeof(CardGridItem).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(again, null);
			EngineHost.RunFrames(30);
			var status = GetField(Find<GachaResult>(), "m_GachaResultStatus");
			Assert.True(((GameObject)GetField(status, "m_LimitBreakObj")).activeSelf);
			Assert.StartsWith(((CardData3)again.callbackData).LimitBreakNum + "", ((Text)GetField(status, "m_LimitBreakCountLbl")).text);
			Assert.NotEqual("0", ((CardData3)again.callbackData).LimitBreakNum + "");
		}
	}

	// A lineup priced in an item that the item master lacks (kind 2, names from the master) still opens its
	// confirmation, and its yes runs the draw.
	[Fact]
	public void AConfirmForAnItemTheMasterLacksOpens()
	{
		using (var server = StartLoggedIn(9))
		{
			bool decided = false;
			PopupManager.ShowPopupGachaConsumeConfirm("Gacha", PopupGachaConsumeConfirm.ConfirmMode.Consume, 99, 10, 20, 10, "pt", 2, () => decided = true);
			Assert.True(EngineHost.RunUntil(() => Find<PopupGachaConsumeConfirm>() != null && Find<PopupGachaConsumeConfirm>().IsVisible && !Find<PopupGachaConsumeConfirm>().IsInteractive && !ScreenManager.FadeEnabled, 10));
			Find<PopupGachaConsumeConfirm>().OnClickYes();
			Assert.True(EngineHost.RunUntil(() => decided, 10));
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
			Assert.Equal(10, UserSession.StoneCount);
		}
	}
}
