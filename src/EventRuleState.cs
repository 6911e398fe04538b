using System.Collections.Generic;

public partial class PopupManager
{
	/// <summary>
	/// Carries the page keys of an event-rule popup into the opener that Access runs, and the
	/// opened popup back out. Every opener instantiates the PopupEventRule prefab, hands it the
	/// keys and records it in openPopups.
	/// </summary>
	private sealed class EventRuleState
	{
		internal List<string> Keys;
		internal PopupEventRule Rule;

		private void OpenRule(PopupManager manager, bool front)
		{
			Rule = PopupManager.InstantiatePopup<PopupEventRule>("PopupEventRule", manager, front);
			Rule.Init(Keys);
			PopupManager.openPopups.Add(Rule);
		}

		internal void ShowEventRule(PopupManager manager) { OpenRule(manager, false); }
		internal void ShowRibbonFormatRule(PopupManager manager) { OpenRule(manager, false); }
		internal void ShowNullPlaceholderRule(PopupManager manager) { OpenRule(manager, false); }
		internal void ShowTimeRule(PopupManager manager) { OpenRule(manager, false); }
		internal void ShowUserInfoRule(PopupManager manager) { OpenRule(manager, true); }
	}
}
