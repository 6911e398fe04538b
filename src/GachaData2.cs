/*
 * Loads one gacha banner record from a source object into typed properties. Bind hands the source
 * to the base reader, then reads each key into its property. Start and end times reset to a
 * default when their keys are missing. The prize, new-flag and union-list keys are read only when
 * present, and the single and multi prize entries are each wrapped in their own GachaData reader.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class GachaData2 : SettingsReader
{
	public GachaData2(object source) : base(source)
	{
	}

	public GachaData2()
	{
	}

	/// <summary>
	/// Holds the value that Bind reads from the "mstGachaDisplayID" key.
	/// </summary>
	private uint displayId;

	private string displayName;

	private int newFlag;

	public int GachaType { get; private set; }

	public string SubName { get; private set; }

	public string Description { get; private set; }

	public string MainImage { get; private set; }

	public string DetailUrl { get; private set; }

	public DateTime StartTime { get; private set; }

	public DateTime EndTime { get; private set; }

	public GachaData SinglePrize { get; private set; }

	public GachaData MultiPrize { get; private set; }

	/// <summary>Per-faction gachas of a union banner; null when the banner has none.</summary>
	public List<RemoteDataRecord> UnionGachaList { get; private set; }

	public uint GachaDisplayId
	{
		[CompilerGenerated]
		get
		{
			return this.displayId;
		}
		[CompilerGenerated]
		private set
		{
			this.displayId = value;
		}
	}

	public string DisplayName
	{
		[CompilerGenerated]
		get
		{
			return this.displayName;
		}
		[CompilerGenerated]
		private set
		{
			this.displayName = value;
		}
	}

	public int NewFlag
	{
		[CompilerGenerated]
		get
		{
			return this.newFlag;
		}
		[CompilerGenerated]
		private set
		{
			this.newFlag = value;
		}
	}

	public override void Bind(object source)
	{
		base.Bind(source);
		this.GachaType = this.ReadValue<int>("gachaType");
		this.GachaDisplayId = this.ReadValue<uint>("mstGachaDisplayID");
		this.DisplayName = this.ReadValue<string>("gachaDisplayName");
		this.SubName = this.ReadValue<string>("gachaDisplaySubName");
		this.Description = this.ReadValue<string>("description");
		this.MainImage = this.ReadValue<string>("mainImageList");
		this.DetailUrl = this.ReadValue<string>("detailUrl");
		// A missing start or end time becomes default(DateTime), which equals DateTime.MinValue,
		// so both properties are reset on every Bind.
		if (this.IsKeyPresent("start_time"))
		{
			this.StartTime = this.ReadValue<DateTime>("start_time");
		}
		else
		{
			this.StartTime = default(DateTime);
		}
		if (this.IsKeyPresent("end_time"))
		{
			this.EndTime = this.ReadValue<DateTime>("end_time");
		}
		else
		{
			this.EndTime = default(DateTime);
		}
		// Unlike the time fields, a missing "single" or "multi" key leaves the current prize
		// untouched, so rebinding to a record without prizes keeps the earlier ones.
		if (this.IsKeyPresent("single"))
		{
			this.SinglePrize = new GachaData(this.ReadValue<object>("single"));
		}
		if (this.IsKeyPresent("multi"))
		{
			this.MultiPrize = new GachaData(this.ReadValue<object>("multi"));
		}
		// A missing "new_flg" keeps the current value, which is 0 on a fresh instance.
		if (this.IsKeyPresent("new_flg"))
		{
			this.NewFlag = this.ReadValue<int>("new_flg");
		}
		if (this.IsKeyPresent("unionGachaList"))
		{
			this.UnionGachaList = this.ReadObjectList<RemoteDataRecord>("unionGachaList", null);
		}
	}

	public ALHMMGMHKPI_Placeholder_Unused_Guard_Removed MultiPrizeGuard_Removed;
}
