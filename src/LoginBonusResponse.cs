using System.Collections.Generic;

/// <summary>
/// Result of common/loginBonus: the login bonuses given today, one list per kind. A kind with
/// nothing today comes as an empty list.
/// </summary>
public class LoginBonusResponse : SettingsReader
{
	public List<BonusData> NormalList { get; private set; }

	public List<BonusData> BeginnerList { get; private set; }

	public List<BonusData> SpecialList { get; private set; }

	public LoginBonusResponse()
	{
	}

	public LoginBonusResponse(object source) : base(source)
	{
	}

	public override void Bind(object source)
	{
		base.Bind(source);
		NormalList = ReadObjectList<BonusData>("normal");
		BeginnerList = ReadObjectList<BonusData>("beginner");
		SpecialList = ReadObjectList<BonusData>("special");
	}
}
