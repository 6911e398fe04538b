/// <summary>
/// Review state of this build on the store, as the server's "in_review_status" gives it (1: the
/// build is under review and talks to the review server). Kept in the player prefs (ReviewFlow).
/// </summary>
public enum ReviewState : uint
{
	Released = 0,
	InReview = 1,
}
