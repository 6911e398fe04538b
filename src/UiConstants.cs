/// <summary>
/// Fixed layout sizes and a default scale shared by UI code.
/// </summary>
public class UiConstants
{
	public static readonly int FixedWidth = 1000;
	public static readonly int ReferenceHeight = 1242;
	public static readonly int MinWidth = 1000;
	public static readonly int MinHeight = 750;
	public static readonly float DefaultScale = 0.2f;
}
