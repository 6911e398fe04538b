/// <summary>
/// ウェーブ開始時の画面効果の種類(NONE なら演出なし).
/// </summary>
public enum EO_BATTLE_EFFECT
{
	NONE,
}
