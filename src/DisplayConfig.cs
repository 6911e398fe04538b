/// <summary>
/// Holds a mission's type code and how many rewards can be collected, for display; both stay 0
/// until Bind runs.
/// </summary>
public class DisplayConfig : SettingsReader
{
	/// <summary>
	/// Filled from the "missionType" key; this class attaches no meaning to particular codes.
	/// </summary>
	private int typeCode;

	/// <summary>
	/// Filled from "receivableCount" with no range check, so any int the payload holds is kept.
	/// </summary>
	private int countValue;

	public int TypeCode
	{
		get
		{
			return typeCode;
		}
		private set
		{
			typeCode = value;
		}
	}

	public int CountValue
	{
		get
		{
			return countValue;
		}
		private set
		{
			countValue = value;
		}
	}

	/// <summary>
	/// Each parameterless int method here returns typeCode or countValue directly, matching the
	/// TypeCode or CountValue property.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public int CurrentTypeCode()
	{
		return typeCode;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int QueryTypeCode()
	{
		return typeCode;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int ListCountValue()
	{
		return countValue;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int CollectCountValue()
	{
		return countValue;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int ReadCountValue()
	{
		return countValue;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int FetchCountValue()
	{
		return countValue;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int PeekCountValue()
	{
		return countValue;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int ObserveCountValue()
	{
		return countValue;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int ReadTypeCode()
	{
		return typeCode;
	}

	public DisplayConfig()
	{
	}

	/// <summary>
	/// The source goes only to the base constructor; this constructor body reads nothing itself.
	/// </summary>
	public DisplayConfig(object source)
		: base(source)
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int SnapshotCountValue()
	{
		return countValue;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int CaptureCountValue()
	{
		return countValue;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int DescribeCountValue()
	{
		return countValue;
	}

	/// <summary>
	/// The base Bind runs first, then both keys are read with ReadValue&lt;int&gt;; each call
	/// overwrites the previous values.
	/// </summary>
	public override void Bind(object source)
	{
		base.Bind(source);
		TypeCode = ReadValue<int>("missionType");
		CountValue = ReadValue<int>("receivableCount");
	}

	/// <summary>
	/// Returns typeCode, the same value as TypeCode and the other type-code methods.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public int GetTypeCodeValue()
	{
		return typeCode;
	}
}
