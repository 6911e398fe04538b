using System;

public partial class PopupManager
{
	/// <summary>
	/// Carries the retire popup's three callbacks into the opener that Access runs, and the opened
	/// PopupBattleRetireConf back out.
	/// </summary>
	private sealed class BattleRetireRequest
	{
		internal Action OnConfirm;
		internal Action OnCancel;
		internal Action OnClose;
		internal PopupBattleRetireConf Conf;

		internal void ShowRetireConf(PopupManager manager)
		{
			Conf = PopupManager.InstantiatePopup<PopupBattleRetireConf>("PopupBattleRetireConf", manager, false);
			Conf.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(Conf);
		}
	}
}
