/// <summary>
/// UI演出用の小さな計算.
/// </summary>
public static class Utility
{
	/// <summary>
	/// min から max までの乱数を小数点以下 digits 桁に丸めて返す.
	/// </summary>
	public static float Random(float min, float max, int digits)
	{
		return (float)System.Math.Round(UnityEngine.Random.Range(min, max), digits);
	}
}
