/*
 * Holds one event notice read from a source object. Bind runs the base binding, then fills the
 * notice id, its NoticeKind, the key, background and name image names, the text, and a list of
 * CardInfo2 entries read from "cardList". Every property has a private setter, so outside this
 * class only Bind changes them.
 */
using System.Collections.Generic;
using System.Diagnostics;

public class NoticeRecord : SettingsReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint eventNoticeId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private NoticeRecord.NoticeKind eventNoticeType;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string keyImageName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string bgImageName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string eventText;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<CardInfo2> cardList;

	public List<CardInfo2> CardList
	{
		get
		{
			return this.cardList;
		}
		private set
		{
			this.cardList = value;
		}
	}

	public NoticeRecord.NoticeKind EventNoticeType
	{
		get
		{
			return this.eventNoticeType;
		}
		private set
		{
			this.eventNoticeType = value;
		}
	}

	public string KeyImageName
	{
		get
		{
			return this.keyImageName;
		}
		private set
		{
			this.keyImageName = value;
		}
	}

	public string BgImageName
	{
		get
		{
			return this.bgImageName;
		}
		private set
		{
			this.bgImageName = value;
		}
	}

	public NoticeRecord()
	{
	}

	/// <summary>The lead character's name image that EventAnnounce shows.</summary>
	public string NameImageName { get; private set; }

	public string EventText
	{
		get
		{
			return this.eventText;
		}
		private set
		{
			this.eventText = value;
		}
	}

	public override void Bind(object source)
	{
		base.Bind(source);
		this.EventNoticeId = this.ReadValue<uint>("mstEventNoticeID");
		this.EventNoticeType = this.ReadValue<NoticeRecord.NoticeKind>("eventNoticeType");
		this.KeyImageName = this.ReadValue<string>("keyImageName");
		this.BgImageName = this.ReadValue<string>("bgImageName");
		this.NameImageName = this.ReadValue<string>("nameImageName");
		this.EventText = this.ReadValue<string>("eventText");
		// CardList stays null until Bind runs; afterwards it holds whatever ReadObjectList returns
		// for the "cardList" key.
		this.CardList = this.ReadObjectList<CardInfo2>("cardList", null);
	}

	public uint EventNoticeId
	{
		get
		{
			return this.eventNoticeId;
		}
		private set
		{
			this.eventNoticeId = value;
		}
	}

	public NoticeRecord(object source) : base(source)
	{
	}

	/// <summary>
	/// None, Raid, Support and Gacha take the values 0 to 3 in that order, so a NoticeRecord not
	/// yet bound has EventNoticeType None.
	/// </summary>
	public enum NoticeKind
	{
		None,
		Raid,
		Support,
		Gacha
	}
}
