/*
 * Holds one banner record read from a keyed source. Bind pulls the id, type, sort order, image
 * path, link and an optional display window into private fields, and the many
 * Get/Read/Fetch/Peek/Load methods all return those same fields unchanged. Values can change only
 * through Bind, since every property setter is private.
 */
using System;
using System.Diagnostics;

public class Banner2 : SettingsReader
{
	/// <summary>
	/// BOTTOM is 1 and TOP, given no value, follows as 2. No member maps to 0, so a default
	/// Placement matches neither.
	/// </summary>
	public enum Placement
	{
		BOTTOM = 1,
		TOP
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint bannerId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int bannerType;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int sortOrder;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string imagePath;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string linkUrl;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private DateTime startTime;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private DateTime endTime;

	public Banner2()
	{
	}

	public Banner2(object source) : base(source)
	{
	}

	public uint BannerId
	{
		get
		{
			return bannerId;
		}
		private set
		{
			bannerId = value;
		}
	}

	public int BannerType
	{
		get
		{
			return bannerType;
		}
		private set
		{
			bannerType = value;
		}
	}

	public string LinkUrl
	{
		get
		{
			return linkUrl;
		}
		private set
		{
			linkUrl = value;
		}
	}

	public string ImagePath
	{
		get
		{
			return imagePath;
		}
		private set
		{
			imagePath = value;
		}
	}

	public int SortOrder
	{
		get
		{
			return sortOrder;
		}
		private set
		{
			sortOrder = value;
		}
	}

	public DateTime StartTime
	{
		get
		{
			return startTime;
		}
		private set
		{
			startTime = value;
		}
	}

	public DateTime EndTime
	{
		get
		{
			return endTime;
		}
		private set
		{
			endTime = value;
		}
	}

	/// <summary>
	/// Calls base.Bind first so the reader holds the new source before any ReadValue lookup. The
	/// five plain keys are then read with no presence check.
	/// </summary>
	public override void Bind(object source)
	{
		base.Bind(source);
		BannerId = ReadValue<uint>("mst_banner_id");
		BannerType = ReadValue<int>("banner_type");
		SortOrder = ReadValue<int>("sort_no");
		ImagePath = ReadValue<string>("image_path");
		LinkUrl = ReadValue<string>("link_url");
		// A missing start or end key becomes default(DateTime) rather than keeping a value from an
		// earlier Bind, so a default value here means the key was absent.
		if (IsKeyPresent("start_datetime"))
		{
			StartTime = ReadValue<DateTime>("start_datetime");
		}
		else
		{
			StartTime = default(DateTime);
		}
		if (IsKeyPresent("end_datetime"))
		{
			EndTime = ReadValue<DateTime>("end_datetime");
		}
		else
		{
			EndTime = default(DateTime);
		}
	}

	public string GetLinkUrl()
	{
		return linkUrl;
	}

	public DateTime FetchEndTime()
	{
		return endTime;
	}

	public DateTime ReadEndTime()
	{
		return endTime;
	}

	public int ReadBannerType()
	{
		return bannerType;
	}

	public string GetImagePath()
	{
		return imagePath;
	}

	public DateTime GetStartTime()
	{
		return startTime;
	}

	public uint GetBannerId()
	{
		return bannerId;
	}

	public uint FetchBannerId()
	{
		return bannerId;
	}

	public uint PeekBannerId()
	{
		return bannerId;
	}

	public DateTime LoadEndTime()
	{
		return endTime;
	}

	public DateTime ReadStartTime()
	{
		return startTime;
	}

	public int ReadSortOrder()
	{
		return sortOrder;
	}

	public DateTime PeekEndTime()
	{
		return endTime;
	}
}
