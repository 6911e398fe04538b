/// <summary>
/// Read-only view of the home-screen reply; every property has a private setter, so values change
/// only through Bind.
/// </summary>
public class ScreenResponse : SettingsReader {
	private System.Collections.Generic.List<ScreenRecord> areaList;
	private System.Collections.Generic.List<Banner2> bannerList;
	private DisplayConfig missionData;
	private bool loginBonusFlag;
	private bool infoFlag;
	private uint favoriteCharaId;
	private bool presentFlag;
	private bool bathTimeFlag;
	private System.Collections.Generic.List<EventRecord> rewardList;
	private string backgroundName;
	private string biteMarkScript;
	/// <summary>
	/// Stays null until a Bind whose source holds "eventMovieData"; a later Bind without that key
	/// keeps the earlier value.
	/// </summary>
	private NoticeRecord eventMovieData;
	public bool BathTimeFlag {
		private set {
			bathTimeFlag = value;
		}
		get {
			return bathTimeFlag;
		}
	}
	/// <summary>
	/// Passes the source object to the base constructor and reads no keys in this class itself.
	/// </summary>
	public ScreenResponse(object source) : base(source) {
	}
	public DisplayConfig MissionData {
		private set {
			missionData = value;
		}
		get {
			return missionData;
		}
	}
	public System.Collections.Generic.List<EventRecord> RewardList {
		private set {
			rewardList = value;
		}
		get {
			return rewardList;
		}
	}
	/// <summary>
	/// Assigns nothing here, so fields keep their defaults (null lists and strings, false flags,
	/// zero id) unless something calls Bind.
	/// </summary>
	public ScreenResponse() {
	}
	public bool InfoFlag {
		private set {
			infoFlag = value;
		}
		get {
			return infoFlag;
		}
	}
	public bool LoginBonusFlag {
		private set {
			loginBonusFlag = value;
		}
		get {
			return loginBonusFlag;
		}
	}
	/// <summary>
	/// Every key except "eventMovieData" and "bgName" is assigned on each call, so a second Bind
	/// overwrites those properties with whatever the new source yields.
	/// </summary>
	public override void Bind(object source) {
		base.Bind(source);
		// Guarded read: when the key is absent, EventMovieData is not touched and keeps null or
		// its value from an earlier Bind.
		if (IsKeyPresent("eventMovieData")) {
			EventMovieData = new NoticeRecord(this.ReadValue<object>("eventMovieData"));
		}
		// AreaList comes from the "charaMessageList" key; the key name does not match the property
		// name.
		AreaList = this.ReadObjectList<ScreenRecord>("charaMessageList", null);
		BannerList = this.ReadObjectList<Banner2>("bannerDataList", null);
		// A new DisplayConfig is built on every call, whether or not "missionDataList" is present,
		// so MissionData is never left null after Bind returns.
		MissionData = new DisplayConfig(this.ReadValue<object>("missionDataList"));
		LoginBonusFlag = this.ReadValue<bool>("isLoginBonusFlg");
		InfoFlag = this.ReadValue<bool>("isInfoFlg");
		FavoriteCharaId = this.ReadValue<uint>("favorite_chara_id");
		PresentFlag = this.ReadValue<bool>("isPresentFlg");
		BathTimeFlag = this.ReadValue<bool>("isBathTime");
		// Same guard as eventMovieData: without "bgName", the earlier BackgroundName stays.
		if (IsKeyPresent("bgName")) {
			BackgroundName = this.ReadValue<string>("bgName");
		}
		// Unlike "bgName", this key is read with no presence check.
		BiteMarkScript = this.ReadValue<string>("biteMarkScript");
	}
	public NoticeRecord EventMovieData {
		private set {
			eventMovieData = value;
		}
		get {
			return eventMovieData;
		}
	}
	public bool PresentFlag {
		private set {
			presentFlag = value;
		}
		get {
			return presentFlag;
		}
	}
	public string BackgroundName {
		private set {
			backgroundName = value;
		}
		get {
			return backgroundName;
		}
	}
	public System.Collections.Generic.List<Banner2> BannerList {
		private set {
			bannerList = value;
		}
		get {
			return bannerList;
		}
	}
	public string BiteMarkScript {
		private set {
			biteMarkScript = value;
		}
		get {
			return biteMarkScript;
		}
	}
	public uint FavoriteCharaId {
		private set {
			favoriteCharaId = value;
		}
		get {
			return favoriteCharaId;
		}
	}
	public System.Collections.Generic.List<ScreenRecord> AreaList {
		private set {
			areaList = value;
		}
		get {
			return areaList;
		}
	}
}
