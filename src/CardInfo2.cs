/*
 * Holds one card entry read from a source object: Bind runs the base binding, then fills the card
 * id and the name through keyed SettingsReader reads.
 */
using System.Diagnostics;

public class CardInfo2 : SettingsReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint cardId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string skillName;

	public uint CardId
	{
		get
		{
			return this.cardId;
		}
		private set
		{
			this.cardId = value;
		}
	}

	public CardInfo2(object source) : base(source)
	{
	}

	public string SkillName
	{
		get
		{
			return this.skillName;
		}
		private set
		{
			this.skillName = value;
		}
	}

	/// <summary>
	/// Assigns nothing here; the properties get values only through Bind, since their setters are
	/// private.
	/// </summary>
	public CardInfo2()
	{
	}

	public override void Bind(object source)
	{
		base.Bind(source);
		this.CardId = this.ReadValue<uint>("mst_card_id");
		this.SkillName = this.ReadValue<string>("voice_name");
	}
}
