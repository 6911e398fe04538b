/*
 * Builds a read-only description of one raid event from a SettingsReader. The constructor reads
 * each keyed setting once and stores it through the private setters, so no member changes state
 * after construction. Every other method and property returns one of those stored fields
 * unchanged, and many of them are interchangeable aliases. Two values need care: the rule image
 * list exists only when its key is present, and the background image name is resolved, then cut at
 * its first dot.
 */
using System;
using System.Collections.Generic;

public class RaidEventInfo
{
	private uint raidEventId;

	private string eventName;

	private string eventDescription;

	private int raidItemType;

	private uint raidItemValue;

	private string backgroundImage;

	private string bannerImage;

	private uint gachaDisplayId;

	/// <summary>
	/// Stays null unless the "rule_image" key is present, so callers of RuleImages or
	/// ReadRuleImages must handle null as well as an empty list.
	/// </summary>
	private List<string> ruleImages;

	private DateTime startTime;

	private DateTime endTime;

	private DateTime rankingDeliveryTime;

	private DateTime viewEndTime;

	public string ReadEventName()
	{
		return eventName;
	}

	public string ReadDescription()
	{
		return eventDescription;
	}

	public RaidEventInfo(SettingsReader reader)
	{
		// Each field is read by its exact key string; what happens on a missing key or an
		// unconvertible value is decided by SettingsReader.ReadValue.
		RaidEventId = reader.ReadValue<uint>("mst_event_raid_id");
		EventName = reader.ReadValue<string>("event_raid_name");
		EventDescription = reader.ReadValue<string>("event_raid_desc");
		RaidItemType = reader.ReadValue<int>("raid_item_type");
		RaidItemValue = reader.ReadValue<uint>("raid_item_value");
		BannerImage = reader.ReadValue<string>("banner_image");
		GachaDisplayId = reader.ReadValue<uint>("mst_gacha_display_id");
		// The list is created only inside this check, so an absent key leaves it null; a present
		// key whose callback never runs gives an empty list.
		if (reader.IsKeyPresent("rule_image"))
		{
			RuleImages = new List<string>();
			// Each segment the reader passes is appended in call order, so the list order matches
			// the order in which the reader delivers segments.
			reader.InvokeForEachCommaSegment("rule_image", delegate(string image)
			{
				RuleImages.Add(image);
			});
		}
		StartTime = reader.ReadValue<DateTime>("start_time");
		EndTime = reader.ReadValue<DateTime>("end_time");
		RankingDeliveryTime = reader.ReadValue<DateTime>("ranking_delivery_time");
		ViewEndTime = reader.ReadValue<DateTime>("view_end_time");
		// The raw name first goes through NumberFormatter.GetResourceFileName, and the result must
		// be non-null because Contains is called on it next.
		BackgroundImage = NumberFormatter.GetResourceFileName(reader.ReadValue<string>("background_image"));
		// Everything from the first dot onward is dropped. For example, "raid_bg.png" becomes
		// "raid_bg", and "raid.bg.png" becomes "raid", because IndexOf finds the first dot. A name
		// with no dot is kept whole.
		if (BackgroundImage.Contains("."))
		{
			BackgroundImage = BackgroundImage.Substring(0, BackgroundImage.IndexOf("."));
		}
	}

	public string ReadBackgroundImage()
	{
		return backgroundImage;
	}

	public uint ReadRaidEventId()
	{
		return raidEventId;
	}

	public DateTime ReadRankingDeliveryTime()
	{
		return rankingDeliveryTime;
	}

	/// <summary>
	/// Like the other properties here, the setter is private, so only the constructor assigns the
	/// value.
	/// </summary>
	public uint RaidEventId
	{
		get
		{
			return raidEventId;
		}
		private set
		{
			raidEventId = value;
		}
	}

	/// <summary>
	/// This returns the same field as ReadRaidEventId, ReadRaidEventIdValue and the RaidEventId
	/// property.
	/// </summary>
	public uint FetchRaidEventId()
	{
		return raidEventId;
	}

	public uint FetchGachaDisplayId()
	{
		return gachaDisplayId;
	}

	public string FetchEventName()
	{
		return eventName;
	}

	public uint FetchRaidItemValue()
	{
		return raidItemValue;
	}

	/// <summary>
	/// This returns gachaDisplayId, the same value as GachaDisplayId, LookupGachaId and
	/// LookupGachaIdValue.
	/// </summary>
	public uint FetchGachaId()
	{
		return gachaDisplayId;
	}

