/// <summary>
/// Holds a download URL, version number and untyped download list. These are set either directly by
/// the three-argument constructor or by Bind, which runs the base binding before reading each
/// property through ReadValue.
/// </summary>
public class DownloadManifest : SettingsReader
{
	public string Url { get; private set; }

	public int Version { get; private set; }

	public System.Collections.Generic.List<object> DownloadList { get; private set; }

	public DownloadManifest()
	{
	}

	public DownloadManifest(object data) : base(data)
	{
	}

	public DownloadManifest(string url, int version, System.Collections.Generic.List<object> downloadList)
	{
		Url = url;
		Version = version;
		DownloadList = downloadList;
	}

	public override void Bind(object data)
	{
		base.Bind(data);
		Url = this.ReadValue<string>("url");
		Version = this.ReadValue<int>("downloadVersion");
		DownloadList = this.ReadValue<System.Collections.Generic.List<object>>("downloadList");
	}
}
