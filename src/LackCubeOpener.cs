public partial class PopupManager
{
	/// <summary>
	/// Carries the title and the missing cube count into the opener that Access runs, and the
	/// opened PopupLackCube back out.
	/// </summary>
	private sealed class LackCubeOpener
	{
		internal string Message;
		internal int Quantity;
		internal PopupLackCube Cube;

		/// <summary>
		/// Lack-of-cubes popup whose confirm leads to the shop once it has closed.
		/// </summary>
		internal void ShowLackCube(PopupManager manager)
		{
			Cube = PopupManager.InstantiatePopup<PopupLackCube>("PopupLackCube", manager, false);
			Cube.ShowCountWithAccept(Message, Quantity);
			PopupManager.openPopups.Add(Cube);
		}

		/// <summary>
		/// Same popup opened above everything else (from the game options), closing only.
		/// </summary>
		internal void ShowGameOptionCube(PopupManager manager)
		{
			Cube = PopupManager.InstantiatePopup<PopupLackCube>("PopupLackCube", manager, true);
			Cube.Init(Message, Quantity);
			PopupManager.openPopups.Add(Cube);
		}
	}
}
