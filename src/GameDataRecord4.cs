/// <summary>
/// Holds one enemy or raid-boss record and fills it from a source object in Bind. Bind runs the
/// base binding first, reads the enemy group only when "mst_enemy_id" is present and the raid-boss
/// group only when "mst_raid_boss_id" is present, then reads element, weapon and both HP values in
/// every case.
/// </summary>
public class GameDataRecord4 : SettingsReader {

	public string RaidBossImage { get; set; }

	public string RaidBossName { get; set; }

	public uint EnemyId { get; set; }

	public GameDataRecord4(object source) : base(source) {
	}

	public string EnemyName { get; set; }

	public GameDataRecord4() {
	}

	public uint ElementId { get; set; }

	public int MaxHp { get; set; }

	public uint EnemyImage { get; set; }

	public uint WeaponId { get; set; }

	public int Hp { get; set; }

	public uint RaidBossId { get; set; }

	public override void Bind(object source) {
		base.Bind(source);
		// If a group's key is absent, that group's properties keep their earlier values, which on
		// a fresh instance are 0 or null.
		if (IsKeyPresent("mst_enemy_id")) {
			EnemyId = this.ReadValue<uint>("mst_enemy_id");
			EnemyName = this.ReadValue<string>("enemy_name");
			EnemyImage = this.ReadValue<uint>("enemy_image");
		}
		if (IsKeyPresent("mst_raid_boss_id")) {
			RaidBossId = this.ReadValue<uint>("mst_raid_boss_id");
			RaidBossName = this.ReadValue<string>("raid_boss_name");
			RaidBossImage = this.ReadValue<string>("raid_boss_image");
		}
		ElementId = this.ReadValue<uint>("element_id");
		WeaponId = this.ReadValue<uint>("weapon_id");
		Hp = this.ReadValue<int>("hp");
		MaxHp = this.ReadValue<int>("max_hp");
	}
}
