/// <summary>Screen modes that ScreenModeKeeper keeps.</summary>
public enum ScreenMode
{
	None,
	FFGKNIONGKF
}
