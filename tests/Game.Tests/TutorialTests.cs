using System;
using GameServer;
using UnityEngine;
using Xunit;

// The tutorial's first stage after registration: the opening movie (step 102001), then the step
// past it that the server keeps (DateDL, 103001), on the main menu scene's empty menu.
public class TutorialTests : IDisposable
{
	public void Dispose()
	{
		GameHost.ClosePopups();
		EngineHost.Reset();
	}

	[Fact]
	public void OpeningMovieStageMovesTheServersTutorialProgressOn()
	{
		using (var server = new StandInServer(StandInServer.FreePort()))
		{
			server.Start();
			Assert.True(GameHost.RegisterNewUser(GameHost.BootToTitle(server.Port), "Hana", "Hana", 12, 24));
			// The download notice's OK: the first download, then the tutorial from step 102001.
			Assert.True(GameHost.PressPopupButton(UnityEngine.Object.FindObjectOfType<PopupMultiSelect>(), 0));
			StandInServer.User user = Assert.Single(server.Users.Values);
			Assert.True(EngineHost.RunUntil(() => user.TutorialProgress == (int)TutorialManager.TutorialStep.DateDL, 40));
			Assert.Equal(TutorialManager.TutorialStep.DateDL, SingletonMonoBehaviour<TutorialManager>.Instance.CurrentStep);
			// On the main menu scene, the movie menu played op.usm to its end and gave way to its next menu.
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<MainMenuScene>());
			Assert.Null(UnityEngine.Object.FindObjectOfType<MenuMovie>());
		}
	}
}
