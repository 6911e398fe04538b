/// <summary>
/// Holds seven unsigned values read by string key from a source object: experience, before and
/// after experience, before and after level, a card id and a maximum level. Bind fills them after
/// the base class binds the same source, and the constructor that takes a source hands it to the
/// base constructor. Each Read method only returns one stored property, so many of them give the
/// same value.
/// </summary>
public class GameDataRecord2 : SettingsReader
{
	public uint Exp { get; private set; }

	public uint BeforeExp { get; private set; }

	public uint AfterExp { get; private set; }

	public uint BeforeLevel { get; private set; }

	public uint AfterLevel { get; private set; }

	public uint MasterCardId { get; private set; }

	public uint MaxLevel { get; private set; }

	/// <summary>
	/// Sets none of the properties itself, so they stay at zero unless Bind fills them.
	/// </summary>
	public GameDataRecord2()
	{
	}

	public GameDataRecord2(object source) : base(source)
	{
	}

	public override void Bind(object source)
	{
		// The base class binds the source before the keyed reads below.
		base.Bind(source);
		this.Exp = this.ReadValue<uint>("exp");
		this.BeforeExp = this.ReadValue<uint>("beforeExp");
		this.AfterExp = this.ReadValue<uint>("afterExp");
		this.BeforeLevel = this.ReadValue<uint>("beforeLevel");
		this.AfterLevel = this.ReadValue<uint>("afterLevel");
		// This key spells ID in capitals, unlike the property name, so renaming the property must
		// not change the key.
		this.MasterCardId = this.ReadValue<uint>("masterCardID");
		this.MaxLevel = this.ReadValue<uint>("maxLevel");
	}

	/// <summary>
	/// This method and the five after it all return Exp.
	/// </summary>
	public uint ReadExp()
	{
		return this.Exp;
	}

	public uint ReadExpTotal()
	{
		return this.Exp;
	}

	public uint ReadExpGacha()
	{
		return this.Exp;
	}

	public uint ReadExpAlt()
	{
		return this.Exp;
	}

	public uint ReadExpSecond()
	{
		return this.Exp;
	}

	public uint ReadExpTerms()
	{
		return this.Exp;
	}

	/// <summary>
	/// These six methods, including ReadCountValue, return BeforeExp.
	/// </summary>
	public uint ReadBeforeExp()
	{
		return this.BeforeExp;
	}

	public uint ReadBeforeExpAlt()
	{
		return this.BeforeExp;
	}

	public uint ReadBeforeExpRaw()
	{
		return this.BeforeExp;
	}

	public uint ReadBeforeExpCount()
	{
		return this.BeforeExp;
	}

	public uint ReadBeforeExpTotal()
	{
		return this.BeforeExp;
	}

	public uint ReadCountValue()
	{
		return this.BeforeExp;
	}

	/// <summary>
	/// These four methods return AfterExp.
	/// </summary>
	public uint ReadAfterExp()
	{
		return this.AfterExp;
	}

	public uint ReadAfterExpAlt()
	{
		return this.AfterExp;
	}

	public uint ReadAfterExpCount()
	{
		return this.AfterExp;
	}

	public uint ReadAfterExpTerms()
	{
		return this.AfterExp;
	}

	/// <summary>
	/// These three methods return BeforeLevel, while ReadAfterLevel is the only one for AfterLevel.
	/// </summary>
	public uint ReadBeforeLevel()
	{
		return this.BeforeLevel;
	}

	public uint ReadBeforeLevelAlt()
	{
		return this.BeforeLevel;
	}

	public uint ReadBeforeLevelAgain()
	{
		return this.BeforeLevel;
	}

	public uint ReadAfterLevel()
	{
		return this.AfterLevel;
	}

	/// <summary>
	/// These thirteen methods all return MasterCardId.
	/// </summary>
	public uint ReadMasterCardId()
	{
		return this.MasterCardId;
	}

	public uint ReadMasterCardIdAlt()
	{
		return this.MasterCardId;
	}

	public uint ReadMasterCardIdCount()
	{
		return this.MasterCardId;
	}

	public uint ReadMasterCardIdRanking()
	{
		return this.MasterCardId;
	}

	public uint ReadMasterCardIdBackup()
	{
		return this.MasterCardId;
	}

	public uint ReadMasterCardIdTotal()
	{
		return this.MasterCardId;
	}

	public uint ReadMasterCardIdLast()
	{
		return this.MasterCardId;
	}

	public uint ReadMasterCardIdEnd()
	{
		return this.MasterCardId;
	}

	public uint ReadMasterCardIdFinal()
	{
		return this.MasterCardId;
	}

	public uint ReadMasterCardIdShop()
	{
		return this.MasterCardId;
	}

	public uint ReadMasterCardIdPass()
	{
		return this.MasterCardId;
	}

	public uint ReadMasterCardIdTerms()
	{
		return this.MasterCardId;
	}

	public uint ReadMasterCardIdEndTerms()
	{
		return this.MasterCardId;
	}

	/// <summary>
	/// These five methods all return MaxLevel.
	/// </summary>
	public uint ReadMaxLevel()
	{
		return this.MaxLevel;
	}

	public uint ReadMaxLevelAlt()
	{
		return this.MaxLevel;
	}

	public uint ReadMaxLevelBackup()
	{
		return this.MaxLevel;
	}

	public uint ReadMaxLevelSecond()
	{
		return this.MaxLevel;
	}

	public uint ReadMaxLevelTerms()
	{
		return this.MaxLevel;
	}
}
