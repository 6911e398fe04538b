using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The relationship chart (MenuStoryCorrelation) from the main menu's info button and the option popup's entry.
public class CorrelationTests : IDisposable
{
	public void Dispose() => EngineHost.Reset();

	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

	static T Field<T>(object owner, string name) => GameHost.Field<T>(owner, name);

	static void Call(object target, string method, params object[] args) =>
		target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);

	// The chart's page shown once its list and characters are in: the item of the page grid's current page.
	static MenuStoryCorrelationItem ShownPage()
	{
		MenuStoryCorrelationItem item = null;
		Assert.True(EngineHost.RunUntil(() =>
		{
			MenuStoryCorrelation chart = Find<MenuStoryCorrelation>();
			var pages = chart == null ? null : Field<ComponentPool<MenuStoryCorrelationItem>>(chart, "m_TipsItems");
			item = pages == null ? null : pages[Field<PagingGrid>(chart, "m_ArmyPage").CurrentPage];
			return item != null && Field<Text>(item, "m_CharaName").text != "";
		}, 20));
		return item;
	}

	[Fact]
	public void ChartOpensFromInfoButtonAndOptionAndAPairShowsItsTalk()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { NewUserTutorialProgress = 999999 })
		{
			server.Start();
			MainMenu menu = GameHost.BootToMainMenu(server.Port, "Aoi");
			Assert.NotNull(menu);
			GameHost.ClosePopups();
			Call(menu, "OnClickInfoButton", 5);
			MenuStoryCorrelationItem page = ShownPage();
			Assert.Equal("Union 1", Field<Text>(page, "m_ArmyName").text);
			Assert.Equal("Chara 1", Field<Text>(page, "m_CharaName").text);
			// The leader (chara 1 until a favourite is made) is known on entry.
			Assert.True(Field<Image>(page, "m_FavoImage").enabled);
			// Chara 1's relations (Chara 2, Chara 3), both new; the second picked shows its talk.
			List<CharaIcon> relations = Field<List<CharaIcon>>(page, "m_CorreIconList");
			Assert.Equal(new[] { 2, 2 }, relations.Select(r => r.Relation).ToArray());
			page.OnClickRelationChara(1);
			PopupCorrelationRead popup = null;
			Assert.True(EngineHost.RunUntil(() => (popup = Find<PopupCorrelationRead>()) != null, 10));
			Assert.Equal("戦場で何度も刃を交えた宿敵。", Field<Text>(popup, "m_Message").text);
			Assert.Equal("Union 2のストーリーへ", Field<Text>(popup, "m_ButtonText").text);
			Assert.Contains(10002u, server.CorrelationsRead[UserSession.CurrentSession.ToString()]);
			popup.OnEnter();
			// Chara 2 made the favourite stays so through the next answers (userData's favorite_chara_id).
			page.OnClickMyChara(1);
			page.OnClickFavo();
			Assert.True(EngineHost.RunUntil(() => server.FavoriteCharas.ContainsKey(UserSession.CurrentSession.ToString()), 10));
			// The option popup's entry opens the chart again: the pair read is no longer new.
			GameHost.ClosePopups();
			UnitySceneManager.LoadMenu(SceneId.MainMenu, null, false);
			Assert.True(EngineHost.RunUntil(() => (menu = Find<MainMenu>()) != null && Find<MenuStoryCorrelation>() == null, 20));
			GameHost.ClosePopups();
			Call(menu, "OnClickOption");
			EngineHost.RunFrames(1);
			Assert.True(GameHost.PressPopupButton(Find<PopupOptionMain>(), 6));
			page = ShownPage();
			Assert.Equal(2u, UserSession.FavoriteCharaId);
			Assert.Equal(new[] { 2, 3 }, Field<List<CharaIcon>>(page, "m_CorreIconList").Select(r => r.Relation).ToArray());
		}
	}
}
