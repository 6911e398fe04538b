public class TextLocalizer {
	/// <summary>
	/// Looks up a localized string by category and key.
	/// </summary>
	public static string GetText(string category, string key) { return default(string); }
}
