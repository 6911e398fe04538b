/// <summary>
/// SNS投稿報酬情報
/// </summary>
public class ShareRewardInfo : SettingsReader
{
	/// <summary>
	/// SNS報酬状態
	/// </summary>
	public enum ShareRewardStatus
	{
		/// <summary>
		/// 該当無し
		/// </summary>
		None = 0,
		/// <summary>
		/// 未受取
		/// </summary>
		Yet = 1,
		/// <summary>
		/// 受取済み
		/// </summary>
		Recieved = 2
	}

	/// <summary>
	/// SNS報酬状態
	/// </summary>
	public ShareRewardStatus Status
	{
		get;
		set;
	}

	/// <summary>
	/// ツイート本文
	/// </summary>
	public string TwitterText
	{
		get;
		private set;
	}

	/// <summary>
	/// LINE本文
	/// </summary>
	public string LineText
	{
		get;
		private set;
	}

	public override void Bind(object json)
	{
		base.Bind(json);
		// The value is read as uint and cast through int, so a number outside 0 to 2 yields an
		// enum value with no name instead of failing.
		Status = (ShareRewardStatus)(int)ReadValue<uint>("sns_reward_type");
		TwitterText = ReadValue<string>("twitter_text");
		LineText = ReadValue<string>("line_text");
	}

	public ShareRewardInfo()
	{
	}

	public ShareRewardInfo(object json)
		: base(json)
	{
	}

    public ShareRewardStatus GetStatus() { return Status; }
    /// <summary>
    /// Status has a public setter, so it can be changed locally after a read; the next read
    /// overwrites it from the reply.
    /// </summary>
    public void SetStatus(ShareRewardStatus value) {
        Status = value;
    }

    public void SetStatusValue(ShareRewardStatus value) {
        Status = value;
    }

    public string GetTwitterText() { return TwitterText; }
    public string GetTwitterTextValue() { return TwitterText; }
}
