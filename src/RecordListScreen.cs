/*
 * Binds a source object and rebuilds Albums from its "albumList" value, adding one CardListScreen
 * per element in source order.
 */
using System.Collections.Generic;

public class RecordListScreen : SettingsReader
{
	public List<CardListScreen> Albums { get; private set; }

	public override void Bind(object source)
	{
		base.Bind(source);
		// Albums is reset before the lookup, so a null list leaves it empty.
		Albums = new List<CardListScreen>();
		List<object> list = ReadValue<List<object>>("albumList");
		if (list == null)
		{
			return;
		}
		for (int i = 0; i < list.Count; i++)
		{
			// Null elements add a null entry, keeping each album at its source index.
			CardListScreen album = null;
			if (list[i] != null)
			{
				album = new CardListScreen();
				album.LoadCardInfo(list[i], i);
			}
			Albums.Add(album);
		}
	}

	public RecordListScreen(object source)
		: base(source)
	{
	}

	public RecordListScreen()
	{
	}
}
