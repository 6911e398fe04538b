/// <summary>
/// A debug tool registered with DebugManager.EntryDebugCommand: updated each frame and drawn in the
/// debug GUI.
/// </summary>
public interface IDebugCommand
{
	void OnUpdate(float deltaTime);

	void OnDrawGUI();
}
