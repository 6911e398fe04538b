/// <summary>
/// Text table that a localized text key belongs to (TextLocalizer.GetText(category, key, fallback)).
/// </summary>
public enum TextCategory
{
	Menu,
	TutorialText,
	PushNotification,
}
