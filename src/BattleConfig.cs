using UnityEngine;

/// <summary>
/// バトルの定数と区分.
/// </summary>
public static class BattleConfig
{
	/// <summary>ユニットの種類.</summary>
	public enum UnitKind
	{
		Player,
		Enemy,
		PvPEnemy,
	}

	/// <summary>対象チーム.</summary>
	public enum TargetTeam
	{
		None,
		Player,
		Enemy,
		ME,
	}

	/// <summary>スキル演出の種類.</summary>
	public enum BattleSkillType
	{
		PlayerAttack,
		PlayerBuff,
		EnemyAttack,
		EnemyBuff,
	}

	/// <summary>バトル結果(battle/result の isWin: 勝ちが 1).</summary>
	public enum BattleResultType
	{
		Lose,
		Win,
	}

	/// <summary>敵ウェーブの種類(サーバーの waveKind).</summary>
	public enum EnemyWaveKind
	{
		Zako,
		Boss,
		ItemOnly,
	}

	/// <summary>バトルログ1件の生存状態(サーバーの annihilationType).</summary>
	public enum LOG_ALIVE_STATE
	{
		Alive,
		PlayerDead,
		EnemyDead,
	}

	/// <summary>バトルログ1件の行動(サーバーの actionType).</summary>
	public enum LOG_COMMAND_TYPE
	{
		Attack,
		Heal,
		Skill,
		DoubleAttack,
	}

	/// <summary>ボイス番号: V{キャラID}_VA_{番号} の番号.</summary>
	public enum VoiceId
	{
		NONE,
		GoBattle,
		Damage,
		Injured,
		Tap,
		HealRequest,
		HealThanks,
		SkillAtk,
		SkillBuff,
		DoubleAtk_First,
		DoubleAtk_Second,
		UnitSkill_Atk,
		UnitSkill_Def,
		EnemyAppearLast,
		LastAttack,
		Win,
		Result,
		Text1,
		RECOVER_IN,
		RECOVER_HEAL,
		RECOVER_FRIEND_IN,
		RECOVER_FRIEND_HEAL,
		RECOVER_FRIEND_BREAK_IN,
	}

	/// <summary>1チームのキャラ枠数.</summary>
	public static readonly int s_READONLY_CHARA_MAX = 5;

	/// <summary>ユニットスキルに並ぶカードの最大数.</summary>
	public static readonly int s_READONLY_UNITSKILL_MAX_NUM = 5;

	/// <summary>最終ウェーブの残りターンがこの数以下なら最後の攻撃として扱う.</summary>
	public static readonly int s_READONLY_CHECK_LAST_MINUS_TURN = 1;

	/// <summary>コンティニューに使う石の数.</summary>
	public static readonly int s_READONLY_USE_CONTINUE_STONE = 1;

	/// <summary>倍速時と通常時のゲーム速度.</summary>
	public static readonly float s_READONLY_HISPEED = 2f;
	public static readonly float s_READONLY_NORMALSPEED = 1f;

	/// <summary>カットイン背景の不透明度.</summary>
	public const float BG_COLOR_ALPHA = 0.7f;

	/// <summary>バトル中のストーリーキャラの大きさ.</summary>
	public static readonly Vector3 s_READONLY_BATTLE_CHARA_SCALE = new Vector3(0.5f, 0.5f, 1f);

	/// <summary>攻撃エフェクトのプレハブ名: {0} 攻撃タイプ(2桁), {1} クリティカルなら "_cri".</summary>
	public static readonly string s_READONLY_ATK_EFFECT_NAME = "BattlePrefabs/Effect/AtkEffPlayer{0}{1}";
	public static readonly string s_READONLY_ATK_EFFECT_ENEMY_NAME = "BattlePrefabs/Effect/AtkEffEnemy{0}{1}";
	public static readonly string s_READONLY_ATK_EFFECT_PVPENEMY_NAME = "BattlePrefabs/Effect/AtkEffPvPEnemy{0}{1}";

	/// <summary>キャラの並び位置(左から).</summary>
	public static readonly Vector3[] s_READONLY_TEST_PLAYER_CHARA_POSITION = new Vector3[]
	{
		new Vector3(-480f, -200f, 0f), new Vector3(-240f, -200f, 0f), new Vector3(0f, -200f, 0f), new Vector3(240f, -200f, 0f), new Vector3(480f, -200f, 0f),
	};
	public static readonly Vector3[] s_READONLY_TEST_ENEMY_CHARA_POSITION = new Vector3[]
	{
		new Vector3(-480f, 150f, 0f), new Vector3(-240f, 150f, 0f), new Vector3(0f, 150f, 0f), new Vector3(240f, 150f, 0f), new Vector3(480f, 150f, 0f),
	};
}
