public partial class PopupRecovery : PopupBase {
	/// <summary>
	/// SkillPoint and Stamina share a value, so type cannot tell them apart.
	/// </summary>
	public void Open(GameConfig.BattlePointType type, System.Action<int> onSelected) { }
	public void OnSelect(int index) { }
}
