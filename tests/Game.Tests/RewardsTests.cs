using System;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The daily missions and the SNS share reward, as the main menu and the option popup open them.
public class RewardsTests : IDisposable
{
	public void Dispose()
	{
		Environment.SetEnvironmentVariable("UNITY_PLATFORM", null);
		EngineHost.Reset();
	}

	static void PressButton(PopupBase popup, int index) => Assert.True(GameHost.PressPopupButton(popup, index));

	// The popup's contents as sns/top's answer set them: the reward shown as received, or as still to be had.
	static bool ShowsReward(PopupOptionSns sns, bool received) => sns.GetComponentsInChildren<OptionSnsContents>().Any(c =>
		GameHost.Field<GameObject>(c, "m_Received").activeSelf == received && GameHost.Field<GameObject>(c, "m_NotReceived").activeSelf != received);

	// main/alwaysProcess's mission type 2: the mission button opens MissionMenuDaily (mission/dailyMissionList). The
	// login's mission is cleared: its reward (mission/receiveDailyMissionReward) goes to the present box; a mission not
	// cleared sends nothing.
	[Fact]
	public void DailyMissionsGiveAClearedMissionsRewardOnly()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0, NewUserTutorialProgress = 999999, MissionType = 2 })
		{
			server.Start();
			MainMenu main = GameHost.BootToMainMenu(server.Port);
			Assert.NotNull(main);
			string user = UserSession.CurrentSession.ToString();
			typeof(MainMenu).GetMethod("OnClickMission", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);
			Func<MissionItemDaily[]> items = () => UnityEngine.Object.FindObjectOfType<MissionMenuDaily>()?.GetComponentsInChildren<MissionItemDaily>();
			Assert.True(EngineHost.RunUntil(() => items() != null && items().Length == 3 && items()[2].missionData != null, 20));
			EngineHost.RunFrames(2);
			Assert.Equal(new[] { MissionStatus.Cleared, MissionStatus.NotCleared, MissionStatus.NotCleared }, items().Select(m => m.missionData.ReceiveType));
			int presents = server.Presents[user].Count;
			GameHost.Field<Button>(items()[1], "m_GetButton").onClick.Invoke();
			EngineHost.RunFrames(30);
			Assert.False(PopupMultiSelect.IsAnyPopupOpen);
			Assert.Empty(server.DailyRewardsTaken[user].taken);
			GameHost.Field<Button>(items()[0], "m_GetButton").onClick.Invoke();
			Assert.True(EngineHost.RunUntil(() => PopupMultiSelect.IsAnyPopupOpen, 20));
			Assert.Contains(1u, server.DailyRewardsTaken[user].taken);
			Assert.Equal(presents + 1, server.Presents[user].Count);
			Assert.Equal(MissionStatus.RewardReceived, items()[0].missionData.ReceiveType);
		}
	}

	// The option popup's SNS entry: sns/top offers the reward; a share (the platform where it opens the share URL)
	// claims it with sns/receiveReward and PopupOptionSnsRecieved shows. Opened again, the reward shows as taken and a
	// share claims nothing more.
	[Fact]
	public void SnsShareRewardIsReceivedOnce()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0 })
		{
			server.Start();
			Assert.NotNull(GameHost.BootToTitle(server.Port));
			Environment.SetEnvironmentVariable("UNITY_PLATFORM", "OSXEditor");
			string user = UserSession.CurrentSession.ToString();
			bool closed = false;
			PopupOptionSns sns = PopupManager.ShowPopupOptionSns(() => closed = true);
			Assert.True(EngineHost.RunUntil(() => ShowsReward(sns, false), 20));
			PressButton(sns, 1);
			Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<PopupOptionSnsRecieved>() != null, 20));
			Assert.True(closed);
			Assert.Contains(user, server.SnsRewardsTaken);
			Assert.Equal("SNS share reward", Assert.Single(server.Presents[user]).Message);
			GameHost.ClosePopups();

			sns = PopupManager.ShowPopupOptionSns(null);
			Assert.True(EngineHost.RunUntil(() => ShowsReward(sns, true), 20));
			PressButton(sns, 1);
			Assert.True(EngineHost.RunUntil(() => sns == null, 20));
			Assert.Null(UnityEngine.Object.FindObjectOfType<PopupOptionSnsRecieved>());
			Assert.Single(server.Presents[user]);
		}
	}
}
