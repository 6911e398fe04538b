/*
 * Holds one bonus entry read through SettingsReader: an item id, a label, a count and a kind
 * record. Each value sits in a private field and is exposed by a property with a private setter,
 * plus several parameterless methods that return the same field. Bind and the Apply*Fields methods
 * only pass the source object on to different base methods. None of them reads keys or assigns the
 * four fields within this class.
 */
using System.Runtime.CompilerServices;

public class BonusEntry : SettingsReader
{
	[CompilerGenerated]
	private uint itemId;

	[CompilerGenerated]
	private string label;

	[CompilerGenerated]
	private int count;

	[CompilerGenerated]
	private GameDataRecord kind;

	public uint ItemId
	{
		[CompilerGenerated]
		get
		{
			return itemId;
		}
		[CompilerGenerated]
		private set
		{
			itemId = value;
		}
	}

	public string Label
	{
		[CompilerGenerated]
		get
		{
			return label;
		}
		[CompilerGenerated]
		private set
		{
			label = value;
		}
	}

	public int Count
	{
		[CompilerGenerated]
		get
		{
			return count;
		}
		[CompilerGenerated]
		private set
		{
			count = value;
		}
	}

	public GameDataRecord Kind
	{
		[CompilerGenerated]
		get
		{
			return kind;
		}
		[CompilerGenerated]
		private set
		{
			kind = value;
		}
	}

	/// <summary>
	/// Each Peek, Read, Raw, Current, Fetch, Copy and Lookup method below returns its backing field
	/// as is, so all of them agree with the matching property at any moment.
	/// </summary>
	[CompilerGenerated]
	public uint PeekItemId()
	{
		return itemId;
	}

	[CompilerGenerated]
	public uint ReadItemId()
	{
		return itemId;
	}

	[CompilerGenerated]
	public uint ReadItemIdRaw()
	{
		return itemId;
	}

	[CompilerGenerated]
	public uint PeekItemIdRaw()
	{
		return itemId;
	}

	[CompilerGenerated]
	public string ReadLabelRaw()
	{
		return label;
	}

	[CompilerGenerated]
	public string PeekLabel()
	{
		return label;
	}

	[CompilerGenerated]
	public string ReadLabel()
	{
		return label;
	}

	[CompilerGenerated]
	public int ReadCount()
	{
		return count;
	}

	[CompilerGenerated]
	public int PeekCount()
	{
		return count;
	}

	[CompilerGenerated]
	public int PeekCountRaw()
	{
		return count;
	}

	[CompilerGenerated]
	public GameDataRecord ReadKind()
	{
		return kind;
	}

	[CompilerGenerated]
	public GameDataRecord ReadKindRaw()
	{
		return kind;
	}

	[CompilerGenerated]
	public GameDataRecord CurrentKind()
	{
		return kind;
	}

	[CompilerGenerated]
	public GameDataRecord PeekKind()
	{
		return kind;
	}

	[CompilerGenerated]
	public GameDataRecord ReadKindValue()
	{
		return kind;
	}

	[CompilerGenerated]
	public GameDataRecord FetchKind()
	{
		return kind;
	}

	[CompilerGenerated]
	public GameDataRecord CopyKind()
	{
		return kind;
	}

	[CompilerGenerated]
	public GameDataRecord LookupKind()
	{
		return kind;
	}

	/// <summary>
	/// Adds nothing to the base call, so after Bind the four properties hold whatever they held
	/// before it.
	/// </summary>
	public override void Bind(object source)
	{
		base.Bind(source);
	}

	/// <summary>
	/// Same effect as Bind: forwards the source to the same base method and reads nothing.
	/// </summary>
	public virtual void ApplyCommonFields(object source)
	{
		base.Bind(source);
	}

	/// <summary>
	/// Each Apply*Fields method forwards to exactly one base method. Icon goes to UpdateSource;
	/// Glow and Reward go to ApplySource; Frame, Legacy and Extra go to HCDOAAOEFCI; Tier and Badge
	/// go to ReplaceSource.
	/// </summary>
	public virtual void ApplyIconFields(object source)
	{
		base.UpdateSource(source);
	}

	public virtual void ApplyGlowFields(object source)
	{
		base.ApplySource(source);
	}

	public virtual void ApplyFrameFields(object source)
	{
		base.HCDOAAOEFCI(source);
	}

	public virtual void ApplyTierFields(object source)
	{
		base.ReplaceSource(source);
	}

	public virtual void ApplyBadgeFields(object source)
	{
		base.ReplaceSource(source);
	}

	public virtual void ApplyRewardFields(object source)
	{
		base.ApplySource(source);
	}

	public virtual void ApplyLegacyFields(object source)
	{
		base.HCDOAAOEFCI(source);
	}

	public virtual void ApplyExtraFields(object source)
	{
		base.HCDOAAOEFCI(source);
	}

	/// <summary>
	/// Passes the source straight to the base constructor and reads nothing itself; the
	/// parameterless form below takes no source at all.
	/// </summary>
	public BonusEntry(object source)
		: base(source)
	{
	}

	public BonusEntry()
	{
	}
}
