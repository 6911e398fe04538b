/// <summary>
/// 効果音の番号(SoundManager.PlaySE に渡す se_XXXX の番号).
/// </summary>
public static class Wizard
{
	public static class SE
	{
		/// <summary>アイテム使用(小・大・フレンド).</summary>
		public const uint BTN_ITEM_S = 1;
		public const uint BTN_ITEM_L = 2;
		public const uint BTN_ITEM_F = 3;
	}
}
