/// <summary>
/// Review state of this build on the store, kept in ReviewFlow. A session starts in review (the
/// default), so an InReview build asks the server at start (Startup); the server's
/// "in_review_status" 1 keeps it in review, any other value releases it.
/// </summary>
public enum ReviewState : uint
{
	InReview = 0,
	Released = 1,
}
