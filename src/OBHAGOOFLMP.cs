using System.Collections.Generic;

/// <summary>
/// Builds the voice key of a draw from the distinct rarities it holds and the 1-based positions of
/// the cards the voice names, e.g. rarities [3] and positions [1, 4] give "3_1_4".
/// </summary>
public static class OBHAGOOFLMP
{
	public static string FMHJPJIJCGD(List<int> rareLevels, List<int> positions)
	{
		List<string> parts = new List<string>();
		foreach (int rare in rareLevels)
		{
			parts.Add(rare.ToString());
		}
		foreach (int position in positions)
		{
			parts.Add(position.ToString());
		}
		return string.Join("_", parts.ToArray());
	}
}
