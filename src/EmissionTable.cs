/*
 * Holds a rare count, a rare-rate string and a list of reward entries, filled in by Bind from the
 * keys rare, rare_rate and emissions_list of a source object using the readers inherited from
 * SettingsReader. Bind lets the base class bind the source first.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

public class EmissionTable : SettingsReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int rare;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string rareRate;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<RewardEntry> emissions;

	public int Rare
	{
		[CompilerGenerated]
		get
		{
			return rare;
		}
		[CompilerGenerated]
		private set
		{
			rare = value;
		}
	}

	public List<RewardEntry> Emissions
	{
		[CompilerGenerated]
		get
		{
			return emissions;
		}
		[CompilerGenerated]
		private set
		{
			emissions = value;
		}
	}

	public string RareRate
	{
		[CompilerGenerated]
		get
		{
			return rareRate;
		}
		[CompilerGenerated]
		private set
		{
			rareRate = value;
		}
	}

	public EmissionTable(object source)
		: base(source)
	{
	}

	/// <summary>
	/// Until Bind runs, Rare is 0 and RareRate and Emissions are null.
	/// </summary>
	public EmissionTable()
	{
	}

	public override void Bind(object source)
	{
		base.Bind(source);
		Rare = ReadValue<int>("rare");
		// rare_rate is read as text rather than a number, so callers do any parsing.
		RareRate = ReadValue<string>("rare_rate");
		Emissions = ReadObjectList<RewardEntry>("emissions_list", null);
	}
}
