/// <summary>
/// ストーリー管理
/// Shows the loading screen while the story player reads a scenario's resources
/// (OpenLoadResource ... CloseLoadResource), counting nested opens.
/// </summary>
public class StoryManager
{
	private static StoryManager s_Instance;
	private int m_OpenCount;

	public static StoryManager Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new StoryManager();
			}
			return s_Instance;
		}
	}

	public void OpenLoadResource()
	{
		if (m_OpenCount++ == 0)
		{
			ScreenManager.LoadingInstance.ShowCanvas();
		}
	}

	public void CloseLoadResource()
	{
		if (m_OpenCount > 0 && --m_OpenCount == 0)
		{
			ScreenManager.LoadingInstance.HideCanvas();
		}
	}
}
