/// <summary>
/// Keys of the values that PlayerPrefsStore keeps. The first three are the download flags that
/// PlayerPrefsStore.DeleteAllPrefs clears; the selected deck stays.
/// </summary>
public enum CacheDownloadKind
{
	ShortDownloading,
	UnitDownloading,
	ResourcesDownloading,
	SelectingDeckIndex
}
