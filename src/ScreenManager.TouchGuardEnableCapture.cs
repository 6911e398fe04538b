public partial class ScreenManager : CommonBehaviour<ScreenManager>
{
	/// <summary>
	/// Carries the wanted touch-guard state into the Access callback, which receives only the
	/// manager. Each Apply method writes it to the manager's touch guard.
	/// </summary>
	private sealed class TouchGuardEnableCapture
	{
		internal bool GuardEnabled;

		internal void ApplyGuardOnUnload(ScreenManager manager)
		{
			manager.m_TouchGuard.enabled = GuardEnabled;
		}

		internal void ApplyGuardOnFinish(ScreenManager manager)
		{
			manager.m_TouchGuard.enabled = GuardEnabled;
		}

		internal void ApplyGuardOnReset(ScreenManager manager)
		{
			manager.m_TouchGuard.enabled = GuardEnabled;
		}
	}
}
