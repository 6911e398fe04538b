/*
 * Bind is the only writer of the three fields, setting them through private setters after the base
 * Bind. Every public property and parameterless method returns one of those fields unchanged. The
 * mission ID comes from a nested object rather than the top level. A second Bind replaces all
 * three values.
 */
using System.Collections.Generic;

/// <summary>
/// Reads a daily mission's message, master ID and detail records from a server payload through the
/// SettingsReader base; fields stay unset until Bind runs.
/// </summary>
public class DailyMissionInfo : SettingsReader
{
	private string message;

	private uint missionId;

	private List<DailyMissionRecord> missionDetails;

	/// <summary>
	/// Hands out the same list that Bind stored, not a copy, so a caller that adds or removes
	/// records changes what every other accessor returns.
	/// </summary>
	public List<DailyMissionRecord> MissionDetails
	{
		get
		{
			return missionDetails;
		}
		private set
		{
			missionDetails = value;
		}
	}

	/// <summary>
	/// Like the other SpecialName methods here, this returns the backing field directly, with no
	/// check that Bind ran.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public List<DailyMissionRecord> GetMissionDetails()
	{
		return missionDetails;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetMissionIdRaw()
	{
		return missionId;
	}

	public string Message
	{
		get
		{
			return message;
		}
		private set
		{
			message = value;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint ReadMissionId()
	{
		return missionId;
	}

	public uint MissionId
	{
		get
		{
			return missionId;
		}
		private set
		{
			missionId = value;
		}
	}

	public DailyMissionInfo(object source)
		: base(source)
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint FetchMissionId()
	{
		return missionId;
	}

	public DailyMissionInfo()
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetMessage()
	{
		return message;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint QueryMissionId()
	{
		return missionId;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<DailyMissionRecord> ReadMissionDetails()
	{
		return missionDetails;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string FetchMessage()
	{
		return message;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<DailyMissionRecord> PeekMissionDetails()
	{
		return missionDetails;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint PeekMissionId()
	{
		return missionId;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint ObserveMissionId()
	{
		return missionId;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint CurrentMissionId()
	{
		return missionId;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string CurrentMessage()
	{
		return message;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string ReadMessage()
	{
		return message;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<DailyMissionRecord> ListMissionDetails()
	{
		return missionDetails;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<DailyMissionRecord> EnumerateMissionDetails()
	{
		return missionDetails;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<DailyMissionRecord> CollectMissionDetails()
	{
		return missionDetails;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string LookupMessage()
	{
		return message;
	}

	public override void Bind(object source)
	{
		// The base Bind runs before the reads, which use the base ReadValue and ReadObjectList.
		base.Bind(source);
		Message = ReadValue<string>("message");
		// A fresh SettingsReader over the nested object is used so the key is looked up inside
		// "dailyMission", not at the payload's top level.
		MissionId = new SettingsReader(ReadValue<object>("dailyMission")).ReadValue<uint>("mst_daily_mission_id");
		// Passes null to ReadObjectList as its second argument and stores whatever list it returns
		// as is.
		MissionDetails = ReadObjectList<DailyMissionRecord>("dailyMissionDetailList", null);
	}
}
