/// <summary>
/// Which login bonus a group shows: the daily one, the one for new players, or a special
/// campaign. It picks the item prefab and the layout of the group.
/// </summary>
public enum BonusContext
{
	Normal,
	Beginner,
	Special
}
