using System.Collections.Generic;

/// <summary>
/// Holds one record read from a keyed source: a message string, one nested mission record and a
/// list of detail entries, all set by Bind.
/// </summary>
public class GameDataRecord5 : SettingsReader
{
	public class RecordDetail : SettingsReader
	{
		private uint number;

		private MissionStatus resultCode;

		private string label;

		private string detail;

		public uint Number
		{
			get
			{
				return number;
			}
			private set
			{
				number = value;
			}
		}

		public MissionStatus ResultCode
		{
			get
			{
				return resultCode;
			}
			private set
			{
				resultCode = value;
			}
		}

		public string Label
		{
			get
			{
				return label;
			}
			private set
			{
				label = value;
			}
		}

		public string Detail
		{
			get
			{
				return detail;
			}
			private set
			{
				detail = value;
			}
		}

		public RecordDetail(object source)
			: base(source)
		{
		}

		/// <summary>
		/// Without a source, Number starts at 1 instead of the uint default of 0.
		/// </summary>
		public RecordDetail()
		{
			Number = 1u;
		}

		public override void Bind(object source)
		{
			base.Bind(source);
			Number = ReadValue<uint>("mst_beginner_mission_id");
			// The int read from the source is cast to MissionStatus with no range check, so a
			// number outside the enum's named values still becomes a MissionStatus.
			ResultCode = (MissionStatus)ReadValue<int>("beginner_mission_receive_type");
			Label = ReadValue<string>("background_image");
			Detail = ReadValue<string>("complete_image");
		}
	}

	private string text;

	private RecordDetail subRecord;

	private List<CharacterConfig> items;

	public string Text
	{
		get
		{
			return text;
		}
		private set
		{
			text = value;
		}
	}

	public RecordDetail SubRecord
	{
		get
		{
			return subRecord;
		}
		private set
		{
			subRecord = value;
		}
	}

	public List<CharacterConfig> Items
	{
		get
		{
			return items;
		}
		private set
		{
			items = value;
		}
	}

	public GameDataRecord5(object source)
		: base(source)
	{
	}

	public GameDataRecord5()
	{
	}

	public override void Bind(object source)
	{
		base.Bind(source);
		Text = ReadValue<string>("message");
		// The object stored under "beginnerMission" goes to RecordDetail's source-taking
		// constructor, which builds the sub-record from it.
		SubRecord = new RecordDetail(ReadValue<object>("beginnerMission"));
		// Each element of "beginnerMissionDetailList" becomes a CharacterConfig, with null passed
		// as the second argument.
		Items = ReadObjectList<CharacterConfig>("beginnerMissionDetailList", null);
	}
}
