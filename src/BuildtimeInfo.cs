using System;
using System.IO;

/// <summary>
/// When this build was made: the write time of the game's own assembly file.
/// </summary>
public static class BuildtimeInfo
{
	public static DateTime BuildTime()
	{
		string path = typeof(BuildtimeInfo).Assembly.Location;
		return string.IsNullOrEmpty(path) ? DateTime.MinValue : File.GetLastWriteTime(path);
	}

	public static string DateTimeString()
	{
		return BuildTime().ToString("yyyy/MM/dd HH:mm:ss");
	}
}
