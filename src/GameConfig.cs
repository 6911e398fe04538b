public partial class GameConfig {
	public enum BattlePointType {
		None, Stamina, BattlePoint, EventPoint, RaidPoint, CoopPoint, PvpPoint, UnionPoint, TicketPoint, SkinshipPoint, Other,
		/// <summary>
		/// SkillPoint shares Stamina's value, so the two compare equal.
		/// </summary>
		SkillPoint = Stamina
	}
}
