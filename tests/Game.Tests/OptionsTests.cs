using System;
using System.Collections.Generic;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The options job: the option popup's game settings entry opens the settings menu, a volume is
// changed there and the decision button saves it to the device and sends the notice flag.
public class OptionsTests : IDisposable
{
	public void Dispose() => EngineHost.Reset();

	static T Get<T>(object owner, string name, Type type = null) =>
		(T)(type ?? owner.GetType()).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

	[Fact]
	public void VolumeChangedInTheSettingsMenuIsSavedOnDecision()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0 })
		{
			server.Start();
			StoryTests.BootToTitle(server.Port);
			PopupOptionMain main = PopupManager.ShowPopupOption(null);
			EngineHost.RunFrames(30);
			typeof(PopupBase).GetMethod("OnButtonPressed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { 1 });
			OptionGameOption menu = null;
			Assert.True(EngineHost.RunUntil(() => (menu = UnityEngine.Object.FindObjectOfType<OptionGameOption>()) != null && Get<MenuPanelData>(menu, "m_LocalPushInfo") != null, 20));
			// The player drags the BGM slider to 40, then presses the decision button.
			GameOptionParameterSlider bgm = Get<GameOptionParameterSlider[]>(menu, "m_Prms")[0];
			Get<UtilSlider>(bgm, "m_Slider").CachedSlider.value = 40f;
			Assert.Equal(40u, UserSession.GetGameOptionData().Interval);
			Get<UtilButton>(menu, "m_ButonDecision").m_OnClick.Invoke();
			Assert.True(EngineHost.RunUntil(() => server.OptionReceiveFlags.ContainsKey(UserSession.CurrentSession.ToString()), 20));
			// Saved to the device: a fresh store reads the new volume back from the save file.
			var reread = new PreferenceStore();
			bool? loaded = null;
			reread.LoadAlias(ok => loaded = ok);
			Assert.True(EngineHost.RunUntil(() => loaded != null, 10));
			Assert.True(loaded);
			Assert.Equal(40u, reread.Interval);
			Assert.Equal(UserSession.GetGameOptionData().Mode, reread.Mode);
		}
	}
}
