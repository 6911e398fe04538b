/// <summary>
/// Receive state of a mission as the server sends it (receive_type, beginner_mission_receive_type):
/// 1 not cleared yet, 2 cleared with the reward still to take, 3 reward taken. The value less one
/// is the index of the mission item's button state.
/// </summary>
public enum MissionStatus
{
	NotCleared = 1,
	Cleared,
	RewardReceived
}
