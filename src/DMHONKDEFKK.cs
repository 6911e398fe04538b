/// <summary>Screen modes that BGNNHEFMIPI keeps.</summary>
public enum DMHONKDEFKK
{
	None,
	FFGKNIONGKF
}
