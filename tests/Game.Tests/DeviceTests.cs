using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

// The phone's own inputs as the host gives them: the back key (InputManager's back key stack) on the main
// menu, and the app going to the background and back (LocalPushManager's BP-full reminder through the
// notification plugin).
public class DeviceTests : IDisposable
{
	public void Dispose() => EngineHost.Reset();

	static StandInServer Start(int bp)
	{
		var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0, NewUserTutorialProgress = 999999, NewUserBp = bp };
		server.Start();
		Assert.NotNull(GameHost.BootToMainMenu(server.Port, "Dev"));
		return server;
	}

	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

	// The back key down for one frame, as the host's `key Escape`, pressed again while the screen takes no key
	// (a fade, a popup's tween) until shown holds.
	static bool BackKeyUntil(Func<bool> shown)
	{
		for (int i = 0; i < 40; i++)
		{
			Input.SetKeyDown(KeyCode.Escape, true);
			EngineHost.RunFrames(1);
			Input.SetKeyDown(KeyCode.Escape, false);
			if (EngineHost.RunUntil(shown, 0.5f)) return true;
		}
		return false;
	}

	static PopupCommonConfirmMessage ExitQuestion()
	{
		PopupCommonConfirmMessage exit = null;
		Assert.True(BackKeyUntil(() => (exit = Find<PopupCommonConfirmMessage>()) != null));
		Assert.True(EngineHost.RunUntil(() => !exit.IsInteractive && !ScreenManager.FadeEnabled, 10));
		return exit;
	}

	[Fact]
	public void TheBackKeyClosesThePopupThenAsksOnTheMainMenuWhereNoKeepsTheGameAndOkQuits()
	{
		using (StandInServer server = Start(5))
		{
			PopupNews news = null;
			Assert.True(EngineHost.RunUntil(() => (news = Find<PopupNews>()) != null && !news.IsInteractive && !ScreenManager.FadeEnabled, 20));
			Assert.True(BackKeyUntil(() => Find<PopupNews>() == null));
			ExitQuestion().OnClickNo();
			Assert.True(EngineHost.RunUntil(() => Find<PopupCommonConfirmMessage>() == null, 10));
			Assert.False(EngineHost.QuitRequested);
			Assert.NotNull(Find<MainMenu>());
			ExitQuestion().OnClickYes();
			Assert.True(EngineHost.RunUntil(() => EngineHost.QuitRequested, 10));
		}
	}

	[Fact]
	public void APauseSchedulesTheBpFullReminderTheReturnCancelsItAndWithTheNoticeOffNoneIsScheduled()
	{
		var printed = new List<string>();
		Application.LogCallback note = (line, stack, type) => { if (line.StartsWith("[notification]")) printed.Add(line); };
		Application.logMessageReceived += note;
		try
		{
			using (StandInServer server = Start(2))
			{
				GameHost.ClosePopups();
				EngineHost.ApplicationPause(true);
				// BP 2/5: three points missing, the one in progress less what it has recovered.
				string sent = Assert.Single(printed, line => line.StartsWith("[notification] send 2: BPが全回復しました。 in "));
				int seconds = int.Parse(sent.Split(' ')[5]), interval = UserSession.BpRecoveryInterval;
				Assert.InRange(seconds, 2 * interval + 1, 3 * interval);
				printed.Clear();
				EngineHost.ApplicationPause(false);
				Assert.Contains("[notification] cancel 2", printed);

				// The option's BP notice off, decided: the BP bit is cleared and its reminder removed.
				OptionGameOption option = GameHost.OpenFromOption<OptionGameOption>(Find<MainMenu>(), 1);
				Assert.True(EngineHost.RunUntil(() => GameHost.Field<MenuPanelData>(option, "m_LocalPushInfo") != null, 20));
				GameHost.Field<UtilSlider>(GameHost.Field<GameOptionOnOffSlider[]>(option, "m_Flgs")[1], "m_Slider").CachedSlider.value = 0;
				printed.Clear();
				GameHost.Field<UtilButton>(option, "m_ButonDecision").m_OnClick.Invoke();
				Assert.True(EngineHost.RunUntil(() => printed.Contains("[notification] cancel 2"), 20));
				printed.Clear();
				EngineHost.ApplicationPause(true);
				Assert.DoesNotContain(printed, line => line.StartsWith("[notification] send 2"));
			}
		}
		finally
		{
			Application.logMessageReceived -= note;
		}
	}
}
