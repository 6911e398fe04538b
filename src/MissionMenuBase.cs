/*
 * Mission menu base that can return to the main menu after a fade when going back, and shows
 * reward popups.
 */
using System.Collections.Generic;

public class MissionMenuBase : BaseMenu
{
	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
	}

	protected override void OnBack()
	{
		base.OnBack();

		// The fade and main-menu load happen only when this check returns true.
		if (TutorialManager.BeginnerMissionEndTutorial())
		{
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadMenu(SceneId.MainMenu, null, false);
			});
		}
	}

	protected PopupMultiSelect ShowGetRewardPopup(string message, System.Action onClose)
	{
		return PopupManager.ShowMessage("ミッション達成", message, delegate (System.Action ok)
		{
			if (onClose != null)
			{
				onClose();
			}

			// The caller's onClose runs first, then ok continues the popup's own close.
			ok();
		}, (string)null);
	}
}
