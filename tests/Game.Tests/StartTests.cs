using System;
using System.IO;
using System.Reflection;
using Elnotec;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The start as the host joins it: Startup (InReview build) -> common/checkInReview -> Boot -> Splash -> Title.
public class StartTests : IDisposable
{
	readonly string saves = Directory.CreateTempSubdirectory("game-test-").FullName;

	void Begin(int serverPort)
	{
		EngineHost.Reset();
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", saves);
		GameHost.Configure("http://127.0.0.1:" + serverPort);
		GameHost.RegisterScenes();
		GameHost.RegisterPrefabContent();
		// The scene object that Api's first use creates, gone with the previous test's objects.
		if (!SingletonMonoBehaviour<Api>.SharedInstanceSet) new GameObject("Api").AddComponent<Api>();
		GameHost.CreateStartup(ServerEnvironment.InReview);
	}

	static bool TitleStarted()
	{
		TitleMenu title = UnityEngine.Object.FindObjectOfType<TitleMenu>();
		if (title == null) return false;
		Text version = (Text)typeof(TitleMenu).GetField("m_AppVersionLbl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(title);
		return !string.IsNullOrEmpty(version.text);
	}

	public void Dispose()
	{
		EngineHost.Reset();
		Directory.Delete(saves, true);
	}

	[Fact]
	public void InReviewBuildAsksTheServerAndReachesTheTitleOnRelease()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0 })
		{
			server.Start();
			Begin(server.Port);
			Assert.True(EngineHost.RunUntil(TitleStarted, 60));
			Assert.Equal("Title", SceneManager.GetActiveScene().name);
			Assert.Equal(ServerEnvironment.Release, UserSession.CurrentEnvironment);
			Assert.True(server.ReviewChecks.ContainsKey(GameConfig.GetVersionString()));
		}
	}

	[Fact]
	public void ServerDownShowsTheRetryPopupAndItsButtonSendsTheRequestAgain()
	{
		int port = StandInServer.FreePort();
		Begin(port);
		Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<PopupMultiSelect>() != null, 30));
		Assert.Null(UnityEngine.Object.FindObjectOfType<Boot>());
		using (var server = new StandInServer(port))
		{
			server.Start();
			PopupMultiSelect popup = UnityEngine.Object.FindObjectOfType<PopupMultiSelect>();
			typeof(PopupMultiSelect).GetMethod("OnButtonPressed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(popup, new object[] { 0 });
			Assert.True(EngineHost.RunUntil(TitleStarted, 60));
			Assert.Equal(ServerEnvironment.Release, UserSession.CurrentEnvironment);
		}
	}

	// A fade-out from the clear screen takes the overlay from clear to opaque, with no flash of black first, in the colour asked for.
	[Fact]
	public void FadeOutCoversTheClearOverlayInItsColourWithoutAFlash()
	{
		EngineHost.Reset();
		ScreenManager manager = UnityEngine.Object.Instantiate(Resources.Load<ScreenManager>("ScreenManager"));
		Image overlay = GameHost.Field<Image>(manager, "m_FadeImage");
		ScreenManager.DispFadeBoad(false, new Color(0, 0, 0, 0));
		bool done = false;
		ScreenManager.FadeOut(() => done = true);
		EngineHost.RunUntil(() => done, 0.1f);
		Assert.InRange(overlay.color.a, 0f, 0.5f);
		Assert.True(EngineHost.RunUntil(() => done, 5));
		Assert.True(overlay.color.a > 0.9f);

		// A fade in another colour keeps that colour on the overlay while its alpha moves.
		ScreenManager.DispFadeBoad(false, new Color(0, 0, 0, 0));
		done = false;
		ScreenManager.FadeOut(0.5f, Color.white, () => done = true);
		EngineHost.RunUntil(() => done, 0.2f);
		Assert.Equal(Color.white.r, overlay.color.r);
	}

	// FadeRoutine's fade-out takes the overlay from clear to opaque along its tween.
	[Fact]
	public void FadeRoutineOutRaisesTheOverlaysAlphaAlongItsTween()
	{
		EngineHost.Reset();
		ScreenManager manager = UnityEngine.Object.Instantiate(Resources.Load<ScreenManager>("ScreenManager"));
		Image overlay = GameHost.Field<Image>(manager, "m_FadeImage");
		overlay.color = new Color(0, 0, 0, 0);
		bool done = false;
		manager.StartCoroutine(manager.FadeRoutine(1f, () => done = true, false));
		EngineHost.RunUntil(() => done, 0.5f);
		Assert.InRange(overlay.color.a, 0.2f, 0.8f);
		Assert.True(EngineHost.RunUntil(() => done, 5));
		Assert.Equal(1f, overlay.color.a);
	}
}
