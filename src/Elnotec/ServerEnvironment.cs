/*
 * Lists named server environments, each pinned to an explicit integer value.
 */
namespace Elnotec
{
	public enum ServerEnvironment
	{
		Develop = 0,
		Staging = 1,
		Release = 2,
		InReview = 3,
		/// <summary>
		/// Values jump here, so they do not form a contiguous range.
		/// </summary>
		StressTest = 99,
		Dev_Stg = 100
	}
}