	public uint LoadRaidItemValue()
	{
		return raidItemValue;
	}

	public uint PeekRaidItemValue()
	{
		return raidItemValue;
	}

	public DateTime PeekRankingDeliveryTime()
	{
		return rankingDeliveryTime;
	}

	public uint RaidItemValue
	{
		get
		{
			return raidItemValue;
		}
		private set
		{
			raidItemValue = value;
		}
	}

	public string EventDescription
	{
		get
		{
			return eventDescription;
		}
		private set
		{
			eventDescription = value;
		}
	}

	public DateTime PeekViewEndTime()
	{
		return viewEndTime;
	}

	public int PeekRaidItemType()
	{
		return raidItemType;
	}

	public int RaidItemType
	{
		get
		{
			return raidItemType;
		}
		private set
		{
			raidItemType = value;
		}
	}

	public uint GachaDisplayId
	{
		get
		{
			return gachaDisplayId;
		}
		private set
		{
			gachaDisplayId = value;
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

	public string PeekBannerImage()
	{
		return bannerImage;
	}

	public string QueryBannerImage()
	{
		return bannerImage;
	}

	public DateTime QueryViewEndTime()
	{
		return viewEndTime;
	}

	public DateTime QueryEndTime()
	{
		return endTime;
	}

	public string BackgroundImage
	{
		get
		{
			return backgroundImage;
		}
		private set
		{
			backgroundImage = value;
		}
	}

	public string QueryEventName()
	{
		return eventName;
	}

	public uint QueryGachaDisplayId()
	{
		return gachaDisplayId;
	}

	public int QueryRaidItemType()
	{
		return raidItemType;
	}

	public DateTime QueryStartTime()
	{
		return startTime;
	}

	public string FetchBannerImage()
	{
		return bannerImage;
	}

	public int FetchRaidItemType()
	{
		return raidItemType;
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

	public DateTime FetchStartTime()
	{
		return startTime;
	}

	public DateTime FetchRankingDeliveryTime()
	{
		return rankingDeliveryTime;
	}

	public string BannerImage
	{
		get
		{
			return bannerImage;
		}
		private set
		{
			bannerImage = value;
		}
	}

	public string FetchEventLabel()
	{
		return eventName;
	}

	public DateTime LookupRankingDeliveryTime()
	{
		return rankingDeliveryTime;
	}

	public string LookupBannerImage()
	{
		return bannerImage;
	}

	public uint LookupGachaDisplayId()
	{
		return gachaDisplayId;
	}

	public uint LookupGachaId()
	{
		return gachaDisplayId;
	}

	/// <summary>
	/// The getter hands out the stored list itself, so changes a caller makes to it are seen by
	/// every later reader of this instance.
	/// </summary>
	public List<string> RuleImages
	{
		get
		{
			return ruleImages;
		}
		private set
		{
			ruleImages = value;
		}
	}

	public DateTime ViewEndTime
	{
		get
		{
			return viewEndTime;
		}
		private set
		{
			viewEndTime = value;
		}
	}

	public uint LookupGachaIdValue()
	{
		return gachaDisplayId;
	}

	public DateTime RankingDeliveryTime
	{
		get
		{
			return rankingDeliveryTime;
		}
		private set
		{
			rankingDeliveryTime = value;
		}
	}

	public int ReadRaidItemTypeValue()
	{
		return raidItemType;
	}

	public string ReadDescriptionValue()
	{
		return eventDescription;
	}

	public uint ReadRaidEventIdValue()
	{
		return raidEventId;
	}

	/// <summary>
	/// This returns the same list reference as RuleImages, including null when the constructor
	/// found no "rule_image" key.
	/// </summary>
	public List<string> ReadRuleImages()
	{
		return ruleImages;
	}

	public string EventName
	{
		get
		{
			return eventName;
		}
		private set
		{
			eventName = value;
		}
	}

	public uint ExportGachaDisplayId()
	{
		return gachaDisplayId;
	}

	public string ExportDescription()
	{
		return eventDescription;
	}

	public string ExportBannerImageValue()
	{
		return bannerImage;
	}

	/// <summary>
	/// This only returns the stored ranking delivery time and assigns nothing.
	/// </summary>
	public DateTime ImportRankingDeliveryTime()
	{
		return rankingDeliveryTime;
	}
}
